/*
 * Stores and reads rows of the crhzreport table, keyed by farm and by REG_CISLO, which is built by
 * joining Stat and REGCISLO. One static DbHelper is shared by the single instance method and by
 * the static readers and cleanup methods. The instance method inserts a record only when no
 * matching one exists. The multi-animal readers pass all codes as one comma-joined string matched
 * with FIND_IN_SET. They differ only in how columns are presented: raw codes, the PLEMENO/KRV
 * pairs merged into one text column, or codes replaced by names from lookup tables. The cleanup
 * methods delete rows tied to report headers, and the last query lists report ids whose headers
 * are dated before today.
 */
using MySqlX.XDevAPI.Relational;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using winreg.Model;

namespace winreg.Helpers.DAO
{
    internal class CRHZReportDAO
    {
        /// <summary>
        /// The field is static, so one DbHelper is shared by every instance and by all static
        /// methods of this class.
        /// </summary>
        private static DbHelper dbHelper = new DbHelper();

        /// <summary>
        /// Inserts the report only if no row already has the same farmId, UDALOST, REG_CISLO and
        /// DATUM, so a second call with identical values does nothing. speciesCode and the
        /// remaining fields play no part in that check.
        /// </summary>
        public void createCRHZReportRecord(CRHZReport cRHZ)
        {
            // This Info entry is written on every call, before the duplicate check, whether or not
            // a row ends up inserted.
            LogMessage.Instance.SaveLogMessage("Info", "createCRHZReportRecord", null);
            MySql.Data.MySqlClient.MySqlParameter result = new MySql.Data.MySqlClient.MySqlParameter();
            // The check must build its key exactly as the insert does. REG_CISLO is Stat followed
            // directly by REGCISLO, so Stat 'SK' with REGCISLO '123' gives 'SK123'. DATUM goes
            // through Utils.parseDateToFormat with the d.M.yyyy pattern in both places.
            string count = dbHelper.ExecuteScalar(@"SELECT count(*) 
                    from crhzreport 
                    where farmId = @farmId 
                        and UDALOST = @udalost 
                        and REG_CISLO = @REG_CISLO 
                        AND DATUM = @datum", CommandType.Text, new List<MySql.Data.MySqlClient.MySqlParameter>
                    {
                        new MySql.Data.MySqlClient.MySqlParameter("@farmId",cRHZ.FarmId),
                        new MySql.Data.MySqlClient.MySqlParameter("@udalost",cRHZ.UDALOST),
                        new MySql.Data.MySqlClient.MySqlParameter("@datum",Utils.parseDateToFormat(cRHZ.DATUM,"d.M.yyyy")),
                        new MySql.Data.MySqlClient.MySqlParameter("@REG_CISLO",cRHZ.Stat+cRHZ.REGCISLO)
                    }.ToArray()).ToString();
            // The scalar is compared as text, so any non-zero count, such as "1" or "2", skips the
            // insert; callers get no indication of which case occurred.
            if (count == "0")
            {
                var strInsert = @"insert into crhzreport (
                                        farmId,
                                        speciesCode,
                                        speciesShortName,
                                        REG_CISLO,
                                        UDALOST,
                                        DATUM,
                                        REG_CISLO_MATKA,
                                        PLEMENO_1,
                                        KRV_1,
                                        PLEMENO_2,
                                        KRV_2,
                                        PLEMENO_3,
                                        KRV_3,
                                        PLEMENO_4,
                                        KRV_4,
                                        SRST,
                                        Typ
                                    ) 
                                    values (
                                        @farmId,
                                        @speciesCode,
                                        @speciesShortName,
                                        @REG_CISLO,
                                        @UDALOST,
                                        @DATUM,
                                        @REG_CISLO_MATKA,
                                        @PLEMENO_1,
                                        @KRV_1,
                                        @PLEMENO_2,
                                        @KRV_2,
                                        @PLEMENO_3,
                                        @KRV_3,
                                        @PLEMENO_4,
                                        @KRV_4,
                                        @SRST,
                                        @Typ
                                    )";
                // The mother's number is built the same way as the animal's, from STATMATKA
                // followed by REGCISLOMATKA. The four PLEMENO/KRV pairs, SRST and Typ are written
                // exactly as given.
                var mySqlParameters = new List<MySql.Data.MySqlClient.MySqlParameter>()
                {
                    new MySql.Data.MySqlClient.MySqlParameter("@farmId",cRHZ.FarmId),
                    new MySql.Data.MySqlClient.MySqlParameter("@speciesCode",cRHZ.speciesCode),
                    new MySql.Data.MySqlClient.MySqlParameter("@speciesShortName",cRHZ.SpeciesShortName),
                    new MySql.Data.MySqlClient.MySqlParameter("@REG_CISLO",cRHZ.Stat+cRHZ.REGCISLO),
                    new MySql.Data.MySqlClient.MySqlParameter("@UDALOST",cRHZ.UDALOST),
                    new MySql.Data.MySqlClient.MySqlParameter("@DATUM",Utils.parseDateToFormat(cRHZ.DATUM,"d.M.yyyy")),
                    new MySql.Data.MySqlClient.MySqlParameter("@REG_CISLO_MATKA",cRHZ.STATMATKA+cRHZ.REGCISLOMATKA),
                    new MySql.Data.MySqlClient.MySqlParameter("@PLEMENO_1",cRHZ.PLEMENO1),
                    new MySql.Data.MySqlClient.MySqlParameter("@KRV_1",cRHZ.KRV1),
                    new MySql.Data.MySqlClient.MySqlParameter("@PLEMENO_2",cRHZ.PLEMENO2),
                    new MySql.Data.MySqlClient.MySqlParameter("@KRV_2",cRHZ.KRV2),
                    new MySql.Data.MySqlClient.MySqlParameter("@PLEMENO_3",cRHZ.PLEMENO3),
                    new MySql.Data.MySqlClient.MySqlParameter("@KRV_3",cRHZ.KRV3),
                    new MySql.Data.MySqlClient.MySqlParameter("@PLEMENO_4",cRHZ.PLEMENO4),
                    new MySql.Data.MySqlClient.MySqlParameter("@KRV_4",cRHZ.KRV4),
                    new MySql.Data.MySqlClient.MySqlParameter("@SRST",cRHZ.SRST),
                    new MySql.Data.MySqlClient.MySqlParameter("@Typ",cRHZ.Typ)
                };

                var id = dbHelper.ExecuteNonQueryInsert(strInsert, CommandType.Text, mySqlParameters.ToArray());

            }
        }

