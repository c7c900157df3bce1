/*
 * Turns one parsed report line, given as a list of label/value string pairs, into named MySQL
 * command parameters, and writes a detail row into the reportdetail table. Three converters cover
 * three line layouts: one with breed code/rate pairs and a fixed deletion flag, one with a second
 * origin state and number, four "pl." fields and blood, and one with a pig count, export
 * registration and pig categories. Each converter looks labels up by exact text, passes a missing
 * value through as null and turns date text into a DateTime. InsertCRHZDetailHlaseni takes a
 * finished parameter list, deletes any existing row with the same id and riadok, and then inserts
 * the new row.
 */
using MySql.Data.MySqlClient;
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;

namespace winreg.Helpers
{
    partial class SyncHelper
    {
        /// <summary>
        /// Builds the parameters for a line layout that carries breed code/rate pairs. Each lookup
        /// uses FirstOrDefault, so a missing label yields a default pair whose Value is null, and
        /// the parameter then carries null; a repeated label uses its first occurrence. Only the
        /// two date fields are converted. Null or empty stays null. Any other text must match
        /// dd.MM.yyyy exactly: "05.03.2021" becomes 5 March 2021 at midnight, while "5.3.2021"
        /// throws FormatException.
        /// </summary>
        private List<MySqlParameter> hdReportLinesToMysqlParameters(List<KeyValuePair<string, string>> rows)
        {
            // Labels are compared with ordinal string equality, so case, diacritics and spacing
            // must match the incoming keys exactly.
            var riadok = rows.FirstOrDefault(x => x.Key == "Riadok").Value;
            var pageNr = rows.FirstOrDefault(x => x.Key == "pageNr").Value;
            var lineNr = rows.FirstOrDefault(x => x.Key == "lineNr").Value;
            var cislo = rows.FirstOrDefault(x => x.Key == "Číslo").Value;
            var udalost = rows.FirstOrDefault(x => x.Key == "Udalosť").Value;
            var datum = rows.FirstOrDefault(x => x.Key == "Dátum").Value;
            var statM = rows.FirstOrDefault(x => x.Key == "Štát(M)").Value;
            var cisloM = rows.FirstOrDefault(x => x.Key == "Číslo(M)").Value;
            // These eight labels are full dotted paths rather than short headers, so rows must use
            // exactly these keys or the breed values come through as null.
            var race1Code = rows.FirstOrDefault(x => x.Key == "showReportHD.reportHDLines.race1Code").Value;
            var race1Rate = rows.FirstOrDefault(x => x.Key == "showReportHD.reportHDLines.race1Rate").Value;
            var race2Code = rows.FirstOrDefault(x => x.Key == "showReportHD.reportHDLines.race2Code").Value;
            var race2Rate = rows.FirstOrDefault(x => x.Key == "showReportHD.reportHDLines.race2Rate").Value;
            var race3Code = rows.FirstOrDefault(x => x.Key == "showReportHD.reportHDLines.race3Code").Value;
            var race3Rate = rows.FirstOrDefault(x => x.Key == "showReportHD.reportHDLines.race3Rate").Value;
            var race4Code = rows.FirstOrDefault(x => x.Key == "showReportHD.reportHDLines.race4Code").Value;
            var race4Rate = rows.FirstOrDefault(x => x.Key == "showReportHD.reportHDLines.race4Rate").Value;
            var farbaSrstiKod = rows.FirstOrDefault(x => x.Key == "Kód farby srsti").Value;
            var dojciacaKrava = rows.FirstOrDefault(x => x.Key == "Dojčiaca krava").Value;
            var dojnica = rows.FirstOrDefault(x => x.Key == "Dojnica").Value;
            var datumUhynu = rows.FirstOrDefault(x => x.Key == "Dátum úhynu").Value;

            // The names here match placeholders in the reportdetail insert below. @deletion is
            // always "nie", whatever the input holds.
            List<MySqlParameter> param = new List<MySqlParameter>
        {
            new MySqlParameter("@riadok", riadok),
            new MySqlParameter("@pageNr", pageNr),
            new MySqlParameter("@lineNr", lineNr),
            new MySqlParameter("@cislo",cislo),
            new MySqlParameter("@udalost", udalost),
            new MySqlParameter("@datum", string.IsNullOrEmpty(datum) ? null : DateTime.ParseExact(datum, "dd.MM.yyyy", CultureInfo.InvariantCulture)),
            new MySqlParameter("@statM", statM),
            new MySqlParameter("@cisloM", cisloM),
            new MySqlParameter("@race1Code", race1Code),
            new MySqlParameter("@race1Rate", race1Rate),
            new MySqlParameter("@race2Code", race2Code),
            new MySqlParameter("@race2Rate", race2Rate),
            new MySqlParameter("@race3Code", race3Code),
            new MySqlParameter("@race3Rate", race3Rate),
            new MySqlParameter("@race4Code", race4Code),
            new MySqlParameter("@race4Rate", race4Rate),
            new MySqlParameter("@farbaSrstiKod", farbaSrstiKod),
            new MySqlParameter("@dojciacaKrava", dojciacaKrava),
            new MySqlParameter("@dojnica", dojnica),
            new MySqlParameter("@deletion", "nie"),
            new MySqlParameter("@datumUhynu", string.IsNullOrEmpty(datumUhynu) ? null : DateTime.ParseExact(datumUhynu, "dd.MM.yyyy", CultureInfo.InvariantCulture))
        };

            // The list holds 21 parameters in this fixed order, with @riadok at position 0 and
            // @pageNr at position 1. InsertCRHZDetailHlaseni's log text reads positions 0 and 1 of
            // whatever list it is given.
            return param;
        }

