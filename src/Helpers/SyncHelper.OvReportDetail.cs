/*
 * Mirrors sheep report details (species code 3, short name "OV") from the web service into the
 * local MySQL store and then prunes old report data per farm. The main method makes two passes.
 * The first fetches each report by header id, records its farm, and inserts or updates the local
 * header row when asked. It deletes headers whose fetched report has an empty type or code and
 * collects the rest. The second pass stores every collected line and its errors and sets or clears
 * per-animal report status. Shared state is read from the AppDataDAO singleton (current farm,
 * login name, progress bar), and the three deleteOld helpers apply one pruning pattern for species
 * codes 1, 3 and 4.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using winreg.Helpers.ApiModel;
using winreg.Helpers.DAO;
using MySql.Data.MySqlClient;

namespace winreg.Helpers
{
    internal partial class SyncHelper
    {
        /// <summary>
        /// Both passes must run in this order: the second pass relies on reportId having been set
        /// to the local header id during the first, and the final pruning receives farm codes
        /// gathered in the first. When insertHeader is false, local headers are never created or
        /// updated here, but deletions of stale headers still happen.
        /// </summary>
        private static void SyncCRHZ_OV_DetailHlaseni(DbHelper dbHelper, ApiHelper apiHelper, List<int> headerIds, bool insertHeader)
        {
            LogMessage.Instance.SaveLogMessage("Info", $"SyncCRHZ_OV_DetailHlaseni", null);

            // schranka na stiahnute detaily z web sluzby
            List<OvkoDetailReport> detailHlaseni = new List<OvkoDetailReport>();
            // Farm codes touched by this run, each added once, later passed to deleteOldOVReports;
            // the code comes from the local header table, not from the fetched report.
            List<string> updateFarmList = new List<string>();

            foreach (int headerId in headerIds)
            {
                LogMessage.Instance.SaveLogMessage("Info", $"Spracovavam Detail Hlasenia OV: " + headerId, null);
                // A null report skips header insertion, deletion and collection for this id, but
                // its farm code is still recorded below, so that farm is still pruned at the end.
                OvkoDetailReport report = apiHelper.GetOvkoDetailReport(headerId.ToString());

                // Looked up before any deletion below, because once the header row is removed its
                // farm code could no longer be read for ClearCreatedReports.
                string currentFarmCode = ReportHeaderDAO.getHeadersFarmCodeById(headerId);

                if (!updateFarmList.Contains(currentFarmCode))
                {
                    updateFarmList.Add(currentFarmCode);
                }

                // Header writes happen only on request and only when the service returned
                // something; a failure here is caught so the remaining ids are still processed.
                if (insertHeader && report != null)
                {
                    // vlozim header hlasenia
                    try
                    {
                        LogMessage.Instance.SaveLogMessage("Info", $"SyncCRHZZoznamHlaseni: Spracovavam header hlasenia id: " + report.reportId.ToString(), null);
                        // One parameter list serves the existence check, the insert and the
                        // update. Species is fixed to 3 and "OV", and hasError receives the error
                        // count rather than a flag, so a report with two errors stores 2.
                        var headerParams = new List<MySqlParameter>()
                        {
                            new MySqlParameter("@id", headerId),
                            new MySqlParameter("@reportCode", report.reportCode),
                            new MySqlParameter("@farmToCode", report.farmToCode),
                            new MySqlParameter("@farmName", report.farmName),
                            new MySqlParameter("@farmToName", report.farmToName),
                            new MySqlParameter("@speciesCode", 3),
                            new MySqlParameter("@reportDate", report.createDate.HasValue ? report.createDate.Value : DBNull.Value),
                            new MySqlParameter("@reportState", report.reportState.HasValue ? report.reportState.Value : DBNull.Value),
                            new MySqlParameter("@reportType", report.reportType),
                            new MySqlParameter("@speciesShortName", "OV"),
                            new MySqlParameter("@hasError", report.errors.Count),
                            new MySqlParameter("@createDate", report.createDate.HasValue ? report.createDate.Value : DBNull.Value),
                            new MySqlParameter("@farmCode", report.farmCode),
                            new MySqlParameter("@speciesName", report.speciesName)
                        };


                        // Counts rows matching both id and reportCode; the scalar is turned into a
                        // string and compared with "0", so any positive count leads to the update
                        // branch.
                        string exists = dbHelper.ExecuteScalar("SELECT count(*) from reportHeader where id = @id and reportCode = @reportCode",
                            CommandType.Text, headerParams.ToArray()).ToString();

                        if (exists == "0")
                        {
                            string query = @"INSERT INTO reportheader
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

                            // The insert goes through ExecuteNonQueryInsert with the same
                            // parameter array used for the count query.
                            dbHelper.ExecuteNonQueryInsert(query, CommandType.Text, headerParams.ToArray());
                        }
                        else
                        {
                            // Only the state is refreshed for an existing row, matched on id and
                            // species code 3; other header columns keep their stored values.
                            string query = @"UPDATE reportheader set reportState = @reportState
                                                    where id = @id and speciesCode = @speciesCode;";

                            dbHelper.ExecuteNonQueryInsert(query, CommandType.Text, headerParams.ToArray());
                        }
                    }
                    catch (Exception ex)
                    {
                        // Logged at "Info" level using the report's own reportId, while the row
                        // was keyed by headerId; the loop continues with the next header.
                        LogMessage.Instance.SaveLogMessage("Info", $"Nepodarilo sa nahrat header hlasenia do db: " + report.reportId.ToString(), ex.Message);
                    }
                }

                // Ak je hlásenie nieje v systeme web CRHZ, potrebujem z databazy odstranit
                if (report != null && string.IsNullOrEmpty(report.reportType))
                {
                    try
                    {
                        // Created-report cleanup needs a farm code, so it is skipped when the
                        // lookup returned null or empty, but the header row is still deleted.
                        if (!string.IsNullOrEmpty(currentFarmCode))
                        {
                            ClearCreatedReports(currentFarmCode, headerId);
                        }

                        // Runs after ClearCreatedReports so that call can still use the header's
                        // state; any exception is logged and the loop moves on.
                        ReportHeaderDAO.deleteHeadersByReportId(headerId);
                    }
                    catch (Exception ex)
                    {
                        LogMessage.Instance.SaveLogMessage("Error", $"Nepodarilo sa zmazat header hlasenia : " + headerId.ToString(), ex.Message);
                    }
                }

                // Only reports with a reportCode reach the second pass. The progress text shows
                // the report month as MM-yyyy, or nothing after the colon when createDate is null.
                if (report != null && !string.IsNullOrEmpty(report.reportCode))
                {
                    AppDataDAO.Instance.crhzReportOVProgressBar.progressBarText = $"Spracovávam hlásenia za mesiac: " + (report.createDate.HasValue ? report.createDate.Value.ToString("MM-yyyy") : "");

                    // Overwrites the service's reportId with the local header id, so every later
                    // DAO call keys on the local header; it also means reportId always has a value
                    // in the second pass.
                    report.reportId = headerId;
                    detailHlaseni.Add(report);
                }

                // reportCode je prazdny
                if (report != null && string.IsNullOrEmpty(report.reportCode))
                {
                    // When both reportType and reportCode are empty, this cleanup runs as well as
                    // the one above, so the clear and delete are issued twice for the same header.
                    // This block has no try/catch, so an exception here leaves the first loop.
                    if (!string.IsNullOrEmpty(currentFarmCode))
                    {
                        ClearCreatedReports(currentFarmCode, headerId);
                    }
                    ReportHeaderDAO.deleteHeadersByReportId(headerId);
                }
            }

            // Each report has its own try/catch, so an exception on one report logs and moves to
            // the next; lines already inserted for the failing report stay stored.
            foreach (OvkoDetailReport detail in detailHlaseni)
            {
                try
                {
                    // Only the two report types tested in this loop are written; collected reports
                    // of any other type pass through without storing lines or errors.
                    if (detail.reportType == "Hlásenie")
                    {
                        // Report-level parameters are built once and prepended to each line's
                        // parameters; a null deletion value is stored as "nie" here.
                        List<MySqlParameter> headerParams = new List<MySqlParameter>()
                        {
                            new MySqlParameter("@reportId", detail.reportId),
                            new MySqlParameter("@id", detail.id),
                            new MySqlParameter("@createDate", detail.createDate),
                            new MySqlParameter("@info", detail.info),
                            new MySqlParameter("@farmCode", detail.farmCode),
                            new MySqlParameter("@farmName", detail.farmName),
                            new MySqlParameter("@farmToCode", detail.farmToCode),
                            new MySqlParameter("@farmToName", detail.farmToName),
                            new MySqlParameter("@nrOfLine", detail.lines.Count()),
                            new MySqlParameter("@deletion", detail.deletion == null ? "nie" : detail.deletion)
                        };

                        // Lines are written one by one, each insert followed by either a status
                        // update or a deletion of the animal's created-report entries.
                        if (detail.lines.Count > 0)
                        {
                            foreach (OvkoDetailReportLine line in detail.lines)
                            {
                                bool showError = false;
                                // Read again for every line; a missing or unparsable setting
                                // leaves showError false. The key is the login name followed by
                                // "ShowErrorAnimals".
                                bool.TryParse(winreg.Helpers.Utils.getLocalSettingsValue(AppDataDAO.Instance.loginName + "ShowErrorAnimals"), out showError);
                                // Always 19 entries: pageNr, lineNr, then slots 0 to 11, which are
                                // read directly and so must be present, then slots 12 to 16, which
                                // become an empty title and value when absent. Titles from the
                                // service become keys, and the "Číslo" entry identifies the animal
                                // in the DAO calls below.
                                List<KeyValuePair<string, string>> headers = new List<KeyValuePair<string, string>>()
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
                                    new KeyValuePair<string, string>(line.lineMoreInfo._8.title, line.lineMoreInfo._8.value),
                                    new KeyValuePair<string, string>(line.lineMoreInfo._9.title, line.lineMoreInfo._9.value),
                                    new KeyValuePair<string, string>(line.lineMoreInfo._10.title, line.lineMoreInfo._10.value),
                                    new KeyValuePair<string, string>(line.lineMoreInfo._11.title, line.lineMoreInfo._11.value),
                                    new KeyValuePair<string, string>(line.lineMoreInfo._12 == null ? "" : line.lineMoreInfo._12.title, line.lineMoreInfo._12 == null ? "" : line.lineMoreInfo._12.value),
                                    new KeyValuePair<string, string>(line.lineMoreInfo._13 == null ? "" : line.lineMoreInfo._13.title, line.lineMoreInfo._13 == null ? "" : line.lineMoreInfo._13.value),
                                    new KeyValuePair<string, string>(line.lineMoreInfo._14 == null ? "" : line.lineMoreInfo._14.title, line.lineMoreInfo._14 == null ? "" : line.lineMoreInfo._14.value),
                                    new KeyValuePair<string, string>(line.lineMoreInfo._15 == null ? "" : line.lineMoreInfo._15.title, line.lineMoreInfo._15 == null ? "" : line.lineMoreInfo._15.value),
                                    new KeyValuePair<string, string>(line.lineMoreInfo._16 == null ? "" : line.lineMoreInfo._16.title, line.lineMoreInfo._16 == null ? "" : line.lineMoreInfo._16.value)
                                };

                                // Title/value pairs are converted to line parameters and appended
                                // after the report-level ones, so each insert gets one combined
                                // list.
                                List<MySqlParameter> lineParams = ovReportLinesToMysqlParameters(headers);
                                List<MySqlParameter> totalParams = new List<MySqlParameter>();
                                totalParams.AddRange(headerParams);
                                totalParams.AddRange(lineParams);

                                // The line is stored before any status decision, so every line is
                                // kept locally whatever happens next.
                                InsertCRHZOvDetailHlaseni(totalParams, dbHelper);
                                if (detail.reportId.HasValue && detail.reportState == 3)
                                {
                                    // zmazat vepred vsetky ciarove kody ak je potvrdene hlasenie a nema chyby.
                                    if (showError ||
                                    detail.errors.Count == 0 ||
                                    detail.errors.Count > 0 && !detail.errors.Any(e => (e.pageNr == line.pageNr && e.lineNr == line.lineNr && e.errText.Contains("*"))))
                                    {
                                        //to znamena ze sa jedna o animal birth del or add report
                                        SheepAnimalsDAO.DeleteOVCreatedReports(detail.farmCode, detail.reportId.Value, headers.FirstOrDefault(x => x.Key == "Číslo").Value.ToString());
                                        // Skips the status update, since the animal's
                                        // created-report entry has just been removed.
                                        continue;
                                    }
                                }

                                //to znamena ze sa jedna o animal birth del or add report
                                if (detail.reportState.HasValue)
                                    SheepAnimalsDAO.updateStatusByReportId(detail.farmCode, detail.reportId.Value, headers.FirstOrDefault(x => x.Key == "Číslo").Value.ToString(), detail.reportState.Value.ToString());
                            }
                        }

                        // Errors are written after all lines, one DAO call per error with a new
                        // ReportDetailsDAO instance each time.
                        if (detail.errors.Count > 0)
                        {
                            foreach (OvkoDetailErrorLine error in detail.errors)
                            {
                                if (detail.reportId.HasValue)
                                {
                                    ReportDetailsDAO reportDAO = new ReportDetailsDAO();
                                    reportDAO.InsertDeleteCRHZDetailHlaseniError(error, detail.reportId.Value);
                                }
                            }
                        }
                    }

                    // A separate if, not else-if, but the two type strings differ, so at most one
                    // branch runs for a report.
                    if (detail.reportType == "Doklad o premiestnení")
                    {
                        // Same report-level fields as above, except deletion is passed through
                        // unchanged and may be null.
                        List<MySqlParameter> departureParams = new List<MySqlParameter>()
                        {
                            new MySqlParameter("@reportId", detail.reportId),
                            new MySqlParameter("@id", detail.id),
                            new MySqlParameter("@createDate", detail.createDate),
                            new MySqlParameter("@info", detail.info),
                            new MySqlParameter("@farmCode", detail.farmCode),
                            new MySqlParameter("@farmName", detail.farmName),
                            new MySqlParameter("@farmToCode", detail.farmToCode),
                            new MySqlParameter("@farmToName", detail.farmToName),
                            new MySqlParameter("@nrOfLine", detail.lines.Count()),
                            new MySqlParameter("@deletion", detail.deletion)
                        };

                        // No explicit count check here; an empty line list simply writes nothing.
                        foreach (OvkoDetailReportLine line in detail.lines)
                        {
                            bool showError = false;
                            bool.TryParse(winreg.Helpers.Utils.getLocalSettingsValue(AppDataDAO.Instance.loginName + "ShowErrorAnimals"), out showError);

                            // Unlike the other branch, only slots 0 to 2 are required and slots 3
                            // to 16 are appended only when present, so the list holds 5 to 19
                            // entries and absent slots produce no key at all.
                            List<KeyValuePair<string, string>> headers = new List<KeyValuePair<string, string>>()
                            {
                                new KeyValuePair<string, string>("pageNr", line.pageNr.ToString()),
                                new KeyValuePair<string, string>("lineNr", line.lineNr.ToString()),
                                new KeyValuePair<string, string>(line.lineMoreInfo._0.title, line.lineMoreInfo._0.value),
                                new KeyValuePair<string, string>(line.lineMoreInfo._1.title, line.lineMoreInfo._1.value),
                                new KeyValuePair<string, string>(line.lineMoreInfo._2.title, line.lineMoreInfo._2.value)
                            };
                            if (line.lineMoreInfo._3 != null)
                                headers.Add(new KeyValuePair<string, string>(line.lineMoreInfo._3.title, line.lineMoreInfo._3.value));
                            if (line.lineMoreInfo._4 != null)
                                headers.Add(new KeyValuePair<string, string>(line.lineMoreInfo._4.title, line.lineMoreInfo._4.value));
                            if (line.lineMoreInfo._5 != null)
                                headers.Add(new KeyValuePair<string, string>(line.lineMoreInfo._5.title, line.lineMoreInfo._5.value));
                            if (line.lineMoreInfo._6 != null)
                                headers.Add(new KeyValuePair<string, string>(line.lineMoreInfo._6.title, line.lineMoreInfo._6.value));
                            if (line.lineMoreInfo._7 != null)
                                headers.Add(new KeyValuePair<string, string>(line.lineMoreInfo._7.title, line.lineMoreInfo._7.value));
                            if (line.lineMoreInfo._8 != null)
                                headers.Add(new KeyValuePair<string, string>(line.lineMoreInfo._8.title, line.lineMoreInfo._8.value));
                            if (line.lineMoreInfo._9 != null)
                                headers.Add(new KeyValuePair<string, string>(line.lineMoreInfo._9.title, line.lineMoreInfo._9.value));
                            if (line.lineMoreInfo._10 != null)
                                headers.Add(new KeyValuePair<string, string>(line.lineMoreInfo._10.title, line.lineMoreInfo._10.value));
                            if (line.lineMoreInfo._11 != null)
                                headers.Add(new KeyValuePair<string, string>(line.lineMoreInfo._11.title, line.lineMoreInfo._11.value));
                            if (line.lineMoreInfo._12 != null)
                                headers.Add(new KeyValuePair<string, string>(line.lineMoreInfo._12.title, line.lineMoreInfo._12.value));
                            if (line.lineMoreInfo._13 != null)
                                headers.Add(new KeyValuePair<string, string>(line.lineMoreInfo._13.title, line.lineMoreInfo._13.value));
                            if (line.lineMoreInfo._14 != null)
                                headers.Add(new KeyValuePair<string, string>(line.lineMoreInfo._14.title, line.lineMoreInfo._14.value));
                            if (line.lineMoreInfo._15 != null)
                                headers.Add(new KeyValuePair<string, string>(line.lineMoreInfo._15.title, line.lineMoreInfo._15.value));
                            if (line.lineMoreInfo._16 != null)
                                headers.Add(new KeyValuePair<string, string>(line.lineMoreInfo._16.title, line.lineMoreInfo._16.value));

                            // Converts the variable-length pair list into line parameters, which
                            // follow the report-level parameters in the combined list.
                            List<MySqlParameter> lineParams = ovReportLinesToMysqlParameters(headers);
                            List<MySqlParameter> totalParams = new List<MySqlParameter>();
                            totalParams.AddRange(departureParams);
                            totalParams.AddRange(lineParams);

                            // The insert for this line happens regardless of the report state.
                            InsertCRHZOvDetailHlaseni(totalParams, dbHelper);

                            // Same rule as for the other report type: a confirmed report clears
                            // the animal's created-report entry unless showError is off and an
                            // error with "*" matches this exact page and line number.
                            if (detail.reportId.HasValue && detail.reportState == 3)
                            {
                                if (showError ||
                                    detail.errors.Count == 0 ||
                                    detail.errors.Count > 0 && !detail.errors.Any(e => (e.pageNr == line.pageNr && e.lineNr == line.lineNr && e.errText.Contains("*"))))
                                {
                                    //to znamena ze sa jedna o animal delivery report
                                    SheepAnimalsDAO.DeleteOVCreatedReports(detail.farmCode, detail.reportId.Value, headers.FirstOrDefault(x => x.Key == "Číslo").Value.ToString());
                                    // The status update below is skipped for this line, since its
                                    // created-report entry has just been removed.
                                    continue;
                                }
                            }

                            //to znamena ze sa jedna o animal delivery report
                            if (detail.reportState.HasValue)
                                SheepAnimalsDAO.updateStatusByReportId(detail.farmCode, detail.reportId.Value, headers.FirstOrDefault(x => x.Key == "Číslo").Value.ToString(), detail.reportState.Value.ToString());
                        }

                        // As in the other branch, each error row is passed with the local header
                        // id assigned in the first pass.
                        if (detail.errors.Count > 0)
                        {
                            foreach (OvkoDetailErrorLine error in detail.errors)
                            {
                                if (detail.reportId.HasValue)
                                {
                                    ReportDetailsDAO reportDAO = new ReportDetailsDAO();
                                    reportDAO.InsertDeleteCRHZDetailHlaseniError(error, detail.reportId.Value);
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    LogMessage.Instance.SaveLogMessage("Error", $"SyncCRHZ_HD_DetailHlaseni ended with error: " + ex.ToString(), ex.Message);
                }
            }

            // The logged-in farm is always pruned, even when headerIds was empty or none of its
            // headers belonged to it.
            if (!updateFarmList.Contains(AppDataDAO.Instance.farmCode))
            {
                updateFarmList.Add(AppDataDAO.Instance.farmCode);
            }

            // Pruning runs only after both passes, so newly stored details exist before old ones
            // are judged.
            deleteOldOVReports(updateFarmList);
        }

        /// <summary>
        /// Single-farm variant for species code "1". CRHZReportDAO and the header table are pruned
        /// only when ReportDetailsDAO.deleteOldReports returns true, and, unlike the list variant,
        /// it does not clear send-missing reports first.
        /// </summary>
        private void deleteOldHDReports(string updateFarm)
        {
            if (updateFarm != null && ReportDetailsDAO.deleteOldReports(updateFarm))
            {
                CRHZReportDAO.deleteOldReports(updateFarm);
                ReportHeaderDAO.deleteOldReports(updateFarm, "1");
            }
        }

        /// <summary>
        /// A null or empty list does nothing. For each farm, stale reportId values are cleared
        /// first, then the detail deletion decides whether CRHZReportDAO and species "1" headers
        /// are pruned too.
        /// </summary>
        private void deleteOldHDReports(List<string> updateFarmList)
        {
            if (updateFarmList != null && updateFarmList.Count > 0)
            {
                foreach (string updateFarm in updateFarmList)
                {
                    // najprv potrebujem vycistit pole reportId pre tie hlasenia ktore boli vytvorene pri odosielani a vracali chybu
                    CRHZReportDAO.deleteOldSendMissingInReports(updateFarm);

                    if (ReportDetailsDAO.deleteOldReports(updateFarm))
                    {
                        CRHZReportDAO.deleteOldReports(updateFarm);
                        ReportHeaderDAO.deleteOldReports(updateFarm, "1");
                    }
                }
            }
        }

        /// <summary>
        /// Sheep counterpart used by the sync above: species code "3" matches the speciesCode
        /// written into reportheader. Animal rows and headers are pruned only after
        /// ReportDetailsOvDAO.deleteOldReports returns true.
        /// </summary>
        private static void deleteOldOVReports(List<string> updateFarmList)
        {
            if (updateFarmList != null && updateFarmList.Count > 0)
            {
                foreach (string updateFarm in updateFarmList)
                {
                    // najprv potrebujem vycistit pole reportId pre tie hlasenia ktore boli vytvorene pri odosielani a vracali chybu
                    SheepAnimalsDAO.deleteOldSendMissingInReports(updateFarm);

                    if (ReportDetailsOvDAO.deleteOldReports(updateFarm))
                    {
                        SheepAnimalsDAO.deleteOldReports(updateFarm);
                        ReportHeaderDAO.deleteOldReports(updateFarm, "3");
                    }
                }
            }
        }

        /// <summary>
        /// Same sequence applied through GoatAnimalsDAO and ReportDetailsKyDAO, with headers of
        /// species code "4"; a null or empty list does nothing.
        /// </summary>
        private static void deleteOldKyReports(List<string> updateFarmList)
        {
            if (updateFarmList != null && updateFarmList.Count > 0)
            {
                foreach (string updateFarm in updateFarmList)
                {
                    // najprv potrebujem vycistit pole reportId pre tie hlasenia ktore boli vytvorene pri odosielani a vracali chybu
                    GoatAnimalsDAO.deleteOldSendMissingInReports(updateFarm);

                    if (ReportDetailsKyDAO.deleteOldReports(updateFarm))
                    {
                        GoatAnimalsDAO.deleteOldReports(updateFarm);
                        ReportHeaderDAO.deleteOldReports(updateFarm, "4");
                    }
                }
            }
        }
    }
}
