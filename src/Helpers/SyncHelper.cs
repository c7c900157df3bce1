/*
 * Synchronizes the local MySQL database with remote APIs: farm lists, per-species farm animals,
 * reports and PLIS herd data. SyncTable is the daily entry point. It runs code-list tasks,
 * refreshes the farm list (which starts a PLIS herd thread per listed farm) and raises
 * OnSyncFinished. SyncActFarmDetails handles the farm currently selected in AppDataDAO. It maps
 * the species name to a code, reads the farm's last-sync dates, then downloads animals page by
 * page and reports from a chosen date. The syncRunning, syncFarmsRunning and animalSyncFailed
 * flags and the AppDataDAO progress bars are state shared between these steps and read or reset
 * across calls.
 */
using Microsoft.UI.Text;
using Microsoft.UI.Xaml;
using MySql.Data.MySqlClient;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Security.Cryptography;
using System.Threading;
using System.Threading.Tasks;
using winreg.Helpers.ApiModel;
using winreg.Helpers.DAO;
using winreg.Helpers.PlisApiModel;
using winreg.Model;

namespace winreg.Helpers
{
    internal partial class SyncHelper
    {
        /// <summary>
        /// Set while SyncTable runs a sync. A second SyncTable call skips syncing while it is true,
        /// and the flag is cleared only by the call that set it.
        /// </summary>
        bool syncRunning = false;
        /// <summary>
        /// True while SyncFarmList is running; it is cleared at the normal end of that method and
        /// also just before it throws.
        /// </summary>
        bool syncFarmsRunning = false;
        /// <summary>
        /// Cleared at the start of every private taskSyncAnimals call and set by the paged
        /// SyncFarmAnimals when a page throws; it decides whether the farm's last-sync date is
        /// stamped afterwards.
        /// </summary>
        bool animalSyncFailed = false;

        int _zoznamHlaseniThread = 1;
        string myFarmCode;

        /// <summary>
        /// Exposes syncRunning. The setter lets other code clear or set the flag, which SyncTable
        /// otherwise only changes for a sync it started itself.
        /// </summary>
        public bool SyncRunning
        {
            get
            {
                return this.syncRunning;
            }
            set
            {
                this.syncRunning = value;
            }
        }

        /// <summary>
        /// Exposes syncFarmsRunning, which SyncFarmList sets at its start and clears on every exit
        /// it takes.
        /// </summary>
        public bool SyncFarmsRunning
        {
            get
            {
                return this.syncFarmsRunning;
            }
            set
            {
                this.syncFarmsRunning = value;
            }
        }

        public event SyncFinished OnSyncFinished;
        public event LoginFinished OnLoginFinished;
        /// <summary>
        /// Raises OnLoginFinished only when at least one handler is attached; with no subscribers
        /// the call does nothing.
        /// </summary>
        public void doLoginFinished()
        {
            if (OnLoginFinished != null)
            {
                OnLoginFinished();
            }
        }

        /// <summary>
        /// Creates the shared instance on first access. The lock makes concurrent first callers
        /// receive the same object instead of each building one.
        /// </summary>
        public static SyncHelper Instance
        {
            get
            {
                lock (padlock)
                {
                    if (instance == null)
                    {
                        instance = new SyncHelper();
                    }
                    return instance;
                }
            }
        }