        /// <summary>
        /// Finds rows for one REG_CISLO by exact match. The code is upper-cased and trimmed before
        /// it is sent, so ' sk123 ' is queried as 'SK123'. Rows are mapped by toCRHZTAnimals, not
        /// toCRHZTReports, from a shorter column list with DATUM left unformatted.
        /// </summary>
        public static List<CRHZReport> getCRHZReportByAnimal(string animalCode)
        {
            var mySqlParameters = new List<MySql.Data.MySqlClient.MySqlParameter>()
            {
                new MySql.Data.MySqlClient.MySqlParameter("@animalCode",animalCode.ToUpper().Trim())
            };
            var result = dbHelper.ExecuteQuery(@"select 
                                                                REG_CISLO,
                                                                UDALOST,
                                                                DATUM,
                                                                REG_CISLO_MATKA,
                                                                PLEMENO_1,
                                                                KRV_1,
                                                                PLEMENO_2,
                                                                KRV_2,
                                                                PLEMENO_3,
                                                                KRV_3,
                                                                PLEMENO_4,
                                                                KRV_4,
                                                                SRST,
                                                                SUCKLER_COW,
                                                                DAIRY_COW,
                                                                DATUMUHYNU,
                                                                ExportFarm,
                                                                CrhzReportId,
                                                                Donorka
                                                            from crhzreport
                                                            where REG_CISLO = @animalCode
                                                        ;",
                 CommandType.Text, mySqlParameters.ToArray());
            return CRHZReport.toCRHZTAnimals(result);
        }


