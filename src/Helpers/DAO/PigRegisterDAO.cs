/*
 * Reads pig movement history for a farm from piganimalsdetailview and derives running animal
 * totals from it in SQL. getAllRegisterPodlaFarmy lists single movements, each carrying the
 * cumulative total of its regNr and category through the end of its day.
 * getAllRegisterCountPodlaFarmy reduces the same filtered data to the total standing before a
 * given date. Both use one filter: the chosen farm, optional regNr and animalCategory, and
 * exclusion of 'Chyba' rows whose errorText starts with '*'. The remaining two methods list the
 * distinct regNr and animalCategory values of the current farm.
 */
using MySql.Data.MySqlClient;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using winreg.Model;

namespace winreg.Helpers.DAO
{
    /// <summary>
    /// Instance methods use the farm from AppDataDAO.Instance, while the static count method takes
    /// the farm code as an argument.
    /// </summary>
    internal class PigRegisterDAO
    {
        /// <summary>
        /// One DbHelper shared by all instances and by the static method.
        /// </summary>
        private static DbHelper dbHelper = new DbHelper();

        /// <summary>
        /// Returns every movement that passes the filter, newest day first, with runningTotal
        /// added; rows are single movements, not groups.
        /// </summary>
        public ObservableCollection<PigRegister> getAllRegisterPodlaFarmy(string regNr, string animalCategory)
        {
            PigRegister poultryRegister = new PigRegister();
            // When regNr or animalCategory is bound as SQL NULL, its 'IS NULL OR' condition in the
            // query passes every row.
            List<MySqlParameter> parameters = new List<MySqlParameter>()
                {
                    new MySqlParameter("@farmCode", AppDataDAO.Instance.farmCode),
                    new MySqlParameter("@regNr", regNr),
                    new MySqlParameter("@animalCategory", animalCategory),
                };
            // filtered gives each movement a sign: 'Prísun' adds nrAnimals, 'Odsun' subtracts it,
            // anything else counts 0. daily sums these per day, regNr and category, and
            // daily_running adds up the day sums in date order within each regNr and category. So
            // every movement of one day gets the same end-of-day total: a 'Prísun' of 50 on day 1,
            // then a 'Prísun' of 10 and an 'Odsun' of 15 on day 2, show 50, then 45 and 45. The
            // reportheader LEFT JOIN keeps movements without a report, with reportCode NULL. Ties
            // within a day sort by executionDate, then crhzReportId, both descending.
            var pig_register = dbHelper.ExecuteQuery(@"WITH filtered AS (
                                                    SELECT
                                                        DATE(v.eventDate) AS eventDate,
                                                        v.executionDate,
                                                        v.regNr,
                                                        v.animalCategory,
                                                        v.typPohybu,
                                                        v.moveCode,
                                                        v.operationName,
                                                        v.nrAnimals,
                                                        v.regNrMoveFarm,
                                                        v.krajina,
                                                        v.StatusName,
                                                        v.crhzReportId,
                                                        r.reportCode,
                                                        CASE 
                                                            WHEN v.typPohybu = 'Prísun' THEN v.nrAnimals 
                                                            WHEN v.typPohybu = 'Odsun' THEN -v.nrAnimals 
                                                            ELSE 0 
                                                        END AS signedAnimals
                                                    FROM piganimalsdetailview v
                                                    LEFT JOIN reportheader r ON r.id = v.crhzReportId
                                                    WHERE v.farmCode = @farmCode 
                                                      AND NOT (
                                                            v.StatusName = 'Chyba'
                                                            AND v.errorText LIKE '*%'
                                                      )
                                                      AND (@animalCategory IS NULL OR v.animalCategory = @animalCategory)
                                                      AND (@regNr IS NULL OR v.regNr = @regNr)
                                                ),
                                                daily AS (
                                                    SELECT
                                                        eventDate,
                                                        regNr,
                                                        animalCategory,
                                                        SUM(signedAnimals) AS dayTotal
                                                    FROM filtered
                                                    GROUP BY
                                                        eventDate,
                                                        regNr,
                                                        animalCategory
                                                ),
                                                daily_running AS (
                                                    SELECT
                                                        eventDate,
                                                        regNr,
                                                        animalCategory,
                                                        SUM(dayTotal) OVER (
                                                            PARTITION BY regNr, animalCategory
                                                            ORDER BY eventDate
                                                        ) AS runningTotal
                                                    FROM daily
                                                )
                                                SELECT
                                                    f.eventDate,
                                                    f.executionDate,
                                                    f.regNr,
                                                    f.animalCategory,
                                                    f.typPohybu,
                                                    f.moveCode,
                                                    f.operationName,
                                                    f.nrAnimals,
                                                    f.regNrMoveFarm,
                                                    f.krajina,
                                                    f.StatusName,
                                                    f.crhzReportId,
                                                    f.reportCode,
                                                    dr.runningTotal
                                                FROM filtered f
                                                LEFT JOIN daily_running dr
                                                    ON dr.eventDate = f.eventDate
                                                   AND dr.regNr = f.regNr
                                                   AND dr.animalCategory = f.animalCategory
                                                ORDER BY
                                                    f.eventDate DESC,
                                                    f.executionDate DESC,
                                                    f.crhzReportId DESC;", System.Data.CommandType.Text, parameters.ToArray());
            // Each result row is converted by the model into the returned collection.
            ObservableCollection<PigRegister> registers = poultryRegister.toPigRegister(pig_register);
            return registers;
        }