        /// <summary>
        /// Runs the daily sync for the logged-in user. When bForce is true, the date check is
        /// skipped, but a sync already in progress or an expired licence still prevents a new run.
        /// </summary>
        public void SyncTable(bool bForce)
        {
            DbHelper dbHelper = new DbHelper();
            bool startedHere = false;
            try
            {
                // Falls back to yesterday when the login record or its date is null, so the date
                // check below passes and a sync runs. Example: last sync yesterday at 23:00, now
                // 08:00 today; the dates differ, so the sync runs.
                DateTime dLastSync = LoginsDAO.getLoginByName(AppDataDAO.Instance.loginName)?.lastSyncDate ?? DateTime.Now.AddDays(-1);
                ApiHelper apiHelper = new ApiHelper();
                // Compares calendar dates only, so at most one unforced sync runs per day. A sync
                // started earlier today blocks it even after it has finished.
                if ((dLastSync.Date < DateTime.Now.Date || bForce) && !this.syncRunning && !AppDataDAO.Instance.licenceExpired)
                {
                    this.syncRunning = true;
                    // Records that this call owns syncRunning, so that both the finish block and
                    // the catch clear only a flag set by this call.
                    startedHere = true;
                    LogMessage.Instance.SaveLogMessage("Info",
                        "Sync started",
                        $"Local last sync: {dLastSync.Date}, ");

                    // spustenie zakladnych task...
                    StartTasks(dbHelper, apiHelper);

                    // Throws when none of the API farms match the local ones. The catch below logs
                    // the exception, and OnSyncFinished is not raised for that run.
                    SyncFarmList(apiHelper, dbHelper);
                    SyncAppInfoPlis();


                    UnconfirmedReportDAO.updateUnconfirmedTask();
                    LogMessage.Instance.SaveLogMessage("Info",
                       "Sync finished, update last sync: ",
                       DateTime.Now.ToString());
                    Utils.AddOrUpdateAppSettings(AppDataDAO.Instance.loginName + "LastSync", CryptoHelper.Encrypt(DateTime.Now.ToString()));

                    // A failure to update the login record is only logged. The run still counts as
                    // finished, but the next call may see the old date and sync again.
                    try
                    {
                        LoginsDAO.updateLastSync(AppDataDAO.Instance.loginName, DateTime.Now);
                    }
                    catch (Exception ex)
                    {
                        LogMessage.Instance.SaveLogMessage("Error", "SyncHelper.SyncTable", ex.Message);
                    }
                }

                // This is reached even when no sync was due, so subscribers get OnSyncFinished on
                // every call that does not throw, unless another sync is still running.
                if (startedHere || !this.syncRunning)
                {
                    this.syncRunning = false;
                    if (OnSyncFinished != null)
                    {
                        OnSyncFinished();
                    }
                }
            }
            catch (Exception ex)
            {
                // Only the owning call clears the flag, so an exception thrown while another sync
                // is running leaves that sync's flag set.
                if (startedHere)
                {
                    this.syncRunning = false;
                }
                LogMessage.Instance.SaveLogMessage("Error", "SyncHelper.SyncTable", ex.Message);
            }
        }

        /// <summary>
        /// Starts three code-list sync methods on thread-pool tasks, one after the other. The
        /// dbHelper and apiHelper arguments are not passed to them.
        /// </summary>
        public void StartTasks(DbHelper dbHelper, ApiHelper apiHelper)
        {

            Task<Task> taskSyncCRHZCountriesAsync = Task.Factory.StartNew(() => SyncCRHZCountriesAsync());
            // StartNew with an async lambda produces a Task<Task>. Result blocks only until the
            // lambda has returned its inner task, and the inner task itself is not awaited here.
            Console.WriteLine(taskSyncCRHZCountriesAsync.Result);

            Task<Task> taskSyncCRHZRacesAsync = Task.Factory.StartNew(() => SyncCRHZRacesAsync());
            // Wait and Result both wait on the outer task, so both return once SyncCRHZRacesAsync
            // has handed back its task.
            taskSyncCRHZRacesAsync.Wait();
            Console.WriteLine(taskSyncCRHZRacesAsync.Result);

            Task<Task> taskSyncCRHZHairColoursAsync = Task.Factory.StartNew(() => SyncCRHZHairColoursAsync());
            Console.WriteLine(taskSyncCRHZHairColoursAsync.Result);
        }


