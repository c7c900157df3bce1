/*
 * Downloads the detail of stored report headers from the API and writes each report's lines and
 * errors into the local database. The detail's report type picks the path: a response with no type
 * removes the stored header and what was created for it, while the two named types are stored line
 * by line. The single-header method handles one id straight away; the batch method downloads every
 * id first, then stores the finished reports inside a per-report try. Both build one set of header
 * parameters per report and join it to each line's parameters before inserting.
 */
using Microsoft.UI.Dispatching;
using Microsoft.Windows.ApplicationModel.Resources;
using MySql.Data.MySqlClient;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using winreg.Helpers.ApiModel;
using static System.Net.Mime.MediaTypeNames;

namespace winreg.Helpers
{
    internal partial class SyncHelper
    {
        /// <summary>
        /// Handles one header id. The checks below are separate ifs, but a response with an empty
        /// report type cannot match either named type, so at most one path does work. A null
        /// response does nothing beyond the log lines. Errors thrown while inserting lines or
        /// errors are not caught here and go to the caller.
        /// </summary>
        private void SyncCRHZDetailHlasenia(DbHelper dbHelper, ApiHelper apiHelper, int headerId)
        {
            LogMessage.Instance.SaveLogMessage("Info", "SyncCRHZDetailHlasenia", null);
            LogMessage.Instance.SaveLogMessage("Info", "Spracovavam Detail Hlasenia: " + headerId, null);
            // The second argument here is 3, where the batch method passes 0. Its effect lies
            // inside ApiHelper.
            HDDetailReport res = apiHelper.GetHDDetailReport(headerId.ToString(), 3);
            LogMessage.Instance.SaveLogMessage("Info", "Druh hlasenia: " + res?.reportType, null);
            // A response that exists but has no report type leads to deleting the stored header. A
            // null response, such as a failed download, skips this and keeps the header.
            if (res != null && string.IsNullOrEmpty(res.reportType))
            {
                try
                {
                    // The farm code is read from the stored header, so this lookup has to happen
                    // before deleteHeadersByReportId removes it.
                    var farmCode = DAO.ReportHeaderDAO.getHeadersFarmCodeById(headerId);
                    if (!string.IsNullOrEmpty(farmCode))
                    {
                        // Created reports are cleared only when the header has a farm code. The
                        // header itself is deleted either way.
                        ClearCreatedReports(farmCode, headerId);
                    }
                    DAO.ReportHeaderDAO.deleteHeadersByReportId(headerId);
                }
                catch (Exception ex)
                {
                    // A failure in clearing or deleting is only logged, so the method goes on to
                    // the checks below.
                    LogMessage.Instance.SaveLogMessage("Error", "Nepodarilo sa zmazat header hlasenia : " + headerId, ex.Message);
                }
            }
            // This path also needs a non-empty report code, which the "Doklad o premiestnení" path
            // below does not check.
            if (res != null && !string.IsNullOrEmpty(res.reportCode) && res.reportType == "Hlásenie")
            {
                // These header values are the same for every line of the report. nrOfLine is the
                // total line count, so each inserted row carries it. For example, a report with 4
                // lines gives 4 rows, each with nrOfLine 4.
                List<MySqlParameter> headerParams = new List<MySqlParameter>()
                {
                    new MySqlParameter("@reportId", res.reportId),
                    new MySqlParameter("@id", res.id),
                    new MySqlParameter("@createDate", res.createDate),
                    new MySqlParameter("@info", res.info),
                    new MySqlParameter("@farmCode", res.farmCode),
                    new MySqlParameter("@farmName", res.farmName),
                    new MySqlParameter("@farmToCode", res.farmToCode),
                    new MySqlParameter("@farmToName", res.farmToName),
                    new MySqlParameter("@nrOfLine", res.lines.Count())
                };
                if (res.lines.Count > 0)
                {
                    foreach (HDDetailReportLine line in res.lines)
                    {
                        // Every slot from _0 to _16 is read without a null check, so for this
                        // report type each line must carry all 17 lineMoreInfo entries. A missing
                        // one throws, and no later line or error of this report is stored. Each
                        // entry's title becomes the key of its pair.
                        var hdReportLines = new List<KeyValuePair<string, string>>()
                        {
                            new KeyValuePair<string, string>("pageNr", line.pageNr.ToString()),
                            new KeyValuePair<string, string>("lineNr", line.lineNr.ToString()),
                            new KeyValuePair<string, string>(line.lineMoreInfo._0.title, line.lineMoreInfo._0.value),
                            new KeyValuePair<string, string>(line.lineMoreInfo._1.title, line.lineMoreInfo._1.value),
                            new KeyValuePair<string, string>( line.lineMoreInfo._2.title, line.lineMoreInfo._2.value),
                            new KeyValuePair<string, string>( line.lineMoreInfo._3.title, line.lineMoreInfo._3.value),
                            new KeyValuePair<string, string>( line.lineMoreInfo._4.title, line.lineMoreInfo._4.value),
                            new KeyValuePair<string, string>( line.lineMoreInfo._5.title, line.lineMoreInfo._5.value),
                            new KeyValuePair<string, string>( line.lineMoreInfo._6.title, line.lineMoreInfo._6.value),
                            new KeyValuePair<string, string>( line.lineMoreInfo._7.title, line.lineMoreInfo._7.value),
                            new KeyValuePair<string, string>( line.lineMoreInfo._8.title, line.lineMoreInfo._8.value),
                            new KeyValuePair<string, string>( line.lineMoreInfo._9.title, line.lineMoreInfo._9.value),
                            new KeyValuePair<string, string>( line.lineMoreInfo._10.title, line.lineMoreInfo._10.value),
                            new KeyValuePair<string, string>( line.lineMoreInfo._11.title, line.lineMoreInfo._11.value),
                            new KeyValuePair<string, string>( line.lineMoreInfo._12.title, line.lineMoreInfo._12.value),
                            new KeyValuePair<string, string>( line.lineMoreInfo._13.title, line.lineMoreInfo._13.value),
                            new KeyValuePair<string, string>( line.lineMoreInfo._14.title, line.lineMoreInfo._14.value),
                            new KeyValuePair<string, string>(line.lineMoreInfo._15.title, line.lineMoreInfo._15.value),
                            new KeyValuePair<string, string>(line.lineMoreInfo._16.title, line.lineMoreInfo._16.value)

                        };
                        // The header parameters come first in the combined list and the line's
                        // parameters after them. A new list is built for each line, so parameters
                        // from one line never carry over into the next.
                        var lineParams = hdReportLinesToMysqlParameters(hdReportLines);
                        List<MySqlParameter> _params = new List<MySqlParameter>();
                        _params.AddRange(headerParams);
                        _params.AddRange(lineParams);
                        // One insert per report line. Rows already inserted stay in place if a
                        // later line throws.
                        InsertCRHZDetailHlaseni(_params, dbHelper);
                    }
                }//if line count
                // Errors are stored after the lines, each through a new ReportDetailsDAO, keyed by
                // the reportId that the API returned.
                if (res.errors.Count > 0)
                {
                    foreach (HDDetailErrorLine item in res.errors)
                    {
                        DAO.ReportDetailsDAO rd = new DAO.ReportDetailsDAO();
                        rd.InsertDeleteCRHZDetailHlaseniError(item, res.reportId);
                    }
                }
            } //if res !=null    
            // For a transfer document no report code is required. An empty lines list only means
            // nothing is inserted, because the foreach simply does not run.
            if (res != null && res.reportType == "Doklad o premiestnení")
            {
                List<MySqlParameter> headerParams = new List<MySqlParameter>()
                {
                    new MySqlParameter("@reportId", res.reportId),
                    new MySqlParameter("@id", res.id),
                    new MySqlParameter("@createDate", res.createDate),
                    new MySqlParameter("@info", res.info),
                    new MySqlParameter("@farmCode", res.farmCode),
                    new MySqlParameter("@farmName", res.farmName),
                    new MySqlParameter("@farmToCode", res.farmToCode),
                    new MySqlParameter("@farmToName", res.farmToName),
                    new MySqlParameter("@nrOfLine", res.lines.Count())
                };

                foreach (HDDetailReportLine line in res.lines)
                {
                    // Only slots _0 to _2 are required for this report type. Their pairs always
                    // come first, after pageNr and lineNr.
                    var hdReportLines = new List<KeyValuePair<string, string>>()
                    {
                        new KeyValuePair<string, string>("pageNr", line.pageNr.ToString()),
                        new KeyValuePair<string, string>("lineNr", line.lineNr.ToString()),
                        new KeyValuePair<string, string>(line.lineMoreInfo._0.title, line.lineMoreInfo._0.value),
                        new KeyValuePair<string, string>(line.lineMoreInfo._1.title, line.lineMoreInfo._1.value),
                        new KeyValuePair<string, string>( line.lineMoreInfo._2.title, line.lineMoreInfo._2.value),
                    };
                    // Slots _3 to _16 are added only when present, so the parameter list can have
                    // a different length from line to line. A line with slots up to _5 gives 2 + 6
                    // pairs.
                    if (line.lineMoreInfo._3 != null) hdReportLines.Add(new KeyValuePair<string, string>(line.lineMoreInfo._3.title, line.lineMoreInfo._3.value));
                    if (line.lineMoreInfo._4 != null) hdReportLines.Add(new KeyValuePair<string, string>(line.lineMoreInfo._4.title, line.lineMoreInfo._4.value));
                    if (line.lineMoreInfo._5 != null) hdReportLines.Add(new KeyValuePair<string, string>(line.lineMoreInfo._5.title, line.lineMoreInfo._5.value));
                    if (line.lineMoreInfo._6 != null) hdReportLines.Add(new KeyValuePair<string, string>(line.lineMoreInfo._6.title, line.lineMoreInfo._6.value));
                    if (line.lineMoreInfo._7 != null) hdReportLines.Add(new KeyValuePair<string, string>(line.lineMoreInfo._7.title, line.lineMoreInfo._7.value));
                    if (line.lineMoreInfo._8 != null) hdReportLines.Add(new KeyValuePair<string, string>(line.lineMoreInfo._8.title, line.lineMoreInfo._8.value));
                    if (line.lineMoreInfo._9 != null) hdReportLines.Add(new KeyValuePair<string, string>(line.lineMoreInfo._9.title, line.lineMoreInfo._9.value));
                    if (line.lineMoreInfo._10 != null) hdReportLines.Add(new KeyValuePair<string, string>(line.lineMoreInfo._10.title, line.lineMoreInfo._10.value));
                    if (line.lineMoreInfo._11 != null) hdReportLines.Add(new KeyValuePair<string, string>(line.lineMoreInfo._11.title, line.lineMoreInfo._11.value));
                    if (line.lineMoreInfo._12 != null) hdReportLines.Add(new KeyValuePair<string, string>(line.lineMoreInfo._12.title, line.lineMoreInfo._12.value));
                    if (line.lineMoreInfo._13 != null) hdReportLines.Add(new KeyValuePair<string, string>(line.lineMoreInfo._13.title, line.lineMoreInfo._13.value));
                    if (line.lineMoreInfo._14 != null) hdReportLines.Add(new KeyValuePair<string, string>(line.lineMoreInfo._14.title, line.lineMoreInfo._14.value));
                    if (line.lineMoreInfo._15 != null) hdReportLines.Add(new KeyValuePair<string, string>(line.lineMoreInfo._15.title, line.lineMoreInfo._15.value));
                    if (line.lineMoreInfo._16 != null) hdReportLines.Add(new KeyValuePair<string, string>(line.lineMoreInfo._16.title, line.lineMoreInfo._16.value));


                    // From here the handling matches the other path: header parameters first, then
                    // the line's, then one insert per line.
                    var lineParams = hdReportLinesToMysqlParameters(hdReportLines);
                    List<MySqlParameter> _params = new List<MySqlParameter>();
                    _params.AddRange(headerParams);
                    _params.AddRange(lineParams);

                    InsertCRHZDetailHlaseni(_params, dbHelper);
                }
                // Errors are stored the same way as in the other report type.
                if (res.errors.Count > 0)
                {
                    foreach (HDDetailErrorLine item in res.errors)
                    {
                        DAO.ReportDetailsDAO rd = new DAO.ReportDetailsDAO();
                        rd.InsertDeleteCRHZDetailHlaseniError(item, res.reportId);
                    }
                }

            }
        }

