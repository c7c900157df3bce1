/*
 * Prepares the CRHZ report creation page each time it is shown, and lets Enter move between input
 * fields. On navigation it resets the printable report list, picks decimal separators for the
 * current culture, restores two per-user keep-on-save settings and builds one report choice per
 * printed animal group. The navigation parameter is then used as a returned farm, a returned
 * father or a new report setup. One-shot values read from AppDataDAO are reset to null after use,
 * so they apply only once.
 */
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Media;
using Microsoft.UI.Xaml.Navigation;
using System;
using System.Collections.Generic;
using System.Linq;
using winreg.Helpers;
using winreg.Helpers.DAO;
using winreg.Model;
using XAct;

namespace winreg.Pages
{
    public sealed partial class CreateCRHZReport : Page
    {
        protected override void OnNavigatedTo(NavigationEventArgs e)
        {
            try
            {
                lstReports.Items.Clear();
                printReports = new Dictionary<int, List<CRHZReport>>();

                // Under a culture whose decimal separator is ",", the from/to pair is "." to ",";
                // under any other culture it is "," to ".".
                if (System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator == ",")
                {
                    fromDecimalSeparator = ".";
                    toDecimalSeparator = ",";
                }
                else
                {
                    fromDecimalSeparator = ",";
                    toDecimalSeparator = ".";
                }

                base.OnNavigatedTo(e);

                // Keys are prefixed with the login name, so each user keeps their own choice. A
                // missing or unparsable value leaves the checkbox as it is.
                if (bool.TryParse(Utils.getLocalSettingsValue(AppDataDAO.Instance.loginName + "AddFatherSettings"), out bKeepFatherOnSave))
                {
                    lstKeepFatherOnSave.IsChecked = bKeepFatherOnSave;
                }
                if (bool.TryParse(Utils.getLocalSettingsValue(AppDataDAO.Instance.loginName + "AddRaceSettings"), out bKeepRaceOnSave))
                {
                    lstKeepRaceOnSave.IsChecked = bKeepRaceOnSave;
                }

                base.Focus(FocusState.Programmatic);
                lstReportType.Focus(FocusState.Programmatic);

                if (AppDataDAO.Instance.printAnimals != null && AppDataDAO.Instance.printAnimals.Count > 0)
                {
                    // The empty first entry gives the list a blank choice ahead of the groups.
                    lstReports.Items.Add("");
                    // count ties each item to its reports. The first group gets Tag "report0" and
                    // its reports go under key 0, the second gets "report1" and key 1, and so on.
                    var count = 0;
                    AppDataDAO.Instance.printAnimals.ForEach(p =>
                    {
                        lstReports.Items.Add(new ComboBoxItem
                        {
                            Content = p.Key,
                            Tag = $"report{count.ToString()}"
                        });

                        var animals = p.Value.Select(a => a).ToList();
                        var crhzReport = CRHZReportDAO.getCRHZReportByAnimalsForXtraReport(animals);
                        printReports.Add(new Dictionary<int, List<CRHZReport>>() { { count, crhzReport } });
                        count++;
                    });
                    if (lstReports.Items.Count > 0)
                    {
                        lstReports.Visibility = Visibility.Visible;
                    }
                }

                // Only one branch runs. A pending farm wins over a pending father, and only when
                // neither is set is the parameter taken as a new report setup.
                if (e.Parameter is CRHZCreateReportData animalIdlistParam)
                {
                    if (!string.IsNullOrEmpty(AppDataDAO.Instance.transferFarmId))
                    {
                        // "-" marks a cleared farm choice, so both the page fields and the shared
                        // values are blanked.
                        if (AppDataDAO.Instance.transferFarmId == "-")
                        {
                            txtFarmId.Text = AppDataDAO.Instance.transferFarmId = "";
                            lblFarmName.Text = AppDataDAO.Instance.transferFarmName = "";
                        }
                        else
                        {
                            txtFarmId.Text = AppDataDAO.Instance.transferFarmId;
                            lblFarmName.Text = AppDataDAO.Instance.transferFarmName;
                            // Uppercasing first makes the prefix test case-insensitive, so "k12"
                            // and "vzp3" both show the date-of-death inputs. Those inputs start at
                            // the report date when one is set.
                            if (AppDataDAO.Instance.transferFarmId.ToUpper().StartsWith("K") ||
                                AppDataDAO.Instance.transferFarmId.ToUpper().StartsWith("VZP"))
                            {
                                gvInputsDatUhyn.Visibility = Visibility.Visible;
                                if (dtpReportDate.Date.HasValue)
                                    dtpDatUhynu.Date = dtpReportDate.Date.Value;
                            }
                        }
                        // Cleared so the same farm is not applied again on a later navigation.
                        AppDataDAO.Instance.transferFarmId = AppDataDAO.Instance.transferFarmName = null;
                    }
                    else if (!string.IsNullOrEmpty(AppDataDAO.Instance.vytvorZvieraOtec))
                    {
                        if (AppDataDAO.Instance.vytvorZvieraOtec == "unselected")
                        {
                            txtOtec.Text = "";
                            lblOtecName.Text = "";
                        }
                        else
                        {
                            txtOtec.Text = AppDataDAO.Instance.vytvorZvieraOtec;
                            lblOtecName.Text = AppDataDAO.Instance.vytvorZvieraOtecMeno;
                        }
                        AppDataDAO.Instance.vytvorZvieraOtec = AppDataDAO.Instance.vytvorZvieraOtecMeno = null;
                    }
                    else
                    {
                        animalIdlist = animalIdlistParam;
                        // Only CrhzType 0 offers Excel import.
                        if (animalIdlist.CrhzType == 0)
                        {
                            gvInportExcel.Visibility = Visibility.Visible;
                        }
                        else
                        {
                            gvInportExcel.Visibility = Visibility.Collapsed;
                        }

                        fillConstants();
                    }
                }

                // This runs on every navigation. After a return from a farm or father pick, it
                // uses the animalIdlist stored on an earlier visit. The grid shows the 5 most
                // recent entries for that farm.
                prevGrid.ItemsSource = CRHZAnimalsDAO.getLastCreated(5, animalIdlist.FarmId);
            }
            catch (Exception ex)
            {
                // Errors are logged and not rethrown, so the page still opens with whatever was
                // set before the failure.
                LogMessage.Instance.SaveLogMessage("Error", "CreateCRHZReport.OnNavigatedTo: " + ex.ToString(), ex.Message);
            }
        }

        /// <summary>
        /// Enter moves focus to the next focusable element within the window's content, so input
        /// can proceed without Tab.
        /// </summary>
        private void Grid_KeyDown(object sender, Microsoft.UI.Xaml.Input.KeyRoutedEventArgs e)
        {
            if (e.Key == Windows.System.VirtualKey.Enter)
            {
                Microsoft.UI.Xaml.Input.FindNextElementOptions focusOptions = new Microsoft.UI.Xaml.Input.FindNextElementOptions()
                {
                    SearchRoot = gvMain.XamlRoot.Content,
                };
                Microsoft.UI.Xaml.Input.FocusManager.TryMoveFocus(Microsoft.UI.Xaml.Input.FocusNavigationDirection.Next, focusOptions);
            }
        }

        private void fillConstants()
        {
            // The cast selects the string overload and passes it null.
            fillConstants((string)null);
        }
    }
}