        /// <summary>
        /// Syncs animals and reports for the farm and species currently selected in AppDataDAO.
        /// Work runs only when a stored last-sync date is before today or bForce is set. Otherwise
        /// every species progress bar is cleared.
        /// </summary>
        public async Task SyncActFarmDetails(bool bForce)
        {
            LogMessage.Instance.SaveLogMessage("Info", "SyncHelper.SyncActFarmDetails start.", null);

            if (AppDataDAO.Instance.licenceExpired)
            {
                LogMessage.Instance.SaveLogMessage("Info", "SyncHelper.SyncActFarmDetails", $"Expired licence.");
            }
            else
            {
                // Updates the farm page progress bar text before the species check, so the text is
                // also set when the method only logs and returns.
                AppDataDAO.Instance.farmsHDPageProgressBar.progressBarText = "Synchronizujem zvieratá na chove";
                // -1 stays for any other species name, which sends the method to the logging
                // branch further down without syncing.
                int speciesCode = -1;
                string farmCode = AppDataDAO.Instance.farmCode;
                int farmId = AppDataDAO.Instance.farmId;
                switch (AppDataDAO.Instance.speciesName)
                {
                    case "HD":
                        speciesCode = 1;
                        break;
                    case "OS":
                        speciesCode = 2;
                        break;
                    case "OV":
                        speciesCode = 3;
                        break;
                    case "KY":
                        speciesCode = 4;
                        break;
                    default:
                        break;
                }
                if (!string.IsNullOrEmpty(farmCode) && speciesCode != -1)
                {
                    DbHelper dbHelper = new DbHelper();
                    ApiHelper apiHelper = new ApiHelper();
                    DateTime? lastSyncOvKy = null;
                    DateTime? dateToSync = null;
                    // Default used when the farm is not stored locally: one month back. Its date
                    // is before today, so the sync below runs.
                    DateTime dLastSync = DateTime.Now.AddMonths(-1);
                    FarmaSR? farma = FarmDAO.getFarmByCode(farmCode);
                    int detailsToSync = ReportDetailsDAO.ExistsCRHZDetailEmptyStatusCode(farmCode);
                    if (farma != null)
                    {
                        // Each species reads its own last-sync column. Species 3 and 4 share
                        // lastsync_OV_at for this date.
                        if (speciesCode == 1 && farma.lastsync_at != null)
                        {
                            dLastSync = farma.lastsync_at.Value;
                        }
                        if (speciesCode == 2 && farma.lastsync_OS_at != null)
                        {
                            dLastSync = farma.lastsync_OS_at.Value;
                        }
                        if (speciesCode == 2 && farma.lastsync_OS_at == null)
                        {
                            // Pig farms with no stored date start from a fixed date instead of the
                            // one-month default.
                            dLastSync = new DateTime(2024, 7, 1);
                        }
                        if ((speciesCode == 3 || speciesCode == 4) && farma.lastsync_OV_at != null)
                        {
                            dLastSync = farma.lastsync_OV_at.Value;
                        }
                        // For species 4, lastsync_KY_at is tracked separately and only decides
                        // whether animals are synced; it is never used as a report date.
                        if (speciesCode == 4 && farma.lastsync_KY_at != null)
                        {
                            lastSyncOvKy = farma.lastsync_KY_at.Value;
                        }
                        // When detailsToSync is positive, there are pig report details with an
                        // empty status code, and their earliest creation date becomes a candidate
                        // report start date.
                        if (speciesCode == 2 && detailsToSync > 0)
                        {
                            dateToSync = ReportDetailsDAO.GetMinCRHZDetailCreationDate(farmCode);
                        }
                    }
                    if (dLastSync.Date < DateTime.Now.Date
                        || (lastSyncOvKy != null && lastSyncOvKy.Value.Date < DateTime.Now.Date)
                        || bForce)
                    {
                        DateTime datToSync = dLastSync.Date;
                        // For pigs, the earliest pending detail date replaces the last-sync date,
                        // so reports are fetched again from there. A result of DateTime.MinValue
                        // is treated as no date.
                        if (dateToSync != null && dateToSync != DateTime.MinValue && speciesCode == 2)
                        {
                            datToSync = dateToSync.Value;
                        }
                        // Each animal sync runs on the thread pool and is awaited before the next
                        // step starts, so the report sync begins only after animals are stored.
                        await Task.Run(() =>
                        {
                            taskSyncAnimals(speciesCode, apiHelper, dbHelper, farmId, farmCode);
                        });
                        // A species 4 farm also downloads its species 3 animals in a second pass.
                        if (speciesCode == 4)
                        {
                            await Task.Run(() =>
                            {
                                taskSyncAnimals(3, apiHelper, dbHelper, farmId, farmCode);
                            });
                        }
                        // Reports depend only on dLastSync and bForce, not on the KY date.
                        if (dLastSync.Date < DateTime.Now.Date || bForce)
                        {
                            await Task.Run(async () => { await taskSyncReports(dbHelper, apiHelper, farmCode, speciesCode, datToSync); });
                        }
                    }
                    else
                    {
                        // Nothing is due, so every species progress bar is cleared, not only the
                        // bar for the current species.
                        AppDataDAO.Instance.farmsHDPageProgressBar.running = false;
                        AppDataDAO.Instance.farmsHDPageProgressBar.progressBarText = null;

                        AppDataDAO.Instance.crhzReportHDProgressBar.running = false;
                        AppDataDAO.Instance.crhzReportHDProgressBar.progressBarText = null;
                        AppDataDAO.Instance.crhzReportOSProgressBar.running = false;
                        AppDataDAO.Instance.crhzReportOSProgressBar.progressBarText = null;

                        AppDataDAO.Instance.farmSheepsPageProgressBar.running = false;
                        AppDataDAO.Instance.farmSheepsPageProgressBar.progressBarText = null;
                        AppDataDAO.Instance.crhzReportOVProgressBar.running = false;
                        AppDataDAO.Instance.crhzReportOVProgressBar.progressBarText = null;

                        AppDataDAO.Instance.farmKYPageProgressBar.running = false;
                        AppDataDAO.Instance.farmKYPageProgressBar.progressBarText = null;
                        AppDataDAO.Instance.crhzReportKYProgressBar.running = false;
                        AppDataDAO.Instance.crhzReportKYProgressBar.progressBarText = null;

                        LogMessage.Instance.SaveLogMessage("Info", "SyncHelper.SyncActFarmDetails", $"Already synchronized at: {dLastSync.Date.ToString()}");
                    }
                }
                else
                {
                    LogMessage.Instance.SaveLogMessage("Info", "SyncHelper.SyncActFarmDetails", $"Missing farm code or species code, farmCode; {farmCode}, speciesCode: {speciesCode.ToString()} ");
                }
            }


        }


