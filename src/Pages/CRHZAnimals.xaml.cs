/*
 * Shows one farm's animals in a grid and starts report actions for the rows the user selects.
 * FillDataGrid merges farm animals that have no local report row with the local report rows,
 * filters them in SQL from the filter controls, and keeps the result in dbAnimalList. Header
 * flyouts then narrow that list in memory through ApplyFilter and filterAnimals. Selection lives
 * in selectedLines, and each action button checks the selected rows' status codes before it
 * navigates or edits the report table. Nothing is queried until OnNavigatedTo has set the farm id,
 * and a two-second timer polls a shared sync flag, reloading when it clears.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using Windows.System;
using winreg.Helpers;
using winreg.Helpers.DAO;
using winreg.Model;
using winreg.Services;
using CommunityToolkit.WinUI.UI.Controls;
using CommunityToolkit.WinUI.UI.Controls.Primitives;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Input;
using Microsoft.UI.Xaml.Media;
using Microsoft.UI.Xaml.Media.Imaging;
using Microsoft.UI.Xaml.Navigation;
using MySql.Data.MySqlClient;
using Newtonsoft.Json;
using XAct;

namespace winreg.Pages
{
    public sealed partial class CRHZAnimals : Page
    {

        public static Window s_window;
        private String sFarmId = "";
        /// <summary>
        /// Species value from the first navigation parameter pair. An empty value is sent to SQL as
        /// null, which turns off the species condition, and a non-empty one must equal
        /// speciesShortName in both halves of the main query.
        /// </summary>
        private String specCode = "";
        /// <summary>
        /// Raw navigation parameter. It is only tested for null before being converted to the farm
        /// id and species pair.
        /// </summary>
        private object farmParams;
        /// <summary>
        /// Rows the user has ticked, kept to one entry per animal code by addRemoveSelected and
        /// shown in selectedAnimalsGrid. FillDataGrid uses it to restore ticks after a reload. The
        /// action buttons first narrow it to rows whose IsSelected is still true, and reset it to
        /// an empty list after the table is changed.
        /// </summary>
        private List<FarAnimalsGrid> selectedLines = new List<FarAnimalsGrid>();
        /// <summary>
        /// Active column filters built by ApplyFilter. Entries only pile up until a reset removes
        /// every entry for one property path, and filterAnimals applies all of them together, so a
        /// row must pass each one.
        /// </summary>
        private List<winreg.Model.FilterObject> filter = new List<winreg.Model.FilterObject>();
        /// <summary>
        /// Rows from the last successful FillDataGrid. Every column filter starts again from this
        /// list, not from the grid's current ItemsSource. So a manual sort is lost the next time a
        /// filter is applied, and rows come back in query order.
        /// </summary>
        private List<FarAnimalsGrid> dbAnimalList = new List<FarAnimalsGrid>();
        /// <summary>
        /// Polls the sync state every two seconds. syncFarmData creates a new one on each call, and
        /// IsSyncRunning stops it once the shared running flag reads false.
        /// </summary>
        DispatcherTimer _timer;

        /// <summary>
        /// The column filter popup that is open, if any. ApplyFilter hides it and clears the field
        /// when called without a text query.
        /// </summary>
        private Microsoft.UI.Xaml.Controls.Flyout flyout;

        /// <summary>
        /// Navigation payload for ErrorDetail, built in btnDetail_Click from a tag of the form
        /// "animalCode-reportId".
        /// </summary>
        public class ErrorData
        {
            public String ReportId { get; set; }
            public String AnimalCode { get; set; }
        }

        public CRHZAnimals()
        {
            this.InitializeComponent();

            // The ring stays hidden until the first timer tick finds the sync flag set.
            progressRingElement.Visibility = Visibility.Collapsed;

            // Starts the non-forced sync at construction time, before OnNavigatedTo has supplied
            // the farm id. The grid is filled later, by OnNavigatedTo and again by IsSyncRunning
            // once the flag clears.
            syncFarmData(false);
        }

        /// <summary>
        /// Marks a sync as running and starts the polling timer. The shared running flag is set to
        /// true before the background work starts, so the first tick already sees a running sync.
        /// The sync button stays disabled until IsSyncRunning reads the flag as false again.
        /// </summary>
        private void syncFarmData(bool bForce)
        {
            btnSynch.IsEnabled = false;

            AppDataDAO.Instance.farmsHDPageProgressBar.running = true;

            // A forced sync (the sync button) runs taskSyncAnimals with no catch here. The
            // start-up path awaits SyncActFarmDetails(false) inside a try, so its exceptions are
            // logged rather than lost in the task.
            if (bForce)
            {
                System.Threading.Tasks.Task.Factory.StartNew(() => { syncFarAnimalsTask(); });
            } else
            {
                System.Threading.Tasks.Task.Run(async () => {
                    try
                    {
                        await syncFarmDataTask();
                    }
                    catch (Exception ex)
                    {
                        LogMessage.Instance.SaveLogMessage("Error", "CRHZAnimals.syncFarmDataTask", ex.ToString());
                    }
                    ;
                });
            }


            // The tick handler runs on the UI thread, because DispatcherTimer raises Tick through
            // the dispatcher. That lets IsSyncRunning update controls directly.
            _timer = new DispatcherTimer();
            _timer.Interval = TimeSpan.FromSeconds(2);
            _timer.Tick += Timer_Tick;
            _timer.Start();
        }

        /// <summary>
        /// Awaited inside the try block in syncFarmData, so an exception here ends up in the error
        /// log under this method's name.
        /// </summary>
        private async Task syncFarmDataTask()
        {
            SyncHelper syncHepler = new SyncHelper();
            await syncHepler.SyncActFarmDetails(false);
        }

        /// <summary>
        /// Runs synchronously on the thread-pool thread that Task.Factory.StartNew gives it in
        /// syncFarmData.
        /// </summary>
        private void syncFarAnimalsTask()
        {
            SyncHelper syncHepler = new SyncHelper();
            syncHepler.taskSyncAnimals();
        }

        private void Timer_Tick(object sender, object e)
        {
            IsSyncRunning();
        }

        /// <summary>
        /// Reads the farm and species from the navigation parameter and loads the grid. The
        /// parameter is turned into JSON and read back as a string dictionary, so any object whose
        /// JSON is a flat set of string-valued properties is accepted. Example: a parameter
        /// serialising to {"7":"X"} gives sFarmId "7" and specCode "X". A null parameter leaves the
        /// page empty.
        /// </summary>
        protected override void OnNavigatedTo(NavigationEventArgs e)
        {
            base.OnNavigatedTo(e);
            farmParams = e.Parameter;
            if (farmParams != null)
            {
                // Passing null resets the print button label to its default text.
                SetButtonsText(null);

                SetTooltipText();

                var json = JsonConvert.SerializeObject(e.Parameter);
                Dictionary<string, string> parameters = JsonConvert.DeserializeObject<Dictionary<string, string>>(json);
                // An empty dictionary leaves the farm id unchanged and skips loading.
                if (parameters.Keys.Count > 0)
                {
                    // Only the first pair is used; any further pairs are ignored.
                    var item = parameters.First();
                    sFarmId = item.Key;
                    specCode = item.Value;
                    // The species is also stored in the shared application data, where other code
                    // can read it.
                    AppDataDAO.Instance.speciesCode = specCode;
                    try
                    {
                        FillDataGrid();
                    }
                    catch (Exception ex)
                    {
                        LogMessage.Instance.SaveLogMessage("Error", "FillDataGrid: " + ex.ToString(), ex.Message);
                    }
                }

            }
        }

        /// <summary>
        /// Attaches wrapped, 18-point tooltip text to each action button. The texts name the row
        /// colours each button accepts, which match the status checks in the click handlers: blue
        /// for unsent (2), red for error and yellow for sent (3). Any failure is only logged.
        /// </summary>
        private void SetTooltipText()
        {
            try
            {
                TextBlock addTextBlock = new TextBlock
                {
                    Text = $"Pridanie nového záznamu",
                    FontSize = 18,
                    TextWrapping = TextWrapping.Wrap
                };
                ToolTipService.SetToolTip(btnCEHZActionAdd, addTextBlock);

                TextBlock offSetTextBlock = new TextBlock
                {
                    Text = $"Umožňuje odsunúť zvolené zviera (zobrazené čiernou farbou)",
                    FontSize = 18,
                    TextWrapping = TextWrapping.Wrap
                };
                ToolTipService.SetToolTip(btnCEHZActionMove, offSetTextBlock);

                TextBlock dairySucklerTextBlock = new TextBlock
                {
                    Text = $"Umožňuje zmeniť dojčiaca/dojnica pre zvolené zvieratá (zobrazené čiernou farbou)",
                    FontSize = 18,
                    TextWrapping = TextWrapping.Wrap
                };
                ToolTipService.SetToolTip(btnDairySuckler, dairySucklerTextBlock);

                TextBlock sendTextBlock = new TextBlock
                {
                    Text = $"Umožňuje odoslať neodoslané zvieratá (zobrazené modrou farbou)",
                    FontSize = 18,
                    TextWrapping = TextWrapping.Wrap
                };
                ToolTipService.SetToolTip(btnCEHZActionMoveCreated, sendTextBlock);

                TextBlock editTextBlock = new TextBlock
                {
                    Text = $"Umožňuje zmeniť neodoslané zvieratá (zobrazené modrou farbou)",
                    FontSize = 18,
                    TextWrapping = TextWrapping.Wrap
                };
                ToolTipService.SetToolTip(btnEdit, editTextBlock);

                TextBlock unsendTextBlock = new TextBlock
                {
                    Text = $"Umožňuje zrušiť odoslanie zvierat (zobrazených červenou, alebo žlttou farbou ak je hlásenie staršie ako 24 hodín), zmenia sa na neodoslané (zobrazené modrou farbou). Zmena neovplyvní údaje v CEHZ",
                    FontSize = 18,
                    TextWrapping = TextWrapping.Wrap
                };
                ToolTipService.SetToolTip(btnUnsend, unsendTextBlock);

                TextBlock removeTextBlock = new TextBlock
                {
                    Text = $"Umožňuje zmazať nespracované zvieratá (zobrazené modrou, červenou, alebo žlttou farbou ak je hlásenie staršie ako 24 hodín. Zmena neovplyvní údaje v CEHZ )",
                    FontSize = 18,
                    TextWrapping = TextWrapping.Wrap
                };
                ToolTipService.SetToolTip(btnRemove, removeTextBlock);
            }
            catch (Exception ex)
            {
                LogMessage.Instance.SaveLogMessage("Error", "FarAnimalsGrid.SetTooltipText: " + ex.ToString(), ex.Message);
            }
        }

        /// <summary>
        /// Runs on every timer tick. When the shared flag says the sync has finished, it hides the
        /// ring, re-enables the sync button, stops the timer, clears the progress text and
        /// counters, and reloads the grid. While the sync runs, it copies the latest progress text
        /// into statusText and makes sure the percentage display is started.
        /// </summary>
        private void IsSyncRunning()
        {
            if (!AppDataDAO.Instance.farmsHDPageProgressBar.running)
            {
                progressRingElement.Visibility = Visibility.Collapsed;
                btnSynch.IsEnabled = true;

                _timer.Stop();

                AppDataDAO.Instance.farmsHDPageProgressBar.progressBarText = null;
                AppDataDAO.Instance.farmsHDPageProgressBar.totalItems = null;
                AppDataDAO.Instance.farmsHDPageProgressBar.currentItem = null;
                // Reloading here is how rows fetched by the sync appear without user action.
                FillDataGrid();
            }
            else
            {
                if (AppDataDAO.Instance.farmsHDPageProgressBar != null && !String.IsNullOrEmpty(AppDataDAO.Instance.farmsHDPageProgressBar.progressBarText))
                {
                    statusText.Text = AppDataDAO.Instance.farmsHDPageProgressBar.progressBarText;
                }
                progressRingElement.Visibility = Visibility.Visible;
                startPercentageProgress();
            }
        }

        /// <summary>
        /// Starts the percentage display once, when the control is not already running. Without a
        /// known total, it takes the farm's hdcount as the total; for example, hdcount 350 sets
        /// totalItems to 350. If the farm is not found or its count is 0, nothing starts and the
        /// next tick tries again. A total already set and above 0 is used as it is.
        /// </summary>
        private void startPercentageProgress()
        {
            if (!percentageProgress.IsRunning)
            {
                if (!AppDataDAO.Instance.farmsHDPageProgressBar.totalItems.HasValue)
                {
                    FarmaSR farm = FarmDAO.getFarmByCode(AppDataDAO.Instance.farmCode);
                    if (farm != null && farm.hdcount > 0)
                    {
                        AppDataDAO.Instance.farmsHDPageProgressBar.totalItems = farm.hdcount;
                        percentageProgress.startPercentageProgress("Synchronizujem HD s CEHZ", AppDataDAO.Instance.farmsHDPageProgressBar);
                    }
                }
                else if (AppDataDAO.Instance.farmsHDPageProgressBar.totalItems.Value > 0){
                     percentageProgress.startPercentageProgress("Synchronizujem HD s CEHZ", AppDataDAO.Instance.farmsHDPageProgressBar);
                }
            }
        }

        /// <summary>
        /// Rebuilds the grid from the database using the filter controls, then refreshes the
        /// summary counters. A failure anywhere is logged and the grid keeps its previous rows.
        /// Column filters in the filter list are not re-applied here, so after a reload the grid
        /// shows every queried row until ApplyFilter runs again.
        /// </summary>
        private void FillDataGrid()
        {
            try
            {
                if (!String.IsNullOrEmpty(sFarmId))
                {    
                    DbHelper dbh = new DbHelper();

                    string bornDateStart = "";
                    string bornDateEnd = "";
                    string deliveryDateStart = "";
                    string deliveryDateEnd = "";

                    // Three-state filter: null when nothing or an empty value is selected, true
                    // for 'áno', and false for any other non-empty value. In SQL, false also
                    // matches rows whose flag is null, because of the "= 0 and ... is null"
                    // branch.
                    bool? sucklerCow = null;
                    if (lstSuckler.SelectedValue != null && !String.IsNullOrEmpty(lstSuckler.SelectedValue.ToString())) {
                        if (lstSuckler.SelectedValue.ToString() == "áno")
                        {
                            sucklerCow = true;
                        }
                        else
                        {
                            sucklerCow = false;
                        }
                    }
                    
                    bool? dairyCow = null;
                    if (lstDairy.SelectedValue != null && !String.IsNullOrEmpty(lstDairy.SelectedValue.ToString()))
                    {
                        if (lstDairy.SelectedValue.ToString() == "áno")
                        {
                            dairyCow = true;
                        }
                        else
                        {
                            dairyCow = false;
                        }
                    }

                    // Dates are sent as yyyy-MM-dd text so they compare with the DATE() values in
                    // SQL. The born-date range only applies when both ends are set: with only
                    // dtpStart chosen, the query's first alternative is true and no born-date
                    // condition is applied.
                    if (dtpStart.Date != null && dtpStart.Date.HasValue)
                    {
                        bornDateStart = dtpStart.Date.Value.ToString("yyyy-MM-dd");
                    }

                    if (dtpEnd.Date != null && dtpEnd.Date.HasValue)
                    {
                         bornDateEnd = dtpEnd.Date.Value.ToString("yyyy-MM-dd");
                    }
                    if(dtpDeliveryStart.Date != null && dtpDeliveryStart.Date.HasValue)
                    {
                        deliveryDateStart = dtpDeliveryStart.Date.Value.ToString("yyyy-MM-dd");
                    }
                    if(dtpDeliveryEnd.Date != null && dtpDeliveryEnd.Date.HasValue)
                    {
                        deliveryDateEnd = dtpDeliveryEnd.Date.Value.ToString("yyyy-MM-dd");
                    }

                    // Every optional filter is sent as SQL NULL when unused. Each condition in the
                    // query starts with "@x is null or ...", so a null parameter switches that
                    // condition off.
                    List<MySqlParameter> myList = new List<MySqlParameter>
                    {
                        new MySqlParameter("@farmId", sFarmId)
                    };
                    myList.Add(new MySqlParameter("@specCode", String.IsNullOrEmpty(specCode)? null: specCode));
                    // The code is upper-cased and trimmed, and the query matches it anywhere in
                    // the animal code with LIKE '%…%'. Example: "12" matches any code containing
                    // 12.
                    myList.Add(new MySqlParameter("@animalCode", String.IsNullOrEmpty(txtAnimalCode.Text) ? null: txtAnimalCode.Text.ToUpper().Trim()));
                    myList.Add(new MySqlParameter("@bornDateStart", String.IsNullOrEmpty(bornDateStart) ? null : bornDateStart));
                    myList.Add(new MySqlParameter("@bornDateEnd", String.IsNullOrEmpty(bornDateEnd) ? null : bornDateEnd));
                    myList.Add(new MySqlParameter("@deliveryDateStart", String.IsNullOrEmpty(deliveryDateStart) ? null : deliveryDateStart));
                    myList.Add(new MySqlParameter("@deliveryDateEnd", String.IsNullOrEmpty(deliveryDateEnd) ? null : deliveryDateEnd));
                    // Sex is lower-cased before comparison. The condition exists only in the
                    // farm-animal half of the query, so report rows are never filtered by sex.
                    myList.Add(new MySqlParameter("@sex", lstSex.SelectedValue != null && !String.IsNullOrEmpty(lstSex.SelectedValue.ToString()) ? lstSex.SelectedValue.ToString().ToLower() : null));
                    myList.Add(new MySqlParameter("@sucklerCow", sucklerCow.HasValue ? sucklerCow : null));
                    myList.Add(new MySqlParameter("@dairyCow", dairyCow.HasValue ? dairyCow : null));
                    // Report-state filter taken from the selected item's Tag; only "1" to "5" are
                    // passed on, anything else becomes null. In SQL, 1 keeps farm animals plus
                    // report rows with no DatumOdsunu, and 2 keeps report rows without a report
                    // id. 3 keeps sent rows without an error whose DatumOdsunu is empty or whose
                    // header state is not 3, and 4 keeps error rows with no DatumOdsunu. With 5,
                    // neither half of the union has a matching condition, so the result is empty.
                    if(lstCrhzType.SelectedIndex > -1 && !String.IsNullOrEmpty(((ComboBoxItem)lstCrhzType.SelectedItem).Tag.ToString()) 
                        && new string[] { "1", "2","3","4","5" }.Contains(((ComboBoxItem)lstCrhzType.SelectedItem).Tag.ToString()))
                    {
                        myList.Add(new MySqlParameter("@crhzType", ((ComboBoxItem)lstCrhzType.SelectedItem).Tag.ToString()));
                    }
                    else
                    {
                        myList.Add(new MySqlParameter("@crhzType", null));
                    }

                    // Inner union: the first half takes farm animals with no report row on this
                    // farm (c2.id is null). It gives status 1 and an animalCodeWithRId of "code-"
                    // with an empty tail. Blood races are joined in raceOrder. The second half
                    // takes each report row with its status, colour and event text. The outer
                    // query adds the sire and the latest move into this farm as deliveryDate,
                    // turning zero dates into NULL, and applies the delivery-date bounds. Rows are
                    // sorted by the number after the first two code characters: "AB000123" sorts
                    // as 123.
                    DataSet result = dbh.ExecuteQuery(@"select s.*, o.otec
, CASE WHEN p.dateMove IS NULL OR p.dateMove = '0000-00-00 00:00:00' OR p.dateMove = '0000-00-00' THEN NULL ELSE p.dateMove END AS deliveryDate
from (select 
                                                                a.speciesShortName,
                                                                a.animalCode,
                                                                a.bornDate,
                                                                a.color,
                                                                a.bornFarmName,
                                                                a.sex,
                                                                GROUP_CONCAT(CONCAT(r.raceCode, ' - ', b.blood) ORDER BY b.raceOrder ASC SEPARATOR ', ') as bloodRace,
                                                                case when (c.sucklerCow is null) then null when(c.sucklerCow = 1) then 'áno' else 'nie' end as sucklerCow,
                                                                case when(c.dairyCow is null) then null when(c.dairyCow = 1) then 'áno' else 'nie' end as dairyCow,
                                                                '' as ColumnForColorInDataTable,
                                                                1 as CrhzReportStatus,
                                                                'Spracované' as CrhzReportStatusText,
                                                                '' as CrhzActionType,
                                                                '' as reportId,
                                                                concat(a.animalCode,'-') as animalCodeWithRId,
                                                                '' as datum,
                                                                '' as udalost,
                                                                '' as TransferFarm,
                                                                a.motherCode as MotherCode,
                                                                a.farmId,
                                                                '' as DATUMUHYNU,
                                                                null as reportDate
                                                            from farmanimals a
                                                                left join bloodraces b on a.animalCode = b.animalCode
                                                                left join cowattributes c on a.animalCode = c.animalCode
                                                                left join animalraces r on b.race = r.fullName and a.speciesCode = r.speciesCode
                                                                left join crhzreport c2 on a.animalCode = c2.REG_CISLO and c2.farmId=a.farmId
                                                            where a.farmId = @farmId and c2.id is null and 
                                                                   (@specCode is null or (@specCode is not null and a.speciesShortName = @specCode)) and
                                                                   (@animalCode is null or (@animalCode is not null and a.animalCode like CONCAT('%', @animalCode,'%'))) and
                                                                   ((@bornDateStart is null or @bornDateEnd is null) or (@bornDateStart is not null and @bornDateEnd is not null and DATE(a.bornDate) >= @bornDateStart and DATE(a.bornDate) <= @bornDateEnd)) and
                                                                   (@sex is null or (@sex is not null and a.sex = @sex)) and
                                                                   (@sucklerCow is null or (@sucklerCow is not null and (c.sucklerCow = @sucklerCow or (@sucklerCow = 0 and c.sucklerCow is null)))) and 
                                                                   (@dairyCow is null or (@dairyCow is not null and (c.dairyCow = @dairyCow or (@dairyCow = 0 and c.dairyCow is null)))) and
                                                                   (@crhzType is null or (@crhzType = 1))
                                                            group by a.animalCode,a.speciesShortName,a.animalCode,a.bornDate,a.color,a.bornFarmName,
                                                                    a.sex,a.animalCode,c.sucklerCow,c.dairyCow,a.farmId
                                                        union all 
	                                                        select 
		                                                        c.speciesShortName,
		                                                        c.REG_CISLO as animalCode,
                                                                CASE WHEN (c.UDALOST = '01' or c.UDALOST = '02') THEN c.DATUM else CASE WHEN (c.datumNarod is null) then null else Date(STR_TO_DATE(c.datumNarod, '%d.%m.%Y')) END END as bornDate,
                                                                f.colorName as color,
                                                                CASE WHEN (l.farmName is not null and (c.UDALOST = '01' or c.UDALOST = '02')) THEN l.farmName else '' end as bornFarmName,
                                                                CASE WHEN (m.Pohlavie is null) THEN '' WHEN (m.Pohlavie = '1') THEN 'samec' ELSE 'samica' END as sex,
                                                                CONCAT(c.PLEMENO_1, ' - ', c.KRV_1, (CASE WHEN (c.KRV_2 is not null and c.KRV_2 <> '') THEN CONCAT(', ',c.PLEMENO_2, ' - ',  c.KRV_2) ELSE '' END), (CASE WHEN (c.KRV_3 is not null and c.KRV_3 <> '') THEN CONCAT(', ',c.PLEMENO_3, ' - ',c.KRV_3 ) ELSE '' END), (CASE WHEN (c.KRV_4 is not null and c.KRV_4 <> '') THEN CONCAT(', ',c.PLEMENO_4, ' - ', c.KRV_4) ELSE '' END)) as bloodRace,
                                                                CASE WHEN (c.SUCKLER_COW = 1) THEN 'áno' ELSE 'nie' END as sucklerCow,
                                                                CASE WHEN (c.DAIRY_COW = 1) THEN 'áno' ELSE 'nie' END as dairyCow,
                                                                CASE WHEN (r.errText is not null) THEN '#cc0000' WHEN (c.crhzReportId > 0) THEN '#999900' ELSE '#327094' END as ColumnForColorInDataTable,
                                                                CASE WHEN (r.errText is not null and instr(errText, '*')) THEN 4 WHEN (c.crhzReportId > 0) THEN 3 ELSE 2 END as CrhzReportStatus,
                                                                CONCAT(c.UDALOST, ' ', CASE WHEN (r.errText is not null) THEN 'Chyba' WHEN (c.crhzReportId > 0) THEN 'Odoslané' ELSE 'Neodoslané' END, CASE WHEN (c.Typ = 'N') THEN ' - Zmena'  WHEN (c.Typ = 'O') THEN ' - Odsun' ELSE ' - Prísun' END)as CrhzReportStatusText,
                                                                m.operationName as CrhzActionType,
                                                                CASE WHEN (c.crhzReportId > 0) THEN c.crhzReportId else null end as reportId,
                                                                CASE WHEN (c.crhzReportId > 0) THEN concat(c.REG_CISLO,'-', c.crhzReportId) else null end as animalCodeWithRId,
                                                                c.DATUM as datum,
                                                                c.UDALOST as udalost,
                                                                c.TransferFarm,
                                                                c.REG_CISLO_MATKA as MotherCode,
                                                                c.farmId,
                                                                NULLIF(c.DATUMUHYNU, '0000-00-00') AS DATUMUHYNU,
                                                                CASE WHEN h.reportDate IS NULL OR h.reportDate = '0000-00-00 00:00:00' OR h.reportDate = '0000-00-00' THEN NULL ELSE h.reportDate END AS reportDate
	                                                        from crhzreport c
                                                                left join color f on c.SRST = f.colorCode
                                                                left join farmlist f2 on c.TransferFarm = f2.farmCode 
                                                                left join messagecodes m on m.operationCode = c.UDALOST and c.speciesCode  = m.speciesCode and (c.TransferFarm is null or c.TransferFarm = '' or (c.TransferFarm is not null and ((f2.id = c.farmId and m.Typ = 'P') or (f2.id != c.farmId and m.Typ = 'O'))))
	                                                            left join farmlist l on c.farmId = l.id
	                                                            left join reportdetail d on c.crhzreportid = d.reportId and c.REG_CISLO = d.cislo
                                                                left join reportheader h on h.id = d.reportid
	                                                            left join reportdetailerror r on d.reportId = r.reportId and d.lineNr = r.lineNr and r.errText is not null
                                                            where c.farmId = @farmId and ((c.UDALOST is null or c.UDALOST = '') or (c.UDALOST is not null and c.UDALOST != '')) and
                                                                   (@specCode is null or (@specCode is not null and c.speciesShortName = @specCode)) and
                                                                   (@animalCode is null or (@animalCode is not null and c.REG_CISLO like CONCAT('%', @animalCode,'%'))) and
                                                                   ((@bornDateStart is null or @bornDateEnd is null) or (@bornDateStart is not null and @bornDateEnd is not null and DATE(c.DATUM) >= @bornDateStart and DATE(c.DATUM) <= @bornDateEnd)) and
                                                                   (@sucklerCow is null or (@sucklerCow is not null and (c.SUCKLER_COW = @sucklerCow or (@sucklerCow = 0 and c.SUCKLER_COW is null)))) and 
                                                                   (@dairyCow is null or (@dairyCow is not null and (c.DAIRY_COW = @dairyCow or (@dairyCow = 0 and c.DAIRY_COW is null)))) and
                                                                    (
           		                                                        (@crhzType is null) 
           		                                                        or (@crhzType is not null and @crhzType = '1' and c.DatumOdsunu is null)
           		                                                        or (@crhzType is not null and @crhzType = '2' and (c.crhzReportId is null or c.crhzReportId = 0))
       			                                                        or (@crhzType is not null and @crhzType = '3' and c.crhzReportId > 0 and r.errText is null and (c.DatumOdsunu is null or h.reportstate <> 3 or h.reportstate is null))
   				                                                        or (@crhzType is not null and @crhzType = '4' and r.errText is not null and c.DatumOdsunu is null)
       			                                                    ) 
                                                            group by c.DATUM, c.speciesShortName,c.REG_CISLO,c.DATUM,f.colorName,c.SUCKLER_COW,c.KRV_1,c.PLEMENO_1,c.KRV_2,c.PLEMENO_2,c.KRV_3,
       			                                                            c.PLEMENO_3,c.KRV_4,c.PLEMENO_4,c.DAIRY_COW,r.errText,c.crhzReportId,m.operationName,r.reportId,
                                                                            c.DATUM, c.UDALOST, c.TransferFarm,c.farmId,c.DATUMUHYNU, Date(STR_TO_DATE(c.datumNarod, '%d.%m.%Y')),h.reportDate 
                                                            ) s 
                                                            left join otec o on s.animalCode = o.animalCode
                                                            left join farmlist f on s.farmId = f.id
                                                            left join 
                                                            (select max(dateMove) as dateMove, farmToCode, animalCode from crhzpohybyview group by farmToCode, animalCode) p
                                                            on f.farmCode = p.farmToCode and s.animalCode = p.animalCode
                                                            WHERE  (@deliveryDateStart IS NULL OR (p.dateMove IS NOT NULL AND p.dateMove <> '0000-00-00 00:00:00' AND DATE(p.dateMove) >= @deliveryDateStart))
                                                              AND  (@deliveryDateEnd IS NULL OR (p.dateMove IS NOT NULL AND p.dateMove <> '0000-00-00 00:00:00' AND DATE(p.dateMove) <= @deliveryDateEnd))
                                                            group by s.speciesShortName,
																									s.animalCode,
																									s.bornDate,
																									s.color,
																									s.bornFarmName,
																									s.sex,
																									s.bloodRace,
																									s.sucklerCow,
																									s.dairyCow,
																									s.ColumnForColorInDataTable,
																									s.CrhzReportStatus,
																									s.CrhzReportStatusText,
																									s.CrhzActionType,
																									s.reportId,
																									s.animalCodeWithRId,
																									s.datum,
																									s.udalost,
																									s.TransferFarm,
																									s.MotherCode,
																									s.farmId,
																									o.otec,
																									p.dateMove
                                                            order by cast(substring(s.animalCode,3) as UNSIGNED INTEGER);", CommandType.Text, myList.ToArray());
                    // Status codes in the rows: 1 for farm animals without a report, and for
                    // report rows 4 when the error text contains '*', otherwise 3 when
                    // crhzReportId is above 0, otherwise 2. The colour is decided separately: red
                    // whenever error text exists, yellow for a report id, blue otherwise. So an
                    // error whose text has no '*' gets status 3 with the red colour.
                    if (result != null && result.Tables != null && result.Tables.Count > 0 && result.Tables[0].Rows.Count > 0)
                    {
                        lblCountFiltered.Text = result.Tables[0].Rows.Count.ToString();
                        // The {1} slot always receives the constant "2" and {0} the row count. For
                        // 40 rows the label reads "Počet na chove: 2: Počet: 40".
                        lblSelectionCount.Text = String.Format("Počet na chove: {1}: Počet: {0}", result.Tables[0].Rows.Count.ToString(), "2");

                        List<FarAnimalsGrid> anitmals = new List<FarAnimalsGrid>();
                        int ix = 0;
                        foreach (System.Data.DataRow dr in result.Tables[0].Rows)
                        {
                            bool isSelected = false;

                            // Ticks survive a reload by matching animal codes against
                            // selectedLines. Only the new row object's IsSelected is set here;
                            // selectedLines keeps the older objects for the same codes.
                            var selectedItem = selectedLines.Find(r => r.animalCode == dr["animalCode"].ToString());
                            if (selectedItem != null && !string.IsNullOrEmpty(selectedItem.animalCode))
                            {
                                isSelected = true;
                            }

                            // ix is the row's position in query order. The CheckBox handlers take
                            // the row from the CheckBox's DataContext instead.
                            // int.Parse on CrhzReportStatus throws if the column is not numeric,
                            // and the outer catch then logs it and leaves the grid as it was.
                            anitmals.Add(new FarAnimalsGrid(dr["speciesShortName"].ToString(), dr["animalCode"].ToString(), dr["bornDate"].ToString(),
                                    dr["color"].ToString(), dr["bornFarmName"].ToString(), dr["sex"].ToString(),
                                    dr["bloodRace"].ToString(), dr["sucklerCow"].ToString(), dr["dairyCow"].ToString(), dr["ColumnForColorInDataTable"].ToString(), isSelected,
                                    ix, int.Parse(dr["CrhzReportStatus"].ToString()), dr["CrhzReportStatusText"].ToString(),
                                    dr["CrhzActionType"].ToString(), dr["reportId"].ToString(), dr["animalCodeWithRId"].ToString(),
                                    dr["datum"], dr["udalost"].ToString(), dr["TransferFarm"].ToString(), dr["MotherCode"].ToString(), dr["otec"].ToString(),
                                    dr["deliveryDate"].ToString(), dr["DATUMUHYNU"].ToString(), dr["reportDate"]
                                    ));
                            ix += 1;
                        }
                        // The cached list and the grid's source are the same instance, so
                        // IsSelected changes made through the grid are visible in dbAnimalList
                        // too.
                        dbAnimalList = anitmals;
                        dataGrid.ItemsSource = anitmals;
                    }
                    else
                    {
                        // With no rows, dbAnimalList becomes null. A later ApplyFilter then starts
                        // from an empty list.
                        dbAnimalList = null;
                        dataGrid.ItemsSource = null;
                        lblSelectionCount.Text = string.Empty;
                        lblCountFiltered.Text = "0";
                    }

                    // Counts farm animals of species code 1 on this farm that have no report row,
                    // whatever species the page shows. Only @farmId from the shared parameter list
                    // is used by this statement.
                    var allCount= dbh.ExecuteScalar(@"select count(a.animalCode) from farmanimals a
                                                            left join crhzreport c on a.animalCode = c.REG_CISLO and a.farmId = c.farmId
                                                            where 
	                                                            a.farmId = @farmId and a.speciesCode = 1
	                                                            and c.id is null; ",
                             CommandType.Text, myList.ToArray());

                    // Classifies each species-1 report row on this farm. An error with no
                    // DatumOdsunu counts as error. No error and a report id above 0 counts as
                    // sent. No error and a null, empty or zero id counts as unsent. A row with an
                    // error and a DatumOdsunu adds to none of the three, and the COALESCE calls
                    // turn an empty table into zeros.
                    var countSprac = dbh.ExecuteQuery(@"select coalesce(sum(a.error),0) as error, coalesce(sum(a.sent), 0) as sent, coalesce(sum(a.nsent), 0) as nsent from (
                                                                    select   
	                                                                    CASE WHEN (r.errText is not null and c.DatumOdsunu is null) THEN 1 else 0 END as error,
	                                                                    CASE WHEN (r.errText is null && c.crhzReportId > 0) THEN 1 ELSE 0 END as sent,
	                                                                    CASE WHEN (r.errText is null && (c.crhzReportId is null or c.crhzReportId = '' or c.crhzReportId = 0)) THEN 1 ELSE 0 END as nsent
                                                                    from crhzreport c
                                                                    left join reportdetail d on c.crhzreportid = d.reportId and c.REG_CISLO = d.cislo
                                                                    left join reportdetailerror r on d.reportId = r.reportId and d.lineNr = r.lineNr and r.errText is not null
                                                                    where c.speciesCode = 1 and
	                                                                    c.farmId = @farmId
	                                                                    ) a ",
                                 CommandType.Text, myList.ToArray());

                    if (countSprac != null && countSprac.Tables != null && countSprac.Tables.Count > 0 && countSprac.Tables[0].Rows.Count > 0)
                    {
                        int err = 0;
                        int sent = 0;
                        int nSent = 0;

                        int spr = 0;

                        // TryParse leaves a value at 0 when its text does not parse.
                        int.TryParse(allCount.ToString(), out spr);
                        int.TryParse(countSprac.Tables[0].Rows[0]["error"].ToString(), out err);
                        int.TryParse(countSprac.Tables[0].Rows[0]["sent"].ToString(), out sent);
                        int.TryParse(countSprac.Tables[0].Rows[0]["nsent"].ToString(), out nSent);


                        // The total adds the farm animals without reports to the three report
                        // counts. Example: 100 + 2 errors + 5 sent + 3 unsent shows 110.
                        lblCountAll.Text = (spr + err + sent + nSent).ToString();
                        lblCountSprac.Text = allCount.ToString();
                        lblCountError.Text = err.ToString();
                        lblCountNotSent.Text = nSent.ToString();
                        lblCountSent.Text = sent.ToString();
                    }
                    else
                    {
                        // Reached when the count query gives no row: the three report counters
                        // become 0, and the total and processed labels both show the farm-animal
                        // count.
                        lblCountError.Text = lblCountNotSent.Text = lblCountSent.Text = "0";
                        if (!string.IsNullOrEmpty(allCount.ToString()))
                        {
                            lblCountAll.Text = lblCountSprac.Text = allCount.ToString();
                        }
                        else
                        {
                            lblCountAll.Text = lblCountSprac.Text = "0";
                        }
                    }

                }
            }
            catch (Exception ex)
            {
                LogMessage.Instance.SaveLogMessage("Error", "CRHZAnimals.FillDataGrid: " + ex.ToString(), ex.Message);
            }

        }
        /// <summary>
        /// Each keystroke runs the full query again.
        /// </summary>
        private void txtAnimalCode_TextChanged(object sender, TextChangedEventArgs e)
        {
            FillDataGrid();
        }

        private void lstSex_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            FillDataGrid();
        }
        /// <summary>
        /// Keeps the born-date range ordered and then reloads. When start ends up after end, the
        /// picker that was not changed is moved to the changed one's date. Example: end is the 5th
        /// and the user sets start to the 10th, so end becomes the 10th. Setting the other picker's
        /// Date can raise its own DateChanged event, which finds the dates equal and only reloads.
        /// </summary>
        private void datepicker_DateChanged(CalendarDatePicker sender, CalendarDatePickerDateChangedEventArgs args)
        {
            try
            {
                if (dtpStart != null && dtpStart.Date != null && dtpEnd != null && dtpEnd.Date != null)
                {
                    if (dtpStart.Date > dtpEnd.Date)
                    {
                        if (sender.Name == "dtpStart")
                        {
                            dtpEnd.Date = dtpStart.Date;
                        }
                        else
                        {
                            dtpStart.Date = dtpEnd.Date;
                        }
                    }
                }
                FillDataGrid();
            }
            catch (Exception ex)
            {
                LogMessage.Instance.SaveLogMessage("Error", "CRHZAnimals.datepicker_DateChanged: " + ex.ToString(), ex.Message);
            }
        }

        /// <summary>
        /// Clears the code text, sets the three combo boxes to their first entry and empties all
        /// four date pickers, then reloads. Each assignment can raise that control's own change
        /// handler, which also reloads. lstCrhzType and the column filters keep their current
        /// state.
        /// </summary>
        private void btnClearFilter_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                txtAnimalCode.Text = "";
                lstSuckler.SelectedIndex = lstDairy.SelectedIndex = lstSex.SelectedIndex = 0;
                dtpDeliveryStart.Date = dtpDeliveryEnd.Date = dtpStart.Date = dtpEnd.Date = null;
                FillDataGrid();
            }
            catch (Exception ex)
            {
                LogMessage.Instance.SaveLogMessage("Error", "CRHZAnimals.btnClearFilter_Click: " + ex.ToString(), ex.Message);
            }
        }

        /// <summary>
        /// The button's CommandParameter is split on '-'. Exactly two parts with a non-empty second
        /// part open ErrorDetail for that report. Anything else opens AnimalDetail with the text
        /// before the first dash. Example: "AB12-34" opens ErrorDetail with ReportId "34" and
        /// AnimalCode "AB12". "AB12-", the form used for farm-animal rows, opens AnimalDetail for
        /// "AB12".
        /// </summary>
        private void btnDetail_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                String tag = ((Button)e.OriginalSource).CommandParameter.ToString();

                if (!String.IsNullOrEmpty(tag))
                {
                    String[] array = tag.Split('-');
                    if (array.Length == 2 && !String.IsNullOrEmpty(array[1]))
                    {
                        ErrorData error = new ErrorData() { ReportId = array[1], AnimalCode = array[0] };
                        this.Frame.Navigate(typeof(ErrorDetail), error);
                    }
                    else
                    {
                        String animalCode = array[0];
                        this.Frame.Navigate(typeof(AnimalDetail), animalCode);
                    }

                }

            }
            catch (Exception ex)
            {
                LogMessage.Instance.SaveLogMessage("Error", "CRHZAnimals.btnDetail_Click: " + ex.ToString(), ex.Message);
            }
        }

        /// <summary>
        /// Escape clears the filter controls through the same path as the clear button; sender is
        /// null, which that handler never reads.
        /// </summary>
        private void Grid_KeyDown(object sender, KeyRoutedEventArgs e)
        {
            try
            {
                if (e.Key == VirtualKey.Escape)
                {
                    btnClearFilter_Click(null, new RoutedEventArgs());
                }
            }
            catch (Exception ex)
            {
                LogMessage.Instance.SaveLogMessage("Error", "CRHZAnimals.Grid_KeyDown: " + ex.ToString(), ex.Message);
            }
        }

        /// <summary>
        /// Opens report creation in mode 0 with no animals. Like every navigation to
        /// CreateCRHZReport on this page, it first clears the shared transfer-farm fields and the
        /// print list.
        /// </summary>
        private void btnCEHZActionAdd_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                var cehzData = new CRHZCreateReportData(sFarmId, 0, specCode, null);


                AppDataDAO.Instance.transferFarmId = "";
                AppDataDAO.Instance.transferFarmName = "";

                AppDataDAO.Instance.printAnimals = null;

                this.Frame.Navigate(typeof(CreateCRHZReport), cehzData);
            }
            catch (Exception ex)
            {
                LogMessage.Instance.SaveLogMessage("Error", "CRHZAnimals.btnCEHZActionAdd_Click: " + ex.ToString(), ex.Message);
            }
        }

        /// <summary>
        /// Reloads the grid when a window using this handler closes.
        /// </summary>
        private void NewWindow_Closed(object sender, WindowEventArgs args)
        {
            FillDataGrid();
        }

        /// <summary>
        /// Cancels the sent state of the selected rows. Every selected row must either be an error
        /// row (status 4) or have status 3 with a datum at least one day old. Example: with datum
        /// yesterday at 09:00 and now 10:00 today, the row qualifies; one sent today at 08:00 does
        /// not. bSuccess is set before the confirmation prompt, so declining it shows no warning.
        /// </summary>
        private async void btnCEHZActionUnsent_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                bool bSuccess = false;

                if (selectedLines != null && selectedLines.Count > 0)
                {
                    List<FarAnimalsGrid> alredySelected = selectedLines.FindAll(f => f.IsSelected).ToList(); ;
                    // From here on the selection keeps only rows still flagged IsSelected, even if
                    // the user later cancels.
                    selectedLines = alredySelected;

                    if (alredySelected.Count > 0)
                    {
                        List<FarAnimalsGrid> eSelected = alredySelected.FindAll(f => (f.CrhzReportStatus == 3 && f.datum.HasValue && (f.datum.Value <= System.DateTime.Now.AddDays(-1))) || (f.CrhzReportStatus == 4)).ToList();
                        if (alredySelected.Count == eSelected.Count)
                        {
                            bSuccess = true;
                            List<String> alredySelectedAnimals = alredySelected.Select(c => c.animalCode).ToList<String>();

                            if (await ModalView.PromptDialogAsync(lblSelectionCount, String.Format("Pozor meníte stav odoslaného zvieraťa. Chcete napriek tomu pokračovať ?")))
                            {
                                DbHelper dbh = new DbHelper();
                                foreach (var animalCode in alredySelectedAnimals)
                                {
                                    List<MySqlParameter> myList = new List<MySqlParameter>
                                    {
                                        new MySqlParameter("@animalCode", animalCode)
                                    };
                                    // The update clears crhzReportId on the crhzreport rows with
                                    // this REG_CISLO on this farm. The row then reads
                                    // as unsent (status 2, blue) on the next load.
                                    myList.Add(new MySqlParameter("@farmId", sFarmId));
                                    var result = dbh.ExecuteScalar(@"UPDATE crhzreport SET crhzReportId = null where REG_CISLO = @animalCode and farmId = @farmId",
                                             CommandType.Text, myList.ToArray());
                                }

                                // After the update, the side panel is emptied and hidden, and the
                                // main grid gets both columns back before the reload.
                                selectedAnimalsGrid.ItemsSource = null;
                                selectedLines = new List<FarAnimalsGrid>();
                                selectedAnimalsGrid.Visibility = Visibility.Collapsed;
                                dataGrid.SetValue(Grid.ColumnSpanProperty, 2);
                                FillDataGrid();
                            }
                        }
                    }

                    if (!bSuccess)
                    {
                        if (alredySelected.Count > 0)
                        {
                            await ModalView.MessageDialogAsync(lblCountAll, "Varovanie:", "Nie všetky zvolené ušné čísla sú vhodné na zrušenie odoslania.", "OK");
                            return;
                        }
                        else
                        {
                            await ModalView.MessageDialogAsync(lblCountAll, "Varovanie:", "Nieje zvolené ušné číslo na zrušenie odoslania.", "OK");
                            return;
                        }
                    }
                }
                else
                {
                    await ModalView.MessageDialogAsync(lblCountAll, "Varovanie:", "Nieje zvolené ušné číslo.", "OK");
                }
            }
            catch (Exception ex)
            {
                LogMessage.Instance.SaveLogMessage("Error", "CRHZAnimals.btnCEHZActionRemove_Click: " + ex.ToString(), ex.Message);
            }
        }

        /// <summary>
        /// Deletes the report rows of the selected animals after confirmation. Allowed statuses are
        /// 2 and 4, and 3 only when datumUdalosti is at least one day old; this check uses
        /// datumUdalosti, while the unsend handler checks datum. If farmanimals holds the same code
        /// on this farm, that animal shows up again as a status 1 row after the reload, because it
        /// no longer has a report row.
        /// </summary>
        private async void btnCEHZActionRemove_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                bool bSuccess = false;

                if (selectedLines != null && selectedLines.Count > 0)
                {
                    List<FarAnimalsGrid> alredySelected = selectedLines.FindAll(f => f.IsSelected).ToList(); ;
                    selectedLines = alredySelected;

                    if (alredySelected.Count > 0)
                    {
                        List<FarAnimalsGrid> eSelected = alredySelected.FindAll(f => (f.CrhzReportStatus == 2 || f.CrhzReportStatus == 4 || (f.CrhzReportStatus == 3 && f.datumUdalosti.HasValue && (f.datumUdalosti.Value <= System.DateTime.Now.AddDays(-1))))).ToList();
                        if (alredySelected.Count == eSelected.Count)
                        {
                            bSuccess = true;
                            List<String> alredySelectedAnimals = alredySelected.Select(c => c.animalCode).ToList<String>();


                            if (await ModalView.PromptDialogAsync(lblSelectionCount, String.Format("Zmazať zvolené záznamy ?")))
                            {
                                DbHelper dbh = new DbHelper();
                                foreach (var animalCode in alredySelectedAnimals)
                                {
                                    // Drops each animal from the selection as it is processed; the
                                    // list is replaced by an empty one after the loop anyway.
                                    selectedLines = selectedLines.Filter(f => f.animalCode != animalCode).ToList();
                                    List<MySqlParameter> myList = new List<MySqlParameter>
                                    {
                                        new MySqlParameter("@animalCode", animalCode)
                                    };
                                    // The delete matches by REG_CISLO and farm. It removes the
                                    // crhzreport rows of that code on this farm.
                                    myList.Add(new MySqlParameter("@farmId", sFarmId));
                                    var result = dbh.ExecuteScalar(@"DELETE FROM crhzreport where REG_CISLO = @animalCode and farmId = @farmId",
                                             CommandType.Text, myList.ToArray());
                                }

                                selectedAnimalsGrid.ItemsSource = null;
                                selectedLines = new List<FarAnimalsGrid>();
                                selectedAnimalsGrid.Visibility = Visibility.Collapsed;
                                dataGrid.SetValue(Grid.ColumnSpanProperty, 2);
                                // Resets the print label, since the selection is now empty.
                                SetButtonsText(null);
                                FillDataGrid();
                            }
                        }
                    }

                    if (!bSuccess)
                    {
                        if (alredySelected.Count > 0)
                        {
                            await ModalView.MessageDialogAsync(lblCountAll, "Varovanie:", "Nie všetky zvolené ušné čísla sú vhodné na zmazanie.", "OK");
                            return;
                        }
                        else
                        {
                            await ModalView.MessageDialogAsync(lblCountAll, "Varovanie:", "Nieje zvolené ušné číslo na zmazanie.", "OK");
                            return;
                        }
                    }
                }
                else
                {
                    await ModalView.MessageDialogAsync(lblCountAll, "Varovanie:", "Nieje zvolené ušné číslo.", "OK");
                }
            }
            catch (Exception ex)
            {
                LogMessage.Instance.SaveLogMessage("Error", "CRHZAnimals.btnCEHZActionRemove_Click: " + ex.ToString(), ex.Message);
            }
        }

        /// <summary>
        /// Shared by two buttons and told apart by the sender's Name. btnCEHZActionMove accepts
        /// rows with status 1 or 4, and btnCEHZActionMoveCreated accepts status 2; every selected
        /// row must fit. With no selection at all, either button goes straight to report creation
        /// in mode 1 with an empty animal list and no warning.
        /// </summary>
        private async void btnCEHZActionMove_Click(object sender, RoutedEventArgs e)
        {

            try
            {
                bool bSuccess = false;

                // The current selection is taken out and selectedLines reset first. Every later
                // path then leaves it holding only the rows still flagged as selected.
                List<FarAnimalsGrid> alreadySelected = selectedLines;
                selectedLines = new List<FarAnimalsGrid>();

                if (alreadySelected != null && alreadySelected.Count > 0)
                {
                    List<FarAnimalsGrid> selected = alreadySelected.FindAll(f => f.IsSelected).ToList(); ;
                    selectedLines = selected;

                    if (selected.Count > 0)
                    {
                        List<FarAnimalsGrid> eSelected = selected.FindAll(f => (((Button)sender).Name == "btnCEHZActionMove" && (f.CrhzReportStatus == 1 || f.CrhzReportStatus == 4)) || ((((Button)sender).Name == "btnCEHZActionMoveCreated") && (f.CrhzReportStatus == 2))).ToList();
                        if (selected.Count == eSelected.Count)
                        {
                            bSuccess = true;
                            List<String> selectedAnimals = selected.Select(c => c.animalCode).ToList<String>();

                            // Only unsent rows are checked for dates: if any selected datum is
                            // later than now, sending is refused.
                            if (selected[0].CrhzReportStatus == 2)
                            {
                                var test = selected.Any(a => a.datum > DateTime.Now);
                                if (test)
                                {
                                    await ModalView.MessageDialogAsync(lblCountAll, "Varovanie:", "Nieje možné odslať hlásenie s búducim dátumom.", "OK");
                                    return;
                                }
                            }

                            // The mode comes from the first selected row, with 4 mapped to 1.
                            // Example: first row status 4 gives mode 1; first row status 2 gives
                            // mode 2.
                            CRHZCreateReportData cehzData = new CRHZCreateReportData(sFarmId, (selected[0].CrhzReportStatus == 4 ? 1 : selected[0].CrhzReportStatus), specCode, selectedAnimals);

                            AppDataDAO.Instance.transferFarmId = "";
                            AppDataDAO.Instance.transferFarmName = "";

                            AppDataDAO.Instance.printAnimals = null;

                            this.Frame.Navigate(typeof(CreateCRHZReport), cehzData);

                        }
                    }

                    if (!bSuccess)
                    {
                        if (selected.Count > 0)
                        {
                            if (((Button)sender).Name == "btnCEHZActionMove")
                            {
                                await ModalView.MessageDialogAsync(lblCountAll, "Varovanie:", "Nie všetky zvolené ušné čísla sú vhodné na odoslanie.", "OK");
                                return;
                            }
                            else
                            {
                                await ModalView.MessageDialogAsync(lblCountAll, "Varovanie:", "Nie všetky zvolené ušné čísla sú vhodné na odoslanie nového hlasenia.", "OK");
                                return;
                            }

                        }
                        else
                        {
                            if (((Button)sender).Name == "btnCEHZActionMove")
                            {
                                await ModalView.MessageDialogAsync(lblCountAll, "Varovanie:", "Nieje zvolené ušné číslo na odoslanie.", "OK");
                                return;
                            }
                            else
                            {
                                await ModalView.MessageDialogAsync(lblCountAll, "Varovanie:", "Nieje zvolené ušné číslo na odoslanie nového hlasenia.", "OK");
                                return;
                            }
                        }
                    }
                }
                else
                {
                    var cehzData = new CRHZCreateReportData(sFarmId, 1, specCode, new List<String>());
                    AppDataDAO.Instance.transferFarmId = "";
                    AppDataDAO.Instance.transferFarmName = "";

                    AppDataDAO.Instance.printAnimals = null;

                    this.Frame.Navigate(typeof(CreateCRHZReport), cehzData);
                }
            }
            catch (Exception ex)
            {
                LogMessage.Instance.SaveLogMessage("Error", "CRHZAnimals.btnCEHZActionMove_Click: " + ex.ToString(), ex.Message);
            }
        }

        /// <summary>
        /// Sets the print button label from the selection, using the same rules as btnPrint_Click.
        /// A null or empty list gives "Vytvor Report". The rows passed in that are IsSelected with
        /// status 2 or 3 are counted against selectedLines. Only when the two counts match does the
        /// label change: all with event "100" and one shared TransferFarm give the transfer label,
        /// event "100" with mixed farms the default label, other events the change-report label.
        /// Otherwise the previous label stays.
        /// </summary>
        private void SetButtonsText(List<FarAnimalsGrid> selectedRows)
        {
            try
            {
                if (selectedRows == null || selectedRows.Count == 0)
                {
                    lblPrint.Text = "Vytvor Report";
                }
                else
                {
                    List<FarAnimalsGrid> odSelected = selectedRows.FindAll(f => f.IsSelected && (f.CrhzReportStatus == 2 || f.CrhzReportStatus == 3)).ToList(); ;
                    if (odSelected.Count == selectedLines.Count)
                    {
                        List<FarAnimalsGrid> selfSelected = odSelected.FindAll(f => f.udalost == "100").ToList();
                        if (selfSelected.Count == selectedLines.Count)
                        {
                            List<FarAnimalsGrid> transferFarmKodSelected = selectedLines.FindAll(f => f.TransferFarm == selectedLines[0].TransferFarm).ToList();

                            if (transferFarmKodSelected.Count == selectedLines.Count)
                            {
                                lblPrint.Text = "Report hlásenie presunu A";
                            }
                            else
                            {
                                lblPrint.Text = "Vytvor Report";
                            }
                        }
                        else
                        {
                            lblPrint.Text = "Report hlásenie zmien";
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage.Instance.SaveLogMessage("Error", "CRHZAnimals.SetButtonsText: " + ex.ToString(), ex.Message);
            }
        }

        /// <summary>
        /// Works on the rows now in the grid, so with a column filter active only the visible rows
        /// change. If every visible row is ticked, all are unticked and removed from the selection;
        /// otherwise all are ticked and added. The Select calls change the existing row objects in
        /// place, and the new list is assigned to the grid so the rows are redrawn.
        /// </summary>
        private void btnSelectUnselectAll_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                List<FarAnimalsGrid> animalRows = this.dataGrid.ItemsSource as List<FarAnimalsGrid>;
                if (animalRows != null)
                {
                    List<FarAnimalsGrid> animalRows2 = animalRows;
                    List<FarAnimalsGrid> isSelectedList = animalRows.FindAll(c => c.IsSelected).ToList();
                    if (isSelectedList.Count == animalRows.Count) // odznac vsetko
                    {
                        animalRows2 = animalRows.Select(c =>
                        {
                            c.IsSelected = false;
                            return c;
                        }).ToList();

                        // Each row passes through addRemoveSelected on its own, so the side panel
                        // is rebound once per row.
                        addRemoveListSelected(animalRows2, false);
                        btnSelectUnselectAll.Content = "Označ všetko";
                    }
                    else
                    {
                        animalRows2 = animalRows.Select(c =>
                        {
                            c.IsSelected = true;
                            return c;
                        }).ToList();
                        addRemoveListSelected(animalRows2, true);
                        btnSelectUnselectAll.Content = "Odznač všetko";
                    }

                    SetButtonsText(animalRows2);
                    this.dataGrid.ItemsSource = animalRows2;
                }
            }
            catch (Exception ex)
            {
                LogMessage.Instance.SaveLogMessage("Error", "CRHZAnimals.btnSelectUnselectAll_Click: " + ex.ToString(), ex.Message);
            }
        }

        /// <summary>
        /// Reads IsChecked rather than relying on which event fired, so this handler and
        /// CheckBox_Checked behave the same. The selection only changes when the CheckBox has a
        /// CommandParameter. The counter and the select-all button text are then recomputed from
        /// every row in the grid.
        /// </summary>
        private void CheckBox_UnChecked(object sender, RoutedEventArgs e)
        {
            try
            {
                List<FarAnimalsGrid> animalRows = this.dataGrid.ItemsSource as List<FarAnimalsGrid>;
                if (animalRows != null)
                {
                    if (((CheckBox)e.OriginalSource).CommandParameter != null)
                    {
                        if (((CheckBox)e.OriginalSource).IsChecked != null && ((CheckBox)e.OriginalSource).IsChecked == true)
                        {
                            // The row is taken from the CheckBox's DataContext, which stays
                            // correct after the grid is sorted or filtered.
                            ((FarAnimalsGrid)((CheckBox)e.OriginalSource).DataContext).IsSelected = true;
                            addRemoveSelected((FarAnimalsGrid)((CheckBox)e.OriginalSource).DataContext, true);
                        }
                        else
                        {
                            ((FarAnimalsGrid)((CheckBox)e.OriginalSource).DataContext).IsSelected = false;
                            addRemoveSelected((FarAnimalsGrid)((CheckBox)e.OriginalSource).DataContext, false);
                        }
                        // Reassigning the same list to ItemsSource so the grid takes the changed
                        // IsSelected values.
                        this.dataGrid.ItemsSource = animalRows;
                    }

                    List<FarAnimalsGrid> isSelectedList = animalRows.FindAll(c => c.IsSelected).ToList();

                    SetButtonsText(isSelectedList);

                    // The toggle button offers to clear when every visible row is ticked, and to
                    // tick all otherwise.
                    if (isSelectedList.Count == animalRows.Count) // odznac vsetko
                    {
                        btnSelectUnselectAll.Content = "Odznač všetko";
                    }
                    else
                    {
                        btnSelectUnselectAll.Content = "Označ všetko";
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage.Instance.SaveLogMessage("Error", "CRHZAnimals.CheckBox_Checked: " + ex.ToString(), ex.Message);
            }
        }

        /// <summary>
        /// Same logic as CheckBox_UnChecked: the row comes from the CheckBox's DataContext, and its
        /// state from IsChecked.
        /// </summary>
        private void CheckBox_Checked(object sender, RoutedEventArgs e)
        {

            try
            {
                List<FarAnimalsGrid> animalRows = this.dataGrid.ItemsSource as List<FarAnimalsGrid>;
                if (animalRows != null)
                {
                    if (((CheckBox)e.OriginalSource).CommandParameter != null)
                    {
                        if (((CheckBox)e.OriginalSource).IsChecked != null && ((CheckBox)e.OriginalSource).IsChecked == true)
                        {
                            ((FarAnimalsGrid)((CheckBox)e.OriginalSource).DataContext).IsSelected = true;
                            addRemoveSelected((FarAnimalsGrid)((CheckBox)e.OriginalSource).DataContext, true);
                        }
                        else
                        {
                            ((FarAnimalsGrid)((CheckBox)e.OriginalSource).DataContext).IsSelected = false;
                            addRemoveSelected((FarAnimalsGrid)((CheckBox)e.OriginalSource).DataContext, false);
                        }
                        this.dataGrid.ItemsSource = animalRows;
                    }

                    List<FarAnimalsGrid> isSelectedList = animalRows.FindAll(c => c.IsSelected).ToList();

                    SetButtonsText(isSelectedList);

                    if (isSelectedList.Count == animalRows.Count) // odznac vsetko
                    {
                        btnSelectUnselectAll.Content = "Odznač všetko";
                    }
                    else
                    {
                        btnSelectUnselectAll.Content = "Označ všetko";
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage.Instance.SaveLogMessage("Error", "CRHZAnimals.CheckBox_Checked: " + ex.ToString(), ex.Message);
            }
        }
        /// <summary>
        /// Applies addRemoveSelected to each row in turn; an exception stops the loop at that row
        /// and is logged.
        /// </summary>
        private void addRemoveListSelected(List<FarAnimalsGrid> animalRows, bool add)
        {
            try
            {
                foreach (var row in animalRows)
                {
                    addRemoveSelected(row, add);
                }
            }
            catch (Exception ex)
            {
                LogMessage.Instance.SaveLogMessage("Error", "CRHZAnimals.addRemoveListSelected: " + ex.ToString(), ex.Message);
            }
        }
        /// <summary>
        /// Keeps selectedLines at one entry per animal code. Adding first removes any entries with
        /// the same code and then appends the given object, so the newest row object wins. Removing
        /// deletes the matches. RemoveRange starts at the first match and spans as many items as
        /// there are matches. The side panel is then rebound, the count updated, and the layout
        /// switched between one and two grid columns.
        /// </summary>
        private void addRemoveSelected(FarAnimalsGrid animalRow, bool add)
        {
            try
            {
                List<FarAnimalsGrid> animalFilter = selectedLines.Filter(f => f.animalCode == animalRow.animalCode).ToList();
                if (add)
                {
                    if (animalFilter.Count > 0)
                    {
                        // Example: [A, B, C] with B added again becomes [A, C] and then [A, C, B],
                        // so re-ticking moves a row to the end.
                        selectedLines.RemoveRange(selectedLines.IndexOf(animalFilter[0]), animalFilter.Count);
                    }
                    selectedLines.Add(animalRow);

                }
                else
                {
                    if (animalFilter.Count > 0)
                    {
                        selectedLines.RemoveRange(selectedLines.IndexOf(animalFilter[0]), animalFilter.Count);
                    }
                }

                // Setting the source to null first makes the panel rebind, even though the same
                // list instance is assigned again.
                selectedAnimalsGrid.ItemsSource = null;
                selectedAnimalsGrid.ItemsSource = selectedLines;
                lblCountSelected.Text = selectedLines.Count.ToString();

                if (selectedLines == null || selectedLines.Count == 0)
                {
                    dataGrid.SetValue(Grid.ColumnSpanProperty, 2);
                    selectedAnimalsGrid.Visibility = Visibility.Collapsed;
                }
                else
                {
                    dataGrid.SetValue(Grid.ColumnSpanProperty, 1);
                    selectedAnimalsGrid.Visibility = Visibility.Visible;
                }
            }
            catch (Exception ex)
            {
                LogMessage.Instance.SaveLogMessage("Error", "CRHZAnimals.addRemoveSelected: " + ex.ToString(), ex.Message);
            }
        }

        /// <summary>
        /// Chooses a report page and its data. By default it shows the farm-animal report for the
        /// rows in the grid. When every selected row is ticked with status 2 or 3, the report rows
        /// for those animals are loaded. If all have event "100" and one TransferFarm, it shows the
        /// transfer document; otherwise it shows the change report. A selection that includes other
        /// statuses shows the farm-animal report with just the selected rows. Type.GetType with a
        /// plain full name finds only types in the calling assembly or the core library.
        /// </summary>
        private void btnPrint_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                String navigationTo = "winreg.Reports.FarmAnimals.ContainerFarmAnimals";
                object param = this.dataGrid.ItemsSource as List<FarAnimalsGrid>;

                if (selectedLines.Count > 0)
                {
                    List<FarAnimalsGrid> odSelected = selectedLines.FindAll(f => f.IsSelected && (f.CrhzReportStatus == 2 || f.CrhzReportStatus == 3)).ToList(); ;
                    if (odSelected.Count == selectedLines.Count)
                    {
                        List<FarAnimalsGrid> selfSelected = selectedLines.FindAll(f => f.udalost == "100").ToList();
                        List<String> animals = odSelected.Select(c => c.animalCode).ToList<String>();
                        // This list is used only by the change-report branch; the transfer branch
                        // fetches it again for the chosen farm.
                        List<CRHZReport> crhzReports = CRHZReportDAO.getCRHZReportByAnimalsForXtraReport(animals);

                        if (selfSelected.Count == selectedLines.Count)
                        {
                            List<FarAnimalsGrid> transferFarmKodSelected = selectedLines.FindAll(f => f.TransferFarm == selectedLines[0].TransferFarm).ToList();

                            if (transferFarmKodSelected.Count == selectedLines.Count)
                            {
                                crhzReports = CRHZReportDAO.getCRHZReportByAnimalsFarmForXtraReport(animals, selectedLines[0].TransferFarm);
                                if (crhzReports != null && crhzReports.Count > 0)
                                {
                                    // Only the first report row is labelled: "HD_A" when its Typ
                                    // is "O" and "HD_B" otherwise.
                                    crhzReports[0].Cislo = crhzReports[0].Typ == "O" ? "HD_A" : "HD_B";
                                }
                                navigationTo = "winreg.Reports.DokladOPremiestneni.ContainerDokladOPremiestneni";
                            }
                            else
                            {
                                // The "100" rows do not share a transfer farm here. In that case
                                // param reverts to the grid rows, and the report list is not
                                // passed on.
                                navigationTo = "winreg.Reports.FarmAnimals.ContainerFarmAnimals";
                                param = this.dataGrid.ItemsSource as List<FarAnimalsGrid>;
                            }
                        }
                        else
                        {
                            // For event "80" rows with an export farm, the transfer state is
                            // copied into STATMATKA. REGCISLOMATKA gets the export farm
                            // right-aligned to 12 characters. Example: "12345" becomes seven
                            // spaces followed by "12345"; values of 12 characters or more are
                            // copied unchanged.
                            crhzReports.Where(d => d.UDALOST == "80" && !string.IsNullOrEmpty(d.ExportFarm)).ForEach(f =>
                            {
                                f.STATMATKA = f.TransferState;
                                f.REGCISLOMATKA = (f.ExportFarm.Length > 0 && f.ExportFarm.Length < 12) ? f.ExportFarm.PadLeft(12) : f.ExportFarm;
                            });
                            navigationTo = "winreg.Reports.HlasenieZmien.ContainerHlasenieZmien";
                        }

                        // Both report pages other than the farm-animal report receive the report
                        // rows instead of grid rows.
                        if (navigationTo != "winreg.Reports.FarmAnimals.ContainerFarmAnimals")
                        {
                            param = crhzReports;
                        }

                    }
                    else
                    {
                        param = selectedLines;
                    }
                }

                this.Frame.Navigate(
                        Type.GetType(navigationTo),
                        param);

            }
            catch (Exception ex)
            {
                LogMessage.Instance.SaveLogMessage("Error", "CRHZAnimals.btnPrint_Click: " + ex.ToString(), ex.Message);
            }
        }

        /// <summary>
        /// Sorts manually by the column Tag and flips the direction on each click, treating an
        /// unsorted or descending column as a request for ascending. Birth dates are parsed with
        /// DateTime.Parse, and empty ones sort as the earliest value. deliveryDate and the other
        /// text columns sort as strings. An unparsable date or a missing Tag throws, which is
        /// logged, and the order is left unchanged. Other tags only write the log entry.
        /// dbAnimalList keeps its original order.
        /// </summary>
        private void dataGrid_Sorting(object sender, DataGridColumnEventArgs e)
        {
            try
            {
                LogMessage.Instance.SaveLogMessage("Info", "dg_Sorting()", null);

                List<FarAnimalsGrid> animals = this.dataGrid.ItemsSource as List<FarAnimalsGrid>;
                if (e.Column.Tag.ToString() == "animalCode")
                {
                    if (e.Column.SortDirection == null || e.Column.SortDirection == DataGridSortDirection.Descending)
                    {
                        this.dataGrid.ItemsSource = animals.OrderBy(x => x.animalCode).ToList();
                        e.Column.SortDirection = DataGridSortDirection.Ascending;
                    }
                    else
                    {
                        this.dataGrid.ItemsSource = animals.OrderByDescending(x => x.animalCode).ToList();
                        e.Column.SortDirection = DataGridSortDirection.Descending;
                    }
                }
                else if (e.Column.Tag.ToString() == "bornDate")
                {
                    if (e.Column.SortDirection == null || e.Column.SortDirection == DataGridSortDirection.Descending)
                    {
                        this.dataGrid.ItemsSource = animals.OrderBy(x => string.IsNullOrEmpty(x.bornDate) ? DateTime.MinValue : DateTime.Parse(x.bornDate)).ToList();
                        e.Column.SortDirection = DataGridSortDirection.Ascending;
                    }
                    else
                    {
                        this.dataGrid.ItemsSource = animals.OrderByDescending(x => string.IsNullOrEmpty(x.bornDate) ? DateTime.MinValue : DateTime.Parse(x.bornDate)).ToList();
                        e.Column.SortDirection = DataGridSortDirection.Descending;
                    }
                }
                else if (e.Column.Tag.ToString() == "deliveryDate")
                {
                    if (e.Column.SortDirection == null || e.Column.SortDirection == DataGridSortDirection.Descending)
                    {
                        this.dataGrid.ItemsSource = animals.OrderBy(x => x.deliveryDate).ToList();
                        e.Column.SortDirection = DataGridSortDirection.Ascending;
                    }
                    else
                    {
                        this.dataGrid.ItemsSource = animals.OrderByDescending(x => x.deliveryDate).ToList();
                        e.Column.SortDirection = DataGridSortDirection.Descending;
                    }
                }
                else if (e.Column.Tag.ToString() == "bornFarmName")
                {
                    if (e.Column.SortDirection == null || e.Column.SortDirection == DataGridSortDirection.Descending)
                    {
                        this.dataGrid.ItemsSource = animals.OrderBy(x => x.bornFarmName).ToList();
                        e.Column.SortDirection = DataGridSortDirection.Ascending;
                    }
                    else
                    {
                        this.dataGrid.ItemsSource = animals.OrderByDescending(x => x.bornFarmName).ToList();
                        e.Column.SortDirection = DataGridSortDirection.Descending;
                    }
                }
                else if (e.Column.Tag.ToString() == "sex")
                {
                    if (e.Column.SortDirection == null || e.Column.SortDirection == DataGridSortDirection.Descending)
                    {
                        this.dataGrid.ItemsSource = animals.OrderBy(x => x.sex).ToList();
                        e.Column.SortDirection = DataGridSortDirection.Ascending;
                    }
                    else
                    {
                        this.dataGrid.ItemsSource = animals.OrderByDescending(x => x.sex).ToList();
                        e.Column.SortDirection = DataGridSortDirection.Descending;
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage.Instance.SaveLogMessage("Error", "CRHZAnimals.dataGrid_Sorting: " + ex.ToString(), ex.Message);
            }
        }
        /// <summary>
        /// Replaces the copied row content with only the current column's value, read by reflection
        /// from the row property whose name equals the column Tag. First() throws when no property
        /// matches; this handler has no catch.
        /// </summary>
        private void DataGrid_CopyingRowClipboardContent(object sender, DataGridRowClipboardEventArgs e)
        {
            DataGridColumn column = this.dataGrid.CurrentColumn;

            var clipboardRowContent = e.ClipboardRowContent.Where(item => item.Column.Tag == column.Tag).First();

            var value = e.Item.GetType().GetProperties().Where(o => o.Name == column.Tag.ToString()).First().GetValue(e.Item);

            var item = new DataGridClipboardCellContent(e.Item, column, value);

            e.ClipboardRowContent.Clear();
            e.ClipboardRowContent.Add(item);
        }
        /// <summary>
        /// Same single-cell copy for the side panel, keyed on that grid's current column.
        /// </summary>
        private void selectedAnimalsGrid_CopyingRowClipboardContent(object sender, DataGridRowClipboardEventArgs e)
        {
            DataGridColumn column = this.selectedAnimalsGrid.CurrentColumn;
            var value = e.Item.GetType().GetProperties().Where(o => o.Name == column.Tag.ToString()).First().GetValue(e.Item);

            var item = new DataGridClipboardCellContent(e.Item, column, value);

            e.ClipboardRowContent.Clear();
            e.ClipboardRowContent.Add(item);
        }

        /// <summary>
        /// Changing dairy or suckler use needs every selected row to be status 1 and "samica", and
        /// at least one row. If all selected rows share 'áno' for suckler, or all share it for
        /// dairy, it continues at once; a mix asks first. Example: three cows with two suckler and
        /// one dairy match neither count, so the prompt appears. This handler has no try block.
        /// </summary>
        private async void btnDairySuckler_Click(object sender, RoutedEventArgs e)
        {
            if (selectedLines != null && selectedLines.Count > 0)
            {
                List<FarAnimalsGrid> alredySelected = selectedLines.FindAll(f => f.IsSelected).ToList(); ;
                selectedLines = alredySelected;

                bool bSuccess = false;

                if (alredySelected.Count > 0)
                {
                    List<FarAnimalsGrid> eSelected = alredySelected.FindAll(f => f.CrhzReportStatus == 1).ToList();
                    if (alredySelected.Count == eSelected.Count)
                    {
                        List<FarAnimalsGrid> sexSelected = alredySelected.FindAll(f => f.sex == "samica").ToList();
                        if (sexSelected.Count == alredySelected.Count && sexSelected.Count > 0)
                        {
                            bSuccess = true;
                            List<FarAnimalsGrid> sucklerCow = alredySelected.FindAll(f => f.sucklerCow == "áno").ToList();
                            List<FarAnimalsGrid> dairyCow = alredySelected.FindAll(f => f.dairyCow == "áno").ToList();

                            List<String> alredySelectedAnimals = alredySelected.Select(c => c.animalCode).ToList<String>();

                            if (sucklerCow.Count == alredySelected.Count || dairyCow.Count == alredySelected.Count)
                            {
                                doDairySucklerChange(alredySelectedAnimals);
                            }
                            else
                            {
                                if (await ModalView.PromptDialogAsync(lblSelectionCount, String.Format("Úžitkové zameranie zvolených zvierat sa nezhoduje. Napriek tomu zmeniť zameranie. ?")))
                                {
                                    doDairySucklerChange(alredySelectedAnimals);
                                }
                            }
                        }
                    }
                }

                if (!bSuccess)
                {
                    if (alredySelected.Count > 0)
                    {
                        await ModalView.MessageDialogAsync(lblCountAll, "Varovanie:", "Nie všetky zvolené ušné čísla sú vhodné na zmenu zamerania.", "OK");
                    }
                    else
                    {
                        await ModalView.MessageDialogAsync(lblCountAll, "Varovanie:", "Nieje zvolené ušné číslo na zmenu zamerania.", "OK");
                    }
                }

            }
            else
            {
                await ModalView.MessageDialogAsync(lblCountAll, "Varovanie:", "Nieje zvolené ušné číslo.", "OK");
            }
        }

        /// <summary>
        /// Opens report creation in mode 5 for the given animal codes.
        /// </summary>
        private void doDairySucklerChange(List<String> selectedIds)
        {
            CRHZCreateReportData cehzData = new CRHZCreateReportData(sFarmId, 5, specCode, selectedIds);

            AppDataDAO.Instance.transferFarmId = "";
            AppDataDAO.Instance.transferFarmName = "";

            AppDataDAO.Instance.printAnimals = null;

            this.Frame.Navigate(typeof(CreateCRHZReport), cehzData);
        }
        /// <summary>
        /// Uses the row button's icon as its checked state: a null Source means unticked, so a
        /// click sets the checked image and adds the row; otherwise it clears the image and removes
        /// the row. The row is looked up by the code in CommandParameter among the rows now in the
        /// grid.
        /// </summary>
        private void btnChecked_Click(object sender, RoutedEventArgs e)
        {
            List<FarAnimalsGrid> animalRows = this.dataGrid.ItemsSource as List<FarAnimalsGrid>;
            if (animalRows != null)
            {
                if (((Button)e.OriginalSource).CommandParameter != null)
                {
                    String rowAnimalCode = ((Button)e.OriginalSource).CommandParameter.ToString();
                    FarAnimalsGrid animalFibd = animalRows.Find(f => f.animalCode == rowAnimalCode);

                    if (animalFibd != null)
                    {
                        if (((ImageIcon)((Button)e.OriginalSource).Content).Source == null)
                        {
                            ((ImageIcon)((Button)e.OriginalSource).Content).Source = new BitmapImage(new Uri("ms-appx:///Assets/checked.png"));
                            animalFibd.IsSelected = true;
                            addRemoveSelected(animalFibd, true);
                        }
                        else
                        {
                            ((ImageIcon)((Button)e.OriginalSource).Content).Source = null;
                            animalFibd.IsSelected = false;
                            addRemoveSelected(animalFibd, false);
                        }

                        this.dataGrid.ItemsSource = animalRows;
                    }


                }

                List<FarAnimalsGrid> isSelectedList = animalRows.FindAll(c => c.IsSelected).ToList();

                SetButtonsText(isSelectedList);

                if (isSelectedList.Count == animalRows.Count) // odznac vsetko
                {
                    btnSelectUnselectAll.Content = "Odznač všetko";
                }
                else
                {
                    btnSelectUnselectAll.Content = "Označ všetko";
                }

            }

        }

        /// <summary>
        /// Rows are reused as the grid scrolls, so each loading row's icon is set again from
        /// whether its code is in the side panel's source. That keeps the ticks right for rows that
        /// were off screen when the selection changed. The DataContext is cast without a null
        /// check.
        /// </summary>
        private void dataGrid_LoadingRow(object sender, DataGridRowEventArgs e)
        {

            if (e.Row != null && !String.IsNullOrEmpty(((FarAnimalsGrid)e.Row.DataContext).animalCode))
            {
                var findButton = e.Row.FindChild(typeof(Button), "btnChecked", false);
                if (findButton != null && ((Button)findButton).Content != null)
                {
                    List<FarAnimalsGrid> selectedAnimalRows = null;
                    if (selectedAnimalsGrid.ItemsSource != null)
                    {
                        selectedAnimalRows = selectedAnimalsGrid.ItemsSource as List<FarAnimalsGrid>;
                    }


                    if (selectedAnimalRows == null || !selectedAnimalRows.Contains(s => s.animalCode == ((FarAnimalsGrid)e.Row.DataContext).animalCode))
                    {
                        if (((ImageIcon)((Button)findButton).Content).Source != null)
                        {
                            ((ImageIcon)((Button)findButton).Content).Source = null;
                        }
                    }
                    if (selectedAnimalRows != null && selectedAnimalRows.Contains(s => s.animalCode == ((FarAnimalsGrid)e.Row.DataContext).animalCode))
                    {
                        if (((ImageIcon)((Button)findButton).Content).Source == null)
                        {
                            ((ImageIcon)((Button)findButton).Content).Source = new BitmapImage(new Uri("ms-appx:///Assets/checked.png"));
                        }
                    }
                }

            }
        }

        /// <summary>
        /// Keeps the delivery-date range ordered, like datepicker_DateChanged, then reloads. Unlike
        /// the birth-date range, either delivery bound applies on its own in SQL.
        /// </summary>
        private void dtpDelivery_DateChanged(CalendarDatePicker sender, CalendarDatePickerDateChangedEventArgs args)
        {
            try
            {
                if (dtpDeliveryStart != null && dtpDeliveryStart.Date != null && dtpDeliveryEnd != null && dtpDeliveryEnd.Date != null)
                {
                    if (dtpDeliveryStart.Date > dtpDeliveryEnd.Date)
                    {
                        if (sender.Name == "dtpDeliveryStart")
                        {
                            dtpDeliveryEnd.Date = dtpDeliveryStart.Date;
                        }
                        else
                        {
                            dtpDeliveryStart.Date = dtpDeliveryEnd.Date;
                        }
                    }
                }
                FillDataGrid();
            }
            catch (Exception ex)
            {
                LogMessage.Instance.SaveLogMessage("Error", "CRHZAnimals.dtpDelivery_DateChanged: " + ex.ToString(), ex.Message);
            }
        }

        /// <summary>
        /// The sync button forces the animal sync through taskSyncAnimals.
        /// </summary>
        private void btnSynch_Click(object sender, RoutedEventArgs e)
        {
            syncFarmData(true);
        }

        /// <summary>
        /// Edits unsent reports in mode 6. Every selected row must have the first row's status and
        /// an empty CrhzReportId, and that status must be 2. Example: statuses [2, 2] with empty
        /// ids continue; [1, 1] passes the first check but gets the warning because the status is
        /// not 2.
        /// </summary>
        private async void btnEdit_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                bool bSuccess = false;

                List<FarAnimalsGrid> alreadySelected = selectedLines;
                selectedLines = new List<FarAnimalsGrid>();

                if (alreadySelected != null && alreadySelected.Count > 0)
                {
                    List<FarAnimalsGrid> selected = alreadySelected.FindAll(f => f.IsSelected).ToList(); ;
                    selectedLines = selected;

                    if (selected.Count > 0)
                    {
                        List<FarAnimalsGrid> eSelected = selected.FindAll(f => (f.CrhzReportStatus == selected[0].CrhzReportStatus) && String.IsNullOrEmpty(f.CrhzReportId)).ToList(); ;
                        if (selected.Count == eSelected.Count)
                        {
                            if (selected[0].CrhzReportStatus == 2)
                            {
                                List<String> selectedAnimals = selected.Select(c => c.animalCode).ToList<String>();

                                bSuccess = true;

                                CRHZCreateReportData cehzData = new CRHZCreateReportData(sFarmId, 6, specCode, selectedAnimals);

                                AppDataDAO.Instance.transferFarmId = "";
                                AppDataDAO.Instance.transferFarmName = "";

                                AppDataDAO.Instance.printAnimals = null;

                                this.Frame.Navigate(typeof(CreateCRHZReport), cehzData);

                            }

                        }
                    }

                    if (!bSuccess)
                    {
                        if (selected.Count > 0)
                        {
                            await ModalView.MessageDialogAsync(lblCountAll, "Varovanie:", "Nie všetky zvolené ušné čísla sú vhodné na úpravu novo vytvoreného hlásenia.", "OK");
                            return;
                        }
                        else
                        {
                            await ModalView.MessageDialogAsync(lblCountAll, "Varovanie:", "Nieje zvolené ušné číslo na úpravu novo vytvoreného hlásenia.", "OK");
                            return;
                        }
                    }
                }
                else
                {
                    await ModalView.MessageDialogAsync(lblCountAll, "Varovanie:", "Nieje zvolené ušné číslo.", "OK");
                }
            }
            catch (Exception ex)
            {
                LogMessage.Instance.SaveLogMessage("Error", "CRHZAnimals.btnEdit_Click: " + ex.ToString(), ex.Message);
            }
        }

        /// <summary>
        /// Walks the grid's visual tree for column headers and gives each a right-click filter and
        /// a tooltip. Headers with empty content and the two listed captions are skipped, so those
        /// columns cannot be filtered from the header.
        /// </summary>
        private void dataGrid_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                var headers = FindVisualChildren<DataGridColumnHeader>(dataGrid);

                string[] forbiddenList =
                {
                    "Detail",
                    "Kód zvieraťa"
                };

                foreach (var header in headers)
                {
                    if (header.Content != null && !String.IsNullOrEmpty(header.Content.ToString()) && !forbiddenList.Contains(header.Content.ToString()))
                    {
                        header.RightTapped += Header_RightTapped;

                        // 🔮 Pridanie tooltipu
                        try
                        {
                            TextBlock tip = new TextBlock
                            {
                                Text = $"Kliknutím pravým tlačidlom myšou, sa otvorí filter daného stĺpca",
                                FontSize = 18,
                                TextWrapping = TextWrapping.Wrap
                            };
                            ToolTipService.SetToolTip(header, tip);
                        }
                        catch
                        {
                            // ignorovať chyby pri nastavovaní tooltipu
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage.Instance.SaveLogMessage("Error", "CRHZAnimals.dataGrid_Loaded: " + ex.ToString(), ex.Message);
            }
        }
        /// <summary>
        /// Depth-first, parent before children. It also yields matches nested inside other matches
        /// and is evaluated lazily, as the caller enumerates.
        /// </summary>
        public static IEnumerable<T> FindVisualChildren<T>(DependencyObject depObj) where T : DependencyObject
        {
            if (depObj == null) yield break;

            for (int i = 0; i < Microsoft.UI.Xaml.Media.VisualTreeHelper.GetChildrenCount(depObj); i++)
            {
                var child = Microsoft.UI.Xaml.Media.VisualTreeHelper.GetChild(depObj, i);
                if (child is T t) yield return t;

                foreach (T childOfChild in FindVisualChildren<T>(child))
                    yield return childOfChild;
            }
        }
        /// <summary>
        /// Builds and shows a filter popup for the tapped column. A binding path containing "Date"
        /// gives two date pickers, a Tag containing "Double" gives two number boxes, and anything
        /// else a text box. The popup is not shown when the tap did not hit a FrameworkElement
        /// inside a column and grid, or when the column has no binding path.
        /// </summary>
        private void Header_RightTapped(object sender, RightTappedRoutedEventArgs e)
        {

            var panel = new Microsoft.UI.Xaml.Controls.StackPanel();

            if (((RoutedEventArgs)e).OriginalSource is not FrameworkElement fe)
            {
                return;
            }

            var column = DataGridColumn.GetColumnContainingElement(fe);
            if (column == null) return;

            var grid = FindAncestor<CommunityToolkit.WinUI.UI.Controls.DataGrid>(fe);
            if (grid == null) return;

            string path = GetBindingPath(column);
            string propType = GetColumnTag(column);

            panel.Children.Add(new TextBlock
            {
                Text = $"Filter: {column.Header}",
                Margin = new Microsoft.UI.Xaml.Thickness(0, 0, 0, 6)
            });

            var okButton = new Button
            {
                Content = "Použiť",
                Margin = new Microsoft.UI.Xaml.Thickness(0, 8, 8, 0)
            };

            var resetButton = new Button
            {
                Content = "Zruš Filter",
                Margin = new Microsoft.UI.Xaml.Thickness(0, 8, 0, 0)
            };
            if (string.IsNullOrEmpty(path)) return;


            if (path.Contains("Date"))
            {
                var dtOd = new CalendarDatePicker { PlaceholderText = "Vyber dátum od…", MinWidth = 220 };
                panel.Children.Add(dtOd);
                var dtDo = new CalendarDatePicker { PlaceholderText = "Vyber dátum do…", MinWidth = 220 };
                panel.Children.Add(dtDo);

                // Picker values are cut to the date part, so a range is compared from midnight to
                // midnight.
                okButton.Click += (_, __) => ApplyFilter(column, grid, path, null, ((DateTimeOffset?)dtOd.Date)?.DateTime.Date, ((DateTimeOffset?)dtDo.Date)?.DateTime.Date);

                resetButton.Click += (_, __) =>
                {
                    dtOd.Date = dtDo.Date = null;
                    // Calling with no values resets the filter: ApplyFilter removes every filter
                    // on this path.
                    ApplyFilter(column, grid, path);          // zruš stĺpcový filter
                };

            }
            else if (propType.Contains("Double"))
            {
                // Number boxes round to steps of 0.25, half up, and show two decimals with at
                // least one integer digit. Example: 1.3 is shown as 1.25, and 1.375 as 1.50.
                var rounder = new Windows.Globalization.NumberFormatting.IncrementNumberRounder();
                rounder.Increment = 0.25;
                rounder.RoundingAlgorithm = Windows.Globalization.NumberFormatting.RoundingAlgorithm.RoundHalfUp;
                var formatter = new Windows.Globalization.NumberFormatting.DecimalFormatter();
                formatter.IntegerDigits = 1;
                formatter.FractionDigits = 2;
                formatter.NumberRounder = rounder;
                var cisloOd = new Microsoft.UI.Xaml.Controls.NumberBox { NumberFormatter = formatter, MinWidth = 220 };
                panel.Children.Add(cisloOd);
                var cisloDo = new Microsoft.UI.Xaml.Controls.NumberBox { NumberFormatter = formatter, MinWidth = 220 };
                panel.Children.Add(cisloDo);

                okButton.Click += (_, __) => ApplyFilter(column, grid, path, null, null, null, cisloOd.Value, cisloDo.Value);

                resetButton.Click += (_, __) =>
                {
                    cisloOd = null;
                    cisloDo = null;
                    ApplyFilter(column, grid, path);          // zruš stĺpcový filter
                };

            }
            else
            {
                var tb = new TextBox { PlaceholderText = "Filtrovať…", MinWidth = 220 };



                // The text is passed even when empty, and an empty Contains keeps every row whose
                // value is a non-null string.
                okButton.Click += (_, __) => ApplyFilter(column, grid, path, tb.Text, null, null);

                resetButton.Click += (_, __) =>
                {
                    ApplyFilter(column, grid, path);          // zruš stĺpcový filter
                    tb.Text = string.Empty;                 // klidne TextBox vycistí
                };

                panel.Children.Add(tb);
            }

            var buttonsPanel = new Microsoft.UI.Xaml.Controls.StackPanel
            {
                Orientation = Microsoft.UI.Xaml.Controls.Orientation.Horizontal,
                HorizontalAlignment = Microsoft.UI.Xaml.HorizontalAlignment.Right
            };
            buttonsPanel.Children.Add(resetButton);
            buttonsPanel.Children.Add(okButton);
            panel.Children.Add(buttonsPanel);


            // A new popup is made on each right-click and replaces the reference in the field, so
            // ApplyFilter hides the latest one.
            flyout = new Microsoft.UI.Xaml.Controls.Flyout
            {
                Content = panel
            };

            // Opens at the pointer position relative to the tapped element, below and aligned to
            // the left.
            var opts = new Microsoft.UI.Xaml.Controls.Primitives.FlyoutShowOptions
            {
                Position = e.GetPosition(fe),
                Placement = Microsoft.UI.Xaml.Controls.Primitives.FlyoutPlacementMode.BottomEdgeAlignedLeft
            };

            flyout.ShowAt(fe, opts);
        }

        /// <summary>
        /// Returns the binding's property path for bound columns and null for any other column
        /// type. Header_RightTapped then stops without showing a popup.
        /// </summary>
        private static string? GetBindingPath(DataGridColumn column)
        {
            if (column is DataGridBoundColumn bound)
            {
                var xamlColumnTag = bound.Binding;
                if (xamlColumnTag != null && xamlColumnTag.Path != null)
                {
                    return xamlColumnTag.Path.Path;
                }
            }
            return null;

        }

        /// <summary>
        /// Returns the column Tag as text, only for bound columns that have a binding.
        /// </summary>
        private static string? GetColumnTag(DataGridColumn column)
        {
            if (column is DataGridBoundColumn bound)
            {
                var xamlColumnTag = bound.Binding;
                if (xamlColumnTag != null && column.Tag != null)
                {
                    return column.Tag.ToString();
                }
            }
            return null;

        }

        /// <summary>
        /// Starts with the element itself and climbs the visual parents until one is a T, or
        /// returns null at the root.
        /// </summary>
        private static T? FindAncestor<T>(DependencyObject? start) where T : DependencyObject
        {
            while (start != null)
            {
                if (start is T tFound) return tFound;
                start = Microsoft.UI.Xaml.Media.VisualTreeHelper.GetParent(start);
            }
            return null;
        }

        /// <summary>
        /// Adds a filter for one column and recomputes the grid from dbAnimalList. Filters pile up:
        /// applying "12" and then "34" to one column keeps rows containing both. A call with no
        /// text, dates or numbers removes all filters on that path. The result count goes to
        /// lblCountFiltered.
        /// </summary>
        private void ApplyFilter(
            DataGridColumn column,
            DataGrid grid,
            string propertyPath,
            string? query = null, DateTime? datumOd = null, DateTime? datumDo = null, double? cisloOd = null, double? cisloDo = null)
        {


            // Date, number and reset calls close the popup; a text apply passes a non-null string
            // and leaves it open.
            if (query == null)
            {
                flyout.Hide();
                flyout = null;
            }

            if (propertyPath.Contains("Date") && (datumOd != null || datumDo != null))
            {


                // When one date bound is given, the empty one is widened to MinValue or MaxValue,
                // so the filter always has both ends. Resets and applies with both pickers empty
                // pass no bounds and skip this.
                if (datumOd is null)
                {
                    datumOd = DateTime.MinValue;
                }
                if (datumDo is null)
                {
                    datumDo = DateTime.MaxValue;
                }


            }

            // A trailing '*' selects StartsWith and a leading one EndsWith; any other text selects
            // Contains. Example: "AB*" gives StartsWith "AB", "*12" gives EndsWith "12", and a
            // lone "*" gives StartsWith with empty text, which matches every non-null string.
            if (query != null && datumDo == null && datumDo == null)
            {
                if (query.EndsWith('*'))
                {
                    this.filter.Add(new winreg.Model.FilterObject()
                    {
                        PropertyPath = propertyPath,
                        Op = winreg.Model.FilterOperacia.StartsWith,
                        Value = query.Remove(query.Length - 1)
                    });
                }
                else if (query.StartsWith('*'))
                {
                    this.filter.Add(new winreg.Model.FilterObject()
                    {
                        PropertyPath = propertyPath,
                        Op = winreg.Model.FilterOperacia.EndsWith,
                        Value = query.Substring(1)
                    });

                }
                else
                {
                    this.filter.Add(new winreg.Model.FilterObject()
                    {
                        PropertyPath = propertyPath,
                        Op = winreg.Model.FilterOperacia.Contains,
                        Value = query
                    });
                }




            }

            // Date bounds become a Between filter holding the DateTime values.
            if (datumOd != null || datumDo != null)
            {
                this.filter.Add(new winreg.Model.FilterObject()
                {
                    PropertyPath = propertyPath,
                    Op = winreg.Model.FilterOperacia.Between,
                    Min = datumOd,
                    Max = datumDo
                });
            }
            // Number bounds become a Between filter holding the double values.
            if (cisloOd != null || cisloDo != null)
            {
                this.filter.Add(new winreg.Model.FilterObject()
                {
                    PropertyPath = propertyPath,
                    Op = winreg.Model.FilterOperacia.Between,
                    Min = cisloOd,
                    Max = cisloDo
                });
            }

            // The red FilterHeaderStyle marks a column with an active filter. A date column with
            // no bounds takes the reset branch.
            if (query != null || datumOd != null || datumDo != null || cisloOd != null || cisloDo != null)
            {
                column.HeaderStyle = (Style)this.Resources["FilterHeaderStyle"]; // voliteľne
            }
            else
            {
                // Removes every filter on this path, not just the last one.
                this.filter.RemoveAll(f => f.PropertyPath == propertyPath);
                Style defaultHeaderStyle = new Style(typeof(DataGridColumnHeader));
                defaultHeaderStyle.Setters.Add(new Setter(ForegroundProperty, new SolidColorBrush(Microsoft.UI.Colors.Gray)));


                column.HeaderStyle = (Style)this.Resources["DefaultHeaderStyle"]; // voliteľne
                                                                                  // alebo zachovaj pôvodný
                column.HeaderStyle = defaultHeaderStyle;
            }
            // Starts from the cached query result; a null cache, as after an empty load, gives an
            // empty grid.
            var collection = new ObservableCollection<FarAnimalsGrid>(this.dbAnimalList ?? new List<FarAnimalsGrid>());

            List<FarAnimalsGrid> data = filterAnimals(collection, filter).ToList();

            this.dataGrid.ItemsSource = data;
            lblCountFiltered.Text = data.Count().ToString();

        }
        /// <summary>
        /// Chains one lazy Where clause per filter, finding the row property by its path through
        /// reflection, ignoring case. A filter is skipped when its path is blank or unknown, its
        /// values cannot be converted to the property type, or its operation does not suit that
        /// type. No source rows or no filters returns the source unchanged.
        /// </summary>
        private ObservableCollection<FarAnimalsGrid> filterAnimals(
            ObservableCollection<FarAnimalsGrid> source,
            List<winreg.Model.FilterObject> filters)
        {
            if (source is null || source.Count == 0 || filters is null || filters.Count == 0)
                return source ?? new ObservableCollection<FarAnimalsGrid>();

            IEnumerable<FarAnimalsGrid> q = source;

            foreach (var f in filters)
            {
                if (string.IsNullOrWhiteSpace(f.PropertyPath)) continue;

                var prop = typeof(FarAnimalsGrid).GetProperty(
                    f.PropertyPath, BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase);
                if (prop is null) continue;

                var propType = Nullable.GetUnderlyingType(prop.PropertyType) ?? prop.PropertyType;

                // normalizácia vstupných hodnôt z filtra
                object? val = null;
                object? min = null, max = null;

                bool isBetween = f.Op == winreg.Model.FilterOperacia.Between;

                if (!isBetween)
                {
                    // Values for operations other than Between are converted to the property's
                    // underlying type first.
                    if (!TryNormalize(f.Value, propType, out val)) continue;
                }
                else
                {
                    // Each Between bound is converted only when it is set; a bound that is set but
                    // fails to convert drops the whole filter.
                    if ((f.Min != null && !TryNormalize(f.Min, propType, out min)) ||
                        (f.Max != null && !TryNormalize(f.Max, propType, out max)))
                        continue;
                }

                switch (f.Op)
                {
                    case winreg.Model.FilterOperacia.Contains:
                        // Contains is ordinal and ignores case; null cell values never match.
                        if (propType != typeof(string)) continue; // Contains dávaj len pre string
                        // Each lambda captures this iteration's prop, val and f. C# creates a
                        // fresh foreach variable per iteration, so the chained Where clauses each
                        // keep their own filter.
                        q = q.Where(item =>
                        {
                            var s = prop.GetValue(item) as string;
                            var needle = val as string ?? "";
                            return s != null && s.IndexOf(needle, StringComparison.OrdinalIgnoreCase) >= 0;
                        });
                        break;

                    case winreg.Model.FilterOperacia.StartsWith:
                        if (propType != typeof(string)) continue;
                        q = q.Where(item =>
                        {
                            var s = prop.GetValue(item) as string;
                            var needle = val as string ?? "";
                            return s != null && s.StartsWith(needle, StringComparison.OrdinalIgnoreCase);
                        });
                        break;

                    case winreg.Model.FilterOperacia.EndsWith:
                        if (propType != typeof(string)) continue;
                        q = q.Where(item =>
                        {
                            var s = prop.GetValue(item) as string;
                            var needle = val as string ?? "";
                            return s != null && s.EndsWith(needle, StringComparison.OrdinalIgnoreCase);
                        });
                        break;

                    case winreg.Model.FilterOperacia.Equals:
                        q = q.Where(item =>
                        {
                            var x = prop.GetValue(item);
                            if (x is null || val is null) return false;

                            if (propType == typeof(string))
                                return string.Equals((string)x, (string)val, StringComparison.OrdinalIgnoreCase);

                            return ValuesEqual(x, val, propType);
                        });
                        break;

                    case winreg.Model.FilterOperacia.GreaterThan:
                    case winreg.Model.FilterOperacia.GreaterOrEqual:
                    case winreg.Model.FilterOperacia.LessThan:
                    case winreg.Model.FilterOperacia.LessOrEqual:
                        // These operations need one of the six types IsComparableType accepts;
                        // null cells or a null value never match.
                        if (!IsComparableType(propType)) continue;
                        q = q.Where(item =>
                        {
                            var x = prop.GetValue(item);
                            if (x is null || val is null) return false;
                            var cmp = Compare(x, val, propType); // bežné komparátory pre čísla/dátumy
                            return f.Op switch
                            {
                                winreg.Model.FilterOperacia.GreaterThan => cmp > 0,
                                winreg.Model.FilterOperacia.GreaterOrEqual => cmp >= 0,
                                winreg.Model.FilterOperacia.LessThan => cmp < 0,
                                winreg.Model.FilterOperacia.LessOrEqual => cmp <= 0,
                                _ => false,
                            };
                        });
                        break;

                    case winreg.Model.FilterOperacia.Between:
                        // A date range on a text column parses each cell through TryNormalize,
                        // trying the current culture and then the invariant one. Cells that do not
                        // parse are dropped, and both bounds are inclusive. Example: an upper
                        // bound of 15 March at 00:00 keeps a cell for that date at midnight but
                        // drops one later that day.
                        if (propType == typeof(string) && (f.Min is DateTime || f.Max is DateTime))
                        {
                            // Date ranges on string columns parse the cell text as a date.
                            var dMin = f.Min as DateTime?;
                            var dMax = f.Max as DateTime?;
                            q = q.Where(item =>
                            {
                                if (!TryNormalize(prop.GetValue(item), typeof(DateTime), out var dv) || dv is null) return false;
                                var dt = (DateTime)dv;
                                return (!dMin.HasValue || dt >= dMin.Value) && (!dMax.HasValue || dt <= dMax.Value);
                            });
                            break;
                        }
                        // Numeric and date ranges on typed properties. A null bound fails
                        // TryNormalize, because ChangeType cannot make a value type from null, so
                        // that side is left open.
                        if (!IsComparableType(propType)) continue;
                        {
                            object? minObj = null, maxObj = null;
                            bool hasMin = TryNormalize(f.Min, propType, out minObj) && minObj is not null;
                            bool hasMax = TryNormalize(f.Max, propType, out maxObj) && maxObj is not null;

                            // With neither bound usable, the case ends without adding a clause, so
                            // no row is removed.
                            if (!hasMin && !hasMax) break;

                            q = q.Where(item =>
                            {
                                var x = prop.GetValue(item);
                                // Once a range applies, rows with a null value are excluded.
                                if (x is null) return false;

                                var geMin = !hasMin || Compare(x, minObj!, propType) >= 0;
                                var leMax = !hasMax || Compare(x, maxObj!, propType) <= 0;
                                return geMin && leMax;
                            });
                        }
                        break;
                }
            }

            // Runs the chained clauses once and copies the surviving rows into a new collection.
            return new ObservableCollection<FarAnimalsGrid>(q.ToList());
        }


        /// <summary>
        /// Converts a filter value to the target type in a fixed order. A value already of that
        /// type is returned unchanged. Strings are parsed as enum names ignoring case, or as dates
        /// in the current culture and then the invariant one. Other types use ChangeType with the
        /// invariant culture and then the current one. Example: "12" to int gives 12, and "abc"
        /// fails both attempts and returns false.
        /// </summary>
        private static bool TryNormalize(object? input, Type targetType, out object? result)
        {
            // už je správneho typu?
            if (input != null && targetType.IsInstanceOfType(input))
            {
                result = input;
                return true;
            }

            // stringy → pretypovanie/parsing
            if (input is string s)
            {
                if (targetType.IsEnum)
                {
                    if (Enum.TryParse(targetType, s, ignoreCase: true, out var e))
                    {
                        result = e;
                        return true;
                    }
                    result = null;
                    return false;
                }

                if (targetType == typeof(DateTime))
                {
                    if (DateTime.TryParse(s, System.Globalization.CultureInfo.CurrentCulture,
                                          System.Globalization.DateTimeStyles.None, out var dt) ||
                        DateTime.TryParse(s, System.Globalization.CultureInfo.InvariantCulture,
                                          System.Globalization.DateTimeStyles.None, out dt))
                    {
                        result = dt;
                        return true;
                    }
                    result = null;
                    return false;
                }

                // primitíva/decimal/double…
                try
                {
                    result = Convert.ChangeType(s, targetType, System.Globalization.CultureInfo.InvariantCulture);
                    return true;
                }
                catch
                {
                    // skús aj CurrentCulture (ak používaš čiarku ako desatinný oddeľovač)
                    try
                    {
                        result = Convert.ChangeType(s, targetType);
                        return true;
                    }
                    catch
                    {
                        result = null;
                        return false;
                    }
                }
            }

            // konverzia z iného typu (int → double, float → decimal…)
            try
            {
                // Non-string input such as an int going to double. Null input throws for a
                // value-type target and returns false, but for a reference target like string
                // ChangeType returns null and this reports success.
                result = Convert.ChangeType(input!, targetType, System.Globalization.CultureInfo.InvariantCulture);
                return true;
            }
            catch
            {
                result = null;
                return false;
            }
        }

        /// <summary>
        /// Both values must already be boxed as exactly that type, since unboxing a different
        /// numeric type throws. Any other type falls back to Object.Equals.
        /// </summary>
        private static bool ValuesEqual(object a, object b, Type type)
        {
            if (type == typeof(double)) return (double)a == (double)b;
            if (type == typeof(float)) return (float)a == (float)b;
            if (type == typeof(decimal)) return (decimal)a == (decimal)b;
            if (type == typeof(DateTime)) return (DateTime)a == (DateTime)b;
            return Object.Equals(a, b);
        }

        /// <summary>
        /// Only int, long, double, float, decimal and DateTime count as comparable, nullable forms
        /// included.
        /// </summary>
        private static bool IsComparableType(Type t)
        {
            t = Nullable.GetUnderlyingType(t) ?? t;
            return t == typeof(int) || t == typeof(long) || t == typeof(double) || t == typeof(float)
                || t == typeof(decimal) || t == typeof(DateTime);
        }

        /// <summary>
        /// Both arguments must be boxed as exactly the given type, since the casts are unboxing
        /// conversions. Other types fall back to IComparable on the first value.
        /// </summary>
        private static int Compare(object a, object b, Type type)
        {
            if (type == typeof(int)) return ((int)a).CompareTo((int)b);
            if (type == typeof(long)) return ((long)a).CompareTo((long)b);
            if (type == typeof(double)) return ((double)a).CompareTo((double)b);
            if (type == typeof(float)) return ((float)a).CompareTo((float)b);
            if (type == typeof(decimal)) return ((decimal)a).CompareTo((decimal)b);
            if (type == typeof(DateTime)) return ((DateTime)a).CompareTo((DateTime)b);

            // fallback
            return ((IComparable)a).CompareTo(b);
        }

    }
}
