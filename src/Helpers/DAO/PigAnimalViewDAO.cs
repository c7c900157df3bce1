/*
 * Reads pig animal totals for one farm from MySQL views and hands each result set to
 * PigAnimal.toPigAnimals, which builds the returned collection. Every query takes the farm code
 * from AppDataDAO.Instance when it runs, so the current farm must be set before any call. The
 * grouped queries produce one row per regNr, animalCategory, farm code and farm name. Each row
 * adds the nrAnimals of 'Prísun' rows and subtracts those of 'Odsun' rows. getCount and
 * getStrankuZvierat read pigAnimalsSummaryView, while the other two read piganimalsdetailview, and
 * getZvierataPodlaFarmyAStatusu narrows it with optional status and date conditions.
 */
using MySql.Data.MySqlClient;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using winreg.Model;

namespace winreg.Helpers.DAO
{
    /// <summary>
    /// Keeps no state besides its DbHelper; every method builds its parameter list anew on each
    /// call.
    /// </summary>
    internal class PigAnimalViewDAO
    {
        /// <summary>
        /// Per-instance helper that runs the SQL; unlike the static helpers of the other DAOs here,
        /// each PigAnimalViewDAO gets its own.
        /// </summary>
        DbHelper dbHelper = new DbHelper();
        /// <summary>
        /// Counts the raw rows of pigAnimalsSummaryView for the current farm; this is a row count,
        /// not a count of the regNr and category groups that getStrankuZvierat returns.
        /// </summary>
        public long getCount(DateTime? statusDate)
        {
            List<MySqlParameter> parameters = new List<MySqlParameter>()
                {
                     new MySqlParameter("@farmCode", AppDataDAO.Instance.farmCode),
                };
            object count = dbHelper.ExecuteScalar(@"select count(*) from pigAnimalsSummaryView
                    WHERE farmCode = @farmCode", System.Data.CommandType.Text, parameters.ToArray());

            // The unboxing cast works only if the scalar comes back as a boxed long, the type
            // MySQL's BIGINT COUNT(*) is read as; a null throws NullReferenceException and any
            // other boxed type throws InvalidCastException.
            return (long)count;
        }


        public ObservableCollection<PigAnimal> getStrankuZvierat(int offset, int pageSize)
        {
            // Created only so toPigAnimals can be called on it.
            PigAnimal poultryAnimal = new PigAnimal();
            List<MySqlParameter> parameters = new List<MySqlParameter>()
                {
                    new MySqlParameter("@farmCode", AppDataDAO.Instance.farmCode),
                    new MySqlParameter("@offset", offset),
                    new MySqlParameter("@limit", pageSize),
                };
            // The ...Spracovane columns sum only statusCode 3 rows, while plusZvierata,
            // minusZvierata and pocetCelkomAjNesparovane sum every row, and rozdiel is the first
            // net minus the second. For example, a 'Prísun' of 100 with statusCode 3, a 'Prísun'
            // of 20 with another status and an 'Odsun' of 30 with statusCode 3 give
            // pocetCelkomSpracovane 70, pocetCelkomAjNesparovane 90 and rozdiel -20. IFNULL turns
            // a SUM over no matching rows, which SQL returns as NULL, into 0. The LEFT JOIN keeps
            // groups whose farm code has no farmlist row, with farmName NULL.
            var pig_animals = dbHelper.ExecuteQuery(@"select 
                                                    dv.regNr,
                                                    dv.animalCategory,
                                                    dv.farmCode,
                                                    f.farmName,



                                                    /* plus/minus len pre statusCode = 3 (ak chceš, aby sedeli s pocetCelkom) */
                                                    IFNULL(SUM(CASE WHEN dv.statusCode = 3 AND dv.typPohybu = 'Prísun' THEN dv.nrAnimals END), 0) AS plusZvierataSpracovane,
                                                    IFNULL(SUM(CASE WHEN dv.statusCode = 3 AND dv.typPohybu = 'Odsun'  THEN dv.nrAnimals END), 0) AS minusZvierataSpracovane,
    
                                                    /* pocetCelkom: len zvieratá so statusCode = 3 */
                                                    IFNULL(SUM(CASE WHEN dv.statusCode = 3 AND dv.typPohybu = 'Prísun' THEN dv.nrAnimals END), 0)
                                                  - IFNULL(SUM(CASE WHEN dv.statusCode = 3 AND dv.typPohybu = 'Odsun'  THEN dv.nrAnimals END), 0)
                                                    AS pocetCelkomSpracovane,
    
                                                    /* plus/minus len pre statusCode = 3 (ak chceš, aby sedeli s pocetCelkom) */
                                                    IFNULL(SUM(CASE WHEN dv.typPohybu = 'Prísun' THEN dv.nrAnimals END), 0) AS plusZvierata,
                                                    IFNULL(SUM(CASE WHEN dv.typPohybu = 'Odsun'  THEN dv.nrAnimals END), 0) AS minusZvierata,
    
                                                    /* pocetCelkomAjNesparovane: všetky zvieratá nezávisle na statusCode */
                                                    IFNULL(SUM(CASE WHEN dv.typPohybu = 'Prísun' THEN dv.nrAnimals END), 0)
                                                  - IFNULL(SUM(CASE WHEN dv.typPohybu = 'Odsun'  THEN dv.nrAnimals END), 0)
                                                    AS pocetCelkomAjNesparovane,

                                                        /* pocetCelkom: len zvieratá so statusCode = 3 */
                                                    (IFNULL(SUM(CASE WHEN dv.statusCode = 3 AND dv.typPohybu = 'Prísun' THEN dv.nrAnimals END), 0)
                                                  - IFNULL(SUM(CASE WHEN dv.statusCode = 3 AND dv.typPohybu = 'Odsun'  THEN dv.nrAnimals END), 0))
                                                  - 
                                                        (IFNULL(SUM(CASE WHEN dv.typPohybu = 'Prísun' THEN dv.nrAnimals END), 0)
                                                  - IFNULL(SUM(CASE WHEN dv.typPohybu = 'Odsun'  THEN dv.nrAnimals END), 0)) as rozdiel
                        from pigAnimalsSummaryView dv
                    LEFT JOIN farmlist f
                        ON dv.farmCode = f.farmCode
                    WHERE dv.farmCode = @farmCode
                    GROUP BY
                        dv.regNr,
                        dv.animalCategory,
                        dv.farmCode,
                        f.farmName
                    ORDER BY dv.regNr DESC LIMIT @offset, @limit", System.Data.CommandType.Text, parameters.ToArray());
            // The model converts the grouped result into the returned collection, so renaming a
            // column alias changes what that conversion sees.
            ObservableCollection<PigAnimal> poultryAnimals = poultryAnimal.toPigAnimals(pig_animals);
            return poultryAnimals;
        }

        /// <summary>
        /// Returns the same columns as getStrankuZvierat for the whole farm at once, but from
        /// piganimalsdetailview, without LIMIT and in ascending regNr order.
        /// </summary>
        public ObservableCollection<PigAnimal> getZvierataPodlaFarmy()
        {
            PigAnimal poultryAnimal = new PigAnimal();
            List<MySqlParameter> parameters = new List<MySqlParameter>()
                {
                    new MySqlParameter("@farmCode", AppDataDAO.Instance.farmCode),
                };
            // These are the same aggregate expressions as in the paged query. A row whose
            // typPohybu is neither 'Prísun' nor 'Odsun' matches no CASE branch and adds to no
            // total, though it still makes its group appear with zeros.
            var pig_animals = dbHelper.ExecuteQuery(@"SELECT
                                                    dv.regNr,
                                                    dv.animalCategory,
                                                    dv.farmCode,
                                                    f.farmName,



                                                    /* plus/minus len pre statusCode = 3 (ak chceš, aby sedeli s pocetCelkom) */
                                                    IFNULL(SUM(CASE WHEN dv.statusCode = 3 AND dv.typPohybu = 'Prísun' THEN dv.nrAnimals END), 0) AS plusZvierataSpracovane,
                                                    IFNULL(SUM(CASE WHEN dv.statusCode = 3 AND dv.typPohybu = 'Odsun'  THEN dv.nrAnimals END), 0) AS minusZvierataSpracovane,
    
                                                    /* pocetCelkom: len zvieratá so statusCode = 3 */
                                                    IFNULL(SUM(CASE WHEN dv.statusCode = 3 AND dv.typPohybu = 'Prísun' THEN dv.nrAnimals END), 0)
                                                  - IFNULL(SUM(CASE WHEN dv.statusCode = 3 AND dv.typPohybu = 'Odsun'  THEN dv.nrAnimals END), 0)
                                                    AS pocetCelkomSpracovane,
    
                                                    /* plus/minus len pre statusCode = 3 (ak chceš, aby sedeli s pocetCelkom) */
                                                    IFNULL(SUM(CASE WHEN dv.typPohybu = 'Prísun' THEN dv.nrAnimals END), 0) AS plusZvierata,
                                                    IFNULL(SUM(CASE WHEN dv.typPohybu = 'Odsun'  THEN dv.nrAnimals END), 0) AS minusZvierata,
    
                                                    /* pocetCelkomAjNesparovane: všetky zvieratá nezávisle na statusCode */
                                                    IFNULL(SUM(CASE WHEN dv.typPohybu = 'Prísun' THEN dv.nrAnimals END), 0)
                                                  - IFNULL(SUM(CASE WHEN dv.typPohybu = 'Odsun'  THEN dv.nrAnimals END), 0)
                                                    AS pocetCelkomAjNesparovane,

                                                        /* pocetCelkom: len zvieratá so statusCode = 3 */
                                                    (IFNULL(SUM(CASE WHEN dv.statusCode = 3 AND dv.typPohybu = 'Prísun' THEN dv.nrAnimals END), 0)
                                                  - IFNULL(SUM(CASE WHEN dv.statusCode = 3 AND dv.typPohybu = 'Odsun'  THEN dv.nrAnimals END), 0))
                                                  - 
                                                        (IFNULL(SUM(CASE WHEN dv.typPohybu = 'Prísun' THEN dv.nrAnimals END), 0)
                                                  - IFNULL(SUM(CASE WHEN dv.typPohybu = 'Odsun'  THEN dv.nrAnimals END), 0)) as rozdiel
    
    
                                                FROM piganimalsdetailview dv
                                                LEFT JOIN farmlist f
                                                    ON dv.farmCode = f.farmCode
                                                WHERE dv.farmCode = @farmCode
                                                GROUP BY
                                                    dv.regNr,
                                                    dv.animalCategory,
                                                    dv.farmCode,
                                                    f.farmName
                                                ORDER BY dv.regNr", System.Data.CommandType.Text, parameters.ToArray());
            ObservableCollection<PigAnimal> poultryAnimals = poultryAnimal.toPigAnimals(pig_animals);
            return poultryAnimals;
        }

        /// <summary>
        /// Returns grouped totals over piganimalsdetailview for the current farm, narrowed by an
        /// optional status name and eventDate range; each absent filter adds no condition.
        /// </summary>
        public ObservableCollection<PigAnimal> getZvierataPodlaFarmyAStatusu(string status, DateTime? dateStart, DateTime? dateEnd)
        {
            PigAnimal poultryAnimal = new PigAnimal();
            List<MySqlParameter> parameters = new List<MySqlParameter>()
            {
                new MySqlParameter("@farmCode", AppDataDAO.Instance.farmCode),
            };

            // Both fragments begin with 'and' so they can be appended after the farm condition;
            // left empty, they add nothing to the WHERE clause.
            string whereDates = "";
            string whereStatus = "";
            // A null or empty status disables the status filter; a given one is compared with
            // dv.statusName, the name rather than a code.
            if (!string.IsNullOrEmpty(status))
            {
                parameters.Add(new MySqlParameter("@status", status));
                whereStatus = "and dv.statusName = @status";
            }
            // Only the date part of dateStart is bound, and DATE() cuts eventDate to its day, so
            // the lower bound includes the whole start day whatever the times.
            if (dateStart.HasValue && dateStart.HasValue)
            {
                parameters.Add(new MySqlParameter("@dateStart", dateStart.Value.Date));
                whereDates = "and DATE(dv.eventDate) >= @dateStart";
            }
            // The end bound is inclusive the same way: any eventDate on the end day passes.
            if (dateEnd.HasValue && dateEnd.HasValue)
            {
                parameters.Add(new MySqlParameter("@dateEnd", dateEnd.Value.Date));
                // With both bounds given, the fragment holds the start condition followed by the
                // end condition; if the start day is after the end day, no row passes and the
                // query returns no rows.
                if (string.IsNullOrEmpty(whereDates))
                {
                    whereDates = "and DATE(dv.eventDate) <= @dateEnd";
                }
                else
                {
                    whereDates += " and DATE(dv.eventDate) <= @dateEnd";
                }
            }

            // Only the fixed fragments built above are interpolated into the SQL; the status and
            // dates travel as parameters. Unlike the other grouped queries there is no statusCode
            // split. Here pocetCelkomSpracovane and pocetCelkomAjNesparovane are the same
            // expression over all filtered rows, and no rozdiel or ...Spracovane plus/minus
            // columns are returned.
            var poultry_animals = dbHelper.ExecuteQuery(@$"
                    select 
                        dv.regNr,
                        dv.animalCategory,
                        dv.farmCode,
                        f.farmName,
                        IFNULL (sum(case when dv.typPohybu='Prísun' then dv.nrAnimals end), 0) - IFNULL (sum(case when dv.typPohybu='Odsun' then dv.nrAnimals end), 0) as pocetCelkomSpracovane,
                        IFNULL (sum(case when dv.typPohybu='Prísun' then dv.nrAnimals end), 0) as plusZvierata,
                        IFNULL (sum(case when dv.typPohybu='Odsun' then dv.nrAnimals end), 0) as minusZvierata,
                        (ifnull(sum((case when (`dv`.`typPohybu` = 'Prísun') then `dv`.`nrAnimals` end)), 0) - ifnull(sum((case when (`dv`.`typPohybu` = 'Odsun') then `dv`.`nrAnimals` end)), 0)) as `pocetCelkomAjNesparovane`
                        from piganimalsdetailview dv
                        left join farmlist f on
                            dv.farmCode = f.farmCode
                        WHERE dv.farmCode = @farmCode {whereStatus} {whereDates}
                        group by 
                        dv.regNr,
                        dv.animalCategory,
                        dv.farmCode,
                        f.farmName
                        ORDER BY dv.regNr", System.Data.CommandType.Text, parameters.ToArray());
            ObservableCollection<PigAnimal> poultryAnimals = poultryAnimal.toPigAnimals(poultry_animals);
            return poultryAnimals;
        }
    }
}