        /// <summary>
        /// Parameterless overload that syncs animals for the farm and animal type currently held in
        /// AppDataDAO, using new helper instances.
        /// </summary>
        public void taskSyncAnimals()
        {
            ApiHelper apiHelper = new ApiHelper();
            DbHelper dbHelper = new DbHelper();

            taskSyncAnimals(AppDataDAO.Instance.animalType,
                    apiHelper, dbHelper,
                    AppDataDAO.Instance.farmId, AppDataDAO.Instance.farmCode);

        }


        /// <summary>
        /// Downloads animals for species codes 1, 3 and 4. For any other code no download runs, so
        /// animalSyncFailed stays false and the last-sync date is stamped directly.
        /// </summary>
        private void taskSyncAnimals(int speciesCode,
                ApiHelper apiHelper, DbHelper dbHelper, int farmId, string farmCode)
        {
            this.animalSyncFailed = false;

            if (speciesCode == 1)
            {
                SyncFarmAnimals(apiHelper, dbHelper,
                farmId.ToString(), "1");
                // The PLIS insemination sync for cattle is started without being awaited, so it
                // may still be running when this method returns.
                Task.Run(() => { return syncPlisInsem(farmCode); });

            }

            if (speciesCode == 3)
            {
                SyncFarmAnimals(apiHelper, dbHelper,
                farmId.ToString(), "3");
            }

            if (speciesCode == 4)
            {
                SyncFarmAnimals(apiHelper, dbHelper,
                farmId.ToString(), "4");
            }

            try
            {
                // SyncFarmAnimals catches its own exceptions, so the date is stamped only when no
                // page download failed.
                if (!this.animalSyncFailed)
                {
                    // FarmDAO receives the species code along with the time, so the stamp applies
                    // to this farm and species.
                    FarmDAO.updateLastSyncDate(farmCode, DateTime.Now, speciesCode);
                }
                // The progress bars are closed and show the finished text even when a page failed
                // and the date was not stamped.
                Utils.setAnimalProgressBarStatus(false, speciesCode.ToString());
                Utils.setAnimalProgressBarText("Synchronizácia zvierat je dokončená", speciesCode.ToString());
            }
            catch (Exception ex)
            {
                LogMessage.Instance.SaveLogMessage("Error", "SyncHelper.SyncActFarmDetails", ex.Message);
            }
        }