        /// <summary>
        /// Returns the cumulative animal total of the last day before toDate over all movements
        /// that pass the filter. It takes farmCode as an argument instead of reading
        /// AppDataDAO.Instance, and returns 0 when no such day exists.
        /// </summary>
        public static int getAllRegisterCountPodlaFarmy(string farmCode, string regNr, string animalCategory, DateTime toDate)
        {
            PigRegister pigRegister = new PigRegister();
            // In the query below, the window has no PARTITION BY, and its default frame gives all
            // rows sharing an eventDate the same value: the total through that whole day across
            // every regNr and category. That is why SELECT DISTINCT on date and total leaves one
            // row per day.
            List<MySqlParameter> parameters = new List<MySqlParameter>()
            {
                new MySqlParameter("@farmCode", farmCode),
                new MySqlParameter("@regNr", regNr),
                new MySqlParameter("@animalCategory", animalCategory),
            };
            // Uses the same filter as the history query, but the running sum spans every selected
            // group, and returns one row per day, newest first.
            var pig_register = dbHelper.ExecuteQuery(@"WITH filtered AS (
                                                    SELECT
                                                        DATE(v.eventDate) AS eventDate,
                                                        v.regNr,
                                                        v.animalCategory,
                                                        CASE 
                                                            WHEN v.typPohybu = 'Prísun' THEN v.nrAnimals 
                                                            WHEN v.typPohybu = 'Odsun' THEN -v.nrAnimals 
                                                            ELSE 0 
                                                        END AS signedAnimals
                                                    FROM piganimalsdetailview v
                                                    LEFT JOIN reportheader r ON r.id = v.crhzReportId
                                                    WHERE v.farmCode = @farmCode 
                                                      AND NOT (
                                                            v.StatusName = 'Chyba'
                                                            AND v.errorText LIKE '*%'
                                                      )
                                                      AND (@animalCategory IS NULL OR v.animalCategory = @animalCategory)
                                                      AND (@regNr IS NULL OR v.regNr = @regNr)
                                                ),
                                                daily AS (
                                                    SELECT
                                                        eventDate,
                                                        regNr,
                                                        animalCategory,
                                                        SUM(signedAnimals) AS dayTotal
                                                    FROM filtered
                                                    GROUP BY
                                                        eventDate,
                                                        regNr,
                                                        animalCategory
                                                ),
                                                daily_running AS (
                                                    SELECT
                                                        eventDate,
                                                        regNr,
                                                        animalCategory,
                                                        SUM(dayTotal) OVER (
                                                            ORDER BY eventDate
                                                        ) AS runningTotal
                                                    FROM daily
                                                )
                                                SELECT DISTINCT
                                                    eventDate,
                                                    runningTotal
                                                FROM daily_running
                                                ORDER BY
                                                    eventDate DESC;", System.Data.CommandType.Text, parameters.ToArray());

            // A missing DataSet, no table or no rows means no movement passed the filter, so the
            // total is 0.
            if (pig_register == null || pig_register.Tables.Count == 0 || pig_register.Tables[0].Rows.Count == 0)
            {
                return 0;
            }
            ObservableCollection<PigRegister> registers = pigRegister.toPigRegister(pig_register);
            // Keeps only days strictly before toDate. Because eventDate is a day at midnight, a
            // toDate at midnight excludes its own day, while a toDate later that day includes it.
            registers = new ObservableCollection<PigRegister>(registers.Where(a => a.eventDate < toDate).ToList());
            // No day before toDate means nothing had been recorded by then, so 0.
            if (registers.Count == 0)
            {
                return 0;
            }
            // Index 0 is the latest remaining day, given the query's newest-first sort, which
            // Where preserves. With day totals 50, 45 and 60 on days 1 to 3 and toDate at midnight
            // of day 3, the finalNrAnimals of the day-2 entry, 45, is returned.
            return registers[0].finalNrAnimals;
        }

        /// <summary>
        /// Lists each distinct regNr of the current farm in no order the query fixes;
        /// Field&lt;string&gt; turns a NULL regNr into a null entry.
        /// </summary>
        public List<string> getIdentifikacneCislaOsPodlaFarmy()
        {
            PigRegister poultryRegister = new PigRegister();
            List<MySqlParameter> parameters = new List<MySqlParameter>()
                {
                    new MySqlParameter("@farmCode", AppDataDAO.Instance.farmCode),
                };
            var pig_register = dbHelper.ExecuteQuery(@"SELECT
                                                    distinct(regNr) as regNr
                                                    FROM 
                                                        piganimalsdetailview where farmCode = @farmCode;", System.Data.CommandType.Text, parameters.ToArray());
            List<string> values = pig_register.Tables[0].AsEnumerable().Select(row => row.Field<string>(0)).ToList();
            return values;
        }

        /// <summary>
        /// The same approach for animalCategory, again without ORDER BY, so list order follows the
        /// server.
        /// </summary>
        public List<string> getKategorieOsPodlaFarmy()
        {
            PigRegister poultryRegister = new PigRegister();
            List<MySqlParameter> parameters = new List<MySqlParameter>()
                {
                    new MySqlParameter("@farmCode", AppDataDAO.Instance.farmCode),
                };
            var pig_register = dbHelper.ExecuteQuery(@"SELECT
                                                    distinct(animalCategory) as animalCategory
                                                    FROM 
                                                        piganimalsdetailview where farmCode = @farmCode;", System.Data.CommandType.Text, parameters.ToArray());
            List<string> values = pig_register.Tables[0].AsEnumerable().Select(row => row.Field<string>(0)).ToList();
            return values;
        }
    }
}