        private static List<MySqlParameter> ovReportLinesToMysqlParameters(List<KeyValuePair<string, string>> rows)
        {
            //KeyValuePair<string, string> = Key - value
            //0-row
            //1 - pageNr
            //2 - lineNr
            //3 - Číslo
            //4 - Udalosť
            //5 - Dátum
            //6 - Štát(M)
            //7 - Číslo(M)
            //8 - Štát(0)
            //9 - Číslo(0)
            //10 - 1.pl.
            //11 - 2.pl.
            //12 - 3.pl.			
            //13 - 4.pl.
            //14 - Krv
            //15 - Dátum úhynu

            var riadok = rows.FirstOrDefault(x => x.Key == "Riadok").Value;
            // A missing label gives null here, not an exception. Only the two date conversions
            // further down can throw, on text that does not match the format.
            var pageNr = rows.FirstOrDefault(x => x.Key == "pageNr").Value;
            var lineNr = rows.FirstOrDefault(x => x.Key == "lineNr").Value;
            var cislo = rows.FirstOrDefault(x => x.Key == "Číslo").Value;
            var udalost = rows.FirstOrDefault(x => x.Key == "Udalosť").Value;
            var datum = rows.FirstOrDefault(x => x.Key == "Dátum").Value;
            var statM = rows.FirstOrDefault(x => x.Key == "Štát(M)").Value;
            var cisloM = rows.FirstOrDefault(x => x.Key == "Číslo(M)").Value;
            var stat0 = rows.FirstOrDefault(x => x.Key == "Štát(0)").Value;
            var cislo0 = rows.FirstOrDefault(x => x.Key == "Číslo(0)").Value;
            // The "pl." labels include their trailing dot, which must be present in the incoming
            // keys.
            var pl1 = rows.FirstOrDefault(x => x.Key == "1.pl.").Value;
            var pl2 = rows.FirstOrDefault(x => x.Key == "2.pl.").Value;
            var pl3 = rows.FirstOrDefault(x => x.Key == "3.pl.").Value;
            var pl4 = rows.FirstOrDefault(x => x.Key == "4.pl.").Value;
            var krv = rows.FirstOrDefault(x => x.Key == "Krv").Value;
            var datumUhynu = rows.FirstOrDefault(x => x.Key == "Dátum úhynu").Value;
                      
            // Returns 16 parameters, with @riadok first and @pageNr second.
            List<MySqlParameter> param = new List<MySqlParameter>
        {
            new MySqlParameter("@riadok", riadok),
            new MySqlParameter("@pageNr", pageNr),
            new MySqlParameter("@lineNr", lineNr),
            new MySqlParameter("@cislo",cislo),
            new MySqlParameter("@udalost", udalost),
            new MySqlParameter("@datum", string.IsNullOrEmpty(datum) ? null : DateTime.ParseExact(datum, "dd.MM.yyyy", CultureInfo.InvariantCulture)),
            new MySqlParameter("@statM", statM),
            new MySqlParameter("@cisloM", cisloM),
            new MySqlParameter("@stat0", stat0),
            new MySqlParameter("@cislo0", cislo0),
            new MySqlParameter("@1pl", pl1),
            new MySqlParameter("@2pl", pl2),
            new MySqlParameter("@3pl", pl3),
            new MySqlParameter("@4pl", pl4),
            new MySqlParameter("@krv", krv),
            new MySqlParameter("@datumUhynu", string.IsNullOrEmpty(datumUhynu) ? null : DateTime.ParseExact(datumUhynu, "dd.MM.yyyy", CultureInfo.InvariantCulture))
        };

            return param;
        }