        /// <summary>
        /// Replaces the local reports of farmCode from datToSync onward. The stored reports for the
        /// species are deleted first, then fetched again from the API starting at the same date.
        /// </summary>
        private async Task taskSyncReports(DbHelper dbHelper, ApiHelper apiHelper, string farmCode, int speciesCode, DateTime datToSync)
        {
            ReportDetailsOvDAO reportDetailsOvDAO = new ReportDetailsOvDAO();
            Utils.setReportProgressBarStatus(true, speciesCode.ToString());
            switch (speciesCode)
            {
                case 1:
                    // The delete uses the farmCode parameter, the farm being synced.
                    ReportDetailsDAO.deleteAllToCreateDate(datToSync, farmCode);
                    break;
                case 2:
                    ReportDetailsDAO.deleteAllPigReportsToCreateDate(datToSync, farmCode);
                    break;
                case 3:
                // Species 3 and 4 share one report DAO and one delete call.
                case 4:
                    reportDetailsOvDAO.deleteAllOvToCreateDate(datToSync, farmCode);
                    break;
                default:
                    break;
            }
            // Code 4 is changed to 3 only after the delete, so species 4 reports are fetched with
            // species code 3.
            if (speciesCode == 4) { speciesCode = 3; }
            await RunSyncHlaseniaToDate(dbHelper, apiHelper, farmCode, speciesCode.ToString(), datToSync);
            // Only cattle also sync animal movements. An exception from that step is logged in
            // full and not rethrown, so the reports already fetched are kept.
            if (speciesCode == 1)
            {
                try
                {
                    await Task.Run(() =>
                    {
                        SyncPohybyZvieratVsetkyFarmy(dbHelper, "1", farmCode, datToSync);
                    });
                }
                catch (Exception ex)
                {
                    LogMessage.Instance.SaveLogMessage("Error", "SyncHelper.taskSyncReports", ex.ToString());
                }
            }
        }

        /// <summary>
        /// Pulls the user's farm list from the API and reconciles the local farm table with it.
        /// Local farms missing from the list are deleted, and listed farms are inserted or updated.
        /// Returns the listed farm codes, or an empty list when the API returns none.
        /// </summary>
        public List<string> SyncFarmList(ApiHelper apiHelper, DbHelper dbHelper)
        {
            LogMessage.Instance.SaveLogMessage("Warning", "SyncFarmList", null);
            syncFarmsRunning = true;
            List<string> farmZivCodeControls = new List<string>();
            List<EnabledAnimals> farmAccess = PlisApiHelper.getFarmAccess(AppDataDAO.Instance.loginName);
            // kontrola ci list chovov neobsahuje aj chovy, ktore mal pouzivatel vymazane
            FarmList? farmList = apiHelper.GetFarmList();

            // A null or empty API list leaves local farms untouched and returns the empty list.
            if (farmList != null && farmList.data.Count > 0)
            {
                List<FarmaSettings> allFarms = FarmDAO.getAllFarms();
                bool isFarmer = false;
                // An empty local farm table accepts any API list, so the first sync on a new
                // database always proceeds.
                if (allFarms == null || allFarms.Count == 0)
                {
                    isFarmer = true;
                }
                else
                {
                    foreach (var farmSettings in allFarms)
                    {
                        LogMessage.Instance.SaveLogMessage("Warning", "Checking farm existence in API", null);
                        // ak kod chovu nie je v zozname vrateny API, vymaze sa
                        if (!farmList.data.Any(x => x.farmCode.Trim() == farmSettings.farmCode.Trim()))
                        {
                            FarmDAO farmDAO = new FarmDAO();
                            farmDAO.deleteFarm(farmSettings.farmCode);
                        }
                    }

                    // allFarms was read before the deletions above, so farms deleted there still
                    // count when matching. Example: local A and B, API B and C gives A deleted, B
                    // matched, B updated and C inserted. Local A, API C gives A deleted and then
                    // the exception below.
                    foreach (var item in farmList.data)
                    {
                        if (allFarms.Any(a => a.farmCode.Trim() == item.farmCode.Trim()))
                        {
                            isFarmer = true;
                            break;
                        }
                    }
                }
                if (isFarmer)
                {

                    List<FarmListDetail> farmListData = farmList.data;
                    farmZivCodeControls = farmListData.Select(a => a.farmCode).ToList();

                    foreach (var farm in farmList.data)
                    {
                        // Each listed farm gets its own PLIS herd thread, which is never joined,
                        // so herd data may still be loading when this method returns.
                        SyncPlisChovThread(farm.farmCode); // ulohit task pre sync PLIS

                        // The farm's API id decides the action: an empty local code means the farm
                        // is inserted, otherwise its stored row is updated with the API data and
                        // OS number.
                        string localFarmCode = FarmDAO.getFarmCodeById(farm.id);
                        string? osNumber = ApiHelper.GetOsNumberByFarmCode(farm.farmCode);
                        if (string.IsNullOrEmpty(localFarmCode))
                        {

                            FarmDAO.insertFarm(farm, osNumber);
                        }
                        else
                        {

                            FarmDAO.updateFarm(farm, osNumber);
                        }
                    }
                }
                else
                {
                    // The flag is cleared before throwing, so the farm sync is not left marked as
                    // running.
                    syncFarmsRunning = false;
                    LogMessage.Instance.SaveLogMessage("Error", "SyncFarmList", "Nespravna databaza");
                    throw new Exception("Nespravna databaza");
                }
            }
            syncFarmsRunning = false;
            return farmZivCodeControls;
        }

