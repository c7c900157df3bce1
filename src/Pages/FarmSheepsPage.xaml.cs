/*
 * Code-behind for a WinUI page that lists a farm's sheep from a SheepAnimalViewModel taken from
 * DataContext and runs actions on the animals the user checks. Move, Change, Send and Add build a
 * CRHZCreateReportData and navigate to CreateOvCRHZReport. Unsend and Delete change local data
 * after a prompt, export writes a CSV into Downloads, and the print button opens a report
 * container. Sync state is shared through AppDataDAO.Instance.farmSheepsPageProgressBar, whose
 * running flag is set here and polled by a two-second DispatcherTimer that drives the progress
 * ring and sync button. Right-clicking a column header builds FilterObject entries in the page's
 * filter list and hands that list to the view model.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using CommunityToolkit.WinUI.UI;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Controls.Primitives;
using Microsoft.UI.Xaml.Input;
using Microsoft.UI.Xaml.Media;
using Microsoft.UI.Xaml.Navigation;
using MySql.Data.MySqlClient;
using Newtonsoft.Json;
using Windows.Storage;
using winreg.Helpers;
using winreg.Helpers.DAO;
using winreg.Model;
using winreg.Model.Sheeps;
using winreg.Services;
using winreg.ViewModel;
using XAct;

namespace winreg.Pages;

public sealed partial class FarmSheepsPage : Page
{

    /// <summary>
    /// Returns null when DataContext is not a SheepAnimalViewModel. The constructor subscribes
    /// through this property right after InitializeComponent, so the DataContext must already hold
    /// the view model by then. Every handler below also dereferences it without a check.
    /// </summary>
    private SheepAnimalViewModel? ViewModel
    {
        get { return DataContext as SheepAnimalViewModel; }

    }
    public AdvancedCollectionView AnimalsView { get; }

    /// <summary>
    /// Raw navigation parameter stored by OnNavigatedTo and checked there for null before the farm
    /// id is read.
    /// </summary>
    object farmParams;
    /// <summary>
    /// Farm id taken from the first key of the navigation parameter. It stays empty until a
    /// non-null parameter arrives and is passed into every CRHZCreateReportData built on this page.
    /// </summary>
    string sFarmId = "";
    /// <summary>
    /// Species code that OnNavigatedTo copies to AppDataDAO.Instance.speciesCode and that every
    /// report navigation passes on.
    /// </summary>
    string specCode = "OV";

    /// <summary>
    /// Polling timer for sync progress. syncFarmData stops and replaces it on each call, so only
    /// the newest timer ticks, and IsSyncRunning stops it once the shared running flag is false.
    /// </summary>
    private DispatcherTimer _timer;


    /// <summary>
    /// Row foreground brushes shared by all page instances; DataGrid_details_LoadingRow picks one
    /// per CRHZ status, and the tooltip texts describe the same colors.
    /// </summary>
    private static readonly SolidColorBrush BrushRed = new SolidColorBrush(Utils.FromHex("#CC0000"));
    private static readonly SolidColorBrush BrushBlack = new SolidColorBrush(Utils.FromHex("#000000"));
    private static readonly SolidColorBrush BrushYellow = new SolidColorBrush(Utils.FromHex("#aec708"));
    private static readonly SolidColorBrush BrushBlue = new SolidColorBrush(Utils.FromHex("#327094"));
    private List<SheepAnimal> selectedLines = new List<SheepAnimal>();

    /// <summary>
    /// Runs a non-forced sync as soon as the page is built, so opening the page starts
    /// SyncActFarmDetails unless a sync is already flagged as running; in either case the progress
    /// timer is started.
    /// </summary>
    public FarmSheepsPage()
    {
        this.InitializeComponent();
        progressRingElement.Visibility = Visibility.Collapsed;
        ViewModel.OnScrollGridToPos += ViewModel_OnScrollGridToPos;
        syncFarmData(false);
    }

    /// <summary>
    /// Scrolls the main grid to the animal the view model names. It waits 50 ms, finds the first
    /// row with the same animalCode in the grid's current ItemsSource and, when bAdd is true, aims
    /// seven rows further. The scroll itself is queued on the dispatcher. Any exception is caught
    /// and dropped, so a failed lookup leaves the grid where it was.
    /// </summary>
    private async void ViewModel_OnScrollGridToPos(SheepAnimal sheepAnimal, bool bAdd)
    {
        try
        {
            await Task.Delay(50); // daj gridu čas dorenderovať
            // The lookup uses whatever collection the grid holds now; after
            // btnSelectUnselectAll_Click this is the new collection that handler assigned.
            var list = dataGrid.ItemsSource as ObservableCollection<SheepAnimal>;

            // nájdi index podľa kódu zvieraťa
            var index = list
                        .Select((item, index) => new { item, index })
                        .FirstOrDefault(x => x.item.animalCode == sheepAnimal.animalCode)?.index ?? -1;

            // An index of -1 means no row with this animalCode is in the grid, and nothing is
            // scrolled.
            if (index >= 0)
            {
                // Worked example: a match at index 10 of 12 rows with bAdd set gives Math.Min(17,
                // 11) = 11, the last row; with bAdd false the target is the matched row itself.
                int targetIndex = bAdd ? Math.Min(index + 7, list.Count - 1) : index;
                var scrollItem = list[targetIndex];

                // podobne ako ssync scroll za sebou vo for cykle nefunguje, na vsetko je UI thread..
                DispatcherQueue.TryEnqueue(() =>
                {
                    // Forces a layout pass right before scrolling so rows added since the last
                    // pass have positions the grid can scroll to; passing no column scrolls only
                    // to the row.
                    dataGrid.UpdateLayout(); // istota, že layout existuje
                    dataGrid.ScrollIntoView(scrollItem, null);
                });
            }
        }
        catch (Exception e) { }
    }

    /// <summary>
    /// Depth-first search of the visual tree below parent, children in index order. It returns the
    /// first ScrollViewer met, without testing parent itself, or null when there is none.
    /// </summary>
    private ScrollViewer? FindScrollViewer(DependencyObject parent)
    {
        for (int i = 0; i < VisualTreeHelper.GetChildrenCount(parent); i++)
        {
            var child = VisualTreeHelper.GetChild(parent, i);
            if (child is ScrollViewer sv) return sv;

            var result = FindScrollViewer(child);
            if (result != null) return result;
        }
        return null;
    }

    /// <summary>
    /// Starts a sync only when the shared running flag is false, and sets that flag before the task
    /// starts, so a second call while it is set starts no other task. bForce chooses between the
    /// full animal sync (taskSyncAnimals) and SyncActFarmDetails. The timer is restarted on every
    /// call, even when no sync was started, so the page also shows progress of a sync that is
    /// already running.
    /// </summary>
    private void syncFarmData(bool bForce)
    {
        if (!AppDataDAO.Instance.farmSheepsPageProgressBar.running)
        {
            // Re-enabled only by IsSyncRunning once it sees the flag cleared.
            btnSynch.IsEnabled = false;
            AppDataDAO.Instance.farmSheepsPageProgressBar.running = true;
            if(bForce)
            {
                // StartNew returns at once; the synchronous taskSyncAnimals runs on a thread-pool
                // thread and the returned task is not awaited.
                Task backgroundTask = Task.Factory.StartNew(() => syncFarAnimalsTask());
            }
            else
            Task.Run(async () =>
            {
                try
                {
                    await syncFarmDataTask();
                }
                catch (Exception ex)
                {
                    // A failure is logged and the flag is cleared, so the next timer tick
                    // re-enables the sync button and hides the ring.
                    LogMessage.Instance.SaveLogMessage("Error", "FarmSheepsPage.syncFarmDataTask",
                        ex.ToString());
                    AppDataDAO.Instance.farmSheepsPageProgressBar.running = false;
                }
            });
        }

        _timer?.Stop();
        _timer = new();
        _timer.Interval = TimeSpan.FromSeconds(2);
        _timer.Tick += Timer_Tick;
        _timer.Start();
    }

    private async Task syncFarmDataTask()
    {
        SyncHelper sync = new SyncHelper();
        await sync.SyncActFarmDetails(false);
    }

    private void syncFarAnimalsTask()
    {
        SyncHelper sync = new SyncHelper();
        sync.taskSyncAnimals();
    }

    /// <summary>
    /// Fires every two seconds on the UI thread, since a DispatcherTimer ticks on the dispatcher it
    /// was created on; that is why IsSyncRunning may touch controls directly.
    /// </summary>
    private void Timer_Tick(object sender, object e)
    {
        IsSyncRunning();
    }
    /// <summary>
    /// Reads the shared progress state each tick and writes an Info log line every time. While the
    /// flag is set, the ring is shown, the percentage control is started and the latest non-empty
    /// status text is copied. Once the flag is cleared, the button is re-enabled, the ring hidden,
    /// the shared text reset to null so a later run does not show old text, and the timer stopped.
    /// </summary>
    private void IsSyncRunning()
    {
        LogMessage.Instance.SaveLogMessage("Info", "IsSyncRunning()", null);
        if (AppDataDAO.Instance.farmSheepsPageProgressBar.running)
        {
            progressRingElement.Visibility = Visibility.Visible;
            startPercentageProgress();
            if (!string.IsNullOrEmpty(AppDataDAO.Instance.farmSheepsPageProgressBar.progressBarText))
            {
                this.statusText.Text = AppDataDAO.Instance.farmSheepsPageProgressBar.progressBarText;
            }
        }
        else
        {
            btnSynch.IsEnabled = true;
            progressRingElement.Visibility = Visibility.Collapsed;
            AppDataDAO.Instance.farmSheepsPageProgressBar.running = false;
            AppDataDAO.Instance.farmSheepsPageProgressBar.progressBarText = null;

            if (_timer is not null && _timer.IsEnabled)
            {
                _timer.Stop();
            }
        }
    }

    /// <summary>
    /// Does nothing while the percentage control reports IsRunning. Without a known totalItems it
    /// takes ovCount of the farm found by AppDataDAO.Instance.farmCode and stores it in the shared
    /// state. If that farm is missing or ovCount is 0, nothing starts and the next tick tries
    /// again.
    /// </summary>
    private void startPercentageProgress()
    {

            if (!percentageProgress.IsRunning)
            {
                if (!AppDataDAO.Instance.farmSheepsPageProgressBar.totalItems.HasValue)
                {
                    FarmaSR farma = FarmDAO.getFarmByCode(AppDataDAO.Instance.farmCode);
                    if (farma is not null && farma.ovCount > 0)
                    {
                        AppDataDAO.Instance.farmSheepsPageProgressBar.totalItems = farma.ovCount;
                        percentageProgress.startPercentageProgress("Synchronizujem ovce s CEHZ", AppDataDAO.Instance.farmSheepsPageProgressBar);
                    }
                }
                else
                {
                    percentageProgress.startPercentageProgress("Synchronizujem ovce z CEHZ",
                        AppDataDAO.Instance.farmSheepsPageProgressBar);
                }
            }

    }

    /// <summary>
    /// Reads the farm id by serializing the navigation parameter to JSON and reading it back as a
    /// Dictionary&lt;String, String&gt;. The parameter must therefore serialize to a JSON object
    /// whose values can be read as strings. The first key becomes sFarmId: a parameter whose JSON
    /// is {"F1":"Name"} gives "F1". With a null parameter or no keys, sFarmId is left as it was.
    /// </summary>
    protected override void OnNavigatedTo(NavigationEventArgs e)
    {
        base.OnNavigatedTo(e);

        farmParams = e.Parameter;
        if (farmParams != null)
        {
            SetTooltipText();

            string farmCode = JsonConvert.SerializeObject(e.Parameter);
            Dictionary<String, String> queryParams = JsonConvert.DeserializeObject<Dictionary<String, String>>(farmCode);
            AppDataDAO.Instance.speciesCode = specCode;
            if (queryParams.Keys.Count > 0)
            {
                var tuple = queryParams.First();
                sFarmId = tuple.Key;
            }

        }
    }

    /// <summary>
    /// Attaches wrapped 18-point TextBlock tooltips to the five report action buttons. Their texts
    /// name the row colors each action accepts, so they must be kept in step with the status
    /// filters in the click handlers and with DataGrid_details_LoadingRow. Any failure is logged
    /// and the page continues without the remaining tooltips.
    /// </summary>
    private void SetTooltipText()
    {
        try
        {
            TextBlock text1 = new TextBlock
            {
                Text = "Umožňuje odsunúť zvolené zviera (zobrazené čiernou farbou)",
                FontSize = 18,
                TextWrapping = TextWrapping.Wrap
            };
            ToolTipService.SetToolTip(btnCEHZActionMove, text1);

            TextBlock text2 = new TextBlock
            {
                Text = "Umožňuje odoslať neodoslané zvieratá (zobrazené modrou farbou)",
                FontSize = 18,
                TextWrapping = TextWrapping.Wrap
            };
            ToolTipService.SetToolTip(btnCEHZActionSend, text2);

            TextBlock text3 = new TextBlock
            {
                Text = "Umožňuje zmeniť spracované zvieratá (zobrazené čiernou farbou)",
                FontSize = 18,
                TextWrapping = TextWrapping.Wrap
            };
            ToolTipService.SetToolTip(btnCEHZActionChange, text3);

            TextBlock text4 = new TextBlock
            {
                Text = "Umožňuje zrušiť odoslanie zvierat (zobrazených červenou, alebo žlttou farbou ak je hlásenie staršie ako 24 hodín), zmenia sa na neodoslané (zobrazené modrou farbou). Zmena neovplyvní údaje v CEHZ",
                FontSize = 18,
                TextWrapping = TextWrapping.Wrap
            };
            ToolTipService.SetToolTip(btnUnsend, text4);

            TextBlock text5 = new TextBlock
            {
                Text = "Umožňuje zmazať nespracované zvieratá (zobrazené modrou, červenou, alebo žlttou farbou ak je hlásenie staršie ako 24 hodín. Zmena neovplyvní údaje v CEHZ )",
                FontSize = 18,
                TextWrapping = TextWrapping.Wrap
            };
            ToolTipService.SetToolTip(btnCEHZActionDelete, text5);
        }
        catch (Exception ex)
        {
            LogMessage.Instance.SaveLogMessage("Error", "SheepAnimal.SetTooltipText: " + ex.ToString(), ex.Message);
        }
    }

    /// <summary>
    /// Opens the report page for a new entry, with status 0 and no animal list. The transfer farm
    /// id and name on AppDataDAO.Instance are emptied first, as before every navigation to
    /// CreateOvCRHZReport here, so values set by an earlier action are not still present when the
    /// report page opens.
    /// </summary>
    private void btnCEHZActionAdd_Click(object sender, RoutedEventArgs e)
    {
        CRHZCreateReportData farmCode = new CRHZCreateReportData(sFarmId, 0, specCode, null);
        AppDataDAO.Instance.transferFarmId = "";
        AppDataDAO.Instance.transferFarmName = "";
        this.Frame.Navigate(Type.GetType("winreg.Pages.CreateOvCRHZReport"),
            farmCode);
    }

    /// <summary>
    /// Builds a move report from the selected animals whose status is send. Selected animals with
    /// any other status are dropped from the list without a message: three selected, two send and
    /// one newx, give a report for the two send animals. When nothing is checked, nothing is
    /// selected or none is send, odsunJatocneJahnata opens the report page instead.
    /// </summary>
    private void btnCEHZActionMove_Click(object sender, RoutedEventArgs e)
    {
        try
        {

            bool success = false;
            var checkedItems = this.ViewModel.CheckedItemsList;
            selectedLines = new List<SheepAnimal>();
            if (checkedItems is not null && checkedItems.Count > 0)
            {
                List<SheepAnimal> alredySelected = checkedItems.ToList().FindAll(f => f.IsSelected == true).ToList();
                selectedLines = alredySelected;

                if (alredySelected.Count > 0)
                {
                    List<SheepAnimal> isABMove = alredySelected.ToList().FindAll(f => f.CrhzReportStatus == (int)CRHZStatus.send).ToList();
                    if (isABMove.Count > 0)
                    {
                        success = true;
                        List<string> alredySelectedAnimals = isABMove.Select(c => c.animalCode).ToList();
                        // The status passed is that of the first filtered animal.
                        CRHZCreateReportData farmCode = new CRHZCreateReportData(sFarmId,
                            isABMove[0].CrhzReportStatus, specCode, alredySelectedAnimals);
                        AppDataDAO.Instance.transferFarmId = "";
                        AppDataDAO.Instance.transferFarmName = "";
                        this.Frame.Navigate(Type.GetType("winreg.Pages.CreateOvCRHZReport"),
                            farmCode);

                    }
                }

                if (!success)
                {
                    odsunJatocneJahnata();
                }
            }
            else
            {
                odsunJatocneJahnata();
            }
        }
        catch (Exception ex)
        {
            LogMessage.Instance.SaveLogMessage("Error", "FarmSheepsPage.btnCEHZActionMove_Click: " + ex.ToString(), ex.Message);
        }
    }

    /// <summary>
    /// Fallback for Move: opens the report page with status 1 and no preselected animals.
    /// </summary>
    private void odsunJatocneJahnata()
    {
        CRHZCreateReportData farmCode = new CRHZCreateReportData(sFarmId, 1, specCode, null);
        AppDataDAO.Instance.transferFarmId = "";
        AppDataDAO.Instance.transferFarmName = "";
        this.Frame.Navigate(Type.GetType("winreg.Pages.CreateOvCRHZReport"),
            farmCode);
    }

    /// <summary>
    /// Unlike Move, Change is all-or-nothing: every selected animal must have status send,
    /// otherwise a warning is shown and nothing is opened. The report page then receives status
    /// waintingBirthTransfer, not the animals' own status, together with their codes. Example:
    /// three selected send animals open the page with three codes, while one newx among them shows
    /// the warning instead.
    /// </summary>
    private async void btnCEHZActionChange_Click(object sender, RoutedEventArgs e)
    {
        try
        {

            bool success = false;
            var checkedItems = this.ViewModel.CheckedItemsList;
            selectedLines = new List<SheepAnimal>();
            if (checkedItems is not null && checkedItems.Count > 0)
            {
                List<SheepAnimal> alredySelected = checkedItems.ToList().FindAll(f => f.IsSelected == true).ToList();
                selectedLines = alredySelected;
                if (alredySelected.Count > 0)
                {

                    List<SheepAnimal> isABMove =
                            alredySelected.ToList().FindAll(f => f.CrhzReportStatus == (int)CRHZStatus.send).ToList();

                    if (alredySelected.Count == isABMove.Count && isABMove.Count > 0)
                    {
                        success = true;
                        List<string> alredySelectedAnimals =
                            isABMove.Select(c => c.animalCode).ToList();

                        CRHZCreateReportData farmCode = new CRHZCreateReportData(sFarmId,
                            (int)CRHZStatus.waintingBirthTransfer, specCode, alredySelectedAnimals);
                        AppDataDAO.Instance.transferFarmId = "";
                        AppDataDAO.Instance.transferFarmName = "";
                        this.Frame.Navigate(Type.GetType("winreg.Pages.CreateOvCRHZReport"),
                            farmCode);

                    }
                }

                // The warning depends on the case: some animals selected but not all of them send,
                // or checked items with none of them selected.
                if (!success)
                    if (alredySelected.Count > 0)
                        await ModalView.MessageDialogAsync(this.lblCountAll, "Varovanie:", "Nie všetky zvolené ušné čísla sú vhodné na zmenu.");
                    else await ModalView.MessageDialogAsync(this.lblCountAll, "Varovanie:", "Nieje zvolené ušné číslo na zmenu.");

            }
            else await ModalView.MessageDialogAsync(this.lblCountAll, "Varovanie:", "Nieje zvolené ušné číslo.");
        }
        catch (Exception ex)
        {
            LogMessage.Instance.SaveLogMessage("Error", "FarmSheepsPage.btnCEHZActionChange_Click: " + ex.ToString(), ex.Message);
        }
    }

    /// <summary>
    /// Send requires every selected animal to be newx, and no selected animal may have an event
    /// date after today; a future date shows a warning and returns before navigation. Example: with
    /// today as day D, an event on D passes and one on D+1 blocks. The status passed is that of the
    /// first animal, which is newx here since all match.
    /// </summary>
    private async void btnCEHZActionSend_Click(object sender, RoutedEventArgs e)
    {
        try
        {

            bool success = false;
            var checkedItems = this.ViewModel.CheckedItemsList;
            if (checkedItems is not null && checkedItems.Count > 0)
            {
                List<SheepAnimal> alredySelected = checkedItems.ToList().FindAll(f => f.IsSelected == true).ToList();
                if (alredySelected.Count > 0)
                {
                    List<SheepAnimal> isABMove =
                            alredySelected.ToList().FindAll(f => f.CrhzReportStatus == (int)CRHZStatus.newx).ToList();

                    if (alredySelected.Count == isABMove.Count && isABMove.Count > 0)
                    {
                        success = true;
                        List<string> alredySelectedAnimals =
                            isABMove.Select(c => c.animalCode).ToList();

                        // A null datumUdalosti compares as false with the lifted > operator, so
                        // animals without an event date pass this check.
                        if (isABMove.Any(a => a.datumUdalosti > DateOnly.FromDateTime(DateTime.Now)))
                        {
                            await ModalView.MessageDialogAsync(this.lblSex, "Varovanie:", "Nieje možné odslať hlásenie s búducim dátumom.");
                            return;
                        }

                        CRHZCreateReportData farmCode = new CRHZCreateReportData(sFarmId,
                            isABMove[0].CrhzReportStatus, specCode, alredySelectedAnimals);
                        AppDataDAO.Instance.transferFarmId = "";
                        AppDataDAO.Instance.transferFarmName = "";
                        this.Frame.Navigate(Type.GetType("winreg.Pages.CreateOvCRHZReport"),
                            farmCode);

                    }

                    // These messages are reached only inside the selected-count check, so checked
                    // items with none selected end the handler without any message.
                    if (!success)
                        if (alredySelected.Count > 0)
                            await ModalView.MessageDialogAsync(this.lblCountAll, "Varovanie:", "Nie všetky zvolené ušné čísla sú vhodné na odoslanie.");
                        else await ModalView.MessageDialogAsync(this.lblCountAll, "Varovanie:", "Nieje zvolené ušné číslo na odoslanie.");
                }

            }
            else await ModalView.MessageDialogAsync(this.lblCountAll, "Varovanie:", "Nieje zvolené ušné číslo.");
        }
        catch (Exception ex)
        {
            LogMessage.Instance.SaveLogMessage("Error", "FarmSheepsPage.btnCEHZActionMove_Click: " + ex.ToString(), ex.Message);
        }
    }

    /// <summary>
    /// This works from the current checkbox list. With nothing checked, a message is shown.
    /// </summary>
    private async void btnUnsend_Click(object sender, RoutedEventArgs e)
    {
        try
        {

            bool bSuccess = false;
            var checkedItems = this.ViewModel.CheckedItemsList;
            if (checkedItems is not null && checkedItems.Count > 0)
            {
                List<SheepAnimal> alredySelected = checkedItems.ToList().FindAll(f => f.IsSelected == true).ToList();
                if (alredySelected.Count > 0)
                {
                    // Qualifying animals are error ones, plus yelowreport ones whose event date is
                    // at least one day old. && binds tighter than ||, so error animals qualify
                    // whatever their date. Example: on day D, a yelowreport animal dated D-1
                    // qualifies, one dated D does not, and one without a date never does. Every
                    // selected animal must qualify.
                    List<SheepAnimal> isABMove =
                        alredySelected.ToList().FindAll(f => (f.CrhzReportStatus == (int)CRHZStatus.yelowreport
                        && f.datumUdalosti is not null && f.datumUdalosti <= DateOnly.FromDateTime(DateTime.Now.AddDays(-1)) || f.CrhzReportStatus == (int)CRHZStatus.error)).ToList();

                    if (alredySelected.Count == isABMove.Count && isABMove.Count > 0)
                    {
                        bSuccess = true;

                        List<string> alredySelectedAnimals =
                            isABMove.Select(c => c.animalCode).ToList();

                        // Only a confirmed prompt changes data; cancelling leaves the selection as
                        // it is.
                        bool delete = await ModalView.PromptDialogAsync(this.lblCountAll,
                            string.Format("Pozor meníte stav odoslaného zvieraťa. Chcete napriek tomu pokračovať ?", alredySelectedAnimals.Count));
                        if (delete)
                        {
                            // Each animal gets its own parameterized UPDATE that clears
                            // crhzReportId, matched by AppDataDAO.Instance.farmCode (not sFarmId)
                            // and REG_CISLO equal to the animal code. The ExecuteScalar result is
                            // ignored, so the call serves only to run the statement.
                            DbHelper db = new DbHelper();
                            foreach (string animalCode in alredySelectedAnimals)
                            {
                                List<MySqlParameter> parameters = new List<MySqlParameter>
                                {
                                    new MySqlParameter("@farmCode", AppDataDAO.Instance.farmCode),
                                    new MySqlParameter("@animalCode", animalCode)
                                };
                                db.ExecuteScalar(
                                    "UPDATE sheep_animals SET crhzReportId = null where farmCode = @farmCode and REG_CISLO = @animalCode",
                                    System.Data.CommandType.Text, parameters.ToArray());
                            }

                            // The selection is emptied before Refresh is called on the view model,
                            // so no checked item still refers to a row whose status was just
                            // changed.
                            selectedLines = new List<SheepAnimal>();
                            this.ViewModel.CheckedItemsList = new List<SheepAnimal>();
                            this.ViewModel.Refresh();
                        }
                    }

                    if (!bSuccess)
                        if (alredySelected.Count > 0)
                            await ModalView.MessageDialogAsync(this.lblCountAll, "Varovanie:", "Nie všetky zvolené ušné čísla sú vhodné na zrušenie odoslania.");
                        else await ModalView.MessageDialogAsync(this.lblCountAll, "Varovanie:", "Nieje zvolené ušné číslo na zrušenie odoslania.");

                }
                else await ModalView.MessageDialogAsync(this.lblCountAll, "Varovanie:", "Nieje zvolené ušné číslo.");
            }
            else await ModalView.MessageDialogAsync(this.lblCountAll, "Varovanie:", "Nieje zvolené ušné číslo.");
        }
        catch (Exception ex)
        {
            LogMessage.Instance.SaveLogMessage("Error", "FarmSheepsPage.btnCEHZActionRemove_Click: " + ex.ToString(), ex.Message);
        }
    }

    /// <summary>
    /// Deletes selected animals that are newx, error, or yelowreport with an event date at least
    /// one day old. As in Unsend, &amp;&amp; binds before ||, and every selected animal must
    /// qualify or only a warning is shown. After a confirmed prompt the codes go to
    /// SheepAnimalsDAO.deleteSheepAnima, then the selection is cleared and the view model
    /// refreshed.
    /// </summary>
    private async void btnCEHZActionDelete_Click(object sender, RoutedEventArgs e)
    {
        try
        {

        bool bSuccess = false;
        var checkedItems = this.ViewModel.CheckedItemsList;
        if (checkedItems is not null && checkedItems.Count > 0)
        {
            List<SheepAnimal> alredySelected = checkedItems.ToList().FindAll(f => f.IsSelected == true).ToList();
            if (alredySelected.Count > 0)
            {
                List<SheepAnimal> isABMove =
                    alredySelected.ToList().FindAll(f => f.CrhzReportStatus == (int)CRHZStatus.newx || f.CrhzReportStatus == (int)CRHZStatus.error ||
                            f.CrhzReportStatus == (int)CRHZStatus.yelowreport && f.datumUdalosti is not null
                            && f.datumUdalosti <= DateOnly.FromDateTime(DateTime.Now.AddDays(-1))).ToList();
                if (alredySelected.Count == isABMove.Count && isABMove.Count > 0)
                {
                    bSuccess = true;
                    List<string> alredySelectedAnimals =
                        isABMove.Select(c => c.animalCode).ToList();

                    bool delete = await ModalView.PromptDialogAsync(this.lblSex, string.Format("Zmazať zvolené záznamy ?", alredySelectedAnimals.Count));
                    if (delete)
                    {
                        DbHelper db = new DbHelper();
                        SheepAnimalsDAO.deleteSheepAnima(alredySelectedAnimals);

                        selectedLines = new List<SheepAnimal>();
                        this.ViewModel.CheckedItemsList = new List<SheepAnimal>();
                        this.ViewModel.Refresh();
                    }
                }

                if (!bSuccess)
                {
                    if (alredySelected.Count > 0)
                        await ModalView.MessageDialogAsync(this.lblCountAll, "Varovanie:", "Nie všetky zvolené ušné čísla sú vhodné na zmazanie.");
                    else await ModalView.MessageDialogAsync(this.lblCountAll, "Varovanie:", "Nieje zvolené ušné číslo na zmazanie.");
                }
            }
            else
                await ModalView.MessageDialogAsync(this.lblCountAll, "Varovanie:", "Nieje zvolené ušné číslo.");
        }
        }
        catch (Exception ex)
        {
            LogMessage.Instance.SaveLogMessage("Error", "FarmSheepsPage.btnCEHZActionDelete_Click: " + ex.ToString(), ex.Message);
        }
    }

    /// <summary>
    /// Exports the selected animals, or every animal in ViewModel.Animals when none is selected, as
    /// a semicolon-separated CSV with one header row and every field in double quotes. The file is
    /// written to the app's LocalFolder first and then copied into Downloads. The button is hidden
    /// meanwhile and shown again even after a logged failure; with nothing to export, no file is
    /// written and no message appears.
    /// </summary>
    private async void btncsv_Click(object sender, RoutedEventArgs e)
    {
        btncsv.Visibility = Visibility.Collapsed;
        try
        {
            // Keys are SheepAnimal property names read by reflection and values are the header
            // texts. Header and rows are both written in the order this dictionary enumerates, so
            // columns always line up.
            Dictionary<string, string> headNames = new Dictionary<string, string>()
                {
                    {"sex", "Pohlavie" },
                    {"animalCode"," Kód zvieraťa"},
                    {"crhzReportStatusText"," Stav"},
                    {"plemSkladba"," Plemeno"},
                    {"farmCode"," Kód farmy"},
                    {"farmName"," Názov farmy"},
                    {"villageName"," Obec"},
                    {"bornDate"," Dátum narodenia"},
                    {"ageInMonthsDouble"," Vek v mesiacoch"},
                    {"bornFarmCode"," Farma narodenia"},
                    {"bornFarmName"," Názov farmy narodenia"},
                    {"bornVillageName"," Obec farmy narodenia"},
                    {"et"," ET"},
                    {"imported"," Import"},
                    {"motherCode"," Kód matky"},
                    {"deadDate"," Dátum úmrtia"}
                };

            List<SheepAnimal> selectedMarked = new List<SheepAnimal>();
            var checkedItems = this.ViewModel.CheckedItemsList;

            if (checkedItems is not null && checkedItems.Count > 0)
            {
                List<SheepAnimal> alredySelected = checkedItems.ToList().FindAll(f => f.IsSelected == true).ToList();
                if (alredySelected.Count > 0)
                {
                    selectedMarked = alredySelected;
                }
            }

            List<SheepAnimal> listForExport = new List<SheepAnimal>();
            if (selectedMarked is null || selectedMarked.Count == 0)
                listForExport = this.ViewModel.Animals.ToList<SheepAnimal>();
            else listForExport = selectedMarked;

            if (listForExport is not null && listForExport.Count > 0)
            {
                StringBuilder sb = new StringBuilder();

                bool isFirst = true;

                // isFirst lets the header row be built during the first animal's pass and written
                // once, just before that animal's value row.
                foreach (SheepAnimal item in listForExport)
                {
                    StringBuilder firstLineSb = new StringBuilder();
                    StringBuilder valuesSb = new StringBuilder();

                    foreach (var head in headNames)
                    {
                        if (isFirst)
                        {
                            if (firstLineSb.Length == 0)
                                firstLineSb.Append("\"" + head.Value + "\"");
                            else firstLineSb.Append(";\"" + head.Value + "\"");
                        }

                        // Získanie hodnoty property cez reflexiu
                        var prop = item.GetType().GetProperty(head.Key);
                        // GetProperty matches public instance properties by exact, case-sensitive
                        // name; a key with no such property gives prop null, and the cell is
                        // written empty.
                        var value = prop?.GetValue(item, null);
                        // Ošetrenie null hodnôt
                        string valueItem = value != null ? value.ToString() : "";

                        // Example: sex M and animalCode A1 start the row as "M";"A1".
                        if (valuesSb.Length == 0)
                            valuesSb.Append("\"" + valueItem + "\"");
                        else valuesSb.Append(";\"" + valueItem + "\"");
                    }


                    if (isFirst)
                    {
                        sb.AppendLine(firstLineSb.ToString());
                        isFirst = false;
                    }
                    sb.AppendLine(valuesSb.ToString());
                }

                // This Downloads path serves both as the StorageFolder target and for the
                // System.IO name checks below.
                string downloadsPath = Windows.Storage.UserDataPaths.GetDefault().Downloads;
                StorageFolder folder = await StorageFolder.GetFolderFromPathAsync(downloadsPath);

                // 2. Cieľový súbor v Downloads
                string name = "OV_data.csv";
                // The name is picked from the Downloads content: "OV_data.csv" when no
                // "*data*.csv" file exists, otherwise "data(n).csv". Here n starts at 1 plus the count of
                // matching files whose name contains '(' and is raised while that name is taken. For
                // example, data.csv and data(1).csv give data(2).csv.
                string[] files = System.IO.Directory.GetFiles(downloadsPath, "*data*.csv");
                // OV_data.csv itself matches the search pattern, so once it exists every later
                // export gets a data(n).csv name instead.
                if (files.Length > 0)
                {
                    int index = 1;
                    foreach (string item in files)
                    {
                        string[] indexValue = item.Split('(');
                        if (indexValue.Length > 1)
                            index++;
                    }

                    name = string.Format("data({0}).csv", index.ToString());
                    while (System.IO.File.Exists(System.IO.Path.Combine(downloadsPath, name)))
                        name = string.Format("data({0}).csv", (++index).ToString());
                }

                // The file is created in LocalFolder, replacing any file of the same name there,
                // and CopyAsync then copies it into Downloads under the same name, which the loop
                // above chose so that it is not yet used there.
                StorageFolder localFolder = ApplicationData.Current.LocalFolder;
                StorageFile sampleFile = await localFolder.CreateFileAsync(
                    name,
                    CreationCollisionOption.ReplaceExisting);

                await FileIO.WriteTextAsync(sampleFile, sb.ToString());

                await sampleFile.CopyAsync(folder);

                await ModalView.MessageDialogAsync(this.btncsv, "Info", "Súbor data.csv bol uložený do stiahnutých súborov");
            }
        }
        catch(Exception ex)
        {
            LogMessage.Instance.SaveLogMessage("Error", "FarmSheepsPage.btncsv_Click: " + ex.ToString(), ex.Message);
        }
        btncsv.Visibility = Visibility.Visible;


    }

    /// <summary>
    /// Toggles the row's animal in the view model's checked list: if its IsSelected is already true
    /// when the event runs, it is removed, otherwise it is added. Setting the side grid's
    /// ItemsSource to null first makes it re-read the list even when the view model returns the
    /// same instance. With no checked items the main grid spans two grid columns, otherwise one,
    /// leaving the second to the checked-animals grid.
    /// </summary>
    private void CheckBox_Checked(object sender, RoutedEventArgs e)
    {
        //get the respective data context
        SheepAnimal classLine = (SheepAnimal)(((FrameworkElement)e.OriginalSource).DataContext);

        //check if the item is selected already
        if (classLine is not null && classLine.IsSelected)
            this.ViewModel.removeCheckedMain(classLine, true);
        else this.ViewModel.addCheckedMain(classLine, true);

        selectedAnimalsGrid.ItemsSource = null;
        selectedAnimalsGrid.ItemsSource = this.ViewModel.CheckedItemsList;
        if (this.ViewModel.CheckedItemsList is null || this.ViewModel.CheckedItemsList.Count == 0)
            dataGrid.SetValue(Grid.ColumnSpanProperty, 2);
        else dataGrid.SetValue(Grid.ColumnSpanProperty, 1);

        setButtonsVisibility();
        this.lblCountSelected.Text = this.ViewModel.CheckedItemsList.Count.ToString();
    }

    private void setButtonsVisibility()
    {
    }

    /// <summary>
    /// The text is passed to RegCislo on every change, not only on submit.
    /// </summary>
    private void SearchBoxRegCislo_TextChanged(AutoSuggestBox sender, AutoSuggestBoxTextChangedEventArgs args)
    {
        this.ViewModel.RegCislo = SearchBoxRegCislo.Text;
    }
    /// <summary>
    /// Resets the date pickers, the registration-number search and the sex filter, then refreshes;
    /// header filters built by ApplyFilter stay in the filter list. Clearing a picker that had a
    /// date also raises its DateChanged handler, which sets the same view model date to null again.
    /// </summary>
    private void btnClearFilter_Click(Object sender, RoutedEventArgs e)
    {
        dtpEnd.Date = dtpStart.Date = null;
        this.ViewModel.DatumOd = this.ViewModel.DatumDo = null;
        SearchBoxRegCislo.Text = null;
        this.ViewModel.Pohlavie = "";
        this.ViewModel.Refresh();
    }

    /// <summary>
    /// Toggles all rows of the grid's current ItemsSource: when every row is selected all are
    /// deselected, otherwise all are selected. Example: five rows with three selected become five
    /// selected, and an empty list counts as all selected and takes the deselect path. Items are
    /// changed in place, passed to addRemoveListSelected, and the grid gets a new
    /// ObservableCollection holding the same items.
    /// </summary>
    private void btnSelectUnselectAll_Click(object sender, RoutedEventArgs e)
    {
        try
        {
            ObservableCollection<SheepAnimal>? list = dataGrid.ItemsSource as ObservableCollection<SheepAnimal>;
            if (list is not null)
            {
                var listNew = list.ToList();
                List<SheepAnimal> alredySelected = listNew.ToList().FindAll(c => c.IsSelected == true).ToList();
                if (alredySelected.Count == list.Count)
                {
                    // The Select lambdas set IsSelected as a side effect; ToList forces them to
                    // run for each item.
                    listNew = list.Select(c =>
                    {
                        c.IsSelected = false;
                        return c;
                    }).ToList();
                    this.ViewModel.addRemoveListSelected(listNew, false);
                    btnSelectUnselectAll.Content = "Označ všetko";
                }
                else
                {
                    listNew = list.Select(c =>
                    {
                        c.IsSelected = true;
                        return c;
                    }).ToList();
                    this.ViewModel.addRemoveListSelected(listNew, true);
                    btnSelectUnselectAll.Content = "Odznač všetko";
                }
                setButtonsVisibility();
                dataGrid.ItemsSource = new ObservableCollection<SheepAnimal>(listNew);
                this.lblCountSelected.Text = this.ViewModel.CheckedItemsList.Count.ToString();
            }
        }
        catch (Exception ex)
        {
            LogMessage.Instance.SaveLogMessage("Error", "FarmSheepsPage.btnSelectUnselectAll_Click: " + ex.ToString(), ex.Message);
        }
    }


    private void ComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
    {

    }

    private void DataGrid_CurrentCellChanged(object sender, EventArgs e)
    {

    }

    /// <summary>
    /// Colors each row as it loads by CrhzReportStatus: send black, error red, newx blue,
    /// yelowreport BrushYellow. Any other status leaves the row's Foreground as it is.
    /// </summary>
    private void DataGrid_details_LoadingRow(object? sender, CommunityToolkit.WinUI.UI.Controls.DataGridRowEventArgs e)
    {
        var row = e.Row;

        if (row?.DataContext is not SheepAnimal actFarmDetail) return;

        switch (actFarmDetail.CrhzReportStatus)
        {
            case (int)CRHZStatus.send:  // SENT 
                row.Foreground = BrushBlack;
                break;
            case (int)CRHZStatus.error:  // ERROR
                row.Foreground = BrushRed;
                break;
            case (int)CRHZStatus.newx:
                row.Foreground = BrushBlue;
                break;
            case (int)CRHZStatus.yelowreport:
                row.Foreground = BrushYellow;
                break;
        }

    }

    /// <summary>
    /// The picked DateTimeOffset is converted to local time before it becomes the view model's
    /// lower date bound.
    /// </summary>
    private void dtpStart_DateChanged(CalendarDatePicker sender, CalendarDatePickerDateChangedEventArgs args)
    {
        // Clearing a picker clears its date filter in the view model too.
        if (args.NewDate.HasValue)
        {
            this.ViewModel.DatumOd = args.NewDate.Value.LocalDateTime;
        }
        else
        {
            this.ViewModel.DatumOd = null;
        }
    }

    /// <summary>
    /// Same as dtpStart_DateChanged, for the upper date bound DatumDo.
    /// </summary>
    private void dtpEnd_DateChanged(CalendarDatePicker sender, CalendarDatePickerDateChangedEventArgs args)
    {
        if (args.NewDate.HasValue)
        {
            this.ViewModel.DatumDo = args.NewDate.Value.LocalDateTime;
        }
        else
        {
            this.ViewModel.DatumDo = null;
        }
    }

    /// <summary>
    /// Copies only the current cell instead of the whole row. The column is matched by Tag, and the
    /// value comes from the item property named by that Tag, so every copyable column needs a Tag
    /// equal to a property name. For strings, trailing CR/LF is trimmed and every Unicode control
    /// or other-category character (\p{C}) is removed: "A\tB\r\n" becomes "AB".
    /// </summary>
    private void DataGrid_CopyingRowClipboardContent(object sender, CommunityToolkit.WinUI.UI.Controls.DataGridRowClipboardEventArgs e)
    {
        var currentColumn = dataGrid.CurrentColumn;

        var clipboardCellContent = e.ClipboardRowContent
                                        .Where(item => item.Column.Tag == currentColumn.Tag).First();
        var content = e.Item.GetType().GetProperties().First(o => o.Name == currentColumn.Tag.ToString()).GetValue(e.Item, null);

        // white spaces and control chars fix
        if (content is string stringVal)
            content = Regex.Replace(stringVal.TrimEnd('\r', '\n'), @"\p{C}+", string.Empty);

        var newCell = new CommunityToolkit.WinUI.UI.Controls.DataGridClipboardCellContent(e.Item, currentColumn, content);

        e.ClipboardRowContent.Clear();
        e.ClipboardRowContent.Add(newCell);
    }

    /// <summary>
    /// The same single-cell copy for whichever details grid raised the event. Here the property is
    /// matched to the Tag ignoring case and surrounding spaces, and the value is copied without
    /// removing control characters. Example: the Tag " ANIMALCODE" matches the property animalCode.
    /// </summary>
    private void DataGrid_details_CopyingRowClipboardContent(object sender, CommunityToolkit.WinUI.UI.Controls.DataGridRowClipboardEventArgs e)
    {
        var currentSelectedDg = (CommunityToolkit.WinUI.UI.Controls.DataGrid)sender;
        var columnTag = currentSelectedDg.CurrentColumn.Tag;
        var currentColumn = currentSelectedDg.Columns[currentSelectedDg.CurrentColumn.DisplayIndex];
        var content = e.Item.GetType().GetProperties().First(o => o.Name.Trim().ToUpper() == columnTag.ToString().Trim().ToUpper()).GetValue(e.Item, null);

        var newCell = new CommunityToolkit.WinUI.UI.Controls.DataGridClipboardCellContent(e.Item, currentColumn, content);
        e.ClipboardRowContent.Clear();
        e.ClipboardRowContent.Add(newCell);
    }
    private void OnDataContextChanged(FrameworkElement sender, DataContextChangedEventArgs args)
    {
        var vm = this.DataContext as SheepAnimalViewModel;

    }

    /// <summary>
    /// Hooks the right-tap filter flyout to every column header present in the grid's visual tree
    /// when it loads.
    /// </summary>
    private void dataGrid_Loaded(object sender, RoutedEventArgs e)
    {
        var headers = FindVisualChildren<CommunityToolkit.WinUI.UI.Controls.Primitives.DataGridColumnHeader>(dataGrid);
        foreach (var header in headers)
        {
            header.RightTapped += Header_RightTapped;
        }
    }

    /// <summary>
    /// Builds a filter flyout for the tapped header's column. A binding path containing "Date" gets
    /// two date pickers, a Tag containing "Double" gets two number boxes, and any other column gets
    /// a text box. Columns without a bound Path get no flyout. Apply and Clear both call
    /// ApplyFilter with the column, the grid and its path.
    /// </summary>
    private void Header_RightTapped(object sender, RightTappedRoutedEventArgs e)
    {
        var panel = new StackPanel();

        // vyber header a stĺpec
        var headerElement = e.OriginalSource as FrameworkElement;
        if (headerElement == null) return;

        var column = CommunityToolkit.WinUI.UI.Controls.DataGridColumn.GetColumnContainingElement(headerElement);
        if (column == null) return;
        // nájdi DataGrid rodiča
        var grid = FindAncestor<CommunityToolkit.WinUI.UI.Controls.DataGrid>(headerElement); ;

        if (grid == null) return;
        var path = GetBindingPath(column);
        // GetColumnTag returns null for a column without a Tag, and the Double check below calls
        // Contains on this value, so every filterable non-date column carries a Tag.
        var type = GetColumnTag(column);
        panel.Children.Add(new TextBlock { Text = $"Filter: {column.Header}", Margin = new Thickness(0, 0, 0, 6) });

        var applyBtn = new Button { Content = "Použiť", Margin = new Thickness(0, 8, 8, 0) };
        var clearBtn = new Button { Content = "Zruš Filter", Margin = new Thickness(0, 8, 0, 0) };

        if (string.IsNullOrEmpty(path)) return;

        if (path.Contains("Date"))
        {
            var dtOd = new CalendarDatePicker { PlaceholderText = "Vyber dátum od…", MinWidth = 220 };
            panel.Children.Add(dtOd);
            var dtDo = new CalendarDatePicker { PlaceholderText = "Vyber dátum do…", MinWidth = 220 };
            panel.Children.Add(dtDo);
            // Both bounds are midnight DateTime values of the picked days; an empty picker passes
            // null, and ApplyFilter turns a single missing bound into MinValue or MaxValue.
            applyBtn.Click += (_, __) =>
            {
                var dt = dtOd.Date?.DateTime.Date;  // DateTime (Date kind)
                var dt2 = dtDo.Date?.DateTime.Date;  // DateTime (Date kind)
                ApplyFilter(column, grid, path, null, dt, dt2);
            };
            clearBtn.Click += (_, __) => {
                dtOd.Date = null;
                dtDo.Date = null;
                ApplyFilter(column, grid, path, null, null, null);
            };
        } else if(type.Contains("Double")) {

            // The number boxes show values on a 0.25 step with round-half-up, at least one integer
            // digit and two decimals: 3.13 shows as 3.25 and 0.5 as 0.50.
            var incrementLong = new Windows.Globalization.NumberFormatting.IncrementNumberRounder();
            incrementLong.Increment = 0.25;
            incrementLong.RoundingAlgorithm = Windows.Globalization.NumberFormatting.RoundingAlgorithm.RoundHalfUp;

            var longFormatter = new Windows.Globalization.NumberFormatting.DecimalFormatter();
            longFormatter.IntegerDigits = 1;
            longFormatter.FractionDigits = 2;
            longFormatter.NumberRounder = incrementLong;

            var cisloOd = new NumberBox { NumberFormatter = longFormatter,  MinWidth = 220 };
            panel.Children.Add(cisloOd);
            var cisloDo = new NumberBox { NumberFormatter = longFormatter, MinWidth = 220 };
            panel.Children.Add(cisloDo);
            applyBtn.Click += (_, __) =>
            {
                // NumberBox.Value is NaN when the box is empty, not null, so an empty box is
                // turned into an open bound.
                double? dt = double.IsNaN(cisloOd.Value) ? null : cisloOd.Value;
                double? dt2 = double.IsNaN(cisloDo.Value) ? null : cisloDo.Value;
                ApplyFilter(column, grid, path, cisloOd: dt, cisloDo: dt2);
            };
            // Setting NaN empties both boxes, and the call with no values removes this column's
            // entries.
            clearBtn.Click += (_, __) => {
                cisloOd.Value = double.NaN;
                cisloDo.Value = double.NaN;
                ApplyFilter(column, grid, path, null, null, null);
            };
        }
        else
        {
            var tb = new TextBox { PlaceholderText = "Filtrovať…", MinWidth = 220 };
            // Apply with an empty box passes "" rather than null, so it still adds a Contains
            // entry with an empty value and marks the header; Clear passes no values and removes
            // the column's entries.
            applyBtn.Click += (_, __) => ApplyFilter(column, grid, path, query: tb.Text);
            clearBtn.Click += (_, __) => { ApplyFilter(column, grid, path); tb.Text = string.Empty; };
            panel.Children.Add(tb);
        }

        var btnPanel = new StackPanel
        {
            Orientation = Orientation.Horizontal,
            HorizontalAlignment = HorizontalAlignment.Right
        };
        btnPanel.Children.Add(clearBtn);
        btnPanel.Children.Add(applyBtn);
        panel.Children.Add(btnPanel);

        // A new flyout is built on each right-tap and opens at the tap position, below the header.
        var flyout = new Flyout { Content = panel };
        flyout.ShowAt(headerElement,
            new FlyoutShowOptions { Position = e.GetPosition(headerElement), Placement = FlyoutPlacementMode.BottomEdgeAlignedLeft });
        
    }
    /// <summary>
    /// Returns a bound column's binding path, such as "animalCode"; template or unbound columns
    /// give null, and then Header_RightTapped shows nothing.
    /// </summary>
    private static string GetBindingPath(CommunityToolkit.WinUI.UI.Controls.DataGridColumn column)
    {
        if (column is CommunityToolkit.WinUI.UI.Controls.DataGridBoundColumn bound &&
            bound.Binding is Microsoft.UI.Xaml.Data.Binding b && b.Path != null)
        {
            return b.Path.Path; // napr. "Name"
        }
        return null;
    }
    /// <summary>
    /// Returns the column Tag as text, and only for bound columns with a Binding; otherwise null.
    /// </summary>
    private static string GetColumnTag(CommunityToolkit.WinUI.UI.Controls.DataGridColumn column)
    {
        if (column is CommunityToolkit.WinUI.UI.Controls.DataGridBoundColumn bound &&
            bound.Binding is Microsoft.UI.Xaml.Data.Binding b && column.Tag is not null)
        {
            return column.Tag.ToString(); // napr. "Name"
        }
        return null;
    }

    /// <summary>
    /// Walks up the visual tree from start, start itself included, and returns the first T found,
    /// or null once the root is passed.
    /// </summary>
    private static T? FindAncestor<T>(DependencyObject start) where T : DependencyObject
    {
        while (start != null)
        {
            if (start is T match) return match;
            start = VisualTreeHelper.GetParent(start);
        }
        return null;
    }

    /// <summary>
    /// Column filter handler for a WinUI.TableView; it keeps the table and the view model and
    /// leaves ApplyFilter and Filter to the base class.
    /// </summary>
    public class FilterHandler : WinUI.TableView.ColumnFilterHandler
    {
        private readonly WinUI.TableView.TableView _tableView;
        private readonly SheepAnimalViewModel _viewModel;
        public FilterHandler(WinUI.TableView.TableView tableView, SheepAnimalViewModel viewModel) : base(tableView)
        {
            _tableView = tableView;
            _viewModel = viewModel;
            var bb = _tableView.CollectionView.Count();
        }

        public override void ApplyFilter(WinUI.TableView.TableViewColumn column)
        {
            base.ApplyFilter(column);
            var bb = _tableView.CollectionView.Count();
            var cc = _tableView.Items.Count();
        }

        public override bool Filter(WinUI.TableView.TableViewColumn column, object item)
        {
            return base.Filter(column, item);
        }
    }

    /// <summary>
    /// Rebuilds the filter entries for one column path and passes the whole list to
    /// ViewModel.Filter. Earlier entries for the path are removed first, so Apply replaces them and
    /// a call with no values only removes. Text gives one StartsWith, EndsWith or Contains entry,
    /// and dates and numbers one Between entry each. The header then gets FilterHeaderStyle when a
    /// value was given, or a gray style when none was.
    /// </summary>
    void ApplyFilter(CommunityToolkit.WinUI.UI.Controls.DataGridColumn column, CommunityToolkit.WinUI.UI.Controls.DataGrid grid, string propertyPath,
        string query = null, DateTime? datumOd = null, DateTime? datumDo =  null, double? cisloOd = null, double? cisloDo = null)
    {
        filter.RemoveAll(f => f.PropertyPath == propertyPath);
        // When one date bound is set, the missing one becomes open-ended: an empty "from" becomes
        // DateTime.MinValue and an empty "to" becomes DateTime.MaxValue. Clearing both bounds
        // removes the filter.
        if (propertyPath.Contains("Date") && (datumOd is not null || datumDo is not null))
        {
            // Example: a start date alone gives Between(start, DateTime.MaxValue); an end date
            // alone gives Between(DateTime.MinValue, end).
            if (datumOd is null)
                datumOd = DateTime.MinValue;
            if (datumDo is null)
                datumDo = DateTime.MaxValue;

        }

        // A free-text filter is added only when no date bound is set. For a "Date" path with a bound
        // set, both bounds were already replaced by MinValue/MaxValue above, so text typed into a date
        // column never becomes a filter.
        if (query is not null && datumDo is null && datumDo is null)
        {
            // A trailing '*' is checked first: "AB*" gives StartsWith "AB", "*AB" gives EndsWith
            // "AB", and "*AB*" gives StartsWith "*AB", because only the last character is removed.
            // Other text, including text with '*' inside, becomes a Contains match.
            if (query.EndsWith('*'))
                filter.Add(new FilterObject
                {
                    PropertyPath = propertyPath,
                    Op = FilterOperacia.StartsWith,
                    Value = query.Remove(query.Length - 1)
                });
            else if (query.StartsWith('*'))
                filter.Add(new FilterObject
                {
                    PropertyPath = propertyPath,
                    Op = FilterOperacia.EndsWith,
                    Value = query.Substring(1)
                });
            else filter.Add(new FilterObject
            {
                PropertyPath = propertyPath,
                Op = FilterOperacia.Contains,
                Value = query
            });
            this.ViewModel.Filter = filter;
        }

        if (datumOd is not null || datumDo is not null)
        {
            filter.Add(new FilterObject
            {
                PropertyPath = propertyPath,
                Op = FilterOperacia.Between,
                Min = datumOd,
                Max = datumDo
            });
            this.ViewModel.Filter = filter;
        }
        if (cisloOd is not null || cisloDo is not null)
        {
                // Numeric bounds are not widened: an empty box stays null as Min or Max of the
                // Between entry.
                filter.Add(new FilterObject
                {
                    PropertyPath = propertyPath,
                    Op = FilterOperacia.Between,
                    Min = cisloOd,
                    Max = cisloDo
                });
                this.ViewModel.Filter = filter;
        }
        // znvaý nastavím grid
        if (query is not null || datumOd is not null || datumDo is not null || cisloOd is not null || cisloDo is not null)

        {
            var style = new Style(typeof(CommunityToolkit.WinUI.UI.Controls.Primitives.DataGridColumnHeader));
            style.Setters.Add(new Setter(CommunityToolkit.WinUI.UI.Controls.Primitives.DataGridColumnHeader.ForegroundProperty, new SolidColorBrush(Microsoft.UI.Colors.Red)));
            // The style is looked up in this page's own Resources under FilterHeaderStyle.
            column.HeaderStyle = (Style)this.Resources["FilterHeaderStyle"];
        }
        else
        {
            filter.RemoveAll(f => f.PropertyPath == propertyPath);
            var style = new Style(typeof(CommunityToolkit.WinUI.UI.Controls.Primitives.DataGridColumnHeader));
            style.Setters.Add(new Setter(CommunityToolkit.WinUI.UI.Controls.Primitives.DataGridColumnHeader.ForegroundProperty, new SolidColorBrush(Microsoft.UI.Colors.Gray)));
            column.HeaderStyle = (Style)this.Resources["DefaultHeaderStyle"];
            // This replaces the DefaultHeaderStyle just assigned, so an unfiltered header ends up
            // with the gray-foreground style built here.
            column.HeaderStyle = style;
            this.ViewModel.Filter = filter;
        }
    }
    /// <summary>
    /// Each Apply replaces the earlier entries for the column. A call with no values removes the
    /// entries for that path.
    /// </summary>
    private List<FilterObject> filter = new List<FilterObject>();

    /// <summary>
    /// Lazily yields every descendant of type T in depth-first order, each match before its own
    /// descendants; a null start yields nothing.
    /// </summary>
    public static IEnumerable<T> FindVisualChildren<T>(DependencyObject depObj) where T : DependencyObject
    {
        if (depObj == null) yield break;
        for (int i = 0; i < VisualTreeHelper.GetChildrenCount(depObj); i++)
        {
            var child = VisualTreeHelper.GetChild(depObj, i);
            if (child is T t) yield return t;

            foreach (var childOfChild in FindVisualChildren<T>(child))
                yield return childOfChild;
        }
    }

    /// <summary>
    /// The sync button always takes the forced path, which runs the full animal sync.
    /// </summary>
    private void btnSynch_Click(object sender, RoutedEventArgs e)
    {
        syncFarmData(true);
    }

    /// <summary>
    /// Chooses a print report. With nothing checked, all current grid rows go to the farm animals
    /// container. When every checked animal is selected and newx or yelowreport, report data for
    /// them is loaded: if all have udalost "100" the DokladOPremiestneni container gets them
    /// through mapTo_CRHZReport, otherwise HlasenieZmien gets the loaded data. Any other mix sends
    /// all checked animals to the farm animals container.
    /// </summary>
    private void lstReports_Click(object sender, RoutedEventArgs e)
    {
        try
        {
            string bRoutE = "winreg.Reports.FarmAnimals.ContainerFarmAnimals";
            // Rows as the grid shows them now, which after select-all is the collection that
            // handler assigned.
            object list = (dataGrid.ItemsSource as IEnumerable<SheepAnimal>)?.ToList();
            if (this.ViewModel._checkedItemsList.Count > 0)
            {
                List<SheepAnimal> isABMove =
                    this.ViewModel._checkedItemsList.ToList().FindAll(f => f.IsSelected == true &&
                       (f.CrhzReportStatus == (int)CRHZStatus.newx || f.CrhzReportStatus == (int)CRHZStatus.yelowreport)).ToList();
                // All-or-nothing: a single checked animal that is not selected, or has another
                // status, sends the whole checked list to the farm animals report instead.
                if (isABMove.Count == this.ViewModel._checkedItemsList.Count)
                {
                    // isToChange is taken from the whole checked list without a status filter;
                    // here that list holds the same animals as isABMove, since the counts matched.
                    List<SheepAnimal> isToChange =
                    this.ViewModel._checkedItemsList.ToList().FindAll(f => f.udalost == "100" ).ToList();
                    List<string> farmAnimalsIds =
                            isABMove.Select(c => c.animalCode).ToList();
                    List<CRHZReport> codes = SheepAnimalsDAO.getCRHZReportByAnimalsForXtraReport(farmAnimalsIds);

                    if (isToChange.Count == this.ViewModel._checkedItemsList.Count)
                    {
                        bRoutE = "winreg.Reports.DokladOPremiestneni.ContainerDokladOPremiestneni";
                        list = mapTo_CRHZReport(isToChange);
                    }
                    else
                    {
                        // For entries with UDALOST "80" and a non-empty ExportFarm, STATMATKA
                        // takes TransferState and REGCISLOMATKA takes ExportFarm. An ExportFarm
                        // shorter than 12 characters is left-padded with spaces to 12, so "ABC123"
                        // becomes six spaces followed by "ABC123".
                        codes.Where(d => d.UDALOST == "80" && !String.IsNullOrEmpty(d.ExportFarm)).ForEach(f =>
                        {
                            f.STATMATKA = f.TransferState;
                            f.REGCISLOMATKA = f.ExportFarm.Length > 0 && f.ExportFarm.Length < 12 ?
                            f.ExportFarm.PadLeft(12) : f.ExportFarm;
                        });
                        bRoutE = "winreg.Reports.HlasenieZmien.ContainerHlasenieZmien";
                        list = codes;

                    }
                    this.Frame.Navigate(Type.GetType(bRoutE), list);
                }
                else
                {
                    list = this.ViewModel._checkedItemsList;
                    List<FarAnimalsGrid> farAnimalsGrid = mapTo_FarAnimalsGrid(list as List<SheepAnimal>);
                    this.Frame.Navigate(Type.GetType(bRoutE), farAnimalsGrid);
                }
            }
            else
            {
                List<FarAnimalsGrid> farAnimalsGrid = mapTo_FarAnimalsGrid(list as List<SheepAnimal>);
                this.Frame.Navigate(Type.GetType(bRoutE), farAnimalsGrid);
            }

        }
        catch (Exception ex)
        {
            LogMessage.Instance.SaveLogMessage("Error", "CRHZAnimals.btnPrint_Click: " + ex.ToString(), ex.Message);
        }
    }

    /// <summary>
    /// Maps animals to CRHZReport rows numbered from 1 in list order. speciesCode falls back to "3"
    /// when missing, and the second value is "HD_B" when transferFarm equals farmCode, "HD_A"
    /// otherwise. Dates use "dd.MM.yyy", which prints a four-digit year in full, and become empty
    /// text when absent.
    /// </summary>
    private List<CRHZReport> mapTo_CRHZReport(List<SheepAnimal> isABMove)
    {
        List<CRHZReport> codes = new List<CRHZReport>();
        int count = 1;
        foreach (SheepAnimal item in isABMove)
        {
            codes.Add(new CRHZReport(item.speciesCode.HasValue ? item.speciesCode.Value.ToString() : "3",
                item.transferFarm == item.farmCode ? "HD_B" : "HD_A",
                item.farmCode,
                item.transferFarm,
                count,
                item.animalCode,
                item.datumUdalosti.HasValue ? item.datumUdalosti.Value.ToString("dd.MM.yyy") : "",
                item.deadDate.HasValue ? item.deadDate.Value.ToString("dd.MM.yyy") : ""
                ));
            count++;
        }

        return codes;
    }

    /// <summary>
    /// Copies the fields the farm animals report shows: bornDate is formatted as dd.MM.yyyy or left
    /// empty, and plemSkladba goes to bloodRace.
    /// </summary>
    private List<FarAnimalsGrid> mapTo_FarAnimalsGrid(List<SheepAnimal> data)
    {
        List<FarAnimalsGrid> farAnimalsGrids = new List<FarAnimalsGrid>();
        foreach (SheepAnimal item in data)
        {
            FarAnimalsGrid farAnimalsGrid = new FarAnimalsGrid();
            farAnimalsGrid.animalCode = item.animalCode;
            farAnimalsGrid.bornDate = item.bornDate.HasValue ? item.bornDate.Value.ToString("dd.MM.yyyy") : "";
            farAnimalsGrid.color = item.color;
            farAnimalsGrid.sex = item.sex;
            farAnimalsGrid.bloodRace = item.plemSkladba;
            farAnimalsGrid.CrhzReportStatus = item.CrhzReportStatus;
            farAnimalsGrids.Add(farAnimalsGrid);
        }

        return farAnimalsGrids;
    }
}
