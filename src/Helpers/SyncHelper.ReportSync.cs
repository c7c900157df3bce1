/*
 * Keeps the local reportHeader table in line with reports fetched through ApiHelper, then starts
 * detail syncs and background follow-ups. The single-id path and the list paths use the same
 * steps: build one MySqlParameter list per header, count rows by id and reportCode, insert when
 * none exist, otherwise run a difference query by id and update on a match. The Run* methods order
 * the work as headers first, then details, then optional clean-up, and report progress through log
 * lines and AppDataDAO or Utils progress-bar flags. Many entry points start pool tasks and return
 * without awaiting them, so callers get no result or exception back.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using winreg.Helpers.ApiModel;
using winreg.Helpers.DAO;
using winreg.Model.Sheeps;
using winreg.ViewModel;

namespace winreg.Helpers
{
    internal partial class SyncHelper
    {
        /// <summary>
        /// Re-syncs one HD report header by its id: it reads the remote header, may delete the
        /// local one, writes or updates the reportHeader row, and always finishes with the detail
        /// sync for that id.
        /// </summary>
        public void SyncHDHlaseniaPodlaHlasenieId(DbHelper dbHelper, ApiHelper apiHelper, string hlasenieId)
        {
            // Starts empty and is filled only when the remote header has a reportCode; otherwise
            // its default field values go into the parameters below.
            var zoznamHlasenia = new FarmerXmlReportDetail();

            // A null result skips both blocks below, so the empty object is what reaches the
            // database step.
            var headerNexis = apiHelper.GetHDDetailReport(hlasenieId, (int)Utils.SyncBatchSize.REPORT_3M);
            // A remote header that exists but has no reportType causes the local header to be
            // removed. Both this block and the next can run for the same response: a header with a
            // reportCode but no reportType is first deleted here and then written again below.
            if (headerNexis != null && string.IsNullOrEmpty(headerNexis.reportType))
            {
                try
                {
                    // int.Parse throws on a non-numeric id; here that lands in the catch and only
                    // the delete is abandoned.
                    var hlasenieIdInt = int.Parse(hlasenieId);
                    // The farm code is looked up before the headers are deleted, because after
                    // deletion the row it comes from is gone.
                    string farmCode = ReportHeaderDAO.getHeadersFarmCodeById(hlasenieIdInt);
                    if (!string.IsNullOrEmpty(farmCode))
                    {
                        // Created reports are cleared only when a farm code was found; the header
                        // delete on the next line runs either way.
                        ClearCreatedReports(farmCode, hlasenieIdInt);
                    }
                    ReportHeaderDAO.deleteHeadersByReportId(hlasenieIdInt);
                } 
                catch(Exception ex)
                {
                    // Failures are logged and swallowed, so the method goes on to write the header
                    // from the remote data.
                    LogMessage.Instance.SaveLogMessage("Error", "Nepodarilo sa zmazat header hlasenia : " + hlasenieId.ToString(), ex.Message);
                }
            }


            if (headerNexis != null && !string.IsNullOrEmpty(headerNexis.reportCode))
            {
                // hasError is derived only from whether the remote errors list has any entries; a
                // null list counts as no errors.
                if (headerNexis.errors != null && headerNexis.errors.Count > 0)
                {
                    zoznamHlasenia.hasError = true;
                }
                else
                {
                    zoznamHlasenia.hasError = false;
                }
                // The object is freshly created, so this always gives it an empty list; no notices
                // are copied from the remote header, and String.Join below yields an empty string.
                if (zoznamHlasenia.reportNotices == null || zoznamHlasenia.reportNotices.Count == 0)
                {
                    zoznamHlasenia.reportNotices = new List<string>();
                }

                // This parse is outside any try, so a non-numeric id throws out of the method
                // before anything is written.
                zoznamHlasenia.id = int.Parse(hlasenieId);
                zoznamHlasenia.reportCode = headerNexis.reportCode;
                zoznamHlasenia.farmFromCode = headerNexis.farmCode;
                zoznamHlasenia.farmToCode = headerNexis.farmToCode;
                zoznamHlasenia.farmName = headerNexis.farmName;
                zoznamHlasenia.farmToName = headerNexis.farmToName;
                // Species fields are fixed to HD values here instead of being taken from the
                // remote header, apart from speciesName.
                zoznamHlasenia.speciesCode = 1; //HD
                // reportDate and createDate are both taken from the remote createDate, so the two
                // columns always match for headers written by this method.
                zoznamHlasenia.reportDate = headerNexis.createDate;
                zoznamHlasenia.reportState = headerNexis.reportState;
                zoznamHlasenia.reportType = headerNexis.reportType;
                zoznamHlasenia.speciesShortName = "HD";
                zoznamHlasenia.createDate = headerNexis.createDate;
                // farmCode gets the same remote value as farmFromCode.
                zoznamHlasenia.farmCode = headerNexis.farmCode;
                zoznamHlasenia.speciesName = headerNexis.speciesName;
            }

            ReportHeaderDAO reportHeaderDAO = new ReportHeaderDAO();
            try
            {
                // The id logged here is 0 when the remote header had no reportCode, since the
                // object kept its default.
                LogMessage.Instance.SaveLogMessage("Info", "SyncCRHZZoznamHlaseni: Spracovavam header hlasenia id: " + zoznamHlasenia.id.ToString(), null);

                // One list is shared by the existence count, the insert, the difference check and
                // the update, so every parameter name used in those statements must appear here.
                List<MySql.Data.MySqlClient.MySqlParameter> paramList = new List<MySql.Data.MySqlClient.MySqlParameter>
                                        {
                                            new MySql.Data.MySqlClient.MySqlParameter("@id", zoznamHlasenia.id),
                                            new MySql.Data.MySqlClient.MySqlParameter("@reportCode", zoznamHlasenia.reportCode),
                                            new MySql.Data.MySqlClient.MySqlParameter("@farmFromCode", zoznamHlasenia.farmFromCode),
                                            new MySql.Data.MySqlClient.MySqlParameter("@farmToCode", zoznamHlasenia.farmToCode),
                                            new MySql.Data.MySqlClient.MySqlParameter("@farmName", zoznamHlasenia.farmName),
                                            new MySql.Data.MySqlClient.MySqlParameter("@farmToName", zoznamHlasenia.farmToName),
                                            new MySql.Data.MySqlClient.MySqlParameter("@speciesCode", zoznamHlasenia.speciesCode),
                                            new MySql.Data.MySqlClient.MySqlParameter("@reportDate", zoznamHlasenia.reportDate),
                                            new MySql.Data.MySqlClient.MySqlParameter("@reportState", zoznamHlasenia.reportState),
                                            new MySql.Data.MySqlClient.MySqlParameter("@reportType", zoznamHlasenia.reportType),
                                            new MySql.Data.MySqlClient.MySqlParameter("@speciesShortName", zoznamHlasenia.speciesShortName),
                                            new MySql.Data.MySqlClient.MySqlParameter("@hasError", zoznamHlasenia.hasError),
                                            new MySql.Data.MySqlClient.MySqlParameter("@createDate", zoznamHlasenia.createDate),
                                            new MySql.Data.MySqlClient.MySqlParameter("@farmCode", zoznamHlasenia.farmCode),
                                            new MySql.Data.MySqlClient.MySqlParameter("@speciesName", zoznamHlasenia.speciesName),
                                            new MySql.Data.MySqlClient.MySqlParameter("@reportNotices", String.Join(",", zoznamHlasenia.reportNotices))
                                        };
                // A row counts as existing only when both id and reportCode match; the scalar is
                // turned into a string and compared as text.
                var exitingInsert = dbHelper.ExecuteScalar("SELECT count(*) from reportHeader where id = @id and reportCode = @reportCode", System.Data.CommandType.Text, paramList.ToArray()).ToString();
                // A count of "0" means this id and reportCode pair is new, so a full insert is
                // done.
                if (exitingInsert == "0")
                {                    
                    // nenasiel som hlavicku v db, insert novej
                    string sqlQuery = @"INSERT INTO reportheader
                                                (id, 
                                                reportCode,
                                                farmFromCode,
                                                farmToCode,
                                                farmName,
                                                farmToName,
                                                speciesCode,
                                                reportDate,
                                                reportState,
                                                reportType,
                                                speciesShortName,
                                                hasError,
                                                createDate,
                                                farmCode,
                                                speciesName,
                                                reportNotices)
                                            VALUES (
                                                @id, 
                                                @reportCode,
                                                @farmFromCode,
                                                @farmToCode,
                                                @farmName,
                                                @farmToName,
                                                @speciesCode,
                                                @reportDate,
                                                @reportState,
                                                @reportType,
                                                @speciesShortName,
                                                @hasError,
                                                @createDate,
                                                @farmCode,
                                                @speciesName,
                                                @reportNotices)";
                    // The insert writes all sixteen columns from the same parameter values used by
                    // the checks.
                    dbHelper.ExecuteNonQueryInsert(sqlQuery, System.Data.CommandType.Text, paramList.ToArray());
                }
                else
                {
                    // hlasenie s danym id a reportCode je uz v db, skontrolujem ci je rovnake
                    // takto sa vyhnem robeniu updatu na kazdy header zvlast === vyrazne zrychlenie
                    LogMessage.Instance.SaveLogMessage("Info", "Header hlasenia s id: "+zoznamHlasenia.id.ToString()+ " a report code: " + zoznamHlasenia.reportCode.ToString() + " uz existuje", null);
                    // This check matches on id alone and counts rows where a compared column
                    // differs. farmToCode, createDate, speciesName and reportNotices are not
                    // compared, so changes only there cause no update. Under SQL rules a NULL on
                    // either side makes its <> test unknown, so it isn't counted as a difference.
                    string existingHeaderRows = dbHelper.ExecuteScalar(@"SELECT count(id) 
                                                                        FROM reportHeader WHERE id = @id AND
                                                                        (reportCode <> @reportCode OR
                                                                        farmFromCode <> @farmFromCode OR
                                                                        farmName <> @farmName OR
                                                                        farmToName <> @farmToName OR
                                                                        speciesCode <> @speciesCode OR
                                                                        reportDate <> @reportDate OR
                                                                        reportState <> @reportState OR
                                                                        reportType <> @reportType OR
                                                                        speciesShortName <> @speciesShortName OR
                                                                        hasError <> @hasError OR
                                                                        farmCode <> @farmCode)",
                                                                        System.Data.CommandType.Text, paramList.ToArray()).ToString();
                    // The update runs only when exactly one row with this id differs; a count of 0
                    // means the stored header already matches and nothing is written.
                    if (existingHeaderRows == "1")
                    {
                        // rovnake id (unikatne) ale header je iny -> vykonam update hlavicky
                        LogMessage.Instance.SaveLogMessage("Info", "Updatujem Hlasenie header id: " + zoznamHlasenia.id.ToString(), null);
                        // The update receives the parameter list itself rather than an array.
                        reportHeaderDAO.updateCrhzHlasenieById(paramList);
                    }
                }
                
            }
            catch(Exception ex)
            {
                // Database errors are logged and swallowed, so the detail sync below still runs.
                LogMessage.Instance.SaveLogMessage("Info", "Nepodarilo sa nahrat header hlasenia do db: " + zoznamHlasenia.id.ToString(), ex.Message);
            }
            // Runs for the id from the argument, not the id of the object, and whether or not the
            // header step succeeded; the id is parsed again and can throw here.
            SyncCRHZ_HD_DetailHlaseni(dbHelper, apiHelper, new() { int.Parse(hlasenieId) });
        }
        /// <summary>
        /// Returns at once; the update runs on a pool thread, and since the task is not kept, its
        /// exceptions never reach the caller.
        /// </summary>
        public static void UpdateOSHlaseniaPodlaHlasenieId(string hlasenieId)
        {
            Task sleepTask = Task.Run(() => UpdateOSHlaseniaPodlaHlasenieIdDelayed(hlasenieId));
        }
        private static void UpdateOSHlaseniaPodlaHlasenieIdDelayed(string hlasenieId)
        {
            // The two-second wait blocks the pool thread, not the caller.
            Thread.Sleep(2000);
            // Fresh DbHelper and ApiHelper instances are made for each background run instead of
            // sharing the caller's.
            UpdateCRHZ_OS_DetailHlaseni(new DbHelper(), new ApiHelper(), int.Parse(hlasenieId));
        }
        public static void SyncOSHlaseniaPodlaHlasenieId(string hlasenieId)
        {
            // Same fire-and-forget pattern as the update: the task is discarded, so failures are
            // not reported back.
            Task sleepTask = Task.Run(() => SyncOSHlaseniaPodlaHlasenieIdDelayed(hlasenieId));
        }
        private static void SyncOSHlaseniaPodlaHlasenieIdDelayed(string hlasenieId)
        {
            Thread.Sleep(2000);
            // Wraps the single parsed id in a new list and passes true as the last flag, unlike
            // the farm-wide OV sync, which passes false.
            SyncCRHZ_OS_DetailHlaseni(new DbHelper(), new ApiHelper(), new() { int.Parse(hlasenieId) }, true);
        }

        /// <summary>
        /// Starts the OV sync for a farm on a pool thread and returns without waiting for it.
        /// </summary>
        private static void SyncOV_HlaseniaPre_CrhzId_Task(string farmCode)
        {
            Task sleepTask = Task.Run(() => SyncOV_HlaseniaPre_CrhzId(farmCode));
        }

        private static void SyncOV_HlaseniaPre_CrhzId(string farmCode)
        {
            // Only submitted animals for the farm are used; a null or empty result means no detail
            // sync is started.
            var ovce = SheepAnimalsDAO.getSubmitedAnimals(farmCode);
            if (ovce != null && ovce.Count > 0)
            {
                // No Distinct is applied, so a report shared by several animals appears once per
                // animal; a non-numeric crhzreportid makes int.Parse throw and the whole
                // background task ends.
                var reportIds = ovce.Select(a => int.Parse(a.crhzreportid)).ToList();
                SyncCRHZ_OV_DetailHlaseni(new DbHelper(), new ApiHelper(), reportIds, false);
            }
        }

        public static void SyncOVHlaseniaPodlaHlasenieId(string hlasenieId)
        {
            // The caller returns immediately; the single-report OV sync starts about two seconds
            // later on a pool thread.
            Task sleepTask = Task.Run(() => SyncOVHlaseniaPodlaHlasenieIdDelayed(hlasenieId));
        }
        private static void SyncOVHlaseniaPodlaHlasenieIdDelayed(string hlasenieId)
        {
            Thread.Sleep(2000);
            // Builds a one-element id list and passes true, as the OS single-report path does.
            SyncCRHZ_OV_DetailHlaseni(new DbHelper(), new ApiHelper(), new() { int.Parse(hlasenieId) }, true);
        }
        /// <summary>
        /// Downloads the farm's report headers of one type and upserts them into reportHeader,
        /// skipping those that are too old.
        /// </summary>
        private void SyncCRHZZoznamHlaseni(DbHelper dbHelper, ApiHelper apiHelper, string FarmCode, string reportType, int yearTo, string speciesCode)
        {
            // One DAO instance serves the update calls for every header in the loop.
            ReportHeaderDAO reportHeaderDAO = new ReportHeaderDAO();

            List<FarmerXmlReportDetail> farmerXmlReportDetails = new List<FarmerXmlReportDetail>();
            // The species filter is sent only when speciesCode is non-empty; otherwise the
            // overload without it is used.
            var xmlReportsResult = string.IsNullOrEmpty(speciesCode) ? apiHelper.GetAllFarmerXmlReports(FarmCode, reportType, yearTo)
                                                                     : apiHelper.GetAllFarmerXmlReports(FarmCode, reportType, yearTo, speciesCode);
            // A null result or a null data list leaves the loop with nothing to process; the log
            // below then reports 0.
            var zoznamHlasenia = xmlReportsResult?.data;
            LogMessage.Instance.SaveLogMessage("Info", "SyncCRHZZoznamHlaseni: Celkovy pocet header hlaseni: " + (zoznamHlasenia?.Count ?? 0).ToString(), null);
            if (zoznamHlasenia != null && zoznamHlasenia.Count > 0)
            {
                farmerXmlReportDetails.AddRange(zoznamHlasenia);
            }
            if (farmerXmlReportDetails != null && farmerXmlReportDetails.Count > 0)
            {                
                foreach (var z in farmerXmlReportDetails)
                {
                    // Headers with no date, or dated before the yearTo year, are skipped. With
                    // yearTo N, a report from year N−1 is skipped and one from year N or later is
                    // kept.
                    if (z.reportDate == null || z.reportDate.Value.Year < yearTo)
                    {
                        continue;
                    }
                    // OS headers get a further lower bound: anything dated before
                    // Utils.minSyncDateOS is skipped even if it passed the year test.
                    if (z.speciesCode == (int)Utils.SpeciesCodeCRHZ.OS && z.reportDate < Utils.minSyncDateOS)
                    {
                        continue;
                    }
                    // Each header has its own try, so one failing header is logged and the loop
                    // moves on to the next.
                    try
                    {
                        LogMessage.Instance.SaveLogMessage("Info", "SyncCRHZZoznamHlaseni: Spracovavam header hlasenia id: " + z.id.ToString(), null);

                        // Built fresh per header and shared by that header's count, insert,
                        // difference check and update.
                        List<MySql.Data.MySqlClient.MySqlParameter> paramList = new List<MySql.Data.MySqlClient.MySqlParameter>
                                        {
                                            new MySql.Data.MySqlClient.MySqlParameter("@id", z.id),
                                            new MySql.Data.MySqlClient.MySqlParameter("@reportCode", z.reportCode),
                                            new MySql.Data.MySqlClient.MySqlParameter("@farmFromCode", z.farmFromCode),
                                            new MySql.Data.MySqlClient.MySqlParameter("@farmToCode", z.farmToCode),
                                            new MySql.Data.MySqlClient.MySqlParameter("@farmName", z.farmName),
                                            new MySql.Data.MySqlClient.MySqlParameter("@farmToName", z.farmToName),
                                            new MySql.Data.MySqlClient.MySqlParameter("@speciesCode", z.speciesCode),
                                            new MySql.Data.MySqlClient.MySqlParameter("@reportDate", z.reportDate),
                                            new MySql.Data.MySqlClient.MySqlParameter("@reportState", z.reportState),
                                            new MySql.Data.MySqlClient.MySqlParameter("@reportType", z.reportType),
                                            new MySql.Data.MySqlClient.MySqlParameter("@speciesShortName", z.speciesShortName),
                                            new MySql.Data.MySqlClient.MySqlParameter("@hasError", z.hasError),
                                            new MySql.Data.MySqlClient.MySqlParameter("@createDate", z.createDate),
                                            new MySql.Data.MySqlClient.MySqlParameter("@farmCode", z.farmCode),
                                            new MySql.Data.MySqlClient.MySqlParameter("@speciesName", z.speciesName),
                                            new MySql.Data.MySqlClient.MySqlParameter("@reportNotices", String.Join(",", z.reportNotices))
                                        };
                        // Existence is again keyed on the id and reportCode pair, compared as the
                        // text "0".
                        var exitingInsert = dbHelper.ExecuteScalar("SELECT count(*) from reportHeader where id = @id and reportCode = @reportCode", System.Data.CommandType.Text, paramList.ToArray()).ToString();
                        if (exitingInsert == "0")
                        {
                            // nenasiel som hlavicku v db, insert novej
                            string sqlQuery = @"INSERT INTO reportheader
                                                (id, 
                                                reportCode,
                                                farmFromCode,
                                                farmToCode,
                                                farmName,
                                                farmToName,
                                                speciesCode,
                                                reportDate,
                                                reportState,
                                                reportType,
                                                speciesShortName,
                                                hasError,
                                                createDate,
                                                farmCode,
                                                speciesName,
                                                reportNotices)
                                            VALUES (
                                                @id, 
                                                @reportCode,
                                                @farmFromCode,
                                                @farmToCode,
                                                @farmName,
                                                @farmToName,
                                                @speciesCode,
                                                @reportDate,
                                                @reportState,
                                                @reportType,
                                                @speciesShortName,
                                                @hasError,
                                                @createDate,
                                                @farmCode,
                                                @speciesName,
                                                @reportNotices)";
                            dbHelper.ExecuteNonQueryInsert(sqlQuery, System.Data.CommandType.Text, paramList.ToArray());
                        }
                        else
                        {
                            // hlasenie s danym id a reportCode je uz v db, skontrolujem ci je rovnake
                            // takto sa vyhnem robeniu updatu na kazdy header zvlast === vyrazne zrychlenie
                            LogMessage.Instance.SaveLogMessage("Info", "Header hlasenia s id: " + z.id.ToString() + " a report code: " + z.reportCode.ToString() + " uz existuje", null);
                            // Matches on id alone and leaves farmToCode, createDate, speciesName
                            // and reportNotices out of the comparison, as in the single-id path.
                            string existingHeaderRows = dbHelper.ExecuteScalar(@"SELECT count(id) 
                                                                        FROM reportHeader WHERE id = @id AND
                                                                        (reportCode <> @reportCode OR
                                                                        farmFromCode <> @farmFromCode OR
                                                                        farmName <> @farmName OR
                                                                        farmToName <> @farmToName OR
                                                                        speciesCode <> @speciesCode OR
                                                                        reportDate <> @reportDate OR
                                                                        reportState <> @reportState OR
                                                                        reportType <> @reportType OR
                                                                        speciesShortName <> @speciesShortName OR
                                                                        hasError <> @hasError OR
                                                                        farmCode <> @farmCode)",
                                                                        System.Data.CommandType.Text, paramList.ToArray()).ToString();
                            // Only an exact count of "1" triggers the update; "0" means the stored
                            // header already matches.
                            if (existingHeaderRows == "1")
                            {
                                // rovnake id (unikatne) ale header je iny -> vykonam update hlavicky
                                LogMessage.Instance.SaveLogMessage("Info", "Updatujem Hlasenie header id: " + z.id.ToString(), null);
                                reportHeaderDAO.updateCrhzHlasenieById(paramList);
                            }
                        }

                    }
                    catch (Exception ex)
                    {
                        LogMessage.Instance.SaveLogMessage("Info", "Nepodarilo sa nahrat header hlasenia do db: " + z.id.ToString(), ex.Message);
                    }
                }
            }
            // Counts finished runs in a field shared across calls; it is incremented even when no
            // headers came back, but not if an exception escapes before this line.
            _zoznamHlaseniThread += 1;
        }
        /// <summary>
        /// Same upsert as SyncCRHZZoznamHlaseni but fed by GetAllFarmerXmlReportsInit, with no
        /// year, species or OS date filter, so every returned header is written or compared.
        /// </summary>
        private void SyncCRHZZoznamHlaseniInit(DbHelper dbHelper, ApiHelper apiHelper, string FarmCode, string reportType)
        {
            ReportHeaderDAO reportHeaderDAO = new ReportHeaderDAO();
            List<FarmerXmlReportDetail> farmerXmlReportDetails = new List<FarmerXmlReportDetail>();
            // The null-conditional on the API result means a null response gives no headers rather
            // than an exception.
            var zoznamHlasenia = apiHelper.GetAllFarmerXmlReportsInit(FarmCode, reportType)?.data;
            LogMessage.Instance.SaveLogMessage("Info", "SyncCRHZZoznamHlaseni: Celkovy pocet header hlaseni: " + (zoznamHlasenia?.Count ?? 0).ToString(), null);
            if (zoznamHlasenia != null && zoznamHlasenia.Count > 0)
            {
                farmerXmlReportDetails.AddRange(zoznamHlasenia);
            }
            if (farmerXmlReportDetails != null && farmerXmlReportDetails.Count > 0)
            {
                // No date checks here: headers without a reportDate are written too.
                foreach (var z in farmerXmlReportDetails)
                {
                    try
                    {
                        LogMessage.Instance.SaveLogMessage("Info", "SyncCRHZZoznamHlaseni: Spracovavam header hlasenia id: " + z.id.ToString(), null);

                        List<MySql.Data.MySqlClient.MySqlParameter> paramList = new List<MySql.Data.MySqlClient.MySqlParameter>
                                        {
                                            new MySql.Data.MySqlClient.MySqlParameter("@id", z.id),
                                            new MySql.Data.MySqlClient.MySqlParameter("@reportCode", z.reportCode),
                                            new MySql.Data.MySqlClient.MySqlParameter("@farmFromCode", z.farmFromCode),
                                            new MySql.Data.MySqlClient.MySqlParameter("@farmToCode", z.farmToCode),
                                            new MySql.Data.MySqlClient.MySqlParameter("@farmName", z.farmName),
                                            new MySql.Data.MySqlClient.MySqlParameter("@farmToName", z.farmToName),
                                            new MySql.Data.MySqlClient.MySqlParameter("@speciesCode", z.speciesCode),
                                            new MySql.Data.MySqlClient.MySqlParameter("@reportDate", z.reportDate),
                                            new MySql.Data.MySqlClient.MySqlParameter("@reportState", z.reportState),
                                            new MySql.Data.MySqlClient.MySqlParameter("@reportType", z.reportType),
                                            new MySql.Data.MySqlClient.MySqlParameter("@speciesShortName", z.speciesShortName),
                                            new MySql.Data.MySqlClient.MySqlParameter("@hasError", z.hasError),
                                            new MySql.Data.MySqlClient.MySqlParameter("@createDate", z.createDate),
                                            new MySql.Data.MySqlClient.MySqlParameter("@farmCode", z.farmCode),
                                            new MySql.Data.MySqlClient.MySqlParameter("@speciesName", z.speciesName),
                                            new MySql.Data.MySqlClient.MySqlParameter("@reportNotices", String.Join(",", z.reportNotices))
                                        };
                        // Same id and reportCode existence test as the other header paths.
                        var exitingInsert = dbHelper.ExecuteScalar("SELECT count(*) from reportHeader where id = @id and reportCode = @reportCode", System.Data.CommandType.Text, paramList.ToArray()).ToString();
                        if (exitingInsert == "0")
                        {
                            // nenasiel som hlavicku v db, insert novej
                            string sqlQuery = @"INSERT INTO reportheader
                                            (id, 
                                            reportCode,
                                            farmFromCode,
                                            farmToCode,
                                            farmName,
                                            farmToName,
                                            speciesCode,
                                            reportDate,
                                            reportState,
                                            reportType,
                                            speciesShortName,
                                            hasError,
                                            createDate,
                                            farmCode,
                                            speciesName,
                                            reportNotices)
                                        VALUES (
                                            @id, 
                                            @reportCode,
                                            @farmFromCode,
                                            @farmToCode,
                                            @farmName,
                                            @farmToName,
                                            @speciesCode,
                                            @reportDate,
                                            @reportState,
                                            @reportType,
                                            @speciesShortName,
                                            @hasError,
                                            @createDate,
                                            @farmCode,
                                            @speciesName,
                                            @reportNotices)";
                            dbHelper.ExecuteNonQueryInsert(sqlQuery, System.Data.CommandType.Text, paramList.ToArray());
                        }
                        else
                        {
                            // hlasenie s danym id a reportCode je uz v db, skontrolujem ci je rovnake
                            // takto sa vyhnem robeniu updatu na kazdy header zvlast === vyrazne zrychlenie
                            LogMessage.Instance.SaveLogMessage("Info", "Header hlasenia s id: " + z.id.ToString() + " a report code: " + z.reportCode.ToString() + " uz existuje", null);
                            // Same difference query, with the same columns left out of the
                            // comparison.
                            string existingHeaderRows = dbHelper.ExecuteScalar(@"SELECT count(id) 
                                                                    FROM reportHeader WHERE id = @id AND
                                                                    (reportCode <> @reportCode OR
                                                                    farmFromCode <> @farmFromCode OR
                                                                    farmName <> @farmName OR
                                                                    farmToName <> @farmToName OR
                                                                    speciesCode <> @speciesCode OR
                                                                    reportDate <> @reportDate OR
                                                                    reportState <> @reportState OR
                                                                    reportType <> @reportType OR
                                                                    speciesShortName <> @speciesShortName OR
                                                                    hasError <> @hasError OR
                                                                    farmCode <> @farmCode)",
                                                                        System.Data.CommandType.Text, paramList.ToArray()).ToString();
                            if (existingHeaderRows == "1")
                            {
                                // rovnake id (unikatne) ale header je iny -> vykonam update hlavicky
                                LogMessage.Instance.SaveLogMessage("Info", "Updatujem Hlasenie header id: " + z.id.ToString(), null);
                                reportHeaderDAO.updateCrhzHlasenieById(paramList);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        LogMessage.Instance.SaveLogMessage("Info", "Nepodarilo sa nahrat header hlasenia do db: " + z.id.ToString(), ex.Message);
                    }
                }
            }
            // Increments the shared counter the same way as the filtered variant.
            _zoznamHlaseniThread += 1;
        }

        /// <summary>
        /// Runs the HD sync ("1") in two phases: all headers first, then details for the farm, then
        /// clears the HD progress bar's running flag.
        /// </summary>
        public async Task RunSyncHlasenia(DbHelper dbHelper, ApiHelper apiHelper, string farmCode, int yearTo)
        {
            // The header phase runs on a pool thread and is polled rather than awaited.
            Task headers = Task.Run(() =>
            {
                SyncCRHZZoznamHlaseniThread(dbHelper, apiHelper, farmCode, yearTo, "1");
            });

            // Logs and waits one second between checks. IsCompleted is also true for a faulted
            // task, so a header failure does not stop the detail phase and its exception is not
            // rethrown here.
            while (!headers.IsCompleted)
            {
                LogMessage.Instance.SaveLogMessage("Info", "Some SyncCRHZZoznamHlaseniThread still running...", null);
                await Task.Delay(1000);
            }

            // Details start only after the header task has finished, so they work from the headers
            // just stored.
            Task details = Task.Run(() =>
            {
                SyncCRHZZoznamHlaseniDetail(dbHelper, apiHelper, "1", farmCode);
            });

            while (!details.IsCompleted)
            {
                LogMessage.Instance.SaveLogMessage("Info", "Some SyncCRHZZoznamHlaseniDetail still running...", null);
                await Task.Delay(1000);
            }

            LogMessage.Instance.SaveLogMessage("Info", "All SyncCRHZZoznamHlaseni are finished...", null);
            // Set after both phases whether or not either task faulted.
            AppDataDAO.Instance.crhzReportHDProgressBar.running = false;
        }

        /// <summary>
        /// OS ("2") sync by year: headers through SyncCRHZZoznamHlaseniThreadOS, then details, then
        /// a background check for reports gone from the remote side.
        /// </summary>
        public async Task RunSyncHlaseniaOS(DbHelper dbHelper, ApiHelper apiHelper, string farmCode, int yearTo)
        {
            Task headers = Task.Run(() =>
            {
                SyncCRHZZoznamHlaseniThreadOS(dbHelper, apiHelper, farmCode, yearTo);
            });

            while (!headers.IsCompleted)
            {
                LogMessage.Instance.SaveLogMessage("Info", "Some SyncCRHZZoznamHlaseniThread still running...", null);
                await Task.Delay(1000);
            }

            // Details use species code "2" regardless of what the header phase loaded.
            Task details = Task.Run(() =>
            {
                SyncCRHZZoznamHlaseniDetail(dbHelper, apiHelper, "2", farmCode);
            });

            while (!details.IsCompleted)
            {
                LogMessage.Instance.SaveLogMessage("Info", "Some SyncCRHZZoznamHlaseniDetail still running...", null);
                await Task.Delay(1000);
            }

            LogMessage.Instance.SaveLogMessage("Info", "All SyncCRHZZoznamHlaseni are finished...", null);
            // The clean-up is started and discarded; this overload leaves crhzReportOSProgressBar
            // untouched, unlike the toDate overload.
            _ = Task.Run(() => GetRidOfDeleted(dbHelper, apiHelper));
            
        }

        /// <summary>
        /// OS sync bounded by a date instead of a year: headers up to toDate, then details for the
        /// farm, then background clean-up, and finally the OS progress bar's running flag is
        /// cleared.
        /// </summary>
        public async Task RunSyncHlaseniaOS(DbHelper dbHelper, ApiHelper apiHelper, string farmCode, DateTime toDate)
        {
            Task headers = Task.Run(() =>
            {
                // Species "2" is passed to the date-bounded header loader.
                SyncCRHZZoznamHlaseniThreadToDate(dbHelper, apiHelper, farmCode, "2", toDate);
            });

            while (!headers.IsCompleted)
            {
                LogMessage.Instance.SaveLogMessage("Info", "Some SyncCRHZZoznamHlaseniThread still running...", null);
                await Task.Delay(1000);
            }

            Task details = Task.Run(() =>
            {
                SyncCRHZZoznamHlaseniDetail(dbHelper, apiHelper, "2", farmCode);
            });

            while (!details.IsCompleted)
            {
                LogMessage.Instance.SaveLogMessage("Info", "Some SyncCRHZZoznamHlaseniDetail still running...", null);
                await Task.Delay(1000);
            }

            LogMessage.Instance.SaveLogMessage("Info", "All SyncCRHZZoznamHlaseni are finished...", null);

            // Started without waiting, so the progress bar below is cleared while the clean-up may
            // still be running.
            _ = Task.Run(() => GetRidOfDeleted(dbHelper, apiHelper));

            AppDataDAO.Instance.crhzReportOSProgressBar.running = false;
        }

        /// <summary>
        /// Runs one species' header and detail sync with awaited phases, so exceptions reach the
        /// caller, while a heartbeat task logs once a second until the work ends.
        /// </summary>
        public async Task RunSyncHlaseniaZvierat(DbHelper dbHelper, ApiHelper apiHelper, string farmCode, int yearTo, string speciesCode)
        {
            // The progress bar is switched on before any work; the finally block switches it off
            // on both success and failure.
            Utils.setReportProgressBarStatus(true, speciesCode);
            using var cts = new CancellationTokenSource();

            // Start heartbeat task
            var heartbeat = Task.Run(async () =>
            {
                // Checked once per loop; cancelling during the delay ends the heartbeat through a
                // TaskCanceledException instead.
                while (!cts.Token.IsCancellationRequested)
                {
                    LogMessage.Instance.SaveLogMessage("Info", "Sync still running...", null);
                    await Task.Delay(1000, cts.Token);
                }
            });

            try
            {
                // Awaiting each phase keeps the order: details start only after headers finish,
                // and a header exception skips the detail phase.
                await Task.Run(() => SyncCRHZZoznamHlaseniThread(dbHelper, apiHelper, farmCode, yearTo, speciesCode));

                await Task.Run(() => SyncCRHZZoznamHlaseniDetail(dbHelper, apiHelper, speciesCode, farmCode));

                LogMessage.Instance.SaveLogMessage("Info", "All SyncCRHZZoznamHlaseni are finished...", null);
            }
            catch (Exception ex)
            {
                // Logged and rethrown with throw; so the original stack trace is kept for the
                // caller.
                LogMessage.Instance.SaveLogMessage("Info", "RunSyncHlaseniaOV ended with error: ", ex.Message);
                throw;
            }
            finally
            {
                // Stop heartbeat and wait for cancellation
                cts.Cancel();
                // Awaiting the heartbeat makes sure it has stopped before the progress bar is
                // cleared; the cancellation exception it ends with is expected and ignored.
                try { await heartbeat; } catch (TaskCanceledException) { }

                Utils.setReportProgressBarStatus(false, speciesCode);
            }
        }

        /// <summary>
        /// Checks every pig report in state SUBMITED or INTEGRATED against the remote service and
        /// resets animal status for reports the service no longer returns. It does all its work
        /// synchronously and then returns an already-completed task.
        /// </summary>
        public Task GetRidOfDeleted(DbHelper dbHelper, ApiHelper apiHelper)
        {
            var idsToDelete = new List<int>();

            // Both states are passed together, so animals in either state are included.
            List<PigRegisterDetail> animals = PigAnimalsDAO.getPigAnimalRegisterByReportState(new() { (int)Utils.ReportStateEnum.SUBMITED, (int)Utils.ReportStateEnum.INTEGRATED });
            // Ids are not de-duplicated, so a report shared by several animals is fetched and may
            // be reset once per animal.
            List<int> reportIds = animals.Select(x => x.crhzreportid).ToList();
            idsToDelete.AddRange(reportIds);

            foreach (int id in idsToDelete)
            {
                // One remote call per id, made in sequence on the calling thread.
                var report = apiHelper.GetOsipDetailReport(id.ToString(), (int)Utils.SyncBatchSize.REPORT_3M);
                // Only a null response triggers the reset; any non-null report leaves the animals
                // as they are.
                if (report == null)
                {
                    // Each reset is called for one id at a time.
                    PigAnimalsDAO.resetPigAnimalStatus(new() { id });
                }
            }
            return Task.CompletedTask;
        }

        /// <summary>
        /// Date-bounded sync for any species: headers up to toDate, then details up to toDate, then
        /// progress-bar updates, and for OV a background OV detail sync for the farm's submitted
        /// animals.
        /// </summary>
        public async Task RunSyncHlaseniaToDate(DbHelper dbHelper, ApiHelper apiHelper, string farmCode, string speciesCode, DateTime toDate)
        {
            // Only the text is set here; the running status is not switched on by this method,
            // only off at the end.
            Utils.setReportProgressBarText("Synchronizujem hlásenia", speciesCode);
            // Each phase is awaited, so details start after headers are stored and any exception
            // ends the method before the progress bar is reset.
            await Task.Run(() => SyncCRHZZoznamHlaseniThreadToDate(dbHelper, apiHelper, farmCode, speciesCode, toDate));
            LogMessage.Instance.SaveLogMessage("Info", "SyncCRHZZoznamHlaseniThread finished", null);
            await Task.Run(() => SyncCRHZZoznamHlaseniDetailToDate(dbHelper, apiHelper, toDate, speciesCode, farmCode));
            LogMessage.Instance.SaveLogMessage("Info", "SyncCRHZZoznamHlaseniDetail finished", null);

            LogMessage.Instance.SaveLogMessage("Info", "All SyncCRHZZoznamHlaseni are finished...", null);
            Utils.setReportProgressBarStatus(false, speciesCode);
            Utils.setReportProgressBarText("Synchronizácia hlásení je dokončená", speciesCode);
            // The species argument is a string, so the OV enum value is turned into its number
            // text before comparing; for example, an OV code of n matches only the string "n".
            if (speciesCode == ((int)Utils.SpeciesCodeCRHZ.OV).ToString())
            {
                // Started without waiting; this method returns while the OV detail sync may still
                // be running.
                SyncOV_HlaseniaPre_CrhzId_Task(farmCode);
            }
        }
    }
}
