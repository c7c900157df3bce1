/*
 * Copies livestock report data from the web API into local MySQL tables. The three header-sync
 * methods fetch report headers for a farm, insert the ones not yet in reportheader, and hand
 * changed ones to ReportHeaderDAO. The static helpers write per-line detail rows for pigs and
 * sheep, or update one status column on a detail or header row. Detail rows are keyed by reportId
 * plus riadok, and each insert helper runs the same count, delete and insert sequence on one
 * caller-built parameter list, so an existing row is replaced rather than duplicated. The sync
 * methods return the ids they handled and each increments the shared _zoznamHlaseniThread counter
 * when it finishes.
 */
using MySql.Data.MySqlClient;
using System.Data;
using System;
using System.Linq;
using winreg.Helpers;
using winreg.Helpers.ApiModel;
using winreg.Helpers.DAO;
using System.Collections.Generic;

namespace winreg.Helpers
{
    partial class SyncHelper
    {
        private static void InsertCRHZoSDetailHlaseni(List<MySqlParameter> insertParams, DbHelper dbHelper)
        {
            // Stays null when no row with this key existed. Otherwise it holds the delete's
            // affected-row count, which the insert gate below checks.
            int? delInt = null;

            // Kontrola, ci uz tento detail existuje v db
            string detailExists = dbHelper.ExecuteScalar("SELECT count(*) from pig_reportdetail where reportId = @reportId and riadok = @riadok", CommandType.Text, insertParams.ToArray()).ToString();
            // The count is compared as text, so only an exact "0" counts as absent. "1" or any
            // higher count leads to the delete.
            if (detailExists != "0")
            {
                // AND binds tighter than OR, so this removes the row with the same reportId and
                // riadok. It also removes every pig detail row whose stored datum is before
                // 2024-07-01, in any report. Example: inserting for reportId 9 while a row of
                // reportId 5 is dated 2024-06-15 deletes that row too. These date-based deletions
                // only happen when a row with the current key already existed, because the count
                // above gates the delete.
                delInt = dbHelper.ExecuteNonQuery("delete from pig_reportdetail where reportId = @reportId and riadok = @riadok or datum < '2024-07-01'", CommandType.Text, insertParams.ToArray());
            }

            // Priradit 1.7.2024 ak je udalost 17, 76 alebo 77
            var dateDet = new DateTime();
            // Find returns null when no parameter is named @datum, and reading Value would then
            // throw. The caller has to supply @datum, even when its value is null.
            object date = insertParams.Find(f => f.ParameterName == "@datum").Value;
            // dateDet starts at DateTime.MinValue. It keeps that value when @datum is null, or
            // when its text does not parse; DBNull, for example, turns into an empty string. A
            // date left at MinValue fails the cut-off below unless the event override replaces it.
            if (date != null)
            {
                // TryParse uses the current culture, so a text date parses only when it matches
                // that culture's formats. On failure it sets dateDet to MinValue, and the bool
                // result is not checked.
                DateTime.TryParse(date.ToString(), out dateDet);
            }

            // The event value is compared as text, so an int 17 and a string "17" both match. For
            // events 17, 76 and 77 the date is forced to 2024-07-01, whatever @datum held.
            object udalostObject = insertParams.Find(f => f.ParameterName == "@udalost").Value;
            // A null or empty event value skips the override and leaves the parsed date as it is.
            if(udalostObject != null && !string.IsNullOrEmpty(udalostObject.ToString()))
            {
                // Example: udalost "76" with @datum "2023-03-10" ends at 2024-07-01 and passes the
                // cut-off. udalost "12" with the same date keeps 2023-03-10 and is not inserted.
                if (udalostObject.ToString() == "17" || udalostObject.ToString() == "76" || udalostObject.ToString() == "77")
                {
                    dateDet = new DateTime(2024, 7, 1);
                }
            }
            (insertParams.Find(f => f.ParameterName == "@datum")).Value = dateDet;

            // By this point the chosen date has been written back into the @datum parameter, so
            // the INSERT stores the overridden value. The insert needs two things. First, the key
            // must have been absent (delInt null), or the delete must have removed at least one
            // row; a found row that the delete left in place gets no second copy. Second, the date
            // must be on or after 2024-07-01. Example: parsed 2024-06-30 with event 5 is skipped,
            // and no log entry is written.
            if ((delInt == null || delInt > 0) && dateDet >= new DateTime(2024, 7, 1))
            {
                // Parameter names differ from column names in several places: @regNrExport fills
                // exportFarmCode, @pocetOs fills pocetOsipanych, @krajinaKod fills kodKrajiny,
                // @katOS and @katOS2 fill the two category columns, and @nrOfLine fills nrOfLines.
                // exportFarmName is always stored as an empty string literal.
                string query = @"INSERT INTO pig_reportdetail(
                                                id,
                                                reportId,
                                                createDate,
                                                info,
                                                farmCode,
                                                farmName,
                                                exportFarmCode,
                                                exportFarmName,
                                                pageNr,
                                                lineNr,
                                                pocetOsipanych,
                                                riadok,
                                                identifikacnyKod,
                                                udalost,
                                                datum,
                                                stat,
                                                kodKrajiny,
                                                kategoriaOs,
                                                kategoriaOs2,
                                                nrOfLines,
                                                farmToCode,
                                                farmToName,
                                                deletion,
                                                StatusCode
                                            ) VALUES (
                                                @id,
                                                @reportId,
                                                @createDate,
                                                @info,
                                                @farmCode,
                                                @farmName,
                                                @regNrExport,
                                                '',
                                                @pageNr,
                                                @lineNr,
                                                @pocetOs,
                                                @riadok,
                                                @identifikacnyKod,
                                                @udalost,
                                                @datum,
                                                @stat,
                                                @krajinaKod,
                                                @katOS,
                                                @katOS2,
                                                @nrOfLine,
                                                @farmToCode,
                                                @farmToName,
                                                @deletion,
                                                @StatusCode
                                                )";

                // Only the insert is guarded. An exception here is logged as Error and swallowed,
                // so the caller cannot tell that the row was not stored.
                try
                {
                    long rowId = dbHelper.ExecuteNonQueryInsert(query, CommandType.Text, insertParams.ToArray());

                    // The message labels insertParams[1] as the page and insertParams[0] as the
                    // id. It is only accurate when the caller adds those two parameters first. A
                    // null Value gives a null string, which concatenates as empty text.
                    LogMessage.Instance.SaveLogMessage("Info", "InsertCRHZOsDetailHlaseni page: " + insertParams[1].Value?.ToString() + " and id: " + insertParams[0].Value?.ToString() + " inserted to db", null);
                }
                catch(Exception ex)
                {
                    // Uses the same positional labels. The exception message goes into the
                    // separate detail argument, not the text.
                    LogMessage.Instance.SaveLogMessage("Error", "InsertCRHZOsDetailHlaseni page: " + insertParams[1].Value?.ToString() + " and id: " + insertParams[0].Value?.ToString() , ex.Message);
                }
            }
        }