        /// <summary>
        /// All codes go in one parameter joined by commas. FIND_IN_SET returns the 1-based position
        /// of REG_CISLO in that list, or 0 when it is absent, so ['SK1','SK2'] matches rows SK1 and
        /// SK2. An empty list becomes an empty string and matches no rows. A code that itself
        /// contains a comma is split into two entries.
        /// </summary>
        public static List<CRHZReport> getCRHZReportByAnimals(List<string> animalCodes)
        {
            var mySqlParameters = new List<MySql.Data.MySqlClient.MySqlParameter>()
            {
                new MySql.Data.MySqlClient.MySqlParameter("@animalIds",string.Join(",", animalCodes))
            };
            // DATUM and DatumOdsunu come back as dd.mm.yyyy text via DATE_FORMAT. SRST is replaced
            // by the colour name from color, and otec comes from the otec table; both are null
            // when nothing matches, because of the left joins. Stav is chosen by whether
            // crhzreportid is non-null.
            var result = dbHelper.ExecuteQuery(@"select 
	                                                        c.id,c.farmId,c.crhzreportid,c.crhzstatus,c.speciesCode,c.speciesShortName,c.REG_CISLO,
	                                                        c.UDALOST,DATE_FORMAT(c.DATUM, '%d.%m.%Y') as DATUM,c.REG_CISLO_MATKA,c.PLEMENO_1,c.KRV_1,c.PLEMENO_2,c.KRV_2,c.PLEMENO_3,
	                                                        c.KRV_3,c.PLEMENO_4,c.KRV_4,c.SUCKLER_COW,c.DAIRY_COW,c.DATUMUHYNU,c.pohlavie,
	                                                        c.TransferFarm,c.TransferState,c.blin,c.breg,c.FarmToId,DATE_FORMAT(c.DatumOdsunu, '%d.%m.%Y') as DatumOdsunu,c.Typ,c.ExportFarm,c.DATUMNAROD,
	                                                        o.otec,f.colorName as SRST, case when (c.crhzreportid is not null) then 'Odoslané' else 'Neodoslané' end as Stav,
                                                            c.DONORKA as Donorka
                                                        from crhzreport c
                                                            left join otec o on c.REG_CISLO = o.animalCode
                                                            left join color f on c.SRST = f.colorCode
                                                        where FIND_IN_SET(c.REG_CISLO, (@animalIds)) != 0;
                                                        ;",
                 CommandType.Text, mySqlParameters.ToArray());
            return CRHZReport.toCRHZTReports(result);
        }

