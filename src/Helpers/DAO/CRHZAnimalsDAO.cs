/*
 * Reads the animal records shown for a farm from a MySQL database and turns the result sets into
 * model objects for the UI. getCRHZAnimals and getCount work as a pair. The first returns one page
 * of a union of two sets: farm animals that have no crhzreport row, and the farm's crhzreport
 * rows. The second runs the same filters without paging, so a pager can work out how many pages
 * exist. The static helpers look up one animal by code, the most recently inserted crhzreport
 * rows, and the rows recorded for a given mother. Every query goes through one shared DbHelper,
 * with filter values bound as MySqlParameters rather than written into the SQL text.
 */
using MySql.Data.MySqlClient;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Linq;
using winreg.Model;

namespace winreg.Helpers.DAO
{
    /// <summary>
    /// Holds no per-instance state. The two paging methods are instance methods and the lookups are
    /// static, but every query runs through the same static dbHelper, so creating several DAO
    /// instances does not create several helpers.
    /// </summary>
    internal class CRHZAnimalsDAO
    {
        /// <summary>
        /// Created once when the class is first used, and shared by every method here, static and
        /// instance alike.
        /// </summary>
        private readonly static DbHelper dbHelper = new DbHelper();
        /// <summary>
        /// Returns one page of the list: at most pageSize rows starting at the zero-based offset.
        /// For example, offset 40 with pageSize 20 becomes LIMIT 40, 20, which is rows 41 to 60 of
        /// the combined result. Each filter is optional, and an absent value removes its condition.
        /// The born-date bounds are inclusive and compared on the date part only. Giving only a
        /// start keeps animals born on or after that day, giving only an end keeps those born on or
        /// before it, and giving both keeps the closed range.
        /// </summary>
        public ObservableCollection<CRHZAnimalsDataSource> getCRHZAnimals(string sFarmId, string specCode, string animalCode, DateTime? bornDateStart, DateTime? bornDateEnd, string sex, bool? sucklerCow, bool? dairyCow, string crhzType, ObservableCollection<CRHZAnimalsDataSource> selectedGridLines, int offset, int pageSize)
        {
            // Values are normalised before binding, so the SQL only has to test for NULL. An empty
            // specCode, animalCode or sex becomes null, and a sex of "-" (after trimming) counts
            // as no choice. animalCode is upper-cased and trimmed, then matched anywhere inside
            // the code through LIKE '%…%'. crhzType passes through only when it is exactly "1" to
            // "5"; anything else, such as " 1" or "6", binds DBNull.Value and acts as no status
            // filter.
            List<MySqlParameter> parameters = new List<MySqlParameter>
            {
                new MySqlParameter("@farmId", sFarmId),
                new MySqlParameter("@specCode", string.IsNullOrEmpty(specCode) ? null : specCode),
                new MySqlParameter("@animalCode", string.IsNullOrEmpty(animalCode) ? null : animalCode.ToUpper().Trim()),
                new MySqlParameter("@bornDateStart", bornDateStart ?? (object)null),
                new MySqlParameter("@bornDateEnd", bornDateEnd ?? (object)null),
                new MySqlParameter("@sex", string.IsNullOrEmpty(sex) || sex.Trim() == "-" ? null : sex),
                new MySqlParameter("@sucklerCow", sucklerCow ?? (object)null),
                new MySqlParameter("@dairyCow", dairyCow ?? (object)null),
                new MySqlParameter("@crhzType", !string.IsNullOrEmpty(crhzType) && new[] { "1", "2", "3", "4", "5" }.Contains(crhzType) ? crhzType : DBNull.Value),
                new MySqlParameter("@offset", offset),
                new MySqlParameter("@limit", pageSize)
            };

            // The outer LIMIT pages across both branches of the UNION ALL at once. The first
            // branch takes the farm's farmanimals rows that have no crhzreport row with the same
            // code (c2.id is null after the left join). It is grouped per animal so GROUP_CONCAT
            // can join the blood/race pairs into one text such as "50 - A, 50 - B". It gets fixed
            // status 1 and no colour, and it is kept only when crhzType is absent or 1. The second
            // branch takes the farm's crhzreport rows and builds bloodRace from KRV_1/PLEMENO_1
            // plus each non-empty KRV_2 to KRV_4 pair.
            DataSet data = dbHelper.ExecuteQuery(@"select * from (select 
                                                                a.speciesShortName,
                                                                a.animalCode,
                                                                cast(DATE(a.bornDate) as char) as bornDate,
                                                                a.color,
                                                                a.bornFarmName,
                                                                a.sex,
                                                                GROUP_CONCAT(CONCAT(b.blood, ' - ', r.raceCode) SEPARATOR ', ') as bloodRace,
                                                                case when (c.sucklerCow is null) then null when(c.sucklerCow = 1) then 'áno' else 'nie' end as sucklerCow,
                                                                case when(c.dairyCow is null) then null when(c.dairyCow = 1) then 'áno' else 'nie' end as dairyCow,
                                                                '' as ColumnForColorInDataTable,
                                                                1 as CrhzReportStatus,
                                                                '' as CrhzActionType,
                                                                '' as reportId,
                                                                concat(a.animalCode,'-') as animalCodeWithRId
                                                            from farmanimals a
                                                                left join bloodraces b on a.animalCode = b.animalCode
                                                                left join cowattributes c on a.animalCode = c.animalCode
                                                                left join animalraces r on b.race = r.fullName and a.speciesCode = r.speciesCode
                                                                left join crhzreport c2 on a.animalCode = c2.REG_CISLO
                                                            where a.farmId = @farmId and c2.id is null and 
                                                                   (@specCode is null or (@specCode is not null and a.speciesShortName = @specCode)) and
                                                                   (@animalCode is null or (@animalCode is not null and a.animalCode like CONCAT('%', @animalCode,'%'))) and
                                                                    ((@bornDateStart is null and @bornDateEnd is null) 
            			                                                or (@bornDateStart is not null and @bornDateEnd is not null 
        					                                                and DATE(a.bornDate) >= @bornDateStart 
        					                                                and DATE(a.bornDate) <= @bornDateEnd)
    					                                                or (@bornDateStart is not null and @bornDateEnd is null 
        					                                                and DATE(a.bornDate) >= @bornDateStart)
            			                                                or (@bornDateStart is null and @bornDateEnd is not null 
        					                                                and DATE(a.bornDate) <= @bornDateEnd)
        			                                                )                                                                   
                                                                    and
                                                                   (@sex is null or (@sex is not null and a.sex = @sex)) and
                                                                   (@sucklerCow is null or (@sucklerCow is not null and (c.sucklerCow = @sucklerCow or (@sucklerCow = 0 and c.sucklerCow is null)))) and 
                                                                   (@dairyCow is null or (@dairyCow is not null and (c.dairyCow = @dairyCow or (@dairyCow = 0 and c.dairyCow is null)))) and
                                                                   (@crhzType is null or (@crhzType = 1))
                                                            group by a.animalCode,a.speciesShortName,a.animalCode,a.bornDate,a.color,a.bornFarmName,
                                                                    a.sex,a.animalCode,c.sucklerCow,c.dairyCow
                                                        union all 
	                                                        select 
		                                                        c.speciesShortName,
		                                                        c.REG_CISLO as animalCode,
                                                                cast(DATE(c.DATUM) as char) as bornDate,
                                                                f.colorName as color,
                                                                '' as bornFarmName,
                                                                '' as sex,
                                                                CONCAT(c.KRV_1, ' - ', c.PLEMENO_1, (CASE WHEN (c.KRV_2 is not null and c.KRV_2 <> '') THEN CONCAT(', ',c.KRV_2, ' - ', c.PLEMENO_2) ELSE '' END), (CASE WHEN (c.KRV_3 is not null and c.KRV_3 <> '') THEN CONCAT(', ',c.KRV_3, ' - ', c.PLEMENO_3) ELSE '' END), (CASE WHEN (c.KRV_4 is not null and c.KRV_4 <> '') THEN CONCAT(', ',c.KRV_4, ' - ', c.PLEMENO_4) ELSE '' END)) as bloodRace,
                                                                CASE WHEN (c.SUCKLER_COW = 1) THEN 'áno' ELSE 'nie' END as sucklerCow,
                                                                CASE WHEN (c.DAIRY_COW = 1) THEN 'áno' ELSE 'nie' END as dairyCow,
                                                                CASE WHEN (r.errText is not null) THEN '#cc0000' WHEN (c.crhzReportId > 0) THEN '#999900' ELSE '#327094' END as ColumnForColorInDataTable,
                                                                CASE WHEN (r.errText is not null) THEN 4 WHEN (c.crhzReportId > 0) THEN 2 ELSE 3 END as CrhzReportStatus,
                                                                m.operationName as CrhzActionType,
                                                                CASE WHEN (c.crhzReportId > 0) THEN c.crhzReportId else null end as reportId,
                                                                CASE WHEN (c.crhzReportId > 0) THEN concat(c.REG_CISLO,'-', c.crhzReportId) else null end as animalCodeWithRId
	                                                        from crhzreport c
                                                                left join color f on c.SRST = f.colorCode
                                                                left join farmlist f2 on c.TransferFarm = f2.farmCode 
                                                                left join messagecodes m on m.operationCode = c.UDALOST and c.speciesCode  = m.speciesCode and (c.TransferFarm is null or c.TransferFarm = '' or (c.TransferFarm is not null and ((f2.id = c.farmId and m.Typ = 'P') or (f2.id != c.farmId and m.Typ = 'O'))))
	                                                            left join farmlist l on c.farmId = l.id
	                                                            left join reportdetail d on c.crhzreportid = d.reportId and c.REG_CISLO = d.cislo
	                                                            left join reportdetailerror r on d.reportId = r.reportId and d.lineNr = r.lineNr and r.errText is not null
                                                            where c.farmId = @farmId and ((c.UDALOST is null or c.UDALOST = '') or (c.UDALOST is not null and c.UDALOST != '')) and
                                                                   (@specCode is null or (@specCode is not null and c.speciesShortName = @specCode)) and
                                                                   (@animalCode is null or (@animalCode is not null and c.REG_CISLO like CONCAT('%', @animalCode,'%'))) and
                                                                    (
					                                                        (@bornDateStart is null and @bornDateEnd is null) 
		           	                                                        or (@bornDateStart is not null and @bornDateEnd is not null
						                                                        and DATE(c.DATUM) >= @bornDateStart
			                                                        and DATE(c.DATUM) <= @bornDateEnd)
		           	                                                        or (@bornDateStart is not null and @bornDateEnd is null
						                                                        and DATE(c.DATUM) >= @bornDateStart)
		           	                                                        or (@bornDateStart is null and @bornDateEnd is not null
			                                                        and DATE(c.DATUM) <= @bornDateEnd)
			                                                        )                                                                   
                                                                    and
                                                                   -- (@sex is null or (@sex is not null and a.sex = @sex)) and
                                                                   (@sucklerCow is null or (@sucklerCow is not null and (c.SUCKLER_COW = @sucklerCow or (@sucklerCow = 0 and c.SUCKLER_COW is null)))) and 
                                                                   (@dairyCow is null or (@dairyCow is not null and (c.DAIRY_COW = @dairyCow or (@dairyCow = 0 and c.DAIRY_COW is null)))) and
                                                                    (
           		                                                        (@crhzType is null and c.DatumOdsunu is null) 
           		                                                        or (@crhzType is not null and @crhzType = '1' and c.DatumOdsunu is null)
           		                                                        or (@crhzType is not null and @crhzType = '2' and (c.crhzReportId is null or c.crhzReportId = 0))
           		                                                        or (@crhzType is not null and @crhzType = '3' and c.crhzReportId > 0 and r.errText is null and c.DatumOdsunu is null)
   			                                                        or (@crhzType is not null and @crhzType = '4' and r.errText is not null and c.DatumOdsunu is null)
           		                                                        -- or (@crhzType is not null and @crhzType = '5' and c.DatumOdsunu is not null)
   		                                                        ) 
                                                                   -- (@crhzType is null or (@crhzType = 4 and r.errText is not null) or (@crhzType = 2 and (c.crhzReportId is null or c.crhzReportId = 0) or (@crhzType = 3 and c.crhzReportId > 0 and r.errText is null))) and
                                                                   -- (((@crhzType is null or @crhzType != 5) and (c.DatumOdsunu is null or c.DatumOdsunu < '2022-01-01')) or (@crhzType is not null and @crhzType = 5 and c.DatumOdsunu is not null))
                                                            group by c.speciesShortName,c.REG_CISLO,c.DATUM,f.colorName,c.SUCKLER_COW,c.KRV_1,c.PLEMENO_1,c.KRV_2,c.PLEMENO_2,c.KRV_3,
		                                                            c.PLEMENO_3,c.KRV_4,c.PLEMENO_4,c.DAIRY_COW,r.errText,c.crhzReportId,m.operationName,r.reportId
                                                            ) a LIMIT @offset, @limit;", CommandType.Text, parameters.ToArray());

            // selectedGridLines is used only by this conversion; the SQL never sees it. In the
            // crhzreport rows, an error text gives colour #cc0000 and status 4, a crhzReportId
            // above zero gives #999900 and status 2, and the rest get #327094 and status 3.
            // reportId and animalCodeWithRId are filled there only when crhzReportId is above
            // zero. sucklerCow and dairyCow arrive as 'áno'/'nie' text, or null in the first
            // branch when the animal has no cowattributes row.
            ObservableCollection<CRHZAnimalsDataSource> items = CRHZAnimalsDataSource.toCRHZAnimalsDataSourceList(data, selectedGridLines);
            return items;
        }