        private static void UpdateCRHZoSDetailHlaseni(List<MySqlParameter> updateParams, DbHelper dbHelper)
        {
            try
            {
                string detailExists = dbHelper.ExecuteScalar("SELECT count(*) from pig_reportdetail where reportId = @reportId and riadok = @riadok", CommandType.Text, updateParams.ToArray()).ToString();
                // Any count other than the text "0" leads to the update; a count above one updates
                // every matching row.
                if (detailExists != "0")
                {
                    dbHelper.ExecuteNonQuery("update pig_reportdetail set StatusCode=@StatusCode where reportId = @reportId and riadok = @riadok", CommandType.Text, updateParams.ToArray());
                }
            }
            catch (Exception ex)
            {
                // Same positional convention as the inserts: element 1 is reported as the page and
                // element 0 as the id.
                LogMessage.Instance.SaveLogMessage("Error", "UpdateCRHZoSDetailHlaseni page: " + updateParams[1].Value?.ToString() + " and id: " + updateParams[0].Value?.ToString(), ex.Message);
            }
        }

        private static void InsertCRHZOvDetailHlaseni(List<MySqlParameter> insertParams, DbHelper dbHelper)
        {
            // Null means the key was new; otherwise it holds the number of rows the delete
            // removed.
            int? delInt = null;

            // Kontrola, ci je unikatny
            string detailExists = dbHelper.ExecuteScalar("SELECT count(*) from sheep_reportdetail where reportId = @reportId and riadok = @riadok", CommandType.Text, insertParams.ToArray()).ToString();
            // A text comparison as in the pig helper: only "0" skips the delete.
            if (detailExists != "0")
            {
                // Unlike the pig delete, this has no extra date condition, so it touches only rows
                // of this reportId and riadok.
                delInt = dbHelper.ExecuteNonQuery("delete from sheep_reportdetail where reportId = @reportId and riadok = @riadok", CommandType.Text, insertParams.ToArray());
            }
            // Inserts when the key was new, or when the delete removed something. If a row existed
            // but nothing was deleted, the insert is skipped without a log entry.
            if(delInt == null || delInt > 0)
            {
                // The columns 1pl to 4pl start with a digit and are filled by parameters @1pl to
                // @4pl. Every parameter named here must exist in the caller's list.
                string query = @"INSERT INTO sheep_reportdetail(
                                                id,
                                                reportId,
                                                createDate,
                                                info,
                                                farmCode,
                                                farmName,
                                                farmToCode,
                                                farmToName,
                                                pageNr,
                                                lineNr,
                                                riadok,
                                                cislo,
                                                udalost,
                                                datum,
                                                statM,
                                                cisloM,
                                                stat0,
                                                cislo0,
                                                1pl,
                                                2pl,
                                                3pl,
                                                4pl,
                                                krv,
                                                datumUhynu,
                                                deletion
                                            ) VALUES (
                                                @id,
                                                @reportId,
                                                @createDate,
                                                @info,
                                                @farmCode,
                                                @farmName,
                                                @farmToCode,
                                                @farmToName,
                                                @pageNr,
                                                @lineNr,
                                                @riadok,
                                                @cislo,
                                                @udalost,
                                                @datum,
                                                @statM,
                                                @cisloM,
                                                @stat0,
                                                @cislo0,
                                                @1pl,
                                                @2pl,
                                                @3pl,
                                                @4pl,
                                                @krv,
                                                @datumUhynu,
                                                @deletion
                                                )";
                // Errors from the insert are logged as Error with the same page and id labels,
                // then swallowed.
                try
                {
                    long rowId = dbHelper.ExecuteNonQueryInsert(query, CommandType.Text, insertParams.ToArray());

                    // The message reads the page from insertParams[1] and the id from
                    // insertParams[0], so it depends on the order the caller built the list in.
                    LogMessage.Instance.SaveLogMessage("Info", "InsertCRHZOvDetailHlaseni page: " + insertParams[1].Value?.ToString() + " and id: " + insertParams[0].Value?.ToString() + " inserted to db", null);
                }
                catch (Exception ex)
                {
                    LogMessage.Instance.SaveLogMessage("Error", "InsertCRHZOvDetailHlaseni page: " + insertParams[1].Value?.ToString() + " and id: " + insertParams[0].Value?.ToString(), ex.Message);
                }
            }
        }

        private static void UpdateCRHZHeaderHlaseni(List<MySqlParameter> updateParams, DbHelper dbHelper)
        {
            try
            {
                // The header key column id is matched against @reportId, not @id, so this list is
                // named like the detail lists rather than like the header sync lists below.
                string headerExists = dbHelper.ExecuteScalar("SELECT count(*) from reportheader where id = @reportId", CommandType.Text, updateParams.ToArray()).ToString();
                // Only the text "0" skips the update; otherwise every row with that id gets the
                // new state.
                if (headerExists != "0")
                {
                    dbHelper.ExecuteNonQuery("update reportheader set reportState=@reportState where id = @reportId", CommandType.Text, updateParams.ToArray());
                }
            }
            catch (Exception ex)
            {
                LogMessage.Instance.SaveLogMessage("Error", "UpdateCRHZHeaderHlaseni ", ex.Message);
            }
        }

        /// <summary>
        /// Asks the API for the headers of FarmCode and reportType with dateTo. It keeps those
        /// whose reportDate is on or after dateTo, then inserts each one into reportheader or
        /// refreshes it. It returns the id of every header it attempted, including ones whose
        /// database work failed. Errors for a single header are logged and the loop moves on. An
        /// exception from the API call, or a null response, is not caught here.
        /// </summary>
        private List<string> SyncCRHZZoznamHlaseniToDate(DbHelper dbHelper, ApiHelper apiHelper, string FarmCode, string reportType, DateTime dateTo)
        {
            // Returns log lines 
            List<string> logData = new List<string>();
            // One DAO instance serves every update in the loop.
            ReportHeaderDAO reportheaderDAO = new ReportHeaderDAO();
            List<FarmerXmlReportDetail> farmerXmlList_hlasenie = new List<FarmerXmlReportDetail>();
            // .data is read straight from the API result. A null or empty list means no loop work,
            // but the counter below is still incremented.
            List<FarmerXmlReportDetail> hlaseniaFromWeb = apiHelper.GetAllFarmerXmlReportsToDate(FarmCode, reportType, dateTo).data;
            // The logged total counts headers before the date filter, so it can be higher than the
            // number actually processed.
            LogMessage.Instance.SaveLogMessage("Info", "SyncCRHZZoznamHlaseni: Celkovy pocet header hlaseni: " + (hlaseniaFromWeb != null ? hlaseniaFromWeb.Count() : 0).ToString(), null);
            // Copies the fetched headers into the working list only when there is at least one.
            if (hlaseniaFromWeb != null && hlaseniaFromWeb.Count > 0)
            {
                farmerXmlList_hlasenie.AddRange(hlaseniaFromWeb);
            }

            if (farmerXmlList_hlasenie != null && farmerXmlList_hlasenie.Count > 0)
            {
                // Headers are handled one at a time in API order, each with its own database round
                // trips.
                foreach (FarmerXmlReportDetail hlasenie in farmerXmlList_hlasenie) // postupne prejde kazde hlasenie
                {
                    // Headers with no reportDate are skipped, as are those dated before dateTo;
                    // the comparison includes the time of day. Example: with dateTo 2024-07-01
                    // 00:00, a header dated 2024-06-30 23:00 is skipped, and one dated 2024-07-01
                    // 00:00 is kept.
                    if (hlasenie.reportDate.HasValue
                        && hlasenie.reportDate.Value >= dateTo) // spracuj iba tie hlasenia, ktore maju datum vacsi alebo rovny ako vybrany datum
                    {
                        // The try wraps one header, so a failure is logged and the next header is
                        // still processed.
                        try
                        {
                            // The id is added before any database work, so the returned list also
                            // holds headers whose insert or update later failed.
                            logData.Add(hlasenie.id.ToString());
                            LogMessage.Instance.SaveLogMessage("Info", "SyncCRHZZoznamHlaseni: Spracovavam header hlasenia id: " + hlasenie.id.ToString(), null);
                            #region vloz do DB

                            // One parameter list is shared by the existence check, the insert, the
                            // difference query and the DAO update. reportNotices are joined with
                            // commas into a single text value; for example, notices "A" and "B"
                            // become "A,B".
                            List<MySqlParameter> insertHeaderParams = new List<MySqlParameter>
                            {
                                new MySqlParameter("@id", hlasenie.id),
                                new MySqlParameter("@reportCode", hlasenie.reportCode),
                                new MySqlParameter("@farmFromCode", hlasenie.farmFromCode),
                                new MySqlParameter("@farmToCode", hlasenie.farmToCode),
                                new MySqlParameter("@farmName", hlasenie.farmName),
                                new MySqlParameter("@farmToName", hlasenie.farmToName),
                                new MySqlParameter("@speciesCode", hlasenie.speciesCode),
                                new MySqlParameter("@reportDate", hlasenie.reportDate),
                                new MySqlParameter("@reportState", hlasenie.reportState),
                                new MySqlParameter("@reportType", hlasenie.reportType),
                                new MySqlParameter("@speciesShortName", hlasenie.speciesShortName),
                                new MySqlParameter("@hasError", hlasenie.hasError),
                                new MySqlParameter("@createDate", hlasenie.createDate),
                                new MySqlParameter("@farmCode", hlasenie.farmCode),
                                new MySqlParameter("@speciesName", hlasenie.speciesName),
                                new MySqlParameter("@reportNotices", string.Join(",", hlasenie.reportNotices))
                            };

                            // A header counts as already present only when both id and reportCode
                            // match. The result is compared as text, so only "0" leads to an
                            // insert.
                            string existsHeader = dbHelper.ExecuteScalar("SELECT count(*) from reportHeader where id = @id and reportCode = @reportCode", CommandType.Text, insertHeaderParams.ToArray()).ToString();
                            if (existsHeader == "0")
                            {
                                string query = @"INSERT INTO reportheader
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

                                // The insert's return value is not read, and no success message is
                                // logged for new headers.
                                dbHelper.ExecuteNonQueryInsert(query, CommandType.Text, insertHeaderParams.ToArray());
                            }
                            else
                            {
                                // najst ID-cka a update ak je nieco ine
                                LogMessage.Instance.SaveLogMessage("Info", "Header hlasenia s id: " + hlasenie.id.ToString() + " a report code: " + hlasenie.reportCode.ToString() + " uz existuje", null);
                                // Counts rows with this id where at least one compared column
                                // differs. createDate, farmToCode, speciesName and reportNotices
                                // are not compared, so a change in only those leaves the stored
                                // header unchanged. Under SQL rules, <> against NULL is never
                                // true, so a value changing to or from NULL does not count as a
                                // difference.
                                string existwithsameinfo_header = dbHelper.ExecuteScalar(@"SELECT count(id) 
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
                                                                        farmCode <> @farmCode)", CommandType.Text, insertHeaderParams.ToArray()).ToString();

                                // Updates only when exactly one differing row is found. "0" means
                                // nothing changed, and a count above one, from several rows
                                // sharing this id, is also skipped.
                                if (existwithsameinfo_header == "1")
                                {
                                    LogMessage.Instance.SaveLogMessage("Info", "Updatujem Hlasenie header id: " + hlasenie.id.ToString(), null);
                                    // The DAO receives the whole parameter list, including the
                                    // columns that the difference query ignores.
                                    reportheaderDAO.updateCrhzHlasenieById(insertHeaderParams);
                                }
                            }
                            #endregion
                        }

                        catch (Exception ex)
                        {
                            // Failures are logged at Info level with the header id and the
                            // exception message; the header is simply left out of the database.
                            LogMessage.Instance.SaveLogMessage("Info", "Nepodarilo sa nahrat header hlasenia do db: " + hlasenie.id.ToString(), ex.Message);
                        }
                    }

                }
            }
            // Runs once the method reaches its end, whether or not anything was fetched or stored.
            // An exception before this point, for example from the API call, skips the increment.
            _zoznamHlaseniThread++;
            return logData;
        }

        /// <summary>
        /// Follows the same flow as the overload above. The differences are that species is also
        /// sent to the API, and a progress message for that species is shown before the download.
        /// </summary>
        private List<string> SyncCRHZZoznamHlaseniToDate(DbHelper dbHelper, ApiHelper apiHelper, string FarmCode, string species, string reportType, DateTime dateTo)
        {
            // The progress text is set once before fetching and is not changed per header in this
            // method.
            Utils.setReportProgressBarText("Sťahujem hlavičku hlásení.", species);
            // Returns log lines 
            List<string> logData = new List<string>();
            ReportHeaderDAO reportheaderDAO = new ReportHeaderDAO();
            List<FarmerXmlReportDetail> farmerXmlList_hlasenie = new List<FarmerXmlReportDetail>();
            // The only request difference from the first overload is the extra species argument.
            List<FarmerXmlReportDetail> hlaseniaFromWeb = apiHelper.GetAllFarmerXmlReportsToDate(FarmCode, species, reportType, dateTo).data;
            // As above, this total is counted before the date filter.
            LogMessage.Instance.SaveLogMessage("Info", "SyncCRHZZoznamHlaseni: Celkovy pocet header hlaseni: " + (hlaseniaFromWeb != null ? hlaseniaFromWeb.Count() : 0).ToString(), null);
            if (hlaseniaFromWeb != null && hlaseniaFromWeb.Count > 0)
            {
                farmerXmlList_hlasenie.AddRange(hlaseniaFromWeb);
            }

            if (farmerXmlList_hlasenie != null && farmerXmlList_hlasenie.Count > 0)
            {
                foreach (FarmerXmlReportDetail hlasenie in farmerXmlList_hlasenie) // postupne prejde kazde hlasenie
                {
                    // Same gate as before: a header with no reportDate, or with a date earlier
                    // than dateTo, is skipped.
                    if (hlasenie.reportDate.HasValue
                        && hlasenie.reportDate.Value >= dateTo) // spracuj iba tie hlasenia, ktore maju datum vacsi alebo rovny ako vybrany datum
                    {
                        // One header per try; a failure is logged and the loop continues with the
                        // next one.
                        try
                        {
                            // Recorded before the database work, so failed headers still appear in
                            // the returned list.
                            logData.Add(hlasenie.id.ToString());
                            LogMessage.Instance.SaveLogMessage("Info", "SyncCRHZZoznamHlaseni: Spracovavam header hlasenia id: " + hlasenie.id.ToString(), null);
                            #region vloz do DB

                            // Same shared parameter list and comma-joined notices as in the first
                            // overload.
                            List<MySqlParameter> insertHeaderParams = new List<MySqlParameter>
                            {
                                new MySqlParameter("@id", hlasenie.id),
                                new MySqlParameter("@reportCode", hlasenie.reportCode),
                                new MySqlParameter("@farmFromCode", hlasenie.farmFromCode),
                                new MySqlParameter("@farmToCode", hlasenie.farmToCode),
                                new MySqlParameter("@farmName", hlasenie.farmName),
                                new MySqlParameter("@farmToName", hlasenie.farmToName),
                                new MySqlParameter("@speciesCode", hlasenie.speciesCode),
                                new MySqlParameter("@reportDate", hlasenie.reportDate),
                                new MySqlParameter("@reportState", hlasenie.reportState),
                                new MySqlParameter("@reportType", hlasenie.reportType),
                                new MySqlParameter("@speciesShortName", hlasenie.speciesShortName),
                                new MySqlParameter("@hasError", hlasenie.hasError),
                                new MySqlParameter("@createDate", hlasenie.createDate),
                                new MySqlParameter("@farmCode", hlasenie.farmCode),
                                new MySqlParameter("@speciesName", hlasenie.speciesName),
                                new MySqlParameter("@reportNotices", string.Join(",", hlasenie.reportNotices))
                            };

                            // Existence is again keyed on id plus reportCode, and only the text
                            // "0" triggers the insert.
                            string existsHeader = dbHelper.ExecuteScalar("SELECT count(*) from reportHeader where id = @id and reportCode = @reportCode", CommandType.Text, insertHeaderParams.ToArray()).ToString();
                            if (existsHeader == "0")
                            {
                                string query = @"INSERT INTO reportheader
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

                                dbHelper.ExecuteNonQueryInsert(query, CommandType.Text, insertHeaderParams.ToArray());
                            }
                            else
                            {
                                // najst ID-cka a update ak je nieco ine
                                LogMessage.Instance.SaveLogMessage("Info", "Header hlasenia s id: " + hlasenie.id.ToString() + " a report code: " + hlasenie.reportCode.ToString() + " uz existuje", null);
                                // Compares the same columns as the first overload, so a change
                                // only in createDate, farmToCode, speciesName or reportNotices
                                // does not cause an update.
                                string existwithsameinfo_header = dbHelper.ExecuteScalar(@"SELECT count(id) 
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
                                                                        farmCode <> @farmCode)", CommandType.Text, insertHeaderParams.ToArray()).ToString();

                                // Exactly one differing row is required; zero rows or several rows
                                // sharing the id lead to no update.
                                if (existwithsameinfo_header == "1")
                                {
                                    LogMessage.Instance.SaveLogMessage("Info", "Updatujem Hlasenie header id: " + hlasenie.id.ToString(), null);
                                    reportheaderDAO.updateCrhzHlasenieById(insertHeaderParams);
                                }
                            }
                            #endregion
                        }

                        catch (Exception ex)
                        {
                            // Logged at Info level; processing goes on with the next header.
                            LogMessage.Instance.SaveLogMessage("Info", "Nepodarilo sa nahrat header hlasenia do db: " + hlasenie.id.ToString(), ex.Message);
                        }
                    }

                }
            }
            // The same shared counter bump as in the other sync methods, skipped only if an
            // exception escapes earlier.
            _zoznamHlaseniThread++;
            return logData;
        }

        /// <summary>
        /// Full sync with no date limit. It passes null where the other overloads pass dateTo, and
        /// it processes every fetched header that has any reportDate. Insert, comparison, update
        /// and the returned id list work exactly as in the dated overloads.
        /// </summary>
        private List<string> SyncAllCRHZZoznamHlaseni(DbHelper dbHelper, ApiHelper apiHelper, string FarmCode, string species, string reportType)
        {
            // Returns log lines 
            List<string> logData = new List<string>();
            ReportHeaderDAO reportheaderDAO = new ReportHeaderDAO();
            List<FarmerXmlReportDetail> farmerXmlList_hlasenie = new List<FarmerXmlReportDetail>();
            // The date argument is null here; whatever range the API returns is accepted without a
            // lower bound in this method.
            List<FarmerXmlReportDetail> hlaseniaFromWeb = apiHelper.GetAllFarmerXmlReportsToDate(FarmCode, species, reportType, null).data;
            LogMessage.Instance.SaveLogMessage("Info", "SyncCRHZZoznamHlaseni: Celkovy pocet header hlaseni: " + (hlaseniaFromWeb != null ? hlaseniaFromWeb.Count() : 0).ToString(), null);
            if (hlaseniaFromWeb != null && hlaseniaFromWeb.Count > 0)
            {
                farmerXmlList_hlasenie.AddRange(hlaseniaFromWeb);
            }

            if (farmerXmlList_hlasenie != null && farmerXmlList_hlasenie.Count > 0)
            {
                foreach (FarmerXmlReportDetail hlasenie in farmerXmlList_hlasenie) // postupne prejde kazde hlasenie
                {
                    // Only headers without a reportDate are skipped; there is no date cut-off as
                    // in the dated versions.
                    if (hlasenie.reportDate != null)
                    {
                        try
                        {
                            // Added before the database work, so failed headers are listed too.
                            logData.Add(hlasenie.id.ToString());
                            LogMessage.Instance.SaveLogMessage("Info", "SyncCRHZZoznamHlaseni: Spracovavam header hlasenia id: " + hlasenie.id.ToString(), null);
                            #region vloz do DB

                            List<MySqlParameter> insertHeaderParams = new List<MySqlParameter>
                            {
                                new MySqlParameter("@id", hlasenie.id),
                                new MySqlParameter("@reportCode", hlasenie.reportCode),
                                new MySqlParameter("@farmFromCode", hlasenie.farmFromCode),
                                new MySqlParameter("@farmToCode", hlasenie.farmToCode),
                                new MySqlParameter("@farmName", hlasenie.farmName),
                                new MySqlParameter("@farmToName", hlasenie.farmToName),
                                new MySqlParameter("@speciesCode", hlasenie.speciesCode),
                                new MySqlParameter("@reportDate", hlasenie.reportDate),
                                new MySqlParameter("@reportState", hlasenie.reportState),
                                new MySqlParameter("@reportType", hlasenie.reportType),
                                new MySqlParameter("@speciesShortName", hlasenie.speciesShortName),
                                new MySqlParameter("@hasError", hlasenie.hasError),
                                new MySqlParameter("@createDate", hlasenie.createDate),
                                new MySqlParameter("@farmCode", hlasenie.farmCode),
                                new MySqlParameter("@speciesName", hlasenie.speciesName),
                                new MySqlParameter("@reportNotices", string.Join(",", hlasenie.reportNotices))
                            };

                            // Same id plus reportCode existence check; only the text "0" leads to
                            // an insert.
                            string existsHeader = dbHelper.ExecuteScalar("SELECT count(*) from reportHeader where id = @id and reportCode = @reportCode", CommandType.Text, insertHeaderParams.ToArray()).ToString();
                            if (existsHeader == "0")
                            {
                                string query = @"INSERT INTO reportheader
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

                                dbHelper.ExecuteNonQueryInsert(query, CommandType.Text, insertHeaderParams.ToArray());
                            }
                            else
                            {
                                // najst ID-cka a update ak je nieco ine
                                LogMessage.Instance.SaveLogMessage("Info", "Header hlasenia s id: " + hlasenie.id.ToString() + " a report code: " + hlasenie.reportCode.ToString() + " uz existuje", null);
                                // Same difference query: the uncompared columns and NULL values
                                // never count as changes.
                                string existwithsameinfo_header = dbHelper.ExecuteScalar(@"SELECT count(id) 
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
                                                                        farmCode <> @farmCode)", CommandType.Text, insertHeaderParams.ToArray()).ToString();

                                // Updates only when exactly one differing row exists.
                                if (existwithsameinfo_header == "1")
                                {
                                    LogMessage.Instance.SaveLogMessage("Info", "Updatujem Hlasenie header id: " + hlasenie.id.ToString(), null);
                                    reportheaderDAO.updateCrhzHlasenieById(insertHeaderParams);
                                }
                            }
                            #endregion
                        }

                        catch (Exception ex)
                        {
                            // Logged at Info level with the header id; the loop continues.
                            LogMessage.Instance.SaveLogMessage("Info", "Nepodarilo sa nahrat header hlasenia do db: " + hlasenie.id.ToString(), ex.Message);
                        }
                    }

                }
            }
            // The increment happens even when the API returned no headers.
            _zoznamHlaseniThread++;
            return logData;
        }
    }

}