        /// <summary>
        /// Selects the same rows as getCRHZReportByAnimals, shaped for a printed report. The four
        /// PLEMENO/KRV pairs are merged into PLEMENO_1 and the other seven of those columns are
        /// blanked. SRST keeps its raw code, because color is not joined here.
        /// </summary>
        public static List<CRHZReport> getCRHZReportByAnimalsForXtraReport(List<string> animalCodes)
        {
            var mySqlParameters = new List<MySql.Data.MySqlClient.MySqlParameter>()
            {
                new MySql.Data.MySqlClient.MySqlParameter("@animalIds",string.Join(",", animalCodes))
            };
            // Pairs 2 to 4 are appended only when their KRV is non-empty. For example, PLEMENO_1
            // 'A', KRV_1 '50', PLEMENO_2 'B', KRV_2 '50' and KRV_3 '' give 'A - 50, B - 50'. MySQL
            // CONCAT returns NULL if any argument is NULL, so a null PLEMENO_1 or KRV_1 makes the
            // merged column NULL. The same happens with a null PLEMENO_n beside a filled KRV_n.
            var result = dbHelper.ExecuteQuery(@"select 
	                                                        c.id,c.farmId,c.crhzreportid,c.crhzstatus,c.speciesCode,c.speciesShortName,c.REG_CISLO,
	                                                        c.UDALOST,DATE_FORMAT(c.DATUM, '%d.%m.%Y') as DATUM,c.REG_CISLO_MATKA,
	                                                        CONCAT(c.PLEMENO_1, ' - ', c.KRV_1, (CASE WHEN (c.KRV_2 is not null and c.KRV_2 <> '') THEN CONCAT(', ',c.PLEMENO_2, ' - ',  c.KRV_2) ELSE '' END), (CASE WHEN (c.KRV_3 is not null and c.KRV_3 <> '') THEN CONCAT(', ',c.PLEMENO_3, ' - ',c.KRV_3 ) ELSE '' END), (CASE WHEN (c.KRV_4 is not null and c.KRV_4 <> '') THEN CONCAT(', ',c.PLEMENO_4, ' - ', c.KRV_4) ELSE '' END)) as PLEMENO_1,
                                                            '' as KRV_1, '' as PLEMENO_2, '' as KRV_2, '' as PLEMENO_3, '' as KRV_3, '' as PLEMENO_4, '' as KRV_4,
	                                                        c.SUCKLER_COW,c.DAIRY_COW,c.DATUMUHYNU,c.pohlavie,
	                                                        c.TransferFarm,c.TransferState,c.blin,c.breg,c.FarmToId,DATE_FORMAT(c.DatumOdsunu, '%d.%m.%Y') as DatumOdsunu,c.Typ,c.ExportFarm,c.DATUMNAROD,
	                                                        o.otec,c.SRST as SRST, case when (c.crhzreportid is not null) then 'Odoslané' else 'Neodoslané' end as Stav,
	                                                        c.DONORKA as Donorka
                                                        from crhzreport c
                                                            left join otec o on c.REG_CISLO = o.animalCode
                                                        where FIND_IN_SET(c.REG_CISLO, (@animalIds)) != 0;
                                                        ;",
                 CommandType.Text, mySqlParameters.ToArray());
            return CRHZReport.toCRHZTReports(result);
        }
        /// <summary>
        /// Works like getCRHZReportByAnimalsForXtraReport but keeps only rows whose TransferFarm
        /// equals the farmId argument. The farmId column in the result is replaced by
        /// farmlist.farmCode, which is null when no farm row matches.
        /// </summary>
        public static List<CRHZReport> getCRHZReportByAnimalsFarmForXtraReport(List<string> animalCodes, string farmId)
        {
            var mySqlParameters = new List<MySql.Data.MySqlClient.MySqlParameter>()
            {
                new MySql.Data.MySqlClient.MySqlParameter("@animalIds",string.Join(",", animalCodes)),
                new MySql.Data.MySqlClient.MySqlParameter("@TransferFarm",farmId)
            };
            var result = dbHelper.ExecuteQuery(@"select 
	                                                        c.id,f.farmCode as farmId,c.crhzreportid,c.crhzstatus,c.speciesCode,c.speciesShortName,c.REG_CISLO,
	                                                        c.UDALOST,DATE_FORMAT(c.DATUM, '%d.%m.%Y') as DATUM,c.REG_CISLO_MATKA,
	                                                        CONCAT(c.PLEMENO_1, ' - ', c.KRV_1, (CASE WHEN (c.KRV_2 is not null and c.KRV_2 <> '') THEN CONCAT(', ',c.PLEMENO_2, ' - ',  c.KRV_2) ELSE '' END), (CASE WHEN (c.KRV_3 is not null and c.KRV_3 <> '') THEN CONCAT(', ',c.PLEMENO_3, ' - ',c.KRV_3 ) ELSE '' END), (CASE WHEN (c.KRV_4 is not null and c.KRV_4 <> '') THEN CONCAT(', ',c.PLEMENO_4, ' - ', c.KRV_4) ELSE '' END)) as PLEMENO_1,
                                                            '' as KRV_1, '' as PLEMENO_2, '' as KRV_2, '' as PLEMENO_3, '' as KRV_3, '' as PLEMENO_4, '' as KRV_4,
	                                                        c.SUCKLER_COW,c.DAIRY_COW,c.DATUMUHYNU,c.pohlavie,
	                                                        c.TransferFarm,c.TransferState,c.blin,c.breg,c.FarmToId,DATE_FORMAT(c.DatumOdsunu, '%d.%m.%Y') as DatumOdsunu,c.Typ,c.ExportFarm,c.DATUMNAROD,
	                                                        o.otec,c.SRST as SRST, case when (c.crhzreportid is not null) then 'Odoslané' else 'Neodoslané' end as Stav,
	                                                        c.DONORKA as Donorka
                                                        from crhzreport c
                                                            left join otec o on c.REG_CISLO = o.animalCode
                                                            left join farmlist f on c.farmId = f.id
                                                        where FIND_IN_SET(c.REG_CISLO, (@animalIds)) != 0 and TransferFarm = @TransferFarm;
                                                        ;",
                 CommandType.Text, mySqlParameters.ToArray());
            return CRHZReport.toCRHZTReports(result);
        }