        /// <summary>
        /// Uses the same label lookup as the other converters, but dates use the compact ddMMyy
        /// format with no separators. For example, "050321" becomes 5 March 2021, with the
        /// two-digit year resolved by the invariant culture's calendar. Text such as "05.03.21"
        /// throws FormatException. The "Kategória ošípaných 2" value can come from either of two
        /// labels.
        /// </summary>
        private static List<MySqlParameter> osReportLinesToMysqlParameters(List<KeyValuePair<string, string>> rows)
        {
            //KeyValuePair<string, string> = Key - value
            //0 - 130-OS
            //1 - pageNr
            //2 - lineNr
            //3 - Štát
            //4  - Identifikačný kód
            //5 - Udalosť
            //6 - Dátum
            //7 - Počet ošípanych
            //8 - Registračné číslo chovu - export
            //9 - Kód krajiny
            //10 - Kategória ošípaných
            //11 - Kategória ošípaných 2 or Nová kategória ošípaných

            var riadok = rows.FirstOrDefault(x => x.Key == "pageNr").Value;
            // The local names in this block are crossed: riadok holds the "pageNr" value, pageNr
            // holds "lineNr", and lineNr holds "Riadok". The parameter list below crosses them
            // back.
            var pageNr = rows.FirstOrDefault(x => x.Key == "lineNr").Value;
            var lineNr = rows.FirstOrDefault(x => x.Key == "Riadok").Value;
            var stat = rows.FirstOrDefault(x => x.Key == "Štát").Value;
            var identifikacnyKod = rows.FirstOrDefault(x => x.Key == "Identifikačný kód").Value;
            var udalost = rows.FirstOrDefault(x => x.Key == "Udalosť").Value;
            var datum = rows.FirstOrDefault(x => x.Key == "Dátum").Value;
            var pocetOs = rows.FirstOrDefault(x => x.Key == "Počet ošípanych").Value;
            var regNrExport = rows.FirstOrDefault(x => x.Key == "Registračné číslo chovu - export").Value;
            var krajinaKod = rows.FirstOrDefault(x => x.Key == "Kód krajiny").Value;
            var katOS = rows.FirstOrDefault(x => x.Key == "Kategória ošípaných").Value;
            var katOS2 = rows.FirstOrDefault(x => x.Key == "Kategória ošípaných 2").Value;

            // The fallback runs only when the first label is absent or its value is null. An empty
            // string counts as present and stops it. When both labels exist, "Kategória ošípaných
            // 2" wins.
            if (katOS2 == null)
            {
                katOS2 = rows.FirstOrDefault(x => x.Key == "Nová kategória ošípaných").Value;
            }

            // Because of the crossed locals, @riadok receives the "Riadok" value, @pageNr the
            // "pageNr" value and @lineNr the "lineNr" value. Renaming on only one side would swap
            // these columns.
            List<MySqlParameter> param = new List<MySqlParameter>
        {
            new MySqlParameter("@riadok", lineNr),
            new MySqlParameter("@pageNr", riadok),
            new MySqlParameter("@lineNr", pageNr),
            new MySqlParameter("@stat", stat),
            new MySqlParameter("@identifikacnyKod", identifikacnyKod),
            new MySqlParameter("@udalost", udalost),
            new MySqlParameter("@datum", string.IsNullOrEmpty(datum) ? null : DateTime.ParseExact(datum, "ddMMyy", CultureInfo.InvariantCulture)),
            new MySqlParameter("@pocetOs", pocetOs),
            new MySqlParameter("@regNrExport", regNrExport),
            new MySqlParameter("@krajinaKod", krajinaKod),
            new MySqlParameter("@katOS", katOS),
            new MySqlParameter("@katOS2", katOS2),
        };

            return param;
        }

