/*
 * Downloads the detail of each OS report header from the API, stores the header if asked, and
 * writes one detail row per report line with a status code worked out for that line. Work on each
 * report is done in two passes. The first pass calls the API for every header id and collects the
 * farm codes involved. The second pass writes each collected report to the database. After both
 * passes, deleteOldOsReports runs per-farm and global cleanup using the farm codes from the first
 * pass. While the passes run, the shared progress bar text in AppDataDAO is updated with the month
 * of the report in progress, and every step is written to LogMessage. The two ClearCreatedReports
 * overloads delete crhzreport rows for a farm and report id, one of them narrowed to a single
 * animal code.
 */
using MySql.Data.MySqlClient;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Net.Http;
using winreg.Model;
using winreg.Helpers.ApiModel;
using winreg.Helpers.DAO;
using winreg.Services;
using winreg.Helpers;


namespace winreg.Helpers
{
    internal partial class SyncHelper
    {
        /// <summary>
        /// Pass one has no try/catch, so an exception from the farm-code lookup or the API call
        /// ends the method before any report is saved and before cleanup runs. In pass two each
        /// report has its own try/catch, so one failing report does not stop the rest. A duplicate
        /// id in headerIds is fetched and stored twice. insertheader only controls whether the
        /// header row is also written.
        /// </summary>
        private static void SyncCRHZ_OS_DetailHlaseni(DbHelper dbHelper, ApiHelper apiHelper, List<int> headerIds, bool insertheader)
        {
            LogMessage.Instance.SaveLogMessage("Info", $"SyncCRHZDetailHlaseni", null);

            List<OsipDetailReport> rows = new List<OsipDetailReport>();
            // Farm codes are de-duplicated here, so cleanup runs once per farm however many
            // headers belong to it. A null code can be added once and is filtered out later in
            // deleteOldOsReports.
            List<string> updateFarmList = new List<string>();

            foreach (int headerId in headerIds)
            {
                LogMessage.Instance.SaveLogMessage("Info", $"Spracovavam Detail OS Hlasenia: {headerId}", null);
                // The farm code is recorded before the API call, so a farm still gets cleaned up
                // even when its detail comes back null.
                string farmCode = ReportHeaderDAO.getHeadersFarmCodeById(headerId);
                if (!updateFarmList.Contains(farmCode))
                {
                    updateFarmList.Add(farmCode);
                }

                // A null result is skipped silently: the report is not stored and nothing is
                // logged for it.
                OsipDetailReport detailReport = apiHelper.GetOsipDetailReport(headerId.ToString(), 0);
                if (detailReport != null)
                {
                    // When createDate is null the text shows a single space instead of a month,
                    // for example "05-2024" versus " ".
                    AppDataDAO.Instance.crhzReportOSProgressBar.progressBarText = $"Spracovávam detaily hlásení {detailReport.createDate?.ToString("MM-yyyy") ?? " "}";
                    // The requested header id overwrites reportId. Every later insert, status
                    // update and error row is keyed on this id, whatever id the API returned.
                    detailReport.reportId = headerId;
                    rows.Add(detailReport);
                }
            }

            // Pass two works on the fully collected list, so all API calls are finished before the
            // first database write.
            foreach (OsipDetailReport report in rows)
            {
                try
                {
                    // The progress text changes from the fetching message to the saving message
                    // for the same month format.
                    AppDataDAO.Instance.crhzReportOSProgressBar.progressBarText = $"Ukladám detaily hlásení {report.createDate?.ToString("MM-yyyy") ?? " "}";

                    // INSERT HEADER
                    if (insertheader)
                    {
                        // A failure while writing the header is caught and logged at Info level.
                        // Processing then continues with the detail rows of the same report.
                        try
                        {
                            LogMessage.Instance.SaveLogMessage("Info", $"SyncCRHZZoznamHlaseni: Spracovavam header hlasenia id: {report.reportId}", null);

                            // The same parameter array serves both the existence check and the
                            // insert. speciesCode is fixed at 2 and speciesShortName at "OS".
                            // hasError holds the number of errors, not a flag, for example 3
                            // errors give 3. createDate also fills reportDate.
                            var reportValues = new List<MySqlParameter>
                            {
                                new MySqlParameter("@id", report.reportId),
                                new MySqlParameter("@reportCode", report.reportCode),
                                new MySqlParameter("@farmToCode", report.farmToCode),
                                new MySqlParameter("@farmName", report.farmName),
                                new MySqlParameter("@farmToName", report.farmToName),
                                new MySqlParameter("@speciesCode", 2),//os
                                new MySqlParameter("@reportDate", report.createDate is null ? DBNull.Value : report.createDate.Value),
                                new MySqlParameter("@reportState", report.reportState is null ? DBNull.Value : report.reportState.Value),
                                new MySqlParameter("@reportType", report.reportType),
                                new MySqlParameter("@speciesShortName", "OS"),
                                new MySqlParameter("@hasError", report.errors.Count),
                                new MySqlParameter("@createDate", report.createDate is null ? DBNull.Value : report.createDate.Value),
                                new MySqlParameter("@farmCode", report.farmCode),
                                new MySqlParameter("@speciesName", report.speciesName)
                            };

                            // The header is looked up by id and reportCode together. The scalar is
                            // compared as a string, so only an exact count of "0" leads to an
                            // insert.
                            var countResults = dbHelper.ExecuteScalar("SELECT count(*) from reportHeader where id = @id and reportCode = @reportCode", System.Data.CommandType.Text, reportValues.ToArray()).ToString();
                            // An existing header with the same id and reportCode is left as it is
                            // and is not updated with the newer values.
                            if (countResults == "0")
                            {
                                // The column list and the VALUES list must stay in the same order
                                // and stay matched by name to the parameters built above.
                                string insertreportQuery = @"INSERT INTO reportheader
                                                (id, 
                                                reportCode,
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
                                                speciesName)
                                            VALUES (
                                                @id, 
                                                @reportCode,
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
                                                @speciesName)";

                                // The insert gets the same parameter array that was already used
                                // for the count query.
                                dbHelper.ExecuteNonQueryInsert(insertreportQuery, System.Data.CommandType.Text, reportValues.ToArray());
                            }
                        }
                        catch (Exception exceptionReport)
                        {
                            LogMessage.Instance.SaveLogMessage("Info", "Nepodarilo sa nahrat header hlasenia do db: " + report.reportId, exceptionReport.Message);
                        }
                    }

                    // Only the two exact reportType strings get detail rows. Any other type stores
                    // at most its header, and its lines and errors are dropped.
                    if (report.reportType == "Hlásenie")
                    {
                        // These report-level parameters are shared by every line of the report.
                        // nrOfLine is the total number of lines, and a null deletion is stored as
                        // "nie".
                        List<MySqlParameter> reportdetailsvalues = new List<MySqlParameter>
                        {
                            new MySqlParameter("@reportId", report.reportId),
                            new MySqlParameter("@id", report.id),
                            new MySqlParameter("@createDate", report.createDate is null ? DBNull.Value : report.createDate.Value),
                            new MySqlParameter("@info", report.info),
                            new MySqlParameter("@farmCode", report.farmCode),
                            new MySqlParameter("@farmName", report.farmName),
                            new MySqlParameter("@farmToCode", report.farmToCode),
                            new MySqlParameter("@farmToName", report.farmToName),
                            new MySqlParameter("@nrOfLine", report.lines.Count()),
                            new MySqlParameter("@deletion", report.deletion is null? "nie": report.deletion)                        };

                        // A report with no lines writes no detail rows, but its errors are still
                        // stored below.
                        if (report.lines.Count > 0)
                        {
                            foreach (var line in report.lines)
                            {
                                // Entry 0 holds the page number and entry 1 the line number. The
                                // next 17 entries are title/value pairs from lineMoreInfo, with
                                // the title used as the key. Slots _0 to _7 are read without a
                                // null check, so in this branch they must be present. A missing
                                // slot throws and the outer catch ends this report. Slots _8 to
                                // _16 become empty key and value pairs when absent.
                                var reportValues = new List<KeyValuePair<string, string>>
                                {
                                    new KeyValuePair<string, string>("pageNr", line.pageNr.ToString()),
                                    new KeyValuePair<string, string>("lineNr", line.lineNr.ToString()),
                                    new KeyValuePair<string, string>(line.lineMoreInfo._0.title, line.lineMoreInfo._0.value),
                                    new KeyValuePair<string, string>(line.lineMoreInfo._1.title, line.lineMoreInfo._1.value),
                                    new KeyValuePair<string, string>(line.lineMoreInfo._2.title, line.lineMoreInfo._2.value),
                                    new KeyValuePair<string, string>(line.lineMoreInfo._3.title, line.lineMoreInfo._3.value),
                                    new KeyValuePair<string, string>(line.lineMoreInfo._4.title, line.lineMoreInfo._4.value),
                                    new KeyValuePair<string, string>(line.lineMoreInfo._5.title, line.lineMoreInfo._5.value),
                                    new KeyValuePair<string, string>(line.lineMoreInfo._6.title, line.lineMoreInfo._6.value),
                                    new KeyValuePair<string, string>(line.lineMoreInfo._7.title, line.lineMoreInfo._7.value),
                                    new KeyValuePair<string, string>(line.lineMoreInfo._8 == null? "": line.lineMoreInfo._8.title, line.lineMoreInfo._8 == null? "":line.lineMoreInfo._8.value),
                                    new KeyValuePair<string, string>(line.lineMoreInfo._9 == null? "": line.lineMoreInfo._9.title, line.lineMoreInfo._9 == null? "":line.lineMoreInfo._9.value),
                                    new KeyValuePair<string, string>(line.lineMoreInfo._10 == null? "": line.lineMoreInfo._10.title, line.lineMoreInfo._10 == null? "":line.lineMoreInfo._10.value),
                                    new KeyValuePair<string, string>(line.lineMoreInfo._11 == null? "": line.lineMoreInfo._11.title, line.lineMoreInfo._11 == null?"": line.lineMoreInfo._11.value),
                                    new KeyValuePair<string, string>(line.lineMoreInfo._12 == null? "": line.lineMoreInfo._12.title, line.lineMoreInfo._12 == null? "":line.lineMoreInfo._12.value),
                                    new KeyValuePair<string, string>(line.lineMoreInfo._13 == null? "": line.lineMoreInfo._13.title, line.lineMoreInfo._13 == null? "":line.lineMoreInfo._13.value),
                                    new KeyValuePair<string, string>(line.lineMoreInfo._14 == null? "": line.lineMoreInfo._14.title, line.lineMoreInfo._14 == null?"":line.lineMoreInfo._14.value),
                                    new KeyValuePair<string, string>(line.lineMoreInfo._15 == null? "": line.lineMoreInfo._15.title, line.lineMoreInfo._15 == null?"":  line.lineMoreInfo._15.value),
                                    new KeyValuePair<string, string>(line.lineMoreInfo._16 == null? "": line.lineMoreInfo._16.title, line.lineMoreInfo._16 == null?"":  line.lineMoreInfo._16.value)
                                };

                                // The pairs are turned into the line's SQL parameters by
                                // osReportLinesToMysqlParameters, and these are added after the
                                // report-level ones.
                                List<MySqlParameter> osReportLinesValues = osReportLinesToMysqlParameters(reportValues);

                                // "3" is the default status when no error matches the line and
                                // reportState is null or outside 0–6.
                                string statusCode = "3";

                                if (report.errors != null && report.errors.Count > 0
                                    && report.errors.Any(e => e.pageNr == line.pageNr && e.lineNr == line.lineNr))
                                {
                                    statusCode = "5";
                                }
                                else if (report.reportState != null)
                                {
                                    // The map is 0→"6", 1→"7", 2→"8", 3→"3", 4→"9", 5→"10",
                                    // 6→"11". Any other value keeps "3". For example, reportState
                                    // 5 gives "10".
                                    switch (report.reportState)
                                    {
                                        case 0:
                                            statusCode = "6";
                                            break;
                                        case 1:
                                            statusCode = "7";
                                            break;
                                        case 2:
                                            statusCode = "8";
                                            break;
                                        case 3:
                                            statusCode = "3";
                                            break;
                                        case 4:
                                            statusCode = "9";
                                            break;
                                        case 5:
                                            statusCode = "10";
                                            break;
                                        case 6:
                                            statusCode = "11";
                                            break;
                                        default:
                                            break;
                                    }
                                }
                                // The animal row is found through the pair whose title is
                                // "Riadok". If no pair has that title, FirstOrDefault returns a
                                // default pair and a null value is passed. The status update
                                // happens before the detail insert, so an insert failure leaves
                                // the status already changed.
                                PigAnimalsDAO.updateStatusByReportId(report.farmCode, report.reportId, reportValues.FirstOrDefault(x => x.Key == "Riadok").Value, statusCode);
                                // The order is report-level parameters, then line parameters, then
                                // @StatusCode.
                                List<MySqlParameter> columnValues = new List<MySqlParameter>();
                                columnValues.AddRange(reportdetailsvalues);
                                columnValues.AddRange(osReportLinesValues);
                                columnValues.Add(new MySqlParameter("@StatusCode", statusCode));
                                // One detail insert is made per line, each with its own status.
                                InsertCRHZoSDetailHlaseni(columnValues, dbHelper);
                            }
                        }
                        // Errors are written after all lines, one call per error, with a new DAO
                        // instance for each.
                        if (report.errors.Count > 0)
                        {
                            foreach (var error in report.errors)
                            {
                                ReportDetailsDAO reportDetailsDAO = new ReportDetailsDAO();
                                reportDetailsDAO.InsertDeleteCRHZDetailHlaseniError(error, report.reportId);
                            }
                        }
                    }
                    else if (report.reportType == "Doklad o premiestnení")
                    {
                        // This branch builds the same report-level parameters as the "Hlásenie"
                        // branch.
                        List<MySqlParameter> reportdetailsvalues = new List<MySqlParameter>
                        {
                            new MySqlParameter("@reportId", report.reportId),
                            new MySqlParameter("@id", report.id),
                            new MySqlParameter("@createDate", report.createDate is null ? DBNull.Value : report.createDate.Value),
                            new MySqlParameter("@info", report.info),
                            new MySqlParameter("@farmCode", report.farmCode),
                            new MySqlParameter("@farmName", report.farmName),
                            new MySqlParameter("@farmToCode", report.farmToCode),
                            new MySqlParameter("@farmToName", report.farmToName),
                            new MySqlParameter("@nrOfLine", report.lines.Count()),
                            new MySqlParameter("@deletion", report.deletion is null? "nie": report.deletion)                        };

                        if (report.lines.Count > 0)
                        {
                            foreach (var line in report.lines)
                            {
                                // The same layout as the other branch, except that slots _0 to _7
                                // are also null-guarded here. Missing slots become empty pairs
                                // instead of ending the report.
                                var reportValues = new List<KeyValuePair<string, string>>
                                {
                                    new KeyValuePair<string, string>("pageNr", line.pageNr.ToString()),
                                    new KeyValuePair<string, string>("lineNr", line.lineNr.ToString()),
                                    new KeyValuePair<string, string>(line.lineMoreInfo._0 == null? "": line.lineMoreInfo._0.title, line.lineMoreInfo._0 == null? "":line.lineMoreInfo._0.value),
                                    new KeyValuePair<string, string>(line.lineMoreInfo._1 == null? "": line.lineMoreInfo._1.title, line.lineMoreInfo._1 == null? "":line.lineMoreInfo._1.value),
                                    new KeyValuePair<string, string>(line.lineMoreInfo._2 == null? "": line.lineMoreInfo._2.title, line.lineMoreInfo._2 == null? "":line.lineMoreInfo._2.value),
                                    new KeyValuePair<string, string>(line.lineMoreInfo._3 == null? "": line.lineMoreInfo._3.title, line.lineMoreInfo._3 == null? "":line.lineMoreInfo._3.value),
                                    new KeyValuePair<string, string>(line.lineMoreInfo._4 == null? "": line.lineMoreInfo._4.title, line.lineMoreInfo._4 == null? "":line.lineMoreInfo._4.value),
                                    new KeyValuePair<string, string>(line.lineMoreInfo._5 == null? "": line.lineMoreInfo._5.title, line.lineMoreInfo._5 == null? "":line.lineMoreInfo._5.value),
                                    new KeyValuePair<string, string>(line.lineMoreInfo._6 == null? "": line.lineMoreInfo._6.title, line.lineMoreInfo._6 == null?"":line.lineMoreInfo._6.value),
                                    new KeyValuePair<string, string>(line.lineMoreInfo._7 == null? "": line.lineMoreInfo._7.title, line.lineMoreInfo._7 == null?"": line.lineMoreInfo._7.value),
                                    new KeyValuePair<string, string>(line.lineMoreInfo._8 == null? "": line.lineMoreInfo._8.title, line.lineMoreInfo._8 == null? "":line.lineMoreInfo._8.value),
                                    new KeyValuePair<string, string>(line.lineMoreInfo._9 == null? "": line.lineMoreInfo._9.title, line.lineMoreInfo._9 == null? "":line.lineMoreInfo._9.value),
                                    new KeyValuePair<string, string>(line.lineMoreInfo._10 == null? "": line.lineMoreInfo._10.title, line.lineMoreInfo._10 == null? "":line.lineMoreInfo._10.value),
                                    new KeyValuePair<string, string>(line.lineMoreInfo._11 == null? "": line.lineMoreInfo._11.title, line.lineMoreInfo._11 == null?"": line.lineMoreInfo._11.value),
                                    new KeyValuePair<string, string>(line.lineMoreInfo._12 == null? "": line.lineMoreInfo._12.title, line.lineMoreInfo._12 == null? "":line.lineMoreInfo._12.value),
                                    new KeyValuePair<string, string>(line.lineMoreInfo._13 == null? "": line.lineMoreInfo._13.title, line.lineMoreInfo._13 == null? "":line.lineMoreInfo._13.value),
                                    new KeyValuePair<string, string>(line.lineMoreInfo._14 == null? "": line.lineMoreInfo._14.title, line.lineMoreInfo._14 == null?"":line.lineMoreInfo._14.value),
                                    new KeyValuePair<string, string>(line.lineMoreInfo._15 == null? "": line.lineMoreInfo._15.title, line.lineMoreInfo._15 == null?"":  line.lineMoreInfo._15.value),
                                    new KeyValuePair<string, string>(line.lineMoreInfo._16 == null? "": line.lineMoreInfo._16.title, line.lineMoreInfo._16 == null?"":  line.lineMoreInfo._16.value)
                                };

                                // The line pairs are converted the same way as in the other
                                // branch.
                                List<MySqlParameter> osReportLinesValues = osReportLinesToMysqlParameters(reportValues);

                                // The status is worked out exactly as in the other branch: a
                                // matching line error gives "5", otherwise reportState is mapped.
                                string statusCode = "3";

                                // A line error is matched by both pageNr and lineNr.
                                if (report.errors != null && report.errors.Count > 0
                                    && report.errors.Any(e => e.pageNr == line.pageNr && e.lineNr == line.lineNr))
                                {
                                    statusCode = "5";
                                }
                                else if (report.reportState != null)
                                {
                                    // The same state-to-status map: 0→"6", 1→"7", 2→"8", 3→"3",
                                    // 4→"9", 5→"10", 6→"11".
                                    switch (report.reportState)
                                    {
                                        case 0:
                                            statusCode = "6";
                                            break;
                                        case 1:
                                            statusCode = "7";
                                            break;
                                        case 2:
                                            statusCode = "8";
                                            break;
                                        case 3:
                                            statusCode = "3";
                                            break;
                                        case 4:
                                            statusCode = "9";
                                            break;
                                        case 5:
                                            statusCode = "10";
                                            break;
                                        case 6:
                                            statusCode = "11";
                                            break;
                                        default:
                                            break;
                                    }
                                }
                                // The "Riadok" lookup returns null when no line entry has that
                                // title.
                                PigAnimalsDAO.updateStatusByReportId(report.farmCode, report.reportId, reportValues.FirstOrDefault(x => x.Key == "Riadok").Value, statusCode);
                                List<MySqlParameter> columnValues = new List<MySqlParameter>();
                                columnValues.AddRange(reportdetailsvalues);
                                columnValues.AddRange(osReportLinesValues);
                                columnValues.Add(new MySqlParameter("@StatusCode", statusCode));
                                // Each line is inserted separately with the combined parameters.
                                InsertCRHZoSDetailHlaseni(columnValues, dbHelper);
                            }
                        }
                        // Errors are stored per report after its lines, using the header id set in
                        // pass one.
                        if (report.errors.Count > 0)
                        {
                            foreach (var error in report.errors)
                            {
                                ReportDetailsDAO reportDetailsDAO = new ReportDetailsDAO();
                                reportDetailsDAO.InsertDeleteCRHZDetailHlaseniError(error, report.reportId);
                            }
                        }
                    }

                }
                catch (Exception error)
                {
                    // The whole exception text goes into the log message and only its Message goes
                    // into the detail field. The loop then moves on to the next report.
                    LogMessage.Instance.SaveLogMessage("Error", $"SyncCRHZ_OS_DetailHlaseni ended with error: {error.ToString()}", error.Message);
                }
            }

            // Cleanup runs after both passes, including when no detail was stored, as long as pass
            // one finished.
            deleteOldOsReports(updateFarmList);
        }