        /// <summary>
        /// Returns the same animals with codes turned into text. UDALOST becomes
        /// messagecodes.operationName, and each PLEMENO_n becomes animalraces.fullName; both
        /// lookups use the code together with the row's speciesCode. SRST becomes the colour name.
        /// All lookups are left joins, so a code with no match comes back as null.
        /// </summary>
        public static List<CRHZReport> getCRHZReportByAnimalsText(List<string> animalCodes)
        {
            var mySqlParameters = new List<MySql.Data.MySqlClient.MySqlParameter>()
            {
                new MySql.Data.MySqlClient.MySqlParameter("@animalIds",string.Join(",", animalCodes))
            };
            var result = dbHelper.ExecuteQuery(@"select 
                                                            c.id,c.farmId,c.crhzreportid,c.crhzstatus,c.speciesCode,c.speciesShortName,c.REG_CISLO,
                                                            m.operationName as UDALOST,DATE_FORMAT(c.DATUM, '%d.%m.%Y') as DATUM,c.REG_CISLO_MATKA,
                                                            a1.fullName as PLEMENO_1, c.KRV_1, a2.fullName as PLEMENO_2, c.KRV_2, a3.fullName as PLEMENO_3, c.KRV_3, a4.fullName as PLEMENO_4, c.KRV_4,
                                                            '' as KRV_1, '' as PLEMENO_2, '' as KRV_2, '' as PLEMENO_3, '' as KRV_3, '' as PLEMENO_4, '' as KRV_4,
                                                            c.SUCKLER_COW,c.DAIRY_COW,c.DATUMUHYNU,c.pohlavie,
                                                            c.TransferFarm,c.TransferState,c.blin,c.breg,c.FarmToId,DATE_FORMAT(c.DatumOdsunu, '%d.%m.%Y') as DatumOdsunu,c.Typ,c.ExportFarm,c.DATUMNAROD,
                                                            o.otec,f.colorName as SRST, 
                                                            case when (c.crhzreportid is not null) then 'Odoslané' else 'Neodoslané' end as Stav,
                                                            c.DONORKA as Donorka
                                                        from crhzreport c
                                                            left join otec o on c.REG_CISLO = o.animalCode
                                                            left join messagecodes m on c.speciesCode = m.speciesCode and c.UDALOST = m.operationCode 
                                                            left join color f on c.SRST = f.colorCode
                                                            left join animalraces a1 on c.PLEMENO_1 = a1.raceCode and c.speciesCode = a1.speciesCode
                                                            left join animalraces a2 on c.PLEMENO_2 = a2.raceCode and c.speciesCode = a2.speciesCode
                                                            left join animalraces a3 on c.PLEMENO_3 = a3.raceCode and c.speciesCode = a3.speciesCode
                                                            left join animalraces a4 on c.PLEMENO_4 = a4.raceCode and c.speciesCode = a4.speciesCode
                                                        where FIND_IN_SET(c.REG_CISLO, (@animalIds)) != 0;
                                                        ;",
                 CommandType.Text, mySqlParameters.ToArray());
            return CRHZReport.toCRHZTReports(result);
        }

