/*
 * Restores OS reports for a farm on a background thread, pulls insemination records from the PLIS
 * API into local storage, and copies version records locally. restoreOsForFarmTask wraps
 * restoreOsForFarm in Task.Run and awaits it with periodic logging. restoreOsForFarm decides
 * whether to run from the animal register, a per-login local setting and the force flag, waits for
 * the CRHZ progress bar to stop, then passes the selected reports to restoreOs. syncPlisInsem
 * walks each herd mapped to the farm and refreshes bulls when PlisInsemDAO.missingBull reports
 * true. Running state shared with other code lives in AppDataDAO.Instance flags.
 */
namespace winreg.Helpers
{
    using MySql.Data.MySqlClient;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Linq;
    using System.Security.Cryptography;
    using System.Threading;
    using System.Threading.Tasks;
    using Windows.Devices.Enumeration;
    using Windows.Storage;
    using Windows.UI.Popups;
    using winreg.Helpers.DAO;
    using winreg.Helpers.PlisApiModel;
    using WinRT;

    internal partial class SyncHelper
    {
        private static SyncHelper instance = null;
        private static readonly object padlock = new object();

        static Windows.Storage.ApplicationDataContainer localSettings = ApplicationData.Current.LocalSettings;

        public delegate void LoginFinished();

        public delegate void SyncFinished();

        public static async Task restoreOsForFarmTask(string farmCode)
        {
            // Defaults force to false, so whether anything runs depends only on the register and
            // the per-login setting.
            await restoreOsForFarmTask(farmCode, false);
        }

        public static async Task restoreOsForFarmTask(string farmCode, bool force)
        {

            // Task.Run keeps the blocking Thread.Sleep waits inside restoreOsForFarm off the
            // caller's thread.
            Task restore = Task.Run(() => restoreOsForFarm(farmCode, force));

            // Polls completion once a second and logs each pass, so a long restore leaves a trail
            // of "still running" entries; exceptions from the restore are rethrown once it ends.
            while (!restore.IsCompleted)
            {
                LogMessage.Instance.SaveLogMessage("Info", "Some restoreOsForFarm still running...", null);
                await Task.Delay(1000);
            }
            await restore;
        }

        public static void restoreOsForFarm(string farmCode, bool force)
        {
            // An empty register enables the restore and leaves lastRun true.
            bool osEnabled = PigAnimalsDAO.bRegisterEmpty();
            bool lastRun = true;
            // Otherwise the per-login AutoOSmissingAdd setting decides. A missing or unparsable
            // value makes TryParse write false, so nothing runs. A stored true enables the restore
            // and clears lastRun.
            if (!osEnabled && bool.TryParse(Utils.getLocalSettingsValue(AppDataDAO.Instance.loginName + "AutoOSmissingAdd"), out osEnabled))
            {
                if (osEnabled)
                {
                    lastRun = false;
                }
            }

            // Force overrides both checks. For example, a non-empty register with no setting gives
            // osEnabled false, but force turns it true with lastRun false.
            if (force)
            {
                osEnabled = true;
                lastRun = false;
            }

            if (osEnabled)
            {
                // Blocks this worker thread, polling once a second, until the CRHZ progress bar
                // reports it has stopped. If it never stops, this call never returns.
                while (AppDataDAO.Instance.crhzReportOSProgressBar.running)
                {
                    //wait until CRHZ end.
                    Thread.Sleep(1000);
                }

                // A null or empty farm code skips the restore, even when forced.
                if (!string.IsNullOrEmpty(farmCode))
                {
                    AppDataDAO.Instance.crhzReportOSProgressBar.progressBarText = "Výber hlásení na obnovu.";
                    var pocetOsnov = ReportDetailsDAO.getOSDetailReportSprac(farmCode, true);
                    restoreOs("", pocetOsnov, lastRun);
                }
            }
        }

        public static async Task syncPlisInsem(string farmCode)
        {
            var dbHelper = new DbHelper();
            List<MySqlParameter> mySQLParameters = new List<MySqlParameter>
                {
                    new MySqlParameter("@farmCode", farmCode),
                };
            DataSet ds = dbHelper.ExecuteQuery("select chov from plischovy where cisfarmy = @farmCode", CommandType.Text, mySQLParameters.ToArray());
            // Proceeds only when the query returns a single table with rows. A null result or a
            // farm with no mapped herds does nothing.
            if (ds != null && ds.Tables != null && ds.Tables.Count == 1 && ds.Tables[0].Rows.Count > 0)
            {
                PlisApiHelper plisApiHelper = new PlisApiHelper();
                foreach (DataRow row in ds.Tables[0].Rows)
                {
                    // Herds are fetched one after another, each awaited before the next starts.
                    PlisInseminacie allInsem = await plisApiHelper.getAnimalInsemAsync(row["chov"].ToString());
                    if (allInsem != null && allInsem.data != null && allInsem.data.Count > 0)
                    {
                        foreach (var item in allInsem.data)
                        {
                            PlisInsemDAO.savePlisInsem(item);
                        }

                        // Checked after each herd's records are saved, so the bull sync can run
                        // once per herd.
                        if (PlisInsemDAO.missingBull())
                        {
                            await SyncPlisByci();
                        }
                    }
                }
            }
        }

        public static void SyncWinregVersions()
        {
            // A plain flag, not a lock, so two callers reaching this check together can both run.
            // The flag is cleared even if getAllVersions or a save throws.
            var changing = AppDataDAO.Instance.winregChangesSyncRunning;
            if (changing)
            {
                return;
            }
            AppDataDAO.Instance.winregChangesSyncRunning = true;
            try
            {
                List<PlisVersionsData> versions = PlisApiHelper.getAllVersions();
                foreach (PlisVersionsData version in versions)
                {
                    // Versions are saved one at a time, so a throw partway through leaves the
                    // earlier ones saved.
                    VersionsDAO.saveWinregVersions(version);
                }
            }
            finally
            {
                AppDataDAO.Instance.winregChangesSyncRunning = false;
            }
        }
    }
}