        private void InsertCRHZDetailHlaseni(List<MySqlParameter> insertParams, DbHelper dbHelper)
        {
            // Stays null when no delete ran. After a delete it holds the count of removed rows.
            int? rowsAffected = null;


            // Despite its name, this variable holds a count query. Only @id and @riadok are read
            // from the passed array.
            string deleteQuery = "SELECT count(id) from reportdetail where Id = @id and riadok = @riadok";

            var exists = dbHelper.ExecuteScalar(deleteQuery, CommandType.Text, insertParams.ToArray());


            // The scalar is compared as text against "0". For example, a count of 2 duplicate rows
            // gives "2", and the single delete below then removes both.
            if (exists.ToString() != "0")
            {
                //if exists  delete existing row                            
                rowsAffected = dbHelper.ExecuteNonQuery("delete from reportdetail where Id = @id and riadok = @riadok", CommandType.Text, insertParams.ToArray());
            }
            string query;
            // The insert runs when no row existed (null) or when the delete removed at least one
            // row. If a row was counted but the delete removed none, nothing is inserted and the
            // method returns without logging.
            if (rowsAffected == null || rowsAffected > 0)
            {
                // Column nrOfLines is filled from the placeholder @nrOfLine, so the list needs a
                // parameter with that exact singular name. The \r\n sequences are only whitespace
                // inside the SQL.
                query = "INSERT INTO reportdetail(\r\n                                            reportId\r\n                                            , id\r\n                                            , pageNr\r\n                                            , lineNr\r\n                                            , createDate\r\n                                            , info\r\n                                            , farmCode\r\n                                            , farmName\r\n                                            , farmToCode\r\n                                            , farmToName\r\n                                            , riadok\r\n                                            , cislo\r\n                                            , udalost\r\n                                            , datum\r\n                                            , statM\r\n                                            , cisloM\r\n                                            , race1Code\r\n                                            , race1Rate\r\n                                            , race2Code\r\n                                            , race2Rate\r\n                                            , race3Code\r\n                                            , race3Rate\r\n                                            , race4Code\r\n                                            , race4Rate\r\n                                            , farbaSrstiKod\r\n                                            , dojciacaKrava\r\n                                            , dojnica\r\n                                            ,nrOfLines\r\n                                            ,datumUhynu\r\n                                            ,deletion\r\n                                            ) VALUES (\r\n                                                @reportId,\r\n                                                @id,\r\n                                                @pageNr,\r\n                                                @lineNr,\r\n                                                @createDate,\r\n                                                @info,\r\n                                                @farmCode,\r\n                                                @farmName,\r\n                                                @farmToCode,\r\n                                                @farmToName,\r\n                                                @riadok,\r\n                                                @cislo,\r\n                                                @udalost,\r\n                                                @datum,\r\n                                                @statM,\r\n                                                @cisloM,\r\n                                                @race1Code,\r\n                                                @race1Rate,\r\n                                                @race2Code,\r\n                                                @race2Rate,\r\n                                                @race3Code,\r\n                                                @race3Rate,\r\n                                                @race4Code,\r\n                                                @race4Rate,\r\n                                                @farbaSrstiKod,\r\n                                                @dojciacaKrava,\r\n                                                @dojnica,\r\n                                                @nrOfLine,\r\n                                                @datumUhynu,\r\n                                                @deletion)";

                try
                {
                    var insertedRow = dbHelper.ExecuteNonQueryInsert(query, CommandType.Text, insertParams.ToArray());
                    // The message labels position 1 as the page and position 0 as the id. It
                    // therefore depends on the list's order, not on parameter names.
                    LogMessage.Instance.SaveLogMessage("Info", "InsertCRHZDetailHlaseni page: " + insertParams[1].Value + " and id: " + insertParams[0].Value + " inserted to db");
                }
                catch (Exception e)
                {

                    // Insert failures are logged and the exception is rethrown, so the caller
                    // sees the failure. Any delete done above is not undone.
                    LogMessage.Instance.SaveLogMessage("Error", "InsertCRHZDetailHlaseni page: " + insertParams[1].Value + " and id: " + insertParams[0].Value, e.Message);
                    // A bare throw rethrows the same exception with its original stack trace.
                    throw;
                }
            }
        }
    }
}
