/*
 * Fetches the detail of a single OS report from the API by its header id and writes each reported
 * line, its derived status code and the report's errors to the database. The response goes from
 * apiHelper.GetOsipDetailReport into a one-item list. Each of its lines becomes a list of
 * key-value pairs, then MySQL parameters via osReportLinesToMysqlParameters, and is stored through
 * UpdateCRHZoSDetailHlaseni and UpdateCRHZHeaderHlaseni. The only shared state touched is the
 * progress bar text on AppDataDAO.Instance. Any exception while storing is logged and not
 * rethrown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using winreg.Helpers.DAO;
using winreg.Helpers;
using Windows.System;
using Newtonsoft.Json;
using winreg.Helpers.ApiModel;
using MySql.Data.MySqlClient;

namespace winreg.Helpers
{
    internal partial class SyncHelper
    {
        #region Update CRHZ Detaily Hlasenia OS

        /// <summary>
        /// Updatne detail daneho hlasenia
        /// </summary>
        private static void UpdateCRHZ_OS_DetailHlaseni(DbHelper dbHelper, ApiHelper apiHelper, int headerId)
        {
            LogMessage.Instance.SaveLogMessage("Info", "SyncCRHZDetailHlaseni", null);

            // Only one fetch is made below, so this list holds zero or one response and the loop
            // that follows runs at most once.
            var _responses = new List<OsipDetailReport>();

            // Spracuj detaily 
            LogMessage.Instance.SaveLogMessage("Info", "Spracovavam Detail OS Hlasenia: " + headerId, null);

            OsipDetailReport _response = apiHelper.GetOsipDetailReport(headerId.ToString(), 0);

            if (_response != null)
            {
                // Shows the report's creation month and year in month-year form, or a single space
                // when createDate is null.
                AppDataDAO.Instance.crhzReportOSProgressBar.progressBarText = "Spracovávam detaily hlásení " + (_response.createDate?.ToString("MM-yyyy") ?? " ");

                // The report id is overwritten with the requested header id so that the @reportId
                // parameter used in both updates matches the header being synced.
                _response.reportId = headerId;
                _responses.Add(_response);
            }

            foreach (var response in _responses)
            {
                try
                {

                    // These header parameters are built once per response and reused for every
                    // line's detail update and header update. A null reportState is sent as
                    // DBNull.Value.
                    var headerIdListParam = new List<MySqlParameter>() {
                                new MySqlParameter("@reportId", response.reportId),
                                new MySqlParameter("@reportState", response.reportState.HasValue? response.reportState.Value : DBNull.Value)
                            };

                    // A response without lines stores nothing, including its errors, because the
                    // error loop sits inside this block. If lines is null, the exception is caught
                    // and logged below.
                    if (response.lines.Count > 0)
                    {
                        //vypisat vsetky odoslane vety pre report s id

                        foreach (var line in response.lines)
                        {
                            // The list always has 19 entries: page, line number and 17 titled
                            // values. Entries _0 to _5 are read directly. Any null entry from _6
                            // to _16 becomes a pair with empty key and value, so several pairs can
                            // share the empty key.
                            var _lineList = new List<KeyValuePair<string, string>>
                                {
                                    new KeyValuePair<string, string>("pageNr", line.pageNr.ToString()),
                                    new KeyValuePair<string, string>("lineNr", line.lineNr.ToString()),
                                    new KeyValuePair<string, string>(line.lineMoreInfo._0.title, line.lineMoreInfo._0.value),
                                    new KeyValuePair<string, string>(line.lineMoreInfo._1.title, line.lineMoreInfo._1.value),
                                    new KeyValuePair<string, string>(line.lineMoreInfo._2.title, line.lineMoreInfo._2.value),
                                    new KeyValuePair<string, string>(line.lineMoreInfo._3.title, line.lineMoreInfo._3.value),
                                    new KeyValuePair<string, string>(line.lineMoreInfo._4.title, line.lineMoreInfo._4.value),
                                    new KeyValuePair<string, string>(line.lineMoreInfo._5.title, line.lineMoreInfo._5.value),
                                    new KeyValuePair<string, string>(line.lineMoreInfo._6 == null ? "" : line.lineMoreInfo._6.title, line.lineMoreInfo._6 == null ? "" : line.lineMoreInfo._6.value),
                                    new KeyValuePair<string, string>(line.lineMoreInfo._7 == null ? "" : line.lineMoreInfo._7.title, line.lineMoreInfo._7 == null ? "" : line.lineMoreInfo._7.value),
                                    new KeyValuePair<string, string>(line.lineMoreInfo._8 == null ? "" : line.lineMoreInfo._8.title, line.lineMoreInfo._8 == null ? "" : line.lineMoreInfo._8.value),
                                    new KeyValuePair<string, string>(line.lineMoreInfo._9 == null ? "" : line.lineMoreInfo._9.title, line.lineMoreInfo._9 == null ? "" : line.lineMoreInfo._9.value),
                                    new KeyValuePair<string, string>(line.lineMoreInfo._10 == null ? "" : line.lineMoreInfo._10.title, line.lineMoreInfo._10 == null ? "" : line.lineMoreInfo._10.value),
                                    new KeyValuePair<string, string>(line.lineMoreInfo._11 == null ? "" : line.lineMoreInfo._11.title, line.lineMoreInfo._11 == null ? "" : line.lineMoreInfo._11.value),
                                    new KeyValuePair<string, string>(line.lineMoreInfo._12 == null ? "" : line.lineMoreInfo._12.title, line.lineMoreInfo._12 == null ? "" : line.lineMoreInfo._12.value),
                                    new KeyValuePair<string, string>(line.lineMoreInfo._13 == null ? "" : line.lineMoreInfo._13.title, line.lineMoreInfo._13 == null ? "" : line.lineMoreInfo._13.value),
                                    new KeyValuePair<string, string>(line.lineMoreInfo._14 == null ? "" : line.lineMoreInfo._14.title, line.lineMoreInfo._14 == null ? "" : line.lineMoreInfo._14.value),
                                    new KeyValuePair<string, string>(line.lineMoreInfo._15 == null ? "" : line.lineMoreInfo._15.title, line.lineMoreInfo._15 == null ? "" : line.lineMoreInfo._15.value),
                                    new KeyValuePair<string, string>(line.lineMoreInfo._16 == null ? "" : line.lineMoreInfo._16.title, line.lineMoreInfo._16 == null ? "" : line.lineMoreInfo._16.value),
                                };

                            var detailParams = osReportLinesToMysqlParameters(_lineList);

                            // Default status when neither a line error nor a mapped report state
                            // applies.
                            string _statusCode = "3";  // Sosual odoslane 

                            #region StadoviKody

                            // A line error takes precedence over the report state. It is matched
                            // on both pageNr and lineNr, so an error on the same line number of
                            // another page does not count.
                            if (response.errors != null && response.errors.Count > 0 &&
                                response.errors.Any(e => e.pageNr == line.pageNr && e.lineNr == line.lineNr))
                            {
                                _statusCode = "5"; // ma chybu vo vete 
                            }
                            else
                            {
                                // Maps report states 0 to 6 onto status codes 6, 7, 8, 3, 9, 10
                                // and 11. A null or unlisted state keeps the default 3. For
                                // example, reportState 4 with no error on this line yields 9.
                                switch (response.reportState)
                                {
                                    case 0: // Nekompletne 
                                        _statusCode = "6";
                                        break;
                                    case 1: // Uzatvarane 
                                        _statusCode = "7";
                                        break;
                                    case 2: // Neuzatvorene 
                                        _statusCode = "8";
                                        break;
                                    case 3 : // Uzatvorene, 
                                        _statusCode = "3";
                                        break;
                                    case 4: // Opravovane, 10. Chyby boli opravene a čaká sa na výpočet 
                                        _statusCode = "9";
                                        break;
                                    case 5: // Opravovane, 13 Súbor príjmu bol čiastočne opravený, čaka sa na kontrolu referenčných údajov alebo vrátenie stád na prepočet
                                        _statusCode = "10";
                                        break;
                                    case 6: // Opravovane, 15 Referenčné údaje boli vrátené na kontrolu 
                                        _statusCode = "11";
                                        break;
                                }
                            }

                            #endregion
                            // Takes the value of the pair titled "Riadok". If no pair has that
                            // title, FirstOrDefault returns a default pair and the value is null.
                            var pString = _lineList.FirstOrDefault(x => x.Key == "Riadok").Value;
                            // The animal status is updated by farm code, report id, that value and
                            // the chosen status code, before the report tables are written.
                            PigAnimalsDAO.updateStatusByReportId(response.farmCode, response.reportId, pString, _statusCode);

                            // The detail update gets the header parameters, the line's converted
                            // parameters and @StatusCode together in one list.
                            var allparams = new List<MySqlParameter>();
                            allparams.AddRange(headerIdListParam);
                            allparams.AddRange(detailParams);
                            allparams.Add(new MySqlParameter("@StatusCode", _statusCode));

                            UpdateCRHZoSDetailHlaseni(allparams, dbHelper);
                            // The header update runs once for every line with the same parameters,
                            // so the header is rewritten as many times as there are lines.
                            UpdateCRHZHeaderHlaseni(headerIdListParam, dbHelper);

                        }

                        // Errors are stored only after all lines are processed, using a new
                        // ReportDetailsDAO for each error together with the report id.
                        if (response.errors != null && response.errors.Count > 0)
                        {
                            foreach (var line in response.errors)
                            {
                                ReportDetailsDAO reportDetailDAO = new ReportDetailsDAO();
                                reportDetailDAO.InsertDeleteCRHZDetailHlaseniError(line, response.reportId);
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // A failure anywhere for this response is logged with the full exception text
                    // and message and the method returns normally. Updates already made for
                    // earlier lines stay in place.
                    LogMessage.Instance.SaveLogMessage("Error", "SyncCRHZ_OS_DetailHlaseni ended with error: " + ex.ToString(), ex.Message);
                }



            }
        }

        #endregion


    }
}
