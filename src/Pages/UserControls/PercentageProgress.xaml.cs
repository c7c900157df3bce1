/*
 * Shows an overlay with a percentage bar that polls a shared progress object every half second
 * until its running flag clears. startPercentageProgress resets the display, builds a
 * Progress<double> reporter and awaits runLoop. runLoop computes each percentage and reports it,
 * and the reporter updates the bar and the text. The finally block resets IsRunning and hides the
 * overlay, whether the loop ends normally or throws.
 */
using Newtonsoft.Json;
using System;
using System.Threading.Tasks;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Navigation;
using winreg.Helpers.DAO;
using Microsoft.UI.Xaml.Controls;
using winreg.Helpers;

namespace winreg.Pages.UserControls;

public sealed partial class PercentageProgress : UserControl
{
    private bool _isRunning;

    public PercentageProgress()
    {
        this.InitializeComponent();
    }

    public bool IsRunning
    {
        get => _isRunning;
        set => _isRunning = value;
    }

    /// <summary>
    /// Because this is async void, callers can't await it and must check IsRunning to know whether
    /// it is still running.
    /// </summary>
    public async void startPercentageProgress(string dialogHeader, AppDataDAO.progressBarObject countObject)
    {


        try
        {
            LoadingOverlay.Visibility = Visibility.Visible;
            PercentageProgressBar.Value = 0;
            PercentText.Text = "0 %";
            LoadingText.Text = dialogHeader;

            // Progress<T> posts callbacks to the context it was created on, so the handler can
            // update controls.
            var progressHandler = new Progress<double>(percent =>
            {
                // NaN comes from 0/0, for example a currentItem of 0 with a totalItems of 0.
                if (!double.IsNaN(percent))
                {
                    PercentageProgressBar.Value = percent;
                    PercentText.Text = $"{percent:0} %";
                }
                else
                {
                    PercentageProgressBar.Value = 0;
                    PercentText.Text = $"{0} %";
                }
            });

            IsRunning = true;

            await runLoop(countObject, progressHandler);
        }
        catch (Exception ex)
        {
            LogMessage.Instance.SaveLogMessage("Error", "PercentageProgress.startPercentageProgress: " + ex.ToString(), ex.Message);
        }
        finally
        {
            IsRunning = false;
            LoadingOverlay.Visibility = Visibility.Collapsed;
        }
    }


    private static async Task runLoop(AppDataDAO.progressBarObject countObject, IProgress<double> progress = null)
    {
        // The loop also ends if either count becomes null.
        while (countObject.running && countObject.currentItem != null && countObject.totalItems != null)
        {
            try
            {

                // For example, 3 of 12 gives 25. A nonzero count over 0 gives Infinity, which the
                // clamp below turns into 100.
                double percent = ((double)countObject.currentItem.Value / countObject.totalItems.Value) *100;
                if (percent > 100)
                {
                    percent = 100; // Clamp to 100%
                }
                progress?.Report(percent);
                // An exception in one pass is swallowed, and polling carries on.
                await Task.Delay(500);
            }
            catch
            {
            }

        }
    }


}