        /// <summary>
        /// Runs SyncPlisChov on a dedicated foreground thread. Nothing waits for it, and its errors
        /// are not caught here.
        /// </summary>
        private void SyncPlisChovThread(string farmCode)
        {
            Thread plisChovThread = new Thread(() => SyncPlisChov(farmCode));
            plisChovThread.Start();
        }

        /// <summary>
        /// Replaces the farm's PLIS herd rows only when the API returns data. On a null response
        /// the existing rows stay as they are.
        /// </summary>
        private void SyncPlisChov(string farmCode)
        {
            PlisApiHelper plisApiHelper = new();
            PlisChovy? chov = plisApiHelper.GetChovByFarmCode(farmCode);
            if (chov != null && chov.data != null)
            {
                int PlisChovyCount = chov.data.Count;
                // The farm's PLIS herds are kept in plischovy (read by syncPlisInsem and AnimalDetail).
                DbHelper dbHelper = new DbHelper();
                dbHelper.ExecuteNonQuery("delete from plischovy where cisfarmy = @cisfarmy", CommandType.Text, new[] { new MySqlParameter("@cisfarmy", farmCode) });
                foreach (Data item in chov.data)
                {
                    dbHelper.ExecuteNonQuery("insert into plischovy (chov, cisfarmy) values (@chov, @cisfarmy)", CommandType.Text,
                        new[] { new MySqlParameter("@chov", item.chov), new MySqlParameter("@cisfarmy", farmCode) });
                }
            }
        }

        /// <summary>
        /// Entry point for one farm and species. It opens and sizes the progress bar, deletes every
        /// stored animal of that farm and species, then requests page 1. A failed page therefore
        /// leaves only the animals from earlier pages.
        /// </summary>
        private void SyncFarmAnimals(ApiHelper apiHelper, DbHelper dbHelper, string farmId, string speciesCode)
        {
            Utils.setAnimalProgressBarStatus(true, speciesCode);
            Utils.setAnimalProgressBarTotalById(speciesCode, int.Parse(farmId));
            ClearFarmAnimals(dbHelper, farmId, speciesCode);
            SyncFarmAnimals(apiHelper, dbHelper, farmId, speciesCode, 1);
        }

        /// <summary>
        /// Removes all farmanimals rows that match both farmId and speciesCode, before pages are
        /// downloaded again.
        /// </summary>
        private void ClearFarmAnimals(DbHelper dbHelper, string farmId, string speciesCode)
        {
            LogMessage.Instance.SaveLogMessage("Warning", "Clearing farm animals before sync", null);
            MySqlParameter parameter = new MySqlParameter();
            List<MySqlParameter> parameterArray = new List<MySqlParameter>()
                    {
                        new MySqlParameter("@farmId", farmId),
                        new MySqlParameter("@speciesCode", speciesCode)
                    };
            dbHelper.ExecuteNonQuery("delete from farmanimals where farmId = @farmId and speciesCode = @speciesCode", CommandType.Text, parameterArray.ToArray());

        }