        /// <summary>
        /// Cleanup runs in a fixed order for each non-empty farm code. Then one global cleanup
        /// always runs, even for a null or empty list.
        /// </summary>
        private static void deleteOldOsReports(List<string> updateFarmList)
        {
            if (updateFarmList != null && updateFarmList.Count > 0)
            {
                foreach (string farmCode in updateFarmList)
                {
                    if (!string.IsNullOrEmpty(farmCode))
                    {
                        // The two animal-level updates run before any report rows are deleted for
                        // the farm.
                        PigAnimalsDAO.deleteOldSendMissingInReports(farmCode);
                        PigAnimalsDAO.updateMismatchOsReports(farmCode);
                        // Header rows are deleted only when deleting the detail rows returns true.
                        // If it returns false, the farm's headers are kept.
                        if (ReportDetailsDAO.deleteOldOsReports(farmCode))
                        {
                            ReportHeaderDAO.deleteOldOsReports(farmCode);
                        }
                    }
                }
            }
            // This runs once per call and does not depend on any farm code.
            ReportDetailsDAO.deleteOldOsReportsWithoutCategory();
        }
        /// <summary>
        /// The join on farmlist turns the farm code into farm ids, so only crhzreport rows of that
        /// farm with this report id are deleted. A new DbHelper is created for each call.
        /// </summary>
        private static void ClearCreatedReports(string farmCode, int reportId)
        {
            DbHelper dbHelper = new DbHelper();

            int recordsAffected = dbHelper.ExecuteNonQuery(@"
                            delete c
                            from crhzreport c
                            join farmlist f on c.farmId = f.id 
                            where f.farmCode = @farmCode and c.crhzreportid = @crhzReportId;",
                System.Data.CommandType.Text,
                new List<MySqlParameter>()
                {
                    new MySqlParameter("@farmCode", farmCode),
                    new MySqlParameter("@crhzReportId", reportId)
                }.ToArray()
            );

            // The log entry is written only when at least one row was deleted, so a call that
            // deletes nothing leaves no trace.
            if (recordsAffected > 0)
            {
                LogMessage.Instance.SaveLogMessage("Info", $"InsertCRHZDetailHlaseni ClearCreatedReports: cleared for (string farmCode, int reportId, string animalCode){farmCode}, {reportId}", null);
            }
        }
        /// <summary>
        /// Unlike the static overload, this instance method also filters on REG_CISLO. It deletes
        /// only the given animal's rows for that farm and report, and the other animals' rows stay.
        /// </summary>
        private void ClearCreatedReports(string farmCode, int reportId, string animalCode)
        {
            DbHelper dbHelper = new DbHelper();

            // The same farm join is used as in the two-argument overload, with the animal code
            // added to the WHERE clause.
            int recordsAffected = dbHelper.ExecuteNonQuery(@"
                            delete c
                            from crhzreport c
                            join farmlist f on c.farmId = f.id 
                            where f.farmCode = @farmCode and c.crhzreportid = @crhzReportId and c.REG_CISLO = @REG_CISLO;",
                System.Data.CommandType.Text,
                new List<MySqlParameter>()
                {
                    new MySqlParameter("@farmCode", farmCode),
                    new MySqlParameter("@crhzReportId", reportId),
                    new MySqlParameter("@REG_CISLO", animalCode)
                }.ToArray()
            );

            // As in the other overload, the log is written only when rows were actually deleted,
            // and it includes the animal code.
            if (recordsAffected > 0)
            {
                LogMessage.Instance.SaveLogMessage("Info", $"InsertCRHZDetailHlaseni ClearCreatedReports: cleared for (string farmCode, int reportId, string animalCode){farmCode}, {reportId}, {animalCode}", null);
            }
        }
    }
}