        /// <summary>
        /// Counts the rows getCRHZAnimals would return over all pages for the same arguments, which
        /// is what page counting needs. The suckler and dairy flags match like this: true keeps
        /// rows whose flag is 1; false keeps rows whose flag is 0 or missing (no cowattributes row,
        /// or a NULL column in crhzreport); null applies no filter. The sex filter narrows only the
        /// farmanimals branch, because crhzreport rows carry an empty sex.
        /// </summary>
        public long getCount(string sFarmId, string specCode, string animalCode, DateTime? bornDateStart, DateTime? bornDateEnd, string sex, bool? sucklerCow, bool? dairyCow, string crhzType)
        {
            // Same names and normalisation as in getCRHZAnimals, minus offset and limit. Change
            // the two lists together: the SQL tests each parameter by name, and a filter bound
            // differently here would make the count disagree with the pages.
            List<MySqlParameter> parameters = new List<MySqlParameter>
            {
                new MySqlParameter("@farmId", sFarmId),
                new MySqlParameter("@specCode", string.IsNullOrEmpty(specCode) ? null : specCode),
                new MySqlParameter("@animalCode", string.IsNullOrEmpty(animalCode) ? null : animalCode.ToUpper().Trim()),
                new MySqlParameter("@bornDateStart", bornDateStart == null ? null : bornDateStart.Value),
                new MySqlParameter("@bornDateEnd", bornDateEnd ?? (object)null),
                new MySqlParameter("@sex", string.IsNullOrEmpty(sex) || sex.Trim() == "-" ? null : sex),
                new MySqlParameter("@sucklerCow", sucklerCow ?? (object)null),
                new MySqlParameter("@dairyCow", dairyCow ?? (object)null),
                new MySqlParameter("@crhzType", !string.IsNullOrEmpty(crhzType) && new[] { "1", "2", "3", "4", "5" }.Contains(crhzType) ? crhzType : DBNull.Value)
            };

            // Repeats both branches of the list query with the same joins, WHERE and GROUP BY but
            // selects only the code, so it yields as many rows as that query pages through. In the
            // crhzreport branch, crhzType selects as follows. Absent or 1 keeps rows with no
            // DatumOdsunu. 2 keeps rows with crhzReportId null or 0. 3 keeps rows with a report
            // id, no error text and no DatumOdsunu. 4 keeps rows with an error text and no
            // DatumOdsunu. Because r.errText is part of the grouping, an animal with several
            // distinct error texts gives one row per text and is counted that many times.
            object count = dbHelper.ExecuteScalar(@"select count(*) from (select a.animalCode
                                                            from farmanimals a
                                                                left join bloodraces b on a.animalCode = b.animalCode
                                                                left join cowattributes c on a.animalCode = c.animalCode
                                                                left join animalraces r on b.race = r.fullName and a.speciesCode = r.speciesCode
                                                                left join crhzreport c2 on a.animalCode = c2.REG_CISLO
                                                            where a.farmId = @farmId and c2.id is null and 
                                                                   (@specCode is null or (@specCode is not null and a.speciesShortName = @specCode)) and
                                                                   (@animalCode is null or (@animalCode is not null and a.animalCode like CONCAT('%', @animalCode,'%'))) and
                                                                    ((@bornDateStart is null and @bornDateEnd is null) 
            			                                                or (@bornDateStart is not null and @bornDateEnd is not null 
        					                                                and DATE(a.bornDate) >= @bornDateStart 
        					                                                and DATE(a.bornDate) <= @bornDateEnd)
    					                                                or (@bornDateStart is not null and @bornDateEnd is null 
        					                                                and DATE(a.bornDate) >= @bornDateStart)
            			                                                or (@bornDateStart is null and @bornDateEnd is not null 
        					                                                and DATE(a.bornDate) <= @bornDateEnd)
        			                                                )                                                                   
                                                                    and
                                                                   (@sex is null or (@sex is not null and a.sex = @sex)) and
                                                                   (@sucklerCow is null or (@sucklerCow is not null and (c.sucklerCow = @sucklerCow or (@sucklerCow = 0 and c.sucklerCow is null)))) and 
                                                                   (@dairyCow is null or (@dairyCow is not null and (c.dairyCow = @dairyCow or (@dairyCow = 0 and c.dairyCow is null)))) and
                                                                   (@crhzType is null or (@crhzType = 1))
                                                            group by a.animalCode,a.speciesShortName,a.animalCode,a.bornDate,a.color,a.bornFarmName,
                                                                    a.sex,a.animalCode,c.sucklerCow,c.dairyCow
                                                        union all 
	                                                        select c.REG_CISLO as animalCode
	                                                        from crhzreport c
                                                                left join color f on c.SRST = f.colorCode
                                                                left join farmlist f2 on c.TransferFarm = f2.farmCode 
                                                                left join messagecodes m on m.operationCode = c.UDALOST and c.speciesCode  = m.speciesCode and (c.TransferFarm is null or c.TransferFarm = '' or (c.TransferFarm is not null and ((f2.id = c.farmId and m.Typ = 'P') or (f2.id != c.farmId and m.Typ = 'O'))))
	                                                            left join farmlist l on c.farmId = l.id
	                                                            left join reportdetail d on c.crhzreportid = d.reportId and c.REG_CISLO = d.cislo
	                                                            left join reportdetailerror r on d.reportId = r.reportId and d.lineNr = r.lineNr and r.errText is not null
                                                            where c.farmId = @farmId and ((c.UDALOST is null or c.UDALOST = '') or (c.UDALOST is not null and c.UDALOST != '')) and
                                                                   (@specCode is null or (@specCode is not null and c.speciesShortName = @specCode)) and
                                                                   (@animalCode is null or (@animalCode is not null and c.REG_CISLO like CONCAT('%', @animalCode,'%'))) and
                                                                    (
					                                                        (@bornDateStart is null and @bornDateEnd is null) 
		           	                                                        or (@bornDateStart is not null and @bornDateEnd is not null
						                                                        and DATE(c.DATUM) >= @bornDateStart
			                                                        and DATE(c.DATUM) <= @bornDateEnd)
		           	                                                        or (@bornDateStart is not null and @bornDateEnd is null
						                                                        and DATE(c.DATUM) >= @bornDateStart)
		           	                                                        or (@bornDateStart is null and @bornDateEnd is not null
			                                                        and DATE(c.DATUM) <= @bornDateEnd)
			                                                        )                                                                   
                                                                    and
                                                                   -- (@sex is null or (@sex is not null and a.sex = @sex)) and
                                                                   (@sucklerCow is null or (@sucklerCow is not null and (c.SUCKLER_COW = @sucklerCow or (@sucklerCow = 0 and c.SUCKLER_COW is null)))) and 
                                                                   (@dairyCow is null or (@dairyCow is not null and (c.DAIRY_COW = @dairyCow or (@dairyCow = 0 and c.DAIRY_COW is null)))) and
                                                                    (
           		                                                        (@crhzType is null and c.DatumOdsunu is null) 
           		                                                        or (@crhzType is not null and @crhzType = '1' and c.DatumOdsunu is null)
           		                                                        or (@crhzType is not null and @crhzType = '2' and (c.crhzReportId is null or c.crhzReportId = 0))
           		                                                        or (@crhzType is not null and @crhzType = '3' and c.crhzReportId > 0 and r.errText is null and c.DatumOdsunu is null)
   			                                                        or (@crhzType is not null and @crhzType = '4' and r.errText is not null and c.DatumOdsunu is null)
           		                                                        -- or (@crhzType is not null and @crhzType = '5' and c.DatumOdsunu is not null)
   		                                                        ) 
                                                                   -- (@crhzType is null or (@crhzType = 4 and r.errText is not null) or (@crhzType = 2 and (c.crhzReportId is null or c.crhzReportId = 0) or (@crhzType = 3 and c.crhzReportId > 0 and r.errText is null))) and
                                                                   -- (((@crhzType is null or @crhzType != 5) and (c.DatumOdsunu is null or c.DatumOdsunu < '2022-01-01')) or (@crhzType is not null and @crhzType = 5 and c.DatumOdsunu is not null))
                                                            group by c.speciesShortName,c.REG_CISLO,c.DATUM,f.colorName,c.SUCKLER_COW,c.KRV_1,c.PLEMENO_1,c.KRV_2,c.PLEMENO_2,c.KRV_3,
		                                                            c.PLEMENO_3,c.KRV_4,c.PLEMENO_4,c.DAIRY_COW,r.errText,c.crhzReportId,m.operationName,r.reportId
                                                            ) a;", CommandType.Text, parameters.ToArray());
            // ExecuteScalar returns an object and this cast is an unboxing, so it succeeds only
            // when the value comes back boxed as a long; MySQL types COUNT(*) as BIGINT.
            return (long)count;
        }