        /// <summary>
        /// Fetches one API page of animals and stores it, then calls itself with page + 1. A null
        /// or empty page ends the chain. An exception on any page sets animalSyncFailed and stops
        /// later pages, while rows from earlier pages stay.
        /// </summary>
        private void SyncFarmAnimals(ApiHelper apiHelper, DbHelper dbHelper, string farmId, string speciesCode, int page)
        {
            try
            {
                // The counter is reset only at the first page, so the count runs on across later
                // pages.
                if (page == 1)
                {
                    Utils.setAnimalProgressBarItem(0, speciesCode);
                }
                int animalProgressBarTotal = Utils.getAnimalProgressBarTotal(speciesCode);
                // With a total of 0, the counter is reset, and the increment below is skipped for
                // the whole page.
                if (animalProgressBarTotal == 0)
                {
                    Utils.setAnimalProgressBarItem(0, speciesCode);
                }
                FarmAnimals? farmAnimals = apiHelper.GetFarmAnimals(farmId, speciesCode, page.ToString());
                int? deleteResult = null;
                if (farmAnimals != null && farmAnimals.animals.Count > 0)
                {
                    foreach (var item in farmAnimals.animals)
                    {
                        List<MySqlParameter> parameterArray = new List<MySqlParameter>()
                    {
                        new MySqlParameter("@id", item.id),
                        new MySqlParameter("@farmId", farmId),
                        new MySqlParameter("@animalCode", item.animalCode),
                        new MySqlParameter("@bornDate", item.bornDate),
                        new MySqlParameter("@species", item.species),
                        new MySqlParameter("@color", item.color),
                        new MySqlParameter("@villageName", item.villageName),
                        new MySqlParameter("@bornFarmCode", item.bornFarmCode),
                        new MySqlParameter("@bornFarmName", item.bornFarmName),
                        new MySqlParameter("@ownerFiscalNumber", item.ownerFiscalNumber),
                        new MySqlParameter("@ownerName", item.ownerName),
                        new MySqlParameter("@ownerPhone", item.ownerPhone),
                        new MySqlParameter("@bornVillageName", item.bornVillageName),
                        new MySqlParameter("@motherCode", item.motherCode),
                        new MySqlParameter("@motherSpecies", item.motherSpecies),
                        new MySqlParameter("@motherColor", item.motherColor),
                        new MySqlParameter("@fatherCode", item.fatherCode),
                        new MySqlParameter("@fatherSpecies", item.fatherSpecies),
                        new MySqlParameter("@fatherColor", item.fatherColor),
                        new MySqlParameter("@deadDate", item.deadDate),
                        new MySqlParameter("@passDeadDate", item.passDeadDate),
                        new MySqlParameter("@passDate", item.passDate),
                        new MySqlParameter("@earDate", item.earDate),
                        new MySqlParameter("@donorCode", item.donorCode),
                        new MySqlParameter("@et", item.et),
                        new MySqlParameter("@farmCode", item.farmCode),
                        new MySqlParameter("@farmName", item.farmName),
                        new MySqlParameter("@herdBook", item.herdBook),
                        new MySqlParameter("@imported", item.imported),
                        new MySqlParameter("@sex", item.sex),
                        new MySqlParameter("@abortCount", item.abortCount),
                        new MySqlParameter("@speciesCode", item.speciesCode),
                        new MySqlParameter("@speciesShortName", item.speciesShortName),
                        new MySqlParameter("@speciesFullName", item.speciesFullName),
                        new MySqlParameter("@productionKindCode", item.productionKindCode)
                    };

                        // The id lookup has no farm or species filter, so a row with this id
                        // stored under any farm is removed before the insert, keeping one row per
                        // id.
                        string checkResult = dbHelper.ExecuteScalar("SELECT count(*) from farmanimals where id = @id", CommandType.Text, parameterArray.ToArray()).ToString();
                        if (checkResult != "0")
                        {
                            LogMessage.Instance.SaveLogMessage("Info", "SyncFarmAnimals Animal found id: " + item.id.ToString(), null);
                            deleteResult = dbHelper.ExecuteNonQuery("delete from farmanimals where id = @id", CommandType.Text, parameterArray.ToArray());
                            LogMessage.Instance.SaveLogMessage("Info", "SyncFarmAnimals Animal " + item.id.ToString() + " Deleted with result: " + deleteResult.ToString(), null);
                        }
                        // The insert runs when no delete has happened yet on this page (null) or
                        // the last delete removed at least one row; a delete that reports 0 rows
                        // skips it.
                        if (deleteResult == null || deleteResult > 0)
                        {
                            string queryRes = @"INSERT INTO farmanimals (
                                                                    id,
                                                                    farmId,
                                                                    animalCode,
                                                                    bornDate,
                                                                    species,
                                                                    color,
                                                                    villageName,
                                                                    bornFarmCode,
                                                                    bornFarmName,
                                                                    ownerFiscalNumber,
                                                                    ownerName,
                                                                    ownerPhone,
                                                                    bornVillageName,
                                                                    motherCode,
                                                                    motherSpecies,
                                                                    motherColor,
                                                                    fatherCode,
                                                                    fatherSpecies,
                                                                    fatherColor,
                                                                    deadDate,
                                                                    passDeadDate,
                                                                    passDate,
                                                                    earDate,
                                                                    donorCode,
                                                                    et,
                                                                    farmCode,
                                                                    farmName,
                                                                    herdBook,
                                                                    imported,
                                                                    sex,
                                                                    abortCount,
                                                                    speciesCode,
                                                                    speciesShortName,
                                                                    speciesFullName,
                                                                    productionKindCode
                                                                ) VALUES (
                                                                            @id,
                                                                            @farmId,
                                                                            @animalCode,
                                                                            @bornDate,
                                                                            @species,
                                                                            @color,
                                                                            @villageName,
                                                                            @bornFarmCode,
                                                                            @bornFarmName,
                                                                            @ownerFiscalNumber,
                                                                            @ownerName,
                                                                            @ownerPhone,
                                                                            @bornVillageName,
                                                                            @motherCode,
                                                                            @motherSpecies,
                                                                            @motherColor,
                                                                            @fatherCode,
                                                                            @fatherSpecies,
                                                                            @fatherColor,
                                                                            @deadDate,
                                                                            @passDeadDate,
                                                                            @passDate,
                                                                            @earDate,
                                                                            @donorCode,
                                                                            @et,
                                                                            @farmCode,
                                                                            @farmName,
                                                                            @herdBook,
                                                                            @imported,
                                                                            @sex,
                                                                            @abortCount,
                                                                            @speciesCode,
                                                                            @speciesShortName,
                                                                            @speciesFullName,
                                                                            @productionKindCode
                                                                            )";
                            try
                            {
                                long insertresult = dbHelper.ExecuteNonQueryInsert(queryRes, System.Data.CommandType.Text, parameterArray.ToArray());
                                LogMessage.Instance.SaveLogMessage("Info", "SyncFarmAnimals Animal id " + item.id.ToString() + " inserted to db", null);

                            }
                            catch (Exception ex)
                            {
                                // A failed insert is only logged, and the loop continues with this
                                // animal's child data and then the next animal.
                                LogMessage.Instance.SaveLogMessage("Error", "SyncFarmAnimals Unable to insert Animal: " + item.id.ToString(), ex.Message);
                            }
                        }

                        // Blood races, cow attributes, aborts and abort Z dates are written for
                        // every animal, whether or not its own insert succeeded.
                        SyncAnimalBloodRace(dbHelper, item.animalCode, item.bloodRaces, speciesCode);
                        SyncAnimalCowAttributes(dbHelper, item.animalCode, item.cowAttributes);
                        SyncAnimalAborts(dbHelper, item.animalCode, item.abortDates);
                        SyncAnimalAbortZ(dbHelper, item.animalCode, item.abortZDates);
                        if (animalProgressBarTotal > 0)
                        {
                            Utils.increaseAnimalProgressBarItem(1, speciesCode);
                        }
                    }

                    // One recursive call per page: pages 1, 2, 3 and so on are requested until the
                    // API returns an empty page.
                    SyncFarmAnimals(apiHelper, dbHelper, farmId, speciesCode, page + 1);
                }
            }
            catch (Exception ex)
            {
                this.animalSyncFailed = true;
                LogMessage.Instance.SaveLogMessage("Error", "SyncHelper.SyncFarmAnimals", ex.Message);
            }
        }


        /// <summary>
        /// Adds one abort record per date through AbortDAO. Null or empty lists do nothing, and no
        /// existing abort rows are removed here.
        /// </summary>
        private void SyncAnimalAborts(DbHelper dbHelper, string animalCode, List<DateTime> abortDates)
        {
            if (abortDates != null && abortDates.Count > 0)
            {
                foreach (DateTime abortDate in abortDates)
                {
                    AbortDAO abortDAO = new AbortDAO();
                    abortDAO.createAborts(animalCode, abortDate);
                }
            }
        }

        /// <summary>
        /// Adds one abort Z record per date through AbortzDAO. Null or empty lists do nothing, and
        /// existing rows are left in place.
        /// </summary>
        private void SyncAnimalAbortZ(DbHelper dbHelper, string animalCode, List<DateTime> abortzDates)
        {
            if (abortzDates != null && abortzDates.Count > 0)
            {
                foreach (DateTime abortzDate in abortzDates)
                {
                    AbortzDAO abortzDAO = new AbortzDAO();
                    abortzDAO.createAbortz(animalCode, abortzDate);
                }
            }
        }
    }
}