        /// <summary>
        /// Batch version with two passes. The first pass downloads every id, deletes headers the
        /// API no longer describes and collects the reports that have a code. The second pass
        /// stores those reports. At the end, old HD reports of the farm codes seen, plus the
        /// current farm, are removed.
        /// </summary>
        private void SyncCRHZ_HD_DetailHlaseni(DbHelper dbHelper, ApiHelper apiHelper, List<int> headerIds)
        {
            LogMessage.Instance.SaveLogMessage("Info", "SyncCRHZDetailHlaseni", null);
            // The list holds downloaded reports until every id is fetched, so storing starts only
            // after all downloads are done.
            List<HDDetailReport> completedDetailReports = new List<HDDetailReport>();
            // These are the distinct non-empty farm codes of the processed headers, later given to
            // deleteOldHDReports.
            List<string> farmCodes = new List<string>();
            foreach (var item in headerIds)
            {
                
                LogMessage.Instance.SaveLogMessage("Info", "Spracovavam Detail Hlasenia: " + item, null);


                // Here the second argument is 0, where the single-header method passes 3.
                HDDetailReport res = apiHelper.GetHDDetailReport(item.ToString(),0);

                // The lookup runs before either deletion block below, because those blocks remove
                // the header that holds the farm code.
                var farmCode = DAO.ReportHeaderDAO.getHeadersFarmCodeById(item);

                // Each code is added once, and empty codes are left out.
                if (!farmCodes.Contains(farmCode) && !string.IsNullOrEmpty(farmCode))
                    farmCodes.Add(farmCode);
                // As in the single-report path, only a response without a report type marks a
                // vanished report, so a failed download keeps the stored header.
                if (res != null && string.IsNullOrEmpty(res.reportType))
                {
                    try
                    {
                        if (!string.IsNullOrEmpty(farmCode))
                        {
                            ClearCreatedReports(farmCode, item);
                        }
                        DAO.ReportHeaderDAO.deleteHeadersByReportId(item);
                    }
                    catch (Exception ex)
                    {
                        LogMessage.Instance.SaveLogMessage("Error", "Nepodarilo sa zmazat header hlasenia : " + item, ex.Message);
                    }
                }

                // Only reports with a code go to the second pass. The progress text shows the
                // creation month as MM-yyyy, and it changes only when createDate has a value.
                if (res != null && !string.IsNullOrEmpty(res.reportCode))
                {
                    if (res.createDate.HasValue)
                        DAO.AppDataDAO.Instance.crhzReportHDProgressBar.progressBarText = "Spracovávam hlásenia za mesiac: " + res.createDate.Value.ToString("MM-yyyy"); //progressBar
                    // The API's reportId is replaced by the header id being processed. Every later
                    // insert and every clear call in the second pass is keyed by the local header
                    // id.
                    res.reportId = item;
                    completedDetailReports.Add(res);
                }

                // An empty report code also removes the header, but outside any try, so an
                // exception here ends the whole method. If the report type is empty as well, both
                // blocks run for the same id and repeat the clearing and deletion.
                if (res != null && string.IsNullOrEmpty(res.reportCode))
                {
                    if (!string.IsNullOrEmpty(farmCode))
                    {
                        ClearCreatedReports(farmCode, item);
                    }
                    DAO.ReportHeaderDAO.deleteHeadersByReportId(item);
                }

            } //foreach headerId

            // Second pass. Each stored report is handled on its own.
            foreach (HDDetailReport res in completedDetailReports)
            {
                // A failure inside one report is logged and the loop goes on to the next report.
                // Lines of the failed report that were inserted before the failure remain.
                try 
                {
                    // As in the single-header method, all 17 slots must be present for this type.
                    if (res.reportType == "Hlásenie")
                    {
                        List<MySqlParameter> headerParams = new List<MySqlParameter>()
                        {
                            new MySqlParameter("@reportId", res.reportId),
                            new MySqlParameter("@id", res.id),
                            new MySqlParameter("@createDate", res.createDate),
                            new MySqlParameter("@info", res.info),
                            new MySqlParameter("@farmCode", res.farmCode),
                            new MySqlParameter("@farmName", res.farmName),
                            new MySqlParameter("@farmToCode", res.farmToCode),
                            new MySqlParameter("@farmToName", res.farmToName),
                            new MySqlParameter("@nrOfLine", res.lines.Count())
                        };

                        if (res.lines.Count > 0)
                        {
                            foreach (HDDetailReportLine line in res.lines)
                            {

                                // Only for report state 3 are created reports cleared line by
                                // line, using the line's _1 value as the third argument.
                                if (res.reportState == 3)
                                {
                                    bool showErr = false;
                                    // The setting key is the login name followed by
                                    // "ShowErrorAnimals". A missing or unparsable value makes
                                    // TryParse leave showErr false.
                                    bool.TryParse(Utils.getLocalSettingsValue(DAO.AppDataDAO.Instance.loginName + "ShowErrorAnimals"), out showErr);

                                    if (showErr || res.errors.Count == 0 || (res.errors.Count > 0 && !res.errors.Any(e => e.pageNr == line.pageNr && e.lineNr == line.lineNr && e.errText.Contains("*"))))
                                        ClearCreatedReports(res.farmCode, res.reportId, line.lineMoreInfo._1.value);
                                }
                                // The line is inserted whether or not it was cleared above.
                                var hdReportLines = new List<KeyValuePair<string, string>>()
                                {
                                    new KeyValuePair<string, string>("pageNr", line.pageNr.ToString()),
                                    new KeyValuePair<string, string>("lineNr", line.lineNr.ToString()),
                                    new KeyValuePair<string, string>(line.lineMoreInfo._0.title, line.lineMoreInfo._0.value),
                                    new KeyValuePair<string, string>(line.lineMoreInfo._1.title, line.lineMoreInfo._1.value),
                                    new KeyValuePair<string, string>( line.lineMoreInfo._2.title, line.lineMoreInfo._2.value),
                                    new KeyValuePair<string, string>( line.lineMoreInfo._3.title, line.lineMoreInfo._3.value),
                                    new KeyValuePair<string, string>( line.lineMoreInfo._4.title, line.lineMoreInfo._4.value),
                                    new KeyValuePair<string, string>( line.lineMoreInfo._5.title, line.lineMoreInfo._5.value),
                                    new KeyValuePair<string, string>( line.lineMoreInfo._6.title, line.lineMoreInfo._6.value),
                                    new KeyValuePair<string, string>( line.lineMoreInfo._7.title, line.lineMoreInfo._7.value),
                                    new KeyValuePair<string, string>( line.lineMoreInfo._8.title, line.lineMoreInfo._8.value),
                                    new KeyValuePair<string, string>( line.lineMoreInfo._9.title, line.lineMoreInfo._9.value),
                                    new KeyValuePair<string, string>( line.lineMoreInfo._10.title, line.lineMoreInfo._10.value),
                                    new KeyValuePair<string, string>( line.lineMoreInfo._11.title, line.lineMoreInfo._11.value),
                                    new KeyValuePair<string, string>( line.lineMoreInfo._12.title, line.lineMoreInfo._12.value),
                                    new KeyValuePair<string, string>( line.lineMoreInfo._13.title, line.lineMoreInfo._13.value),
                                    new KeyValuePair<string, string>( line.lineMoreInfo._14.title, line.lineMoreInfo._14.value),
                                    new KeyValuePair<string, string>(line.lineMoreInfo._15.title, line.lineMoreInfo._15.value),
                                    new KeyValuePair<string, string>(line.lineMoreInfo._16.title, line.lineMoreInfo._16.value)
                                };
                                var lineParams = hdReportLinesToMysqlParameters(hdReportLines);
                                List<MySqlParameter> _params = new List<MySqlParameter>();
                                _params.AddRange(headerParams);
                                _params.AddRange(lineParams);
                                InsertCRHZDetailHlaseni(_params, dbHelper);

                            }
                        }//if line cont
                        // The errors are stored once per report, after all of its lines.
                        if (res.errors.Count > 0)
                        {
                            foreach (HDDetailErrorLine item in res.errors)
                            {
                                DAO.ReportDetailsDAO rd = new DAO.ReportDetailsDAO();
                                rd.InsertDeleteCRHZDetailHlaseniError(item, res.reportId);
                            }
                        }
                    } //if Hlásenie

                    // This check is a separate if, but a report has one type, so only one of the
                    // two blocks stores it.
                    if (res.reportType == "Doklad o premiestnení")
                    {
                        List<MySqlParameter> headerParams = new List<MySqlParameter>()
                        {
                            new MySqlParameter("@reportId", res.reportId),
                            new MySqlParameter("@id", res.id),
                            new MySqlParameter("@createDate", res.createDate),
                            new MySqlParameter("@info", res.info),
                            new MySqlParameter("@farmCode", res.farmCode),
                            new MySqlParameter("@farmName", res.farmName),
                            new MySqlParameter("@farmToCode", res.farmToCode),
                            new MySqlParameter("@farmToName", res.farmToName),
                            new MySqlParameter("@nrOfLine", res.lines.Count())
                        };

                        // As in the single-header method, a transfer document with no lines
                        // inserts nothing but still stores its errors.
                        foreach (HDDetailReportLine line in res.lines)
                        {
                            bool showErr = false;
                            // The setting is read again for each line. The clear condition that
                            // follows matches the one above, but for a report code containing
                            // "HD_A" it clears under farmCode, and for any other code under
                            // farmToCode. For example, a code without "HD_A" clears under the
                            // destination farm.
                            bool.TryParse(Utils.getLocalSettingsValue(DAO.AppDataDAO.Instance.loginName + "ShowErrorAnimals"), out showErr);

                            // clear
                            if (res.reportState == 3 && (res.errors.Count == 0 || (res.errors.Count > 0 && !res.errors.Any(e => e.pageNr == line.pageNr && e.lineNr == line.lineNr && e.errText.Contains("*"))) || showErr))
                                ClearCreatedReports(res.reportCode.Contains("HD_A") ? res.farmCode : res.farmToCode.ToString(), res.reportId, line.lineMoreInfo._1.value);

                            // Slots _0 to _2 are required and _3 to _16 are optional, the same as
                            // in the single-header transfer path.
                            var hdReportLines = new List<KeyValuePair<string, string>>()
                            {
                                new KeyValuePair<string, string>("pageNr", line.pageNr.ToString()),
                                new KeyValuePair<string, string>("lineNr", line.lineNr.ToString()),
                                new KeyValuePair<string, string>(line.lineMoreInfo._0.title, line.lineMoreInfo._0.value),
                                new KeyValuePair<string, string>(line.lineMoreInfo._1.title, line.lineMoreInfo._1.value),
                                new KeyValuePair<string, string>( line.lineMoreInfo._2.title, line.lineMoreInfo._2.value),
                            };
                            if (line.lineMoreInfo._3 != null) hdReportLines.Add(new KeyValuePair<string, string>(line.lineMoreInfo._3.title, line.lineMoreInfo._3.value));
                            if (line.lineMoreInfo._4 != null) hdReportLines.Add(new KeyValuePair<string, string>(line.lineMoreInfo._4.title, line.lineMoreInfo._4.value));
                            if (line.lineMoreInfo._5 != null) hdReportLines.Add(new KeyValuePair<string, string>(line.lineMoreInfo._5.title, line.lineMoreInfo._5.value));
                            if (line.lineMoreInfo._6 != null) hdReportLines.Add(new KeyValuePair<string, string>(line.lineMoreInfo._6.title, line.lineMoreInfo._6.value));
                            if (line.lineMoreInfo._7 != null) hdReportLines.Add(new KeyValuePair<string, string>(line.lineMoreInfo._7.title, line.lineMoreInfo._7.value));
                            if (line.lineMoreInfo._8 != null) hdReportLines.Add(new KeyValuePair<string, string>(line.lineMoreInfo._8.title, line.lineMoreInfo._8.value));
                            if (line.lineMoreInfo._9 != null) hdReportLines.Add(new KeyValuePair<string, string>(line.lineMoreInfo._9.title, line.lineMoreInfo._9.value));
                            if (line.lineMoreInfo._10 != null) hdReportLines.Add(new KeyValuePair<string, string>(line.lineMoreInfo._10.title, line.lineMoreInfo._10.value));
                            if (line.lineMoreInfo._11 != null) hdReportLines.Add(new KeyValuePair<string, string>(line.lineMoreInfo._11.title, line.lineMoreInfo._11.value));
                            if (line.lineMoreInfo._12 != null) hdReportLines.Add(new KeyValuePair<string, string>(line.lineMoreInfo._12.title, line.lineMoreInfo._12.value));
                            if (line.lineMoreInfo._13 != null) hdReportLines.Add(new KeyValuePair<string, string>(line.lineMoreInfo._13.title, line.lineMoreInfo._13.value));
                            if (line.lineMoreInfo._14 != null) hdReportLines.Add(new KeyValuePair<string, string>(line.lineMoreInfo._14.title, line.lineMoreInfo._14.value));
                            if (line.lineMoreInfo._15 != null) hdReportLines.Add(new KeyValuePair<string, string>(line.lineMoreInfo._15.title, line.lineMoreInfo._15.value));
                            if (line.lineMoreInfo._16 != null) hdReportLines.Add(new KeyValuePair<string, string>(line.lineMoreInfo._16.title, line.lineMoreInfo._16.value));


                            var lineParams = hdReportLinesToMysqlParameters(hdReportLines);
                            List<MySqlParameter> _params = new List<MySqlParameter>();
                            _params.AddRange(headerParams);
                            _params.AddRange(lineParams);

                            // One insert per line. The header parameters are repeated in each
                            // line's list.
                            InsertCRHZDetailHlaseni(_params, dbHelper);
                        }
                        // The errors are stored after every line of the document.
                        if (res.errors.Count > 0)
                        {
                            foreach (HDDetailErrorLine item in res.errors)
                            {
                                DAO.ReportDetailsDAO rd = new DAO.ReportDetailsDAO();
                                rd.InsertDeleteCRHZDetailHlaseniError(item, res.reportId);
                            }
                        }

                    } //if Doklad o premiestnení
                }
                catch (Exception ex)
                { 
                    // The full exception text goes into the message, so the stack trace is kept in
                    // the log.
                    LogMessage.Instance.SaveLogMessage("Error", "SyncCRHZ_HD_DetailHlaseni ended with error: " +ex.ToString(), ex.Message);
                }

            }//foreach report

            // The current farm code is added without the empty check used in the first pass, so
            // the cleanup always covers the logged-in farm.
            if (!farmCodes.Contains(DAO.AppDataDAO.Instance.farmCode))
                farmCodes.Add(DAO.AppDataDAO.Instance.farmCode);
            // The cleanup runs once, after both passes, even when some reports failed to store.
            deleteOldHDReports(farmCodes);
        }


    }
}