        /// <summary>
        /// Deletes the farm's rows that were sent in a report whose header has reportState 3 and a
        /// reportDate before today. Rows are kept when their detail line has an error text starting
        /// with '*'. Returns true if the statement ran and false if it threw.
        /// </summary>
        public static bool deleteOldReports(string farmCode)
        {
            try
            {
                var mySqlParameters = new List<MySql.Data.MySqlClient.MySqlParameter>()
                {
                    new MySql.Data.MySqlClient.MySqlParameter("@farmCode",farmCode)
                };
                // reportheader is inner-joined, so rows without a header are never deleted here. A
                // row with no detail line also has no error row, so it counts as error-free and is
                // deleted. DATE(DATE(now())) is simply today's date, which makes today's reports
                // exempt.
                dbHelper.ExecuteNonQuery(
                    @"
                                            delete c
                                            from crhzreport c
                                                join farmlist f on c.farmId = f.id
                                                join reportheader h on c.crhzreportid = h.id
                                                left join reportdetail d on c.crhzreportid = d.reportId and c.REG_CISLO = d.cislo
                                                left join reportdetailerror e on d.reportId = e.reportId and d.lineNr = e.lineNr and e.errText is not null 
                                            where f.farmCode=@farmCode and c.crhzreportid is not null and h.reportState = 3 and c.crhzreportid <> '' and DATE(h.reportDate) < DATE(DATE(now()))
                                            and (e.errText is null or (e.errText is not null and e.errText not like '*%'));",
                    CommandType.Text, mySqlParameters.ToArray());
                return true;
            }
            catch
            {
            }
            // Reached only through the empty catch, so the caller sees false with no log entry for
            // the cause.
            return false;
        }

        /// <summary>
        /// Removes the farm's rows in two cases: speciesCode 1 rows that carry a crhzreportid with
        /// no matching reportheader, and every speciesCode 0 row whatever its state. Failures are
        /// logged with the full exception text and reported as false.
        /// </summary>
        public static bool deleteOldSendMissingInReports(string farmCode)
        {
            try
            {
                var mySqlParameters = new List<MySql.Data.MySqlClient.MySqlParameter>()
            {
                new MySql.Data.MySqlClient.MySqlParameter("@farmCode",farmCode)
            };
                // The left join leaves h.id null exactly when crhzreportid has no header, which is
                // how the first case is detected. The OR sits outside that group, so speciesCode 0
                // rows need no other condition beyond the farm.
                dbHelper.ExecuteNonQuery(
                    @"
            DELETE c
            FROM crhzreport c
            JOIN farmlist f ON c.farmId = f.id
            LEFT JOIN reportheader h ON c.crhzreportid = h.id
            WHERE f.farmCode = @farmCode
              AND (
                  (
                      h.id IS NULL
                      AND c.speciesCode = 1
                      AND c.crhzreportid IS NOT NULL
                  )
                  OR c.speciesCode = 0
              );",
                    CommandType.Text, mySqlParameters.ToArray());
                return true;
            }
            catch (Exception ex)
            {
                LogMessage.Instance.SaveLogMessage("Error", "CRHZReportDAO.deleteOldSendMissingInReports failed", ex.ToString());
                return false;
            }
        }
        /// <summary>
        /// Lists crhzreportid values of rows whose report header belongs to the farm and is dated
        /// before today. The farm is matched through the header's own farmCode, not through
        /// farmlist. There is no DISTINCT, so a header linked to several rows yields its id once
        /// per row.
        /// </summary>
        internal static List<int> getUnsyncedCRHZReportIds(string farmCode)
        {
            List<int> result = new List<int>();
            try
            {
                MySql.Data.MySqlClient.MySqlParameter mySqlParameter = new MySql.Data.MySqlClient.MySqlParameter();
                var mySqlParameters = new List<MySql.Data.MySqlClient.MySqlParameter>() {
                    new MySql.Data.MySqlClient.MySqlParameter("@farmCode",farmCode)
                };
                string sqlStr = @"select c.crhzreportid
                            from crhzreport c
                            join reportheader h on c.crhzreportid = h.id
                            where h.farmCode = @farmCode and c.crhzreportid is not null and c.crhzreportid <> '' and DATE(h.reportDate) < DATE(DATE(now()));";
                var lsOfRecords = dbHelper.ExecuteQuery(sqlStr, CommandType.Text, mySqlParameters.ToArray());

                // Field<int> requires the first column to hold int values. Any exception is caught
                // below, and result is replaced only after the whole list is built, so an error
                // returns an empty list.
                result = lsOfRecords.Tables[0].AsEnumerable().Select(r => r.Field<int>(0)).ToList();
            }
            catch (Exception ex)
            {
                // Only ex.Message is logged here, whereas deleteOldSendMissingInReports logs the
                // full ex.ToString().
                LogMessage.Instance.SaveLogMessage("Error", "CRHZReportDAO.getUnsyncedCRHZReportIds ", ex.Message);
            }
            return result;
        }
    }
}