        /// <summary>
        /// Looks up a single animal by code in farmanimals, regardless of farm. animalCode must not
        /// be null, because it is upper-cased and trimmed before binding. Unlike the list query,
        /// sucklerCow and dairyCow come back as the raw column values rather than 'áno'/'nie' text,
        /// and animalCodeWithRId is empty rather than the code plus "-".
        /// </summary>
        public static CRHZAnimalsDataSource getCRHZAnimal(string animalCode)
        {
            // Normalised the same way as in the list queries. The match below uses = rather than
            // LIKE, so a partial code finds nothing.
            List<MySqlParameter> parameters = new List<MySqlParameter>
            {
                new MySqlParameter("@animalCode", animalCode.ToUpper().Trim())
            };

            // GROUP_CONCAT folds the blood/race pairs of every joined row for the code into one
            // value. The crhzreport join has no filter on it here, unlike the list query, so the
            // animal is found whether or not it already has a report row.
            DataSet data = dbHelper.ExecuteQuery(@"select 
                                                                a.speciesShortName,
                                                                a.animalCode,
                                                                cast(DATE(a.bornDate) as char) as bornDate,
                                                                a.color,
                                                                a.bornFarmName,
                                                                a.sex,
                                                                GROUP_CONCAT(CONCAT(b.blood, ' - ', r.raceCode) SEPARATOR ', ') as bloodRace,
                                                                c.sucklerCow,
                                                                c.dairyCow,
                                                                '' as ColumnForColorInDataTable,
                                                                1 as CrhzReportStatus,
                                                                '' as CrhzActionType,
                                                                '' as reportId,
                                                                '' as animalCodeWithRId
                                                            from farmanimals a
                                                                left join bloodraces b on a.animalCode = b.animalCode
                                                                left join cowattributes c on a.animalCode = c.animalCode
                                                                left join animalraces r on b.race = r.fullName and a.speciesCode = r.speciesCode
                                                                left join crhzreport c2 on a.animalCode = c2.REG_CISLO
                                                            where a.animalCode = @animalCode
                                                        ;", CommandType.Text, parameters.ToArray());

            // The result is converted only when the query produced a first row; otherwise the
            // caller gets null and must check for it.
            if (data != null && data.Tables.Count > 0 && data.Tables[0].Rows.Count > 0)
            {
                // Only the first row is converted, with false and 0 passed to the conversion as
                // they stand; any further rows are ignored.
                return CRHZAnimalsDataSource.toCRHZAnimalsDataSource(data.Tables[0].Rows[0], false, 0);
            }

            return null;
        }

        /// <summary>
        /// Convenience overload that passes a null event code, so the rows are not narrowed by
        /// UDALOST.
        /// </summary>
        public static ObservableCollection<LastCreatedAnimal> getLastCreated(int count, string farmId)
        {
            return getLastCreated(count, farmId, null);
        }

        /// <summary>
        /// Returns up to count crhzreport rows of the farm, ordered by inserted_at descending and
        /// optionally restricted to one UDALOST event code. Rows without inserted_at are skipped.
        /// When nothing matches, including when count is 0 and LIMIT 0 returns no rows, the result
        /// is null rather than an empty collection.
        /// </summary>
        public static ObservableCollection<LastCreatedAnimal> getLastCreated(int count, string farmId, string udalost)
        {
            // An empty or null udalost binds DBNull.Value, which the query reads as no event
            // filter. count goes straight into LIMIT, which MySQL rejects when negative.
            List<MySqlParameter> parameters = new List<MySqlParameter>
            {
                new MySqlParameter("@count", count),
                new MySqlParameter("@farmId", farmId),
                new MySqlParameter("@udalost", !string.IsNullOrEmpty(udalost) ? udalost : DBNull.Value)
            };

            // Selects only farmId, REG_CISLO, UDALOST, DATUM and inserted_at; these are the only
            // columns the conversion below can receive.
            DataSet data = dbHelper.ExecuteQuery(@"select * from (select 
                                                                farmId,
                                                                REG_CISLO,
                                                                UDALOST,
                                                                DATUM,
                                                                inserted_at
                                                            from crhzreport
                                                            where farmId = @farmId and inserted_at is not null
                                                            and (@udalost is null or UDALOST = @udalost)
                                                            order by inserted_at DESC) a LIMIT @count
                                                        ;", CommandType.Text, parameters.ToArray());

            if (data != null && data.Tables.Count > 0 && data.Tables[0].Rows.Count > 0)
            {
                // LastCreatedAnimal.toAnimal receives the whole DataSet, not a single table or
                // row, and builds the returned collection from it.
                return LastCreatedAnimal.toAnimal(data);
            }

            return null;
        }

        /// <summary>
        /// Lists every crhzreport row that names motherCode as REG_CISLO_MATKA, across all farms,
        /// converted to Pages.FarAnimalsGrid rows. Returns null, not an empty list, when no row
        /// matches. Its status numbers differ from the list query: 4 needs an error text containing
        /// '*', 3 means a report id above zero, and 2 is everything else.
        /// </summary>
        internal static List<Pages.FarAnimalsGrid> getByMotherCode(string motherCode)
        {
            // Bound as given, without the ToUpper and Trim the other lookups apply, so the value
            // has to match the stored mother code as the database compares it.
            List<MySqlParameter> parameters = new List<MySqlParameter>
            {
                new MySqlParameter("@motherCode", motherCode)
            };

            // sex comes from messagecodes.Pohlavie: '1' gives 'samec', any other value 'samica',
            // and none gives an empty string. bornFarmName is the owning farm's name only for
            // UDALOST '01' or '02'. CrhzReportStatusText joins the event code, a sent state
            // (Chyba, Odoslané or Neodoslané) and the record type. For example, UDALOST '01' with
            // a report id, no error and Typ 'N' gives "01 Odoslané - Zmena". Any Typ other than
            // 'N' or 'O' ends in " - Prísun".
            var query = @"select c.speciesShortName,
		            c.REG_CISLO  as animalCode,
		            c.datumNarod as bornDate,
		            f.colorName as color,
		            CASE WHEN (l.farmName is not null and (c.UDALOST = '01' or c.UDALOST = '02')) THEN l.farmName else '' end as bornFarmName,
		            CASE WHEN (m.Pohlavie is null) THEN '' WHEN (m.Pohlavie = '1') THEN 'samec' ELSE 'samica' END as sex,
		            CONCAT(c.PLEMENO_1, ' - ', c.KRV_1, (CASE WHEN (c.KRV_2 is not null and c.KRV_2 <> '') THEN CONCAT(', ',c.PLEMENO_2, ' - ',  c.KRV_2) ELSE '' END), (CASE WHEN (c.KRV_3 is not null and c.KRV_3 <> '') THEN CONCAT(', ',c.PLEMENO_3, ' - ',c.KRV_3 ) ELSE '' END), (CASE WHEN (c.KRV_4 is not null and c.KRV_4 <> '') THEN CONCAT(', ',c.PLEMENO_4, ' - ', c.KRV_4) ELSE '' END)) as bloodRace,
		            CASE WHEN (c.SUCKLER_COW = 1) THEN 'áno' ELSE 'nie' END as sucklerCow,
		            CASE WHEN (c.DAIRY_COW = 1) THEN 'áno' ELSE 'nie' END as dairyCow,
		            CASE WHEN (r.errText is not null) THEN '#cc0000' WHEN (c.crhzReportId > 0) THEN '#999900' ELSE '#327094' END as ColumnForColorInDataTable,
		            CASE WHEN (r.errText is not null and instr(errText, '*')) THEN 4 WHEN (c.crhzReportId > 0) THEN 3 ELSE 2 END as CrhzReportStatus,
		            CONCAT(c.UDALOST, ' ', CASE WHEN (r.errText is not null) THEN 'Chyba' WHEN (c.crhzReportId > 0) THEN 'Odoslané' ELSE 'Neodoslané' END, CASE WHEN (c.Typ = 'N') THEN ' - Zmena'  WHEN (c.Typ = 'O') THEN ' - Odsun' ELSE ' - Prísun' END)as CrhzReportStatusText,
		            m.operationName as CrhzActionType,
		            r.reportId,
		            CASE WHEN (c.crhzReportId > 0) THEN concat(c.REG_CISLO,'-', r.reportId) else null end as animalCodeWithRId,
		            c.DATUM as datum,
		            c.UDALOST as udalost,
		            c.TransferFarm,
		            c.REG_CISLO_MATKA as MotherCode,
		            c.farmId,
		            NULLIF(c.DATUMUHYNU, '0000-00-00') AS DATUMUHYNU,
		            CASE WHEN h.reportDate IS NULL OR h.reportDate = '0000-00-00 00:00:00' OR h.reportDate = '0000-00-00' THEN NULL ELSE h.reportDate END AS reportDate
             from crhzreport c
	            left join color f on c.SRST = f.colorCode 
	            left join farmlist f2 on c.TransferFarm = f2.farmCode 
	            left join farmlist l on c.farmId = l.id	
	            left join messagecodes m on m.operationCode = c.UDALOST and c.speciesCode  = m.speciesCode and (c.TransferFarm is null or c.TransferFarm = '' or (c.TransferFarm is not null and ((f2.id = c.farmId and m.Typ = 'P') or (f2.id != c.farmId and m.Typ = 'O'))))
	            left join reportdetail d on c.crhzreportid = d.reportId and c.REG_CISLO = d.cislo
	            left join reportheader h on h.id = d.reportid
	            left join reportdetailerror r on d.reportId = r.reportId and d.lineNr = r.lineNr and r.errText is not null
            where c.REG_CISLO_MATKA = @motherCode;";

            // The messagecodes join picks the operation name for the event. With no TransferFarm,
            // any Typ matches. A transfer farm that is the record's own farm needs Typ 'P', and
            // any other farm needs Typ 'O'. A TransferFarm code absent from farmlist leaves f2.id
            // null, so no message code matches and the operation name is null. DATUMUHYNU and
            // reportDate holding MySQL zero dates come back as NULL instead of a zero date.
            DataSet data = dbHelper.ExecuteQuery(query, CommandType.Text, parameters.ToArray());

            if (data != null && data.Tables.Count > 0 && data.Tables[0].Rows.Count > 0)
            {
                // Pages.FarAnimalsGrid.toFarAnimalsGrid receives the whole DataSet and builds the
                // list. Returning null when there are no rows follows the same convention as the
                // other lookups in this class.
                return Pages.FarAnimalsGrid.toFarAnimalsGrid(data);
            }

            return null;
        }
    }
}
