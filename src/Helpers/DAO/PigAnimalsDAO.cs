/*
 * Reads and writes pig register rows in the MySQL table pig_animals and in views over it, nearly
 * always scoped to one farm code, which most methods take from AppDataDAO.Instance.farmCode rather
 * than from a parameter. Read methods either aggregate rows per registration number and category
 * into PigAnimal objects, giving incoming minus outgoing counts for status-3 rows and for all
 * rows, or return raw movement rows as PigRegisterDetail collections. A register row is keyed by
 * farm code, register page, register row and move code. Callers pass several keys as
 * underscore-joined strings ("page_row_moveCode", or "regNr_category" for pairs), which the
 * prepareParams helpers turn into OR-joined clauses with numbered parameters. Saving goes through
 * savePigAnimalRegister, which either inserts a row at the page and row chosen by
 * getNextRegisterId or updates the row that has the same key. Every statement runs through one
 * static DbHelper shared by all methods.
 */
using Microsoft.Win32;
using MySqlX.XDevAPI.Relational;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Globalization;
using System.Text;
using winreg.Helpers;
using winreg.ViewModel;

namespace winreg.Helpers.DAO
{
    using Model;
    using Model.Interface;
    using MySqlX.XDevAPI.Common;
    using System.Linq;
    using XAct;

    /// <summary>
    /// Mixes instance methods (paging, register listings, autosuggest) with static ones. The
    /// IAutosuggestPopulate contract is met by AutosuggestData. Nearly every query scopes itself to
    /// the current farm through AppDataDAO.Instance.farmCode, so results change whenever that
    /// singleton's farm changes.
    /// </summary>
    public class PigAnimalsDAO : IAutosuggestPopulate
    {
        /// <summary>
        /// Capacity of one register page, read only by getNextRegisterId. When the highest row on
        /// the last page is 20, the next insert goes to row 1 of the following page.
        /// </summary>
        private static int rowsPerPage = 20;
        /// <summary>
        /// One helper instance serves every call in this class, static or not, so all queries here
        /// share whatever connection handling DbHelper does internally.
        /// </summary>
        static DbHelper dbHelper = new DbHelper();

        /// <summary>
        /// Returns one page of per-registration-number and per-category aggregates for the current
        /// farm. offset and pageSize go straight into MySQL's LIMIT offset, count. For example,
        /// offset 40 with pageSize 20 yields the 41st to 60th group, counted in descending regNr
        /// order.
        /// </summary>
        public ObservableCollection<PigAnimal> getStrankuZvierat(int offset, int pageSize)
        {
            // The instance exists only so its toPigAnimals mapper can be called on the result set.
            PigAnimal animal = new PigAnimal();
            var parameters = new List<MySql.Data.MySqlClient.MySqlParameter>
            {
                new MySql.Data.MySqlClient.MySqlParameter("@farmCode", AppDataDAO.Instance.farmCode),
                new MySql.Data.MySqlClient.MySqlParameter("@offset", offset),
                new MySql.Data.MySqlClient.MySqlParameter("@limit", pageSize)
            };

            // Each sum is conditional on typPohybu and, for the *Spracovane columns, also on
            // statusCode 3. IFNULL turns a sum with no matching rows into 0 so the subtractions
            // never yield NULL. Worked example: Prísun 10 with status 3, Prísun 5 with status 1,
            // Odsun 3 with status 3 give plus 10, minus 3 and net 7 processed; plus 15, minus 3
            // and net 12 for all rows; rozdiel 7 - 12 = -5. The LEFT JOIN keeps groups whose farm
            // has no farmlist row, leaving farmName NULL.
            DataSet ds = dbHelper.ExecuteQuery($@"select 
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
                    ORDER BY dv.regNr DESC LIMIT @offset, @limit", CommandType.Text, parameters.ToArray());
            // toPigAnimals turns each grouped row into one PigAnimal. The collection is returned
            // as is, so an empty page gives whatever the mapper builds for an empty table.
            ObservableCollection<PigAnimal> aniamals = animal.toPigAnimals(ds);

            return aniamals;
        }
        /// <summary>
        /// Sums pocetCelkom over the summary view for the given farm, not the current one. SUM over
        /// zero rows returns SQL NULL, which arrives as DBNull and is reported as null rather than
        /// 0.
        /// </summary>
        public static decimal? getOsipCount(string farmCode)
        {
            PigAnimal animal = new PigAnimal();
            var parameters = new List<MySql.Data.MySqlClient.MySqlParameter>
            {
                new MySql.Data.MySqlClient.MySqlParameter("@farmCode", farmCode)
            };

            // The farm code is bound as a parameter. The interpolation markers on the string
            // insert nothing.
            object result = dbHelper.ExecuteScalar(@$"select sum(pocetCelkom) as pocet from piganimalssummaryview where farmCode = @farmCode", CommandType.Text, parameters.ToArray());

            // Both the null and the DBNull case stand for a farm with no rows in the view.
            if (result == null || result == DBNull.Value)
                return null;

            // This is an unboxing cast, so it succeeds only when the provider hands back a boxed
            // decimal for the SUM.
            return (decimal)result;
        }


        /// <summary>
        /// Total head count for a farm, computed in memory. It loads the per-group aggregates from
        /// getZvierataPodlaFarmy and adds their sumOfAnimals values. Zero is returned when that
        /// call logged an error and gave null, or when the farm has no groups.
        /// </summary>
        public static decimal getCountByFarmCode(string farmCode)
        {
            ObservableCollection<PigAnimal> pigReport = getZvierataPodlaFarmy(farmCode);
            if (pigReport == null || pigReport.Count == 0)
            {
                return decimal.Zero;
            }

            // Decimal Sum of an empty sequence would also give 0. The earlier check exists only to
            // keep a null list away from Select.
            return pigReport.Select(s => s.sumOfAnimals).Sum();
        }

        /// <summary>
        /// Convenience overload bound to the farm currently selected in AppDataDAO.
        /// </summary>
        public static ObservableCollection<PigAnimal> getZvierataPodlaFarmy()
        {
            return getZvierataPodlaFarmy(AppDataDAO.Instance.farmCode);
        }

        /// <summary>
        /// Same aggregate columns as getStrankuZvierat, but read from piganimalsdetailview, for an
        /// explicit farm, without paging, and sorted by ascending regNr. Any exception is logged
        /// and turned into a null return, so callers must handle null as well as an empty
        /// collection.
        /// </summary>
        public static ObservableCollection<PigAnimal> getZvierataPodlaFarmy(string farmCode)
        {
            try
            {
                PigAnimal animal = new PigAnimal();
                var parameters = new List<MySql.Data.MySqlClient.MySqlParameter>
                {
                    new MySql.Data.MySqlClient.MySqlParameter("@farmCode", farmCode)
                };

                // Grouping is by regNr, animalCategory, farmCode and farmName, so one registration
                // number appears once per category. The rozdiel column is the processed net minus
                // the all-rows net, for example 7 - 12 = -5 when 5 incoming animals are not yet at
                // status 3.
                DataSet ds = dbHelper.ExecuteQuery(@$"SELECT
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
                                            ORDER BY dv.regNr;", CommandType.Text, parameters.ToArray());
                ObservableCollection<PigAnimal> aniamals = animal.toPigAnimals(ds);

                return aniamals;
            }
            catch (Exception ex)
            {
                // Only ex.Message is logged. The stack trace is dropped and execution falls
                // through to the null return.
                LogMessage.Instance.SaveLogMessage("Error", "PigAnimalsDAO.getZvierataPodlaFarmy() ", ex.Message);
            }
            return null;

        }

        /// <summary>
        /// Passing null as the report status leaves the query without a reportState filter.
        /// </summary>
        public static PigAnimal? getZvierataPodlaFarmyRegNrCategory(string regNr, string category)
        {
            return getZvierataPodlaFarmyRegNrCategory(regNr, category, null);
        }
            /// <summary>
            /// Returns the aggregate for one registration number and category of the current farm,
            /// optionally limited to one reportState. The select has aggregates and no GROUP BY, so
            /// MySQL folds every matching row into a single result row.
            /// </summary>
            public static PigAnimal? getZvierataPodlaFarmyRegNrCategory(string regNr, string category, string? reportStatus)
        {
            PigAnimal animal = new PigAnimal();
            var parameters = new List<MySql.Data.MySqlClient.MySqlParameter>
            {
                new MySql.Data.MySqlClient.MySqlParameter("@farmCode", AppDataDAO.Instance.farmCode),
                new MySql.Data.MySqlClient.MySqlParameter("@regNr", regNr),
                new MySql.Data.MySqlClient.MySqlParameter("@animalCategory", category),
            };
            // Only the fixed text " and dv.reportState = @reportState " is ever interpolated. The
            // status value itself travels as a parameter.
            string statusFilter = "";
            if (!string.IsNullOrEmpty(reportStatus))
            {
                parameters.Add(new MySql.Data.MySqlClient.MySqlParameter("@reportState", reportStatus));
                statusFilter = " and dv.reportState = @reportState ";
            }
            // Unlike the paged and per-farm queries, farmName is read from the detail view itself,
            // with no join to farmlist.
            DataSet ds = dbHelper.ExecuteQuery(@$"select 
                                                                    dv.regNr,
                                                                    dv.animalCategory,
                                                                    dv.farmCode,
                                                                    dv.farmName,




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
                                                            from piganimalsdetailview dv
                                                            WHERE dv.farmCode = @farmCode and regNr = @regNr and dv.animalCategory = @animalCategory {statusFilter}", CommandType.Text, parameters.ToArray());
            // An aggregate without GROUP BY still yields one row when nothing matches, with NULL
            // key columns and zero sums. This guard therefore fires only when the DataSet, its
            // table or its row collection is missing.
            if (ds == null || ds.Tables == null || ds.Tables.Count == 0 || ds.Tables[0].Rows == null || ds.Tables[0].Rows.Count == 0) { return null; }

            // Only the first row is mapped. Because of the aggregation there is normally exactly
            // one.
            PigAnimal upatedAnimal = animal.toPigAnimal(ds.Tables[0].Rows[0]);

            return upatedAnimal;
        }
        /// <summary>
        /// Returns one net total per registration number for the given list, summed across all
        /// categories of the current farm. The list is joined with commas and matched with
        /// FIND_IN_SET: ["SK1","SK2"] becomes "SK1,SK2". A value that contains a comma splits into
        /// separate items, and an empty list binds "", which matches no regNr.
        /// </summary>
        public static ObservableCollection<PigAnimal> getZvierataPodlaFarmyRegNrList(List<string> regNrs)
        {
            var parameters = new List<MySql.Data.MySqlClient.MySqlParameter>
            {
                new MySql.Data.MySqlClient.MySqlParameter("@farmCode", AppDataDAO.Instance.farmCode),
                new MySql.Data.MySqlClient.MySqlParameter("@regNrs", string.Join(",", regNrs)),
            };
            // animalCategory is returned as a constant empty string so the PigAnimal mapper still
            // finds the column. Grouping only by regNr merges all categories.
            DataSet ds = dbHelper.ExecuteQuery(@$"select farmName, farmCode, regNr, sum(pocetCelkom) as pocetCelkom, '' as animalCategory 
                                                from pigAnimalsSummaryView
                                                WHERE farmCode = @farmCode AND FIND_IN_SET(regNr, (@regNrs)) != 0
                                                GROUP BY regNr", CommandType.Text, parameters.ToArray());

            PigAnimal animal = new PigAnimal();

            ObservableCollection<PigAnimal> aniamals = animal.toPigAnimals(ds);

            return aniamals;
        }


        /// <summary>
        /// Lists every detail-view row of one registration number on the current farm, newest
        /// eventDate first. All view columns are handed to PigRegisterDetail.toPigRegisters.
        /// </summary>
        public ObservableCollection<PigRegisterDetail> getPigAnimalRegisterByRegNr(string regNr)
        {
            var parameters = new List<MySql.Data.MySqlClient.MySqlParameter>
            {
                new MySql.Data.MySqlClient.MySqlParameter("@farmCode", AppDataDAO.Instance.farmCode),
                new MySql.Data.MySqlClient.MySqlParameter("@regNr", regNr)
            };

            DataSet ds = dbHelper.ExecuteQuery(@$"select * from piganimalsdetailview
                    WHERE farmCode = @farmCode
                    AND regNr = @regNr
                    ORDER BY eventDate desc", CommandType.Text, parameters.ToArray());
            ObservableCollection<PigRegisterDetail> pigRegisters = PigRegisterDetail.toPigRegisters(ds);
            return pigRegisters;
        }

        /// <summary>
        /// Same listing as getPigAnimalRegisterByRegNr, but for every registration number of an
        /// explicitly given farm.
        /// </summary>
        public static ObservableCollection<PigRegisterDetail> getPigAnimalRegisterByFarmCode(string farmCode)
        {
            var parameters = new List<MySql.Data.MySqlClient.MySqlParameter>
            {
                new MySql.Data.MySqlClient.MySqlParameter("@farmCode", farmCode)
            };

            DataSet ds = dbHelper.ExecuteQuery(@$"select *
                    from piganimalsdetailview
                    WHERE farmCode = @farmCode
                    ORDER BY eventDate desc", CommandType.Text, parameters.ToArray());

            ObservableCollection<PigRegisterDetail> pigRegisters = PigRegisterDetail.toPigRegisters(ds);

            return pigRegisters;
        }

        /// <summary>
        /// Lists rows of one registration number and category whose statusCode is anything but 3,
        /// newest first. The LEFT JOIN adds reportCode from reportheader and keeps rows with no
        /// linked header, whose reportCode is then NULL.
        /// </summary>
        public ObservableCollection<PigRegisterDetail> getPigAnimalRegisterNotSpracovane(string regNr, string animalCategory)
        {
            var parameters = new List<MySql.Data.MySqlClient.MySqlParameter>
            {
                new MySql.Data.MySqlClient.MySqlParameter("@farmCode", AppDataDAO.Instance.farmCode),
                new MySql.Data.MySqlClient.MySqlParameter("@regNr", regNr),
                new MySql.Data.MySqlClient.MySqlParameter("@animalCategory", animalCategory)
            };

            DataSet ds = dbHelper.ExecuteQuery(@$"select d.*, h.reportCode
                        from piganimalsdetailview d
                        left join reportheader h on d.crhzreportid = h.id
                    WHERE d.farmCode = @farmCode
                    AND d.regNr = @regNr and d.animalCategory = @animalCategory and d.statusCode <> 3 
                    ORDER BY d.eventDate desc", CommandType.Text, parameters.ToArray());

            ObservableCollection<PigRegisterDetail> pigRegisters = PigRegisterDetail.toPigRegisters(ds);

            return pigRegisters;
        }

        /// <summary>
        /// Detail rows for one registration number and category, with optional inclusive day bounds
        /// and an optional StatusName filter. The value of every filter is bound as a parameter.
        /// Only fixed SQL fragments are spliced into the text.
        /// </summary>
        public ObservableCollection<PigRegisterDetail> getPigAnimalRegisterByRegNrCategory(string regNr, string animalCategory, DateTime? dateStart, DateTime? dateEnd, string stavHlasenia)
        {
            var parameters = new List<MySql.Data.MySqlClient.MySqlParameter>
            {
                new MySql.Data.MySqlClient.MySqlParameter("@farmCode", AppDataDAO.Instance.farmCode),
                new MySql.Data.MySqlClient.MySqlParameter("@regNr", regNr),
                new MySql.Data.MySqlClient.MySqlParameter("@animalCategory", animalCategory)
            };


            // Both fragments stay empty when no filter applies, so the interpolated query reduces
            // to the plain farm, regNr and category match.
            string dateFilter = ""; 
            string stavHlaseniaFilter = "";
            // .Date drops the time and DATE() drops it on the column side, so the bound covers the
            // whole start day.
            if (dateStart.HasValue && dateStart.HasValue)
            {
                parameters.Add(new MySql.Data.MySqlClient.MySqlParameter("@dateStart", dateStart.Value.Date));
                dateFilter = " and DATE(d.eventDate) >= @dateStart";
            }
            // With both bounds set, dateFilter ends as " and DATE(d.eventDate) >= @dateStart and
            // DATE(d.eventDate) <= @dateEnd". A start and end on the same day return only that
            // day's events.
            if (dateEnd.HasValue && dateEnd.HasValue)
            {
                parameters.Add(new MySql.Data.MySqlClient.MySqlParameter("@dateEnd", dateEnd.Value.Date));
                if (string.IsNullOrEmpty(dateFilter))
                {
                    dateFilter = " and DATE(d.eventDate) <= @dateEnd";
                }
                else
                {
                    dateFilter = dateFilter + " and DATE(d.eventDate) <= @dateEnd";
                }
            }
            // An empty or null status means no status filter. Otherwise the view's StatusName must
            // equal the value exactly.
            if (!string.IsNullOrEmpty(stavHlasenia))
            {
                parameters.Add(new MySql.Data.MySqlClient.MySqlParameter("@stavHlasenia", stavHlasenia));
                stavHlaseniaFilter = " and StatusName = @stavHlasenia";
            }
            DataSet ds = dbHelper.ExecuteQuery(@$"select d.*, h.reportCode
                        from piganimalsdetailview d
                        left join reportheader h on d.crhzreportid = h.id
                    WHERE d.farmCode = @farmCode
                    AND d.regNr = @regNr and d.animalCategory = @animalCategory {dateFilter} {stavHlaseniaFilter}
                    ORDER BY d.eventDate desc", CommandType.Text, parameters.ToArray());

            ObservableCollection<PigRegisterDetail> pigRegisters = PigRegisterDetail.toPigRegisters(ds);

            return pigRegisters;
        }

        /// <summary>
        /// Collects detail rows for several "regNr_category" pairs by running one query per pair.
        /// An entry that does not split into exactly two parts is skipped, including a regNr that
        /// itself contains an underscore. A null or empty list yields an empty collection, never
        /// null, unlike the overload that also takes a status.
        /// </summary>
        public static ObservableCollection<PigRegisterDetail> getPigAnimalRegisterByRegNrCategoryStatus(List<string> joinedRegNrCategory)
        {
            ObservableCollection<PigRegisterDetail> pigs = new ObservableCollection<PigRegisterDetail>();

            if (joinedRegNrCategory != null && joinedRegNrCategory.Count > 0)
            {
                foreach (string regNrCategoryPair in joinedRegNrCategory)
                {
                    // The array is named json, but it is only the two underscore-separated parts:
                    // the registration number first, then the category.
                    string[] json = regNrCategoryPair.Split('_');
                    if (json != null && json.Length == 2)
                    {
                        // Each valid pair is queried separately, and a pair that yields no rows
                        // adds nothing to the result.
                        var detail = getPigAnimalRegisterTypeByRegNrCategory(json[0], json[1]);
                        if (detail != null && detail.Count > 0)
                        {
                            pigs.Add(detail);
                        }
                    }
                }
            }
            return pigs;
        }

        /// <summary>
        /// Builds the movement list of one registration number and category from pig_animals as the
        /// union of two sets, newest first. The first set is the category's own rows, with
        /// typPohybu taken from messagecodes, except that moveCode '18' is forced to 'P'. The
        /// second set takes rows with moveCode '18' whose fromAnimalCategory is the requested
        /// category and relabels them with that category and 'O'. A moveCode '18' row from category
        /// A into B therefore shows as 'O' under A and as 'P' under B.
        /// </summary>
        private static ObservableCollection<PigRegisterDetail> getPigAnimalRegisterTypeByRegNrCategory(string regNr, string animalCategory)
        {
            var parameters = new List<MySql.Data.MySqlClient.MySqlParameter>
            {
                new MySql.Data.MySqlClient.MySqlParameter("@farmCode", AppDataDAO.Instance.farmCode),
                new MySql.Data.MySqlClient.MySqlParameter("@regNr", regNr),
                new MySql.Data.MySqlClient.MySqlParameter("@animalCategory", animalCategory)
            };

            // The messagecodes join works in two ways. When the row has no local operation code,
            // it matches codes whose local code is NULL or equals the move code. When the row has
            // one, the local codes must be equal. Rows without a matching code keep a NULL
            // typPohybu in the first set.
            DataSet ds = dbHelper.ExecuteQuery($@"select * from (
            select 
                    a.registerPage,
                    a.registerRow,
                    a.nrAnimals,
                    a.finalNrAnimals,
                    a.regNr,
                    a.regNrMoveFarm,
                    a.krajina,
                    a.eventDate,
                    a.regNrBrooker,
                    a.executionDate,
                    a.moveCode,
                    a.farmCode,
                    a.animalCategory,
                    a.reportState,
                    a.crhzreportid,
                    a.crhzreporttype,
                    '' as operationName,
                    '' as StatusName,
                    a.localoperationCode,
                    a.fromAnimalCategory,
                    a.reportPageRow,
                    case when (a.moveCode = '18') then 'P' else m.Typ end as typPohybu,
                    a.computername
                from pig_animals a
                    left join messagecodes m on m.speciesCode = '2' and a.moveCode = m.operationCode and (
    	                ((a.localoperationCode is null or a.localoperationCode = '') and (m.localoperationCode is null or m.localoperationCode = a.moveCode))
    	                or 
    	                (a.localoperationCode is not null and a.localoperationCode = m.localoperationCode)
                    )
                WHERE a.farmCode = @farmCode and a.regNr = @regNr and a.animalCategory = @animalCategory
                union all 
                select 
                    a.registerPage,
                    a.registerRow,
                    a.nrAnimals,
                    a.finalNrAnimals,
                    a.regNr,
                    a.regNrMoveFarm,
                    a.krajina,
                    a.eventDate,
                    a.regNrBrooker,
                    a.executionDate,
                    a.moveCode,
                    a.farmCode,
                    @animalCategory as animalCategory,
                    a.reportState,
                    a.crhzreportid,
                    a.crhzreporttype,
                    '' as operationName,
                    '' as StatusName,
                    a.localoperationCode,
                    a.fromAnimalCategory,
                    a.reportPageRow,
                    'O' as typPohybu,
                    a.computername
                from pig_animals a

                WHERE a.farmCode = @farmCode and a.regNr = @regNr and a.fromAnimalCategory = @animalCategory and a.moveCode = '18'
            ) a    
                ORDER BY a.eventDate desc", CommandType.Text, parameters.ToArray());

            ObservableCollection<PigRegisterDetail> pigRegisters = PigRegisterDetail.toPigRegisters(ds);

            return pigRegisters;
        }

        /// <summary>
        /// Detail rows for several "regNr_category" pairs in one query, optionally limited to one
        /// reportState. It returns null when the list is null, empty or has no valid pair, so
        /// callers must check for null. typPohybu comes only from messagecodes here, with no
        /// special handling of moveCode '18'.
        /// </summary>
        public static ObservableCollection<PigRegisterDetail> getPigAnimalRegisterByRegNrCategoryStatus(List<string> joinedRegNrCategory, string status)
        {
            // The @reportState parameter is added only when a status is given, and the query text
            // references it under the same condition.
            var parameters = new List<MySql.Data.MySqlClient.MySqlParameter>();
            parameters.Add(new MySql.Data.MySqlClient.MySqlParameter("@farmCode", AppDataDAO.Instance.farmCode));
            if (!string.IsNullOrEmpty(status))
            {
                parameters.Add(new MySql.Data.MySqlClient.MySqlParameter("@reportState", status));
            }
            // The "a." prefix is needed because messagecodes is joined and shares column names
            // such as localoperationCode with pig_animals. Matching parameters are appended to the
            // same list.
            string contidionParams = prepareParamsFromJoinedRegNrCategories(joinedRegNrCategory, "a.", ref parameters);
            if(string.IsNullOrEmpty(contidionParams))
            {
                return null;
            }

            // The WHERE text is the farm test, then the optional reportState test, then "and"
            // followed by the OR-joined pair groups from prepareParamsFromJoinedRegNrCategories.
            DataSet ds = dbHelper.ExecuteQuery(@$"select 
                                                                    a.registerPage,
                                                                    a.registerRow,
                                                                    a.nrAnimals,
                                                                    a.finalNrAnimals,
                                                                    a.regNr,
                                                                    a.regNrMoveFarm,
                                                                    a.krajina,
                                                                    a.eventDate,
                                                                    a.regNrBrooker,
                                                                    a.executionDate,
                                                                    a.moveCode,
                                                                    a.farmCode,
                                                                    a.animalCategory,
                                                                    a.reportState,
                                                                    a.crhzreportid,
                                                                    a.crhzreporttype,
                                                                    '' as operationName,
                                                                    '' as StatusName,
                                                                    a.localoperationCode,
                                                                    a.fromAnimalCategory,
                                                                    a.reportPageRow,
                                                                    m.Typ as typPohybu,
                                                                    a.computername
                                                                from pig_animals a
                                                                    left join messagecodes m on m.speciesCode = '2' and a.moveCode = m.operationCode and (
                                                                	    ((a.localoperationCode is null or a.localoperationCode = '') and (m.localoperationCode is null or m.localoperationCode = a.moveCode))
                                                                	    or 
                                                                	    (a.localoperationCode is not null and a.localoperationCode = m.localoperationCode)
                                                                    )
                                                                WHERE a.farmCode = @farmCode {(!string.IsNullOrEmpty(status) ? " and a.reportState = @reportState " : "")} and {contidionParams}
                                                                ORDER BY a.eventDate desc", CommandType.Text, parameters.ToArray());

            ObservableCollection<PigRegisterDetail> pigRegisters = PigRegisterDetail.toPigRegisters(ds);

            return pigRegisters;
        }
        /// <summary>
        /// Loads rows by "page_row_moveCode" keys and presents them as unreported copies.
        /// executionDate is the database's now(), reportState is 1 and crhzreportid is 0, while the
        /// stored rows stay untouched. Returns null when no key is valid.
        /// </summary>
        public static ObservableCollection<PigRegisterDetail> getPigAnimalRegisterById(List<string> joinedId)
        {
            var parameters = new List<MySql.Data.MySqlClient.MySqlParameter>
            {
                new MySql.Data.MySqlClient.MySqlParameter("@farmCode", AppDataDAO.Instance.farmCode)
            };

            // Without a prefix the generated columns are unqualified, which works here because
            // only pig_animals is read.
            string conditionParams = prepareParamsFromJoinedIds(joinedId, ref parameters);
            if (string.IsNullOrEmpty(conditionParams))
            {
                return null;
            }

            // The id clause is wrapped in parentheses, so the farm test applies to every OR-joined
            // key.
            DataSet ds = dbHelper.ExecuteQuery(@$"select 
                                                                    registerPage,
                                                                    registerRow,
                                                                    nrAnimals,
                                                                    finalNrAnimals,
                                                                    regNr,
                                                                    regNrMoveFarm,
                                                                    krajina,
                                                                    eventDate,
                                                                    regNrBrooker,
                                                                    now() as executionDate,
                                                                    moveCode,
                                                                    farmCode,
                                                                    animalCategory,
                                                                    1 as reportState,
                                                                    0 as crhzreportid,
                                                                    crhzreporttype,
                                                                    '' as operationName,
                                                                    '' as StatusName,
                                                                    localoperationCode,
                                                                    fromAnimalCategory,
                                                                    reportPageRow,
                                                                    computername
                                                                from pig_animals
                                                                WHERE farmCode = @farmCode and ({conditionParams})
                                                                ORDER BY eventDate desc", CommandType.Text, parameters.ToArray());

            ObservableCollection<PigRegisterDetail> pigRegisters = PigRegisterDetail.toPigRegisters(ds);

            return pigRegisters;
        }

        /// <summary>
        /// Deletes the farm's pig_animals rows whose linked pig_reportdetail record was created on
        /// or after toDate, where that detail belongs to the farm as source or as destination.
        /// Failures are logged and swallowed, so the caller cannot tell whether anything was
        /// deleted.
        /// </summary>
        public static void deleteAllPigAnimalsToCreateDate(DateTime toDate, string farmCode)
        {
            // The progress bar text is set before the try, so it changes even when the delete
            // later fails.
            AppDataDAO.Instance.crhzReportOSProgressBar.progressBarText = "Mažem ošípané od dátumu: " + toDate.ToString("dd.MM.yyyy");
            try
            {
                // Formatting with the invariant culture gives a yyyy-MM-dd string that MySQL
                // compares correctly with DATE(d.createDate) whatever the UI culture is.
                var toParam = toDate.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
                var parameters = new List<MySql.Data.MySqlClient.MySqlParameter>
                {
                    new MySql.Data.MySqlClient.MySqlParameter("@toDate", toParam),
                    new MySql.Data.MySqlClient.MySqlParameter("@farmCode", farmCode)
                };

                // The join requires e.crhzreportid to equal d.reportId, so rows that were never
                // reported (id 0) are only removed if a detail record with report id 0 exists.
                dbHelper.ExecuteNonQuery($@"DELETE e FROM pig_animals e
                                            join pig_reportdetail d on e.crhzreportid=d.reportId and e.farmCode = @farmCode
                                            WHERE (d.farmCode = @farmCode or d.farmToCode = @farmCode) and DATE(d.createDate) >= @toDate", CommandType.Text, parameters.ToArray());
            }
            catch (Exception ex)
            {
                // The log entry records the date only, not the exception text.
                LogMessage.Instance.SaveLogMessage("Error", "Unable to delete Headers: ", toDate.ToString());
            }
        }

        /// <summary>
        /// Detaches pig_animals rows from each given report id by setting crhzreportid to 0 and
        /// reportState to 1, across all farms, because no farm filter is applied. Returns true if
        /// at least one statement changed a row. An empty list returns false, and a null list
        /// throws when foreach begins.
        /// </summary>
        public static bool resetPigAnimalStatus(List<int> crhzIds)
        {
            bool reset = false;
            foreach(int crhzId in crhzIds)
            {
                var parameters = new List<MySql.Data.MySqlClient.MySqlParameter>
                 {
                     new MySql.Data.MySqlClient.MySqlParameter("@crhzreportid", crhzId)
                 };

                string query = @"UPDATE pig_animals set
                                        crhzreportid = 0,
                                        reportState = 1
                                    WHERE crhzreportid = @crhzreportid;";
                // Each id runs as its own statement, so earlier updates stay applied even if a
                // later one throws.
                int updated = dbHelper.ExecuteNonQuery(query, CommandType.Text, parameters.ToArray());

                if (updated > 0)
                {
                    reset = true;
                }
            }

            return reset;
        }

        /// <summary>
        /// Runs one query per reportState and concatenates the results in list order. A repeated
        /// state therefore returns its rows twice. executionDate is replaced by now() and a NULL
        /// crhzreportid by 0.
        /// </summary>
        public static List<PigRegisterDetail> getPigAnimalRegisterByReportState(List<int> reportStates)
        {
            List<PigRegisterDetail> pigs = new List<PigRegisterDetail>();

            foreach (int status in reportStates)
            {
                var parameters = new List<MySql.Data.MySqlClient.MySqlParameter>();
                parameters.Add(new MySql.Data.MySqlClient.MySqlParameter("@farmCode", AppDataDAO.Instance.farmCode));
                parameters.Add(new MySql.Data.MySqlClient.MySqlParameter("@reportStateId", status));

                DataSet ds = dbHelper.ExecuteQuery(@$"select 
                                                        registerPage,
                                                        registerRow,
                                                        nrAnimals,
                                                        finalNrAnimals,
                                                        regNr,
                                                        regNrMoveFarm,
                                                        krajina,
                                                        eventDate,
                                                        regNrBrooker,
                                                        now() as executionDate,
                                                        moveCode,
                                                        farmCode,
                                                        animalCategory,
                                                        reportState,
                                                        coalesce (crhzreportid, 0) as crhzreportid,
                                                        crhzreporttype,
                                                        '' as operationName,
                                                        '' as StatusName,
                                                        localoperationCode,
                                                        fromAnimalCategory,
                                                        reportPageRow,
                                                        computername
                                                    from pig_animals
                                                                WHERE farmCode = @farmCode and reportState = @reportStateId", CommandType.Text, parameters.ToArray());

                // This mapper returns a List rather than an ObservableCollection so it can be
                // merged with AddRange.
                List<PigRegisterDetail> pigRegisters = PigRegisterDetail.toPigRegistersList(ds);

                pigs.AddRange(pigRegisters);
            }

            return pigs;
        }

        /// <summary>
        /// Builds register rows, not read from pig_animals, from pig_reportdetail records whose
        /// header's reportCode is in unconfirmedreports assigned to the current farm and whose
        /// udalost is NULL. Only report ids in the comma-joined reportIds list count, which
        /// FIND_IN_SET matches. The rows have page and row 0, so passing one to
        /// savePigAnimalRegister inserts it at the next free page and row.
        /// </summary>
        public static ObservableCollection<PigRegisterDetail> getPigAnimalRegisterAutoSupply(List<string> reportIds)
        {
            // The machine name is bound as a parameter and copied into every produced row's
            // computername column.
            var parameters = new List<MySql.Data.MySqlClient.MySqlParameter>
            {
                new MySql.Data.MySqlClient.MySqlParameter("@farmCode", AppDataDAO.Instance.farmCode),
                new MySql.Data.MySqlClient.MySqlParameter("@computerName", Environment.MachineName),
                new MySql.Data.MySqlClient.MySqlParameter("@reportIds", string.Join(",", reportIds)),
            };

            // regNr is built by concatenating stat and identifikacnyKod, and regNrMoveFarm takes
            // the detail's own farmCode. moveCode is '101' when deletion equals 'áno' and '100'
            // otherwise. reportState 7, type 'PB' and local code 30 are fixed for every produced
            // row.
            DataSet ds = dbHelper.ExecuteQuery($@"select 
                                                                    0 as registerPage,
                                                                    0 as registerRow,
                                                                    d.pocetOsipanych as nrAnimals,
                                                                    0 as finalNrAnimals,
                                                                    concat(d.stat, d.identifikacnyKod) as regNr,
                                                                    d.farmCode as regNrMoveFarm,
                                                                    null as krajina,
                                                                    d.createDate as eventDate,
                                                                    null as regNrBrooker,
                                                                    case when (d.deletion = 'áno') then '101' else '100' end as moveCode,
                                                                    now() as executionDate,
                                                                    @farmCode as farmCode,
                                                                    d.kategoriaOs as animalCategory,
                                                                    7 as reportState,
                                                                    d.reportId as crhzreportid,
                                                                    'PB' as crhzreporttype,
                                                                    '' as operationName,
                                                                    '' as StatusName,
                                                                    30 as localoperationCode,
                                                                    @computerName as computername,
                                                                    d.riadok  as reportPageRow
                                                                    from pig_reportdetail d
                                                                    join reportheader h on d.reportId = h.id 
                                                                    join unconfirmedreports u on h.reportCode = u.reportcode
                                                                where u.assignedFarm = @farmCode and d.udalost is null and FIND_IN_SET(d.reportId, (@reportIds)) != 0;
                                                                ", CommandType.Text, parameters.ToArray());

            ObservableCollection<PigRegisterDetail> pigRegisters = PigRegisterDetail.toPigRegisters(ds);

            return pigRegisters;
        }

        /// <summary>
        /// Counts pig_reportdetail records of the current farm with udalost '17' whose concatenated
        /// stat and identifikacnyKod equal regNr and whose kategoriaOs equals the category.
        /// </summary>
        public static int getInitCountByRegNrCategory(string regNr, string animalCategory, bool bExcludeInit)
        {
            int count = 0;
            var parameters = new List<MySql.Data.MySqlClient.MySqlParameter>
            {
                new MySql.Data.MySqlClient.MySqlParameter("@farmCode", AppDataDAO.Instance.farmCode),
                new MySql.Data.MySqlClient.MySqlParameter("@regNr", regNr),
                new MySql.Data.MySqlClient.MySqlParameter("@animalCategory", animalCategory)
            };

            string query = $@"select count(reportId) from pig_reportdetail where farmCode = @farmCode and 
                                                     CONCAT(stat,identifikacnyKod) = @regNr and 
                                                     kategoriaOs = @animalCategory and 
                                                     udalost = '17';";

            // Null from the scalar, or text that does not parse, leaves count at 0.
            object ret = dbHelper.ExecuteScalar(query, CommandType.Text, parameters.ToArray());

            if (ret != null)
            {
                int.TryParse(ret.ToString(), out count);
            }

            return count;
        }
        /// <summary>
        /// Earliest eventDate among the farm's reported rows (crhzreportid &gt; 0) for one
        /// registration number and category. With bExcludeInit the query LEFT JOINs messagecodes
        /// flagged piginitcode = 1 and keeps only unmatched rows, which drops movements whose code
        /// carries that flag.
        /// </summary>
        public static DateTime? getRegisterMinDateByRegNrCategory(string regNr, string animalCategory, bool bExcludeInit)
        {
            PigAnimal animal = new PigAnimal();
            var parameters = new List<MySql.Data.MySqlClient.MySqlParameter>
            {
                new MySql.Data.MySqlClient.MySqlParameter("@farmCode", AppDataDAO.Instance.farmCode),
                new MySql.Data.MySqlClient.MySqlParameter("@regNr", regNr),
                new MySql.Data.MySqlClient.MySqlParameter("@animalCategory", animalCategory)
            };

            // Both optional fragments depend on the same flag, so "m.id is null" never appears
            // without the join that defines m.
            string query = $@"select min(a.eventDate) as eventDate
                                             from pig_animals a
                                                {(bExcludeInit ? "left join messagecodes m on a.moveCode = m.operationCode and m.piginitcode = 1 " : "")}
                                               where a.farmCode = @farmCode and 
                                                     a.regNr = @regNr and 
                                                     a.animalCategory = @animalCategory and 
                                                     a.crhzreportid > 0 {(bExcludeInit ? " and m.id is null" : "")};";

            // MIN over no rows returns NULL, which comes back as DBNull. Its ToString is "",
            // TryParse then fails, and the method returns null.
            object ret = dbHelper.ExecuteScalar(query, CommandType.Text, parameters.ToArray());

            if (ret == null)
            {
                return null;
            }

            // The value comes back through ToString and DateTime.TryParse, so parsing uses the
            // current culture. The DateTime.Now initial value is overwritten by TryParse in every
            // case.
            DateTime outDate = DateTime.Now;
            if (!DateTime.TryParse(ret.ToString(), out outDate))
            {
                return null;
            }

            return outDate;
        }

        /// <summary>
        /// Latest eventDate counterpart of getRegisterMinDateByRegNrCategory, with the same
        /// reported-only rule, the same optional exclusion of init-flagged codes, and the same null
        /// result when nothing matches.
        /// </summary>
        public static DateTime? getRegisterMaxDateByRegNrCategory(string regNr, string animalCategory, bool bExcludeInit)
        {
            PigAnimal animal = new PigAnimal();
            var parameters = new List<MySql.Data.MySqlClient.MySqlParameter>
            {
                new MySql.Data.MySqlClient.MySqlParameter("@farmCode", AppDataDAO.Instance.farmCode),
                new MySql.Data.MySqlClient.MySqlParameter("@regNr", regNr),
                new MySql.Data.MySqlClient.MySqlParameter("@animalCategory", animalCategory)
            };

            string query = $@"select max(a.eventDate) as eventDate
                                             from pig_animals a
                                                {(bExcludeInit ? "left join messagecodes m on a.moveCode = m.operationCode and m.piginitcode = 1 " : "")}
                                               where a.farmCode = @farmCode and 
                                                     a.regNr = @regNr and 
                                                     a.animalCategory = @animalCategory and 
                                                     a.crhzreportid > 0 {(bExcludeInit ? " and m.id is null" : "")};";

            object ret = dbHelper.ExecuteScalar(query, CommandType.Text, parameters.ToArray());

            if (ret == null)
            {
                return null;
            }

            DateTime outDate = DateTime.Now;
            if (!DateTime.TryParse(ret.ToString(), out outDate))
            {
                return null;
            }

            return outDate;
        }

        /// <summary>
        /// Produces cancellation rows for the given "page_row_moveCode" keys. Each row gets its
        /// move code's revertCode from messagecodes as moveCode, reportState 1, crhzreportid 0, an
        /// empty reportPageRow and messagecodes' report type. Keys whose code has no revertCode, or
        /// whose revertCode has no messagecodes entry of its own, are dropped by the inner joins.
        /// Returns null when no key is valid.
        /// </summary>
        public static ObservableCollection<PigRegisterDetail> getPigAnimalRegisterCancelById(List<string> joinedId)
        {
            var parameters = new List<MySql.Data.MySqlClient.MySqlParameter>
            {
                new MySql.Data.MySqlClient.MySqlParameter("@farmCode", AppDataDAO.Instance.farmCode)
            };
            // The "a." prefix is required here because messagecodes is joined twice and shares
            // column names with pig_animals.
            string conditionParams = prepareParamsFromJoinedIds(joinedId, "a.", ref parameters);
            if (string.IsNullOrEmpty(conditionParams))
            {
                return null;
            }

            // The second join to messagecodes (cr) only confirms that the revert code exists as an
            // operation code. None of its columns are selected.
            DataSet ds = dbHelper.ExecuteQuery(@$"select 
                                                                    a.registerPage,
                                                                    a.registerRow,
                                                                    a.nrAnimals,
                                                                    a.finalNrAnimals,
                                                                    a.regNr,
                                                                    a.regNrMoveFarm,
                                                                    a.krajina,
                                                                    a.eventDate,
                                                                    a.regNrBrooker,
                                                                    now() as executionDate,
                                                                    c.revertCode as moveCode,
                                                                    a.farmCode,
                                                                    a.animalCategory,
                                                                    1 as reportState,
                                                                    0 as crhzreportid,
                                                                    c.crhzreporttype,
                                                                    '' as operationName,
                                                                    '' as StatusName,
                                                                    a.localoperationCode,
                                                                    c.Typ as odsunPrisun,
                                                                    a.fromAnimalCategory,
                                                                    '' as reportPageRow
                                                                from pig_animals a
                                                                    join messagecodes c on speciesCode = '2' and a.moveCode = c.operationCode
                                                                        and (((a.localoperationCode is null or a.localoperationCode = '') and c.localoperationCode is null) or a.localoperationCode = c.localoperationCode)
								                                                            join messagecodes cr on cr.speciesCode = '2' and c.revertCode = cr.operationCode
                                                                WHERE a.farmCode = @farmCode and c.revertCode is not null and {conditionParams}
                                                                ORDER BY a.eventDate desc", CommandType.Text, parameters.ToArray());

            ObservableCollection<PigRegisterDetail> pigRegisters = PigRegisterDetail.toPigRegisters(ds);

            return pigRegisters;
        }


        /// <summary>
        /// Returns the distinct registration numbers of the current farm that contain value
        /// anywhere, sorted. Because the value is wrapped in % for LIKE, any % or _ typed by the
        /// user also acts as a wildcard.
        /// </summary>
        public List<string> AutosuggestData(string value, string condition)
        {
            var parameters = new List<MySql.Data.MySqlClient.MySqlParameter>
                {
                    new MySql.Data.MySqlClient.MySqlParameter("@farmCode", AppDataDAO.Instance.farmCode),
                    new MySql.Data.MySqlClient.MySqlParameter("@regNr", "%" + value + "%")
                };

            // GROUP BY regNr removes duplicates, since one registration number has many movement
            // rows.
            List<string> regNrs = dbHelper.ExecuteReader(@"select regNr from pig_animals
                    WHERE farmCode = @farmCode and regNr like @regNr GROUP BY regNr " + @" ORDER BY regNr", CommandType.Text, parameters.ToArray());

            return regNrs;
        }

        /// <summary>
        /// Lists the current farm's detail-view rows whose StatusName equals the given text
        /// exactly, newest first.
        /// </summary>
        public ObservableCollection<PigRegisterDetail> getPigAnimalRegisterByStavHlasenia(string stavHlasenia)
        {

            var parameters = new List<MySql.Data.MySqlClient.MySqlParameter>
            {
                new MySql.Data.MySqlClient.MySqlParameter("@farmCode", AppDataDAO.Instance.farmCode),
                new MySql.Data.MySqlClient.MySqlParameter("@stavHlasenia", stavHlasenia)
            };

            DataSet ds = dbHelper.ExecuteQuery(@$"select * from piganimalsdetailview
                    WHERE farmCode = @farmCode
                    AND StatusName = @stavHlasenia
                    ORDER BY eventDate desc", CommandType.Text, parameters.ToArray());

            ObservableCollection<PigRegisterDetail> pigRegisters = PigRegisterDetail.toPigRegisters(ds);

            return pigRegisters;
        }

        /// <summary>
        /// True only when pig_animals has no rows for any farm, because no farm filter is applied.
        /// The count is read as text and parsed with int.Parse.
        /// </summary>
        public static bool bRegisterEmpty()
        {
            string retVal = "";
            var parameters = new List<MySql.Data.MySqlClient.MySqlParameter>
                {
                };

            retVal = dbHelper.ExecuteScalar(@"select count(*) from pig_animals;", CommandType.Text, parameters.ToArray()).ToString();

            if (int.Parse(retVal) == 0)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// Checks whether a row with the same farm, page, row and move code exists.
        /// savePigAnimalRegister uses the result to choose between update and insert.
        /// </summary>
        public static bool bRegisterExist(PigRegisterDetail pigRegister)
        {
            string retVal = "";
            var parameters = new List<MySql.Data.MySqlClient.MySqlParameter>
                {
                    new MySql.Data.MySqlClient.MySqlParameter("@farmCode", AppDataDAO.Instance.farmCode),
                    new MySql.Data.MySqlClient.MySqlParameter("@registerPage", pigRegister.registerPage),
                    new MySql.Data.MySqlClient.MySqlParameter("@registerRow", pigRegister.registerRow),
                    new MySql.Data.MySqlClient.MySqlParameter("@moveCode", pigRegister.moveCode)
                };

            retVal = dbHelper.ExecuteScalar(@"select count(*) from pig_animals
                    WHERE farmCode = @farmCode
                    AND registerPage = @registerPage
                    AND registerRow = @registerRow
                    AND moveCode = @moveCode;", CommandType.Text, parameters.ToArray()).ToString();

            if (int.Parse(retVal) == 0)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Counts the current farm's reported rows whose executionDate falls on the database
        /// server's current day. Both sides use server time through now(), not the client clock.
        /// </summary>
        public static int sendedReportCountForActDay()
        {
            var parameters = new List<MySql.Data.MySqlClient.MySqlParameter>
                {
                    new MySql.Data.MySqlClient.MySqlParameter("@farmCode", AppDataDAO.Instance.farmCode)
                };
            int anticipatReportsNumber = 0;

            object retVal = dbHelper.ExecuteScalar(@"select count(*) from pig_animals WHERE farmCode = @farmCode and crhzreportid > 0 AND DATE(executionDate) = DATE(now())", CommandType.Text, parameters.ToArray());

            // A result that fails to parse leaves the count at 0.
            int.TryParse(retVal.ToString(), out anticipatReportsNumber);

            return anticipatReportsNumber;
        }

        /// <summary>
        /// Page and row pair returned by getNextRegisterId.
        /// </summary>
        struct RegisterPageRowStruct
        {
            public int registerPage;
            public int registerRow;
        }
        /// <summary>
        /// Chooses the page and row for a new register entry of a farm. It looks up the highest
        /// page and the highest row on that page. No data gives page 1 row 1. A single value gives
        /// the next page, row 1. Two values give the next row, or page + 1 row 1 once the row would
        /// pass rowsPerPage. For example, page 3 row 20 gives page 4 row 1, and page 3 row 7 gives
        /// page 3 row 8.
        /// </summary>
        private static RegisterPageRowStruct getNextRegisterId(string farmCode)
        {
            int maxPageNumber = 1;
            int maxRowNumber = 1;
            var parameters = new List<MySql.Data.MySqlClient.MySqlParameter>
                {
                    new MySql.Data.MySqlClient.MySqlParameter("@farmCode", farmCode)
                };

            // The correlated subquery reads the highest row only on the highest page, so rows on
            // earlier pages never affect the next row number.
            List<string> retVal = dbHelper.ExecuteReader(@"select 
	                                                max(p.registerPage) as maxRregisterPage 
	                                                ,(select max(registerRow) from pig_animals where farmCode = @farmCode and registerPage = max(p.registerPage)) as maxRregisterRow
                                                from pig_animals p
                                                where p.farmCode = @farmCode;", CommandType.Text, parameters.ToArray());

            // A null or empty result, or any blank value among one or two returned values, falls
            // back to page 1 row 1. That is what a farm with no rows yields, because MAX returns
            // NULL.
            if (retVal == null || retVal.Count == 0 || (retVal.Count == 1 && string.IsNullOrEmpty(retVal[0])) || (retVal.Count == 2 && (string.IsNullOrEmpty(retVal[0]) || string.IsNullOrEmpty(retVal[1]))))
            {
                return new RegisterPageRowStruct() { registerPage = 1, registerRow = 1 };
            }
            // When only the page value is present, a new page is started. If that value fails to
            // parse, TryParse leaves 0 and the result is page 0 row 1.
            if (retVal.Count == 1)
            {
                if (int.TryParse(retVal[0], out maxPageNumber))
                {
                    maxPageNumber++;
                }
                return new RegisterPageRowStruct() { registerPage = maxPageNumber, registerRow = 1 };
            }

            int.TryParse(retVal[0], out maxPageNumber);
            int.TryParse(retVal[1], out maxRowNumber);

            // Example with rowsPerPage 20: max row 19 gives 20, which still fits on the page,
            // while max row 20 gives 21 > 20 and rolls over to the next page.
            if ((maxRowNumber + 1) > PigAnimalsDAO.rowsPerPage)
            {
                return new RegisterPageRowStruct() { registerPage = maxPageNumber + 1, registerRow = 1 };
            }
            return new RegisterPageRowStruct() { registerPage = maxPageNumber, registerRow = (maxRowNumber + 1) };
        }

        /// <summary>
        /// Stores one register row and reports success. A null row gives false. Page or row 0 means
        /// the row has no key yet, so it is inserted and receives the next free position. Otherwise
        /// the key is checked and the row is updated if it exists, or inserted with its given page
        /// and row if it does not. The ref parameter lets the caller see the page and row assigned
        /// during an insert.
        /// </summary>
        public static bool savePigAnimalRegister(ref PigRegisterDetail pigRegister)
        {
            try
            {
                if (pigRegister == null)
                {
                    return false;
                }
                // The machine name is stamped on the object before either branch runs.
                pigRegister.computerName = Environment.MachineName;
                if (pigRegister.registerPage == 0 || pigRegister.registerRow == 0)
                {
                    return insertPigAnimalRegister(ref pigRegister);
                }
                // The existence check uses the current farm from AppDataDAO, not
                // pigRegister.farmCode.
                if (bRegisterExist(pigRegister))
                {
                    return updatePigAnimalRegister(pigRegister);
                }
                else
                {
                    return insertPigAnimalRegister(ref pigRegister);
                }


            }
            catch (Exception ex)
            {
                // Only the message is logged, and the method then returns false.
                LogMessage.Instance.SaveLogMessage("Error", "PigAnimalsDAO.savePigAnimalRegister", ex.Message);
            }

            return false;
        }

        private static bool insertIntoPigRegister(ref PigRegisterDetail pigRegister)
        {
            return false;
        }

        /// <summary>
        /// Inserts one pig_animals row. A blank farmCode on the row falls back to the current farm.
        /// When page or row is 0, both are replaced by getNextRegisterId for that farm and written
        /// back through the ref parameter. Returns true only if the insert affected a row.
        /// Exceptions are logged and give false.
        /// </summary>
        private static bool insertPigAnimalRegister(ref PigRegisterDetail pigRegister)
        {
            try
            {
                // This farm code is used both to find the next page and row and as the inserted
                // farmCode, so the two always agree.
                string farmCode = string.IsNullOrEmpty(pigRegister.farmCode) ? AppDataDAO.Instance.farmCode : pigRegister.farmCode;
                {
                    // Both values are replaced together, even if only one of them was 0.
                    if (pigRegister.registerPage == 0 || pigRegister.registerRow == 0)
                    {
                        var registerPage = getNextRegisterId(farmCode);
                        pigRegister.registerPage = registerPage.registerPage;
                        pigRegister.registerRow = registerPage.registerRow;
                    }
                    var parameters = new List<MySql.Data.MySqlClient.MySqlParameter>
                            {
                                new MySql.Data.MySqlClient.MySqlParameter("@farmCode", farmCode),
                                new MySql.Data.MySqlClient.MySqlParameter("@registerPage", pigRegister.registerPage),
                                new MySql.Data.MySqlClient.MySqlParameter("@registerRow", pigRegister.registerRow),
                                new MySql.Data.MySqlClient.MySqlParameter("@nrAnimals", pigRegister.nrAnimals),
                                new MySql.Data.MySqlClient.MySqlParameter("@finalNrAnimals", pigRegister.finalNrAnimals),
                                new MySql.Data.MySqlClient.MySqlParameter("@regNr", pigRegister.regNr),
                                new MySql.Data.MySqlClient.MySqlParameter("@regNrMoveFarm", pigRegister.regNrMoveFarm),
                                new MySql.Data.MySqlClient.MySqlParameter("@krajina", pigRegister.krajina),
                                new MySql.Data.MySqlClient.MySqlParameter("@eventDate", pigRegister.eventDate),
                                new MySql.Data.MySqlClient.MySqlParameter("@regNrBrooker", pigRegister.regNrBrooker),
                                new MySql.Data.MySqlClient.MySqlParameter("@executionDate", pigRegister.executionDate),
                                new MySql.Data.MySqlClient.MySqlParameter("@moveCode", pigRegister.moveCode),
                                new MySql.Data.MySqlClient.MySqlParameter("@animalCategory", pigRegister.animalCategory),
                                new MySql.Data.MySqlClient.MySqlParameter("@reportState", pigRegister.reportState),
                                new MySql.Data.MySqlClient.MySqlParameter("@crhzreportid", pigRegister.crhzreportid),
                                new MySql.Data.MySqlClient.MySqlParameter("@crhzreporttype", pigRegister.crhzreporttype),
                                new MySql.Data.MySqlClient.MySqlParameter("@localoperationCode", pigRegister.localoperationCode),
                                new MySql.Data.MySqlClient.MySqlParameter("@fromAnimalCategory", pigRegister.fromAnimalCategory),
                                new MySql.Data.MySqlClient.MySqlParameter("@reportPageRow", pigRegister.reportPageRow)
                            };

                    // The column list matches the parameter list one to one. computername is not
                    // part of this insert.
                    string query = @"insert into pig_animals (
                                                                farmCode,
                                                                registerPage,
                                                                registerRow,
                                                                nrAnimals,
                                                                finalNrAnimals,
                                                                regNr,
                                                                regNrMoveFarm,
                                                                krajina,
                                                                eventDate,
                                                                regNrBrooker,
                                                                executionDate,
                                                                moveCode,
                                                                animalCategory,
                                                                reportState,
                                                                crhzreportid,
                                                                crhzreporttype,
                                                                localoperationCode,
                                                                fromAnimalCategory,
                                                                reportPageRow
                                                            ) values (
                                                                @farmCode,
                                                                @registerPage,
                                                                @registerRow,
                                                                @nrAnimals,
                                                                @finalNrAnimals,
                                                                @regNr,
                                                                @regNrMoveFarm,
                                                                @krajina,
                                                                @eventDate,
                                                                @regNrBrooker,
                                                                @executionDate,
                                                                @moveCode,
                                                                @animalCategory,
                                                                @reportState,
                                                                @crhzreportid,
                                                                @crhzreporttype,
                                                                @localoperationCode,
                                                                @fromAnimalCategory,
                                                                @reportPageRow
                                                            );";

                    // The insert's affected-row count decides the result. Zero rows without an
                    // exception also gives false.
                    int affected = dbHelper.ExecuteNonQueryInsertAffectedRows(query, CommandType.Text, parameters.ToArray());
                    if (affected > 0)
                    {
                        return true;
                    }
                }
            }
            catch (Exception ex)
            {
                // The log entry carries both the full exception text and its message.
                LogMessage.Instance.SaveLogMessage("Error", "PigAnimalsDAO.insertPigAnimalRegister: " + ex.ToString(), ex.Message);
            }
            return false;
        }


        /// <summary>
        /// Overwrites every non-key column of the row identified by the current farm, page, row and
        /// move code. Because moveCode is part of the key, this method cannot change it. Returns
        /// true when at least one row matched.
        /// </summary>
        private static bool updatePigAnimalRegister(PigRegisterDetail pigRegister)
        {
            var parameters = new List<MySql.Data.MySqlClient.MySqlParameter>
                {
                    new MySql.Data.MySqlClient.MySqlParameter("@farmCode", AppDataDAO.Instance.farmCode),
                    new MySql.Data.MySqlClient.MySqlParameter("@registerPage", pigRegister.registerPage),
                    new MySql.Data.MySqlClient.MySqlParameter("@registerRow", pigRegister.registerRow),
                    new MySql.Data.MySqlClient.MySqlParameter("@nrAnimals", pigRegister.nrAnimals),
                    new MySql.Data.MySqlClient.MySqlParameter("@finalNrAnimals", pigRegister.finalNrAnimals),
                    new MySql.Data.MySqlClient.MySqlParameter("@regNr", pigRegister.regNr),
                    new MySql.Data.MySqlClient.MySqlParameter("@regNrMoveFarm", pigRegister.regNrMoveFarm),
                    new MySql.Data.MySqlClient.MySqlParameter("@krajina", pigRegister.krajina),
                    new MySql.Data.MySqlClient.MySqlParameter("@eventDate", pigRegister.eventDate),
                    new MySql.Data.MySqlClient.MySqlParameter("@regNrBrooker", pigRegister.regNrBrooker),
                    new MySql.Data.MySqlClient.MySqlParameter("@executionDate", pigRegister.executionDate),
                    new MySql.Data.MySqlClient.MySqlParameter("@moveCode", pigRegister.moveCode),
                    new MySql.Data.MySqlClient.MySqlParameter("@animalCategory", pigRegister.animalCategory),
                    new MySql.Data.MySqlClient.MySqlParameter("@reportState", pigRegister.reportState),
                    new MySql.Data.MySqlClient.MySqlParameter("@crhzreportid", pigRegister.crhzreportid),
                    new MySql.Data.MySqlClient.MySqlParameter("@crhzreporttype", pigRegister.crhzreporttype),
                    new MySql.Data.MySqlClient.MySqlParameter("@localoperationCode", pigRegister.localoperationCode),
                    new MySql.Data.MySqlClient.MySqlParameter("@fromAnimalCategory", pigRegister.fromAnimalCategory),
                    new MySql.Data.MySqlClient.MySqlParameter("@reportPageRow", pigRegister.reportPageRow)
                };

            // The key columns (farmCode, registerPage, registerRow, moveCode) appear only in the
            // WHERE clause and are never set.
            string query = @"UPDATE pig_animals set
                                        nrAnimals = @nrAnimals,
                                        finalNrAnimals = @finalNrAnimals,
                                        regNr = @regNr,
                                        regNrMoveFarm = @regNrMoveFarm,
                                        krajina = @krajina,
                                        eventDate = @eventDate,
                                        regNrBrooker = @regNrBrooker,
                                        executionDate = @executionDate,
                                        animalCategory = @animalCategory,
                                        reportState = @reportState,
                                        crhzreportid = @crhzreportid,
                                        crhzreporttype = @crhzreporttype,
                                        localoperationCode = @localoperationCode,
                                        fromAnimalCategory = @fromAnimalCategory,
                                        reportPageRow = @reportPageRow
                                    WHERE farmCode = @farmCode
                                        AND registerPage = @registerPage
                                        AND registerRow = @registerRow
                                        AND moveCode = @moveCode; 

            ";
            int updated = dbHelper.ExecuteNonQuery(query, CommandType.Text, parameters.ToArray());

            if (updated > 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Marks several rows as reported. Each key is "page_row_moveCode" and each value is the
        /// reportPageRow to store, while crhzId and statusCode are shared by all rows. Every entry
        /// is attempted even after one fails. The result is true only if all succeeded, and false
        /// for a null or empty dictionary.
        /// </summary>
        public static bool updatePigAnimalRegister(Dictionary<string, string> pigIds, string crhzId, string statusCode)
        {
            if (pigIds == null || pigIds.Count == 0)
            {
                return false;
            }
            bool ret = true;
            foreach (KeyValuePair<string, string> pigId in pigIds)
            {
                if (!updatePigAnimalRegister(pigId, crhzId, statusCode))
                {
                    ret = false;
                }
            }
            return ret;
        }

        /// <summary>
        /// Splits one dictionary entry into page, row and move code. A blank key, or a key that
        /// does not split into exactly three parts, gives false without touching the database.
        /// </summary>
        private static bool updatePigAnimalRegister(KeyValuePair<string, string> pigId, string crhzId, string statusCode)
        {
            if (string.IsNullOrEmpty(pigId.Key))
            {
                return false;
            }
            string[] animalId = pigId.Key.Split('_');
            if (animalId == null || animalId.Length != 3)
            {
                return false;
            }
            return updatePigAnimalRegister(animalId[0], animalId[1], animalId[2], crhzId, statusCode, pigId.Value);
        }

        /// <summary>
        /// Sets the report id, reportState and reportPageRow of one row of the current farm and
        /// stamps executionDate with the server's now(). The key parts arrive as strings and are
        /// bound as given. Returns false when no row matched or an exception was logged.
        /// </summary>
        public static bool updatePigAnimalRegister(string registerPage, string registerRow, string moveCode, string crhzId, string statusCode, string reportPageRow)
        {
            try
            {
                var parameters = new List<MySql.Data.MySqlClient.MySqlParameter>
                {
                    new MySql.Data.MySqlClient.MySqlParameter("@farmCode", AppDataDAO.Instance.farmCode),
                    new MySql.Data.MySqlClient.MySqlParameter("@registerPage", registerPage),
                    new MySql.Data.MySqlClient.MySqlParameter("@registerRow", registerRow),
                    new MySql.Data.MySqlClient.MySqlParameter("@moveCode", moveCode),
                    new MySql.Data.MySqlClient.MySqlParameter("@crhzreportid", crhzId),
                    new MySql.Data.MySqlClient.MySqlParameter("@reportState", statusCode),
                    new MySql.Data.MySqlClient.MySqlParameter("@reportPageRow", reportPageRow)
                };

                string query = @"UPDATE pig_animals set crhzreportid = @crhzreportid, reportState = @reportState,
                                            executionDate = now(), reportPageRow = @reportPageRow
                                    WHERE farmCode = @farmCode
                                        AND registerPage = @registerPage
                                        AND registerRow = @registerRow
                                        AND moveCode = @moveCode; 

            ";

                int updated = dbHelper.ExecuteNonQuery(query, CommandType.Text, parameters.ToArray());

                if (updated > 0)
                {
                    return true;
                }
            }
            catch (Exception ex)
            {
                LogMessage.Instance.SaveLogMessage("Error", "PigAnimalsDAO.updatePigAnimalRegister: " + ex.ToString(), ex.Message);
            }
            return false;
        }

        /// <summary>
        /// Updates reportState on the given farm's rows linked to a report id and one
        /// reportPageRow, so it addresses rows by report position instead of by register key.
        /// Several rows may match, and true means at least one changed.
        /// </summary>
        public static bool updateStatusByReportId(string farmCode, int crhzId, string reportPageRow, string reportStatusCode)
        {
            try
            {
                var parameters = new List<MySql.Data.MySqlClient.MySqlParameter>
                {
                    new MySql.Data.MySqlClient.MySqlParameter("@farmCode", farmCode),
                    new MySql.Data.MySqlClient.MySqlParameter("@crhzreportid", crhzId),
                    new MySql.Data.MySqlClient.MySqlParameter("@reportState", reportStatusCode),
                    new MySql.Data.MySqlClient.MySqlParameter("@reportPageRow", reportPageRow)
                };

                string query = @"UPDATE pig_animals set reportState = @reportState
                                    WHERE farmCode = @farmCode
                                        AND crhzreportid = @crhzreportid
                                        AND reportPageRow = @reportPageRow; 

            ";

                int updated = dbHelper.ExecuteNonQuery(query, CommandType.Text, parameters.ToArray());

                if (updated > 0)
                {
                    return true;
                }
            }
            catch (Exception ex)
            {
                LogMessage.Instance.SaveLogMessage("Error", "PigAnimalsDAO.updateStatusByReportId: " + ex.ToString(), ex.Message);
            }
            return false;
        }


        /// <summary>
        /// Deletes one row of the current farm by page, row and move code. A delete that matches
        /// nothing returns false, just like a logged exception.
        /// </summary>
        public static bool deletePigAnimalRegister(string registerPage, string registerRow, string moveCode)
        {
            try
            {
                var parameters = new List<MySql.Data.MySqlClient.MySqlParameter>
                {
                    new MySql.Data.MySqlClient.MySqlParameter("@farmCode", AppDataDAO.Instance.farmCode),
                    new MySql.Data.MySqlClient.MySqlParameter("@registerPage", registerPage),
                    new MySql.Data.MySqlClient.MySqlParameter("@registerRow", registerRow),
                    new MySql.Data.MySqlClient.MySqlParameter("@moveCode", moveCode)
                };

                int? retVal = dbHelper.ExecuteNonQuery(@"delete from pig_animals
                    WHERE farmCode = @farmCode
                    AND registerPage = @registerPage
                    AND registerRow = @registerRow
                    AND moveCode = @moveCode;", CommandType.Text, parameters.ToArray());

                if (retVal == null || retVal == 0)
                {
                    return false;
                }
                return true;
            }
            catch (Exception ex)
            {
                LogMessage.Instance.SaveLogMessage("Error", "PigAnimalsDAO.deletePigAnimalRegister: " + ex.ToString(), ex.Message);
            }

            return false;
        }

        /// <summary>
        /// Deletes several rows of the current farm by "page_row_moveCode" keys. It returns false
        /// when no key is valid, when nothing was deleted, or when an exception was logged.
        /// </summary>
        public static bool deletePigAnimalRegister(List<string> joinedId)
        {
            try
            {
                var parameters = new List<MySql.Data.MySqlClient.MySqlParameter>
                                            {
                                                new MySql.Data.MySqlClient.MySqlParameter("@farmCode", AppDataDAO.Instance.farmCode)
                                            };
                string where = prepareParamsFromJoinedIds(joinedId, ref parameters);
                if (string.IsNullOrEmpty(where))
                {
                    return false;
                }

                // The WHERE text is the farm test and a reportState '1' or '5' test, then "and"
                // followed by the OR-joined key groups from prepareParamsFromJoinedIds.
                int? retVal = dbHelper.ExecuteNonQuery(@$"delete from pig_animals
                    WHERE farmCode = @farmCode and (reportState = '1' or reportState = '5') and {where};", CommandType.Text, parameters.ToArray());

                if (retVal == null || retVal == 0)
                {
                    return false;
                }
                return true;
            }
            catch (Exception ex)
            {
                LogMessage.Instance.SaveLogMessage("Error", "PigAnimalsDAO.deletePigAnimalRegister: " + ex.ToString(), ex.Message);
            }

            return false;
        }

        /// <summary>
        /// Same key-based delete as deletePigAnimalRegister(List), but its state test is
        /// reportState '7' instead of '1' or '5'.
        /// </summary>
        public static bool deletePigAnimalRegisterCehzDeleted(List<string> joinedId)
        {
            try
            {
                var parameters = new List<MySql.Data.MySqlClient.MySqlParameter>
                                            {
                                                new MySql.Data.MySqlClient.MySqlParameter("@farmCode", AppDataDAO.Instance.farmCode)
                                            };
                string where = prepareParamsFromJoinedIds(joinedId, ref parameters);
                if (string.IsNullOrEmpty(where))
                {
                    return false;
                }

                int? retVal = dbHelper.ExecuteNonQuery(@$"delete from pig_animals
                    WHERE farmCode = @farmCode and (reportState = '7') and {where};", CommandType.Text, parameters.ToArray());

                if (retVal == null || retVal == 0)
                {
                    return false;
                }
                return true;
            }
            catch (Exception ex)
            {
                LogMessage.Instance.SaveLogMessage("Error", "PigAnimalsDAO.deletePigAnimalRegisterCehzDeleted: " + ex.ToString(), ex.Message);
            }

            return false;
        }

        /// <summary>
        /// Deletes all rows of one farm. A null or empty farmCode omits the WHERE clause and
        /// empties pig_animals for every farm. Returns false when nothing was deleted, which
        /// includes an already empty table.
        /// </summary>
        public static bool deletePigAnimalAll(string farmCode)
        {
            try
            {
                var parameters = new List<MySql.Data.MySqlClient.MySqlParameter>();
                if (!string.IsNullOrEmpty(farmCode))
                {
                    parameters.Add(new MySql.Data.MySqlClient.MySqlParameter("@farmCode", farmCode));
                }

                int? retVal = dbHelper.ExecuteNonQuery(@$"delete 
                                                                    from pig_animals {(!string.IsNullOrEmpty(farmCode) ? "where farmCode = @farmCode" : "")}", CommandType.Text, parameters.ToArray());

                if (retVal == null || retVal == 0)
                {
                    return false;
                }
                return true;
            }
            catch (Exception ex)
            {
                LogMessage.Instance.SaveLogMessage("Error", "PigAnimalsDAO.deletePigAnimalAll: " + ex.ToString(), ex.Message);
            }

            return false;
        }
        /// <summary>
        /// True when the current farm has at least one reported row (crhzreportid &gt; 0) for the
        /// registration number and category whose move code is flagged piginitcode = 1 in
        /// messagecodes.
        /// </summary>
        public static bool getInitRegisterExist(string regNr, string animalCategory)
        {
            var parameters = new List<MySql.Data.MySqlClient.MySqlParameter>
                {
                    new MySql.Data.MySqlClient.MySqlParameter("@farmCode", AppDataDAO.Instance.farmCode),
                    new MySql.Data.MySqlClient.MySqlParameter("@regNr", regNr),
                    new MySql.Data.MySqlClient.MySqlParameter("@animalCategory", animalCategory)
                };
            int count = 0;
            // The join does not filter messagecodes by species, so one move code may match several
            // code rows. That can only raise the count and does not change the count > 0 answer.
            object ret = dbHelper.ExecuteScalar(@"select count(*) from pig_animals a
                                                        join messagecodes m on a.moveCode = m.operationCode
                                                     WHERE 
                                                        a.farmCode = @farmCode and 
                                                        a.regNr = @regNr and
                                                        a.animalCategory = @animalCategory and
                                                        a.crhzreportid > 0 and 
                                                        m.piginitcode = 1;", CommandType.Text, parameters.ToArray());

            // An unparsable result leaves count at 0, which is read as no init row.
            int.TryParse(ret.ToString(), out count);
            return count > 0 ? true : false;
        }
        private static string prepareParamsFromJoinedRegNrCategories(List<string> joinedRegNrCategory, string fieldsPrefix, ref List<MySql.Data.MySqlClient.MySqlParameter> mySqls)
        {
            if (joinedRegNrCategory == null || joinedRegNrCategory.Count == 0)
            {
                return null;
            }
            StringBuilder sbRegNrCat = new StringBuilder();
            int number = 1;
            foreach (string regNrCategoryPair in joinedRegNrCategory)
            {
                string[] json = regNrCategoryPair.Split('_');
                if (json != null && json.Length == 2)
                {
                    string paramRegNR = string.Format("@regNr{0}", number);
                    string paramCategory = string.Format("@animalCategory{0}", number);
                    mySqls.Add(new MySql.Data.MySqlClient.MySqlParameter(paramRegNR, json[0]));
                    mySqls.Add(new MySql.Data.MySqlClient.MySqlParameter(paramCategory, json[1]));
                    if (sbRegNrCat != null && sbRegNrCat.Length > 0)
                    {
                        sbRegNrCat.Append(" or ");
                    }
                    // Only generated parameter names and the prefix enter the SQL text. The
                    // registration number and category values travel as parameters.
                    sbRegNrCat.Append(string.Format("({0}regNr = {1} and {0}animalCategory = {2} )", fieldsPrefix, paramRegNR, paramCategory));
                    number++;
                }
            }
            // Returns null, never an empty string, when no entry was valid. Callers test for this
            // with string.IsNullOrEmpty.
            if (sbRegNrCat.Length == 0)
            {
                return null;
            }
            return sbRegNrCat.ToString();
        }
        /// <summary>
        /// Unprefixed variant, for queries that read pig_animals alone so that unqualified column
        /// names are unambiguous.
        /// </summary>
        private static string prepareParamsFromJoinedIds(List<string> joinedIds, ref List<MySql.Data.MySqlClient.MySqlParameter> mySqls)
        {
            return prepareParamsFromJoinedIds(joinedIds, "", ref mySqls);
        }
        private static string prepareParamsFromJoinedIds(List<string> joinedIds, string fieldsPrefix, ref List<MySql.Data.MySqlClient.MySqlParameter> mySqls)
        {
            if (joinedIds == null || joinedIds.Count == 0)
            {
                return null;
            }
            StringBuilder sbTreeIds = new StringBuilder();
            int number = 1;
            foreach (string sId in joinedIds)
            {
                string[] ids = sId.Split('_');
                if (ids != null && ids.Length == 3)
                {
                    string paramPage = string.Format("@regPage{0}", number);
                    string paramRow = string.Format("@regRow{0}", number);
                    string paramCode = string.Format("@moveCode{0}", number);
                    mySqls.Add(new MySql.Data.MySqlClient.MySqlParameter(paramPage, ids[0]));
                    mySqls.Add(new MySql.Data.MySqlClient.MySqlParameter(paramRow, ids[1]));
                    mySqls.Add(new MySql.Data.MySqlClient.MySqlParameter(paramCode, ids[2]));
                    if (sbTreeIds != null && sbTreeIds.Length > 0)
                    {
                        sbTreeIds.Append(" or ");
                    }

                    // Each key group is parenthesised, so the AND inside a group binds before the
                    // " or " between groups.
                    sbTreeIds.Append(string.Format("({0}registerPage = {1} and {0}registerRow = {2} and {0}moveCode = {3})", fieldsPrefix, paramPage, paramRow, paramCode));

                    number++;

                }
            }
            if (sbTreeIds.Length == 0)
            {
                return null;
            }
            return sbTreeIds.ToString();
        }
        /// <summary>
        /// Net head count of reported rows for one registration number and category strictly before
        /// inputDate: the Prísun sum minus the Odsun sum. For example, 30 Prísun and 12 Odsun
        /// before that moment give 18.
        /// </summary>
        public static int getTotalAnimalsByRegNrToDate(string regNr, string animalCategory, DateTime inputDate)
        {
            var parameters = new List<MySql.Data.MySqlClient.MySqlParameter>
                {
                    new MySql.Data.MySqlClient.MySqlParameter("@farmCode", AppDataDAO.Instance.farmCode),
                    new MySql.Data.MySqlClient.MySqlParameter("@regNr", regNr),
                    new MySql.Data.MySqlClient.MySqlParameter("@animalCategory", animalCategory),
                    new MySql.Data.MySqlClient.MySqlParameter("@inputDate", inputDate.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture))
                };
            int count = 0;
            // Both sides of the date comparison are zero-padded "yyyy-MM-dd HH:mm:ss" strings, so
            // comparing the text orders them the same way as time. The doubled quotes become plain
            // double-quoted literals, which MySQL reads as strings while ANSI_QUOTES is off.
            object ret = dbHelper.ExecuteScalar(@$"SELECT (
		                                                SELECT coalesce (sum(nrAnimals), 0)
		                                                FROM piganimalsdetailview
		                                                WHERE farmCode = @farmCode
			                                                AND crhzreportid > 0
			                                                AND DATE_FORMAT(eventDate, ""%Y-%m-%d %H:%i:%S"") < @inputDate
			                                                AND typPohybu = ""Prísun""
			                                                AND regNr = @regNr
			                                                AND animalCategory = @animalCategory
		                                                ) - (
		                                                SELECT coalesce (sum(nrAnimals), 0)
		                                                FROM piganimalsdetailview
		                                                WHERE farmCode = @farmCode
			                                                AND crhzreportid > 0
			                                                AND DATE_FORMAT(eventDate, ""%Y-%m-%d %H:%i:%S"") < @inputDate
			                                                AND typPohybu = ""Odsun""
			                                                AND regNr = @regNr
			                                                AND animalCategory = @animalCategory
		                                                )", CommandType.Text, parameters.ToArray());
            // A result that is not a whole number, for example a decimal string, leaves count at
            // 0.
            int.TryParse(ret.ToString(), out count);
            return count;
        }


        /// <summary>
        /// Sets reportState 3 on rows in state 7 whose linked report header belongs to the given
        /// farm and is itself in state 3. The farm test is on the header, not on the pig_animals
        /// row. Returns true whenever the statement runs, whatever the number of rows changed, and
        /// the empty catch turns any exception into false without logging.
        /// </summary>
        public static bool updateMismatchOsReports(string farmCode)
        {
            try
            {
                var parameters = new List<MySql.Data.MySqlClient.MySqlParameter>
                {
                    new MySql.Data.MySqlClient.MySqlParameter("@farmCode", farmCode)
                };

                string query = @$"
                                            update
                                            pig_animals c
                                            join reportheader h on c.crhzreportid = h.id
                                            set c.reportState = 3
                                            where h.farmCode=@farmCode and h.reportState = 3 and c.reportState = 7;";

                dbHelper.ExecuteNonQuery(query, CommandType.Text, parameters.ToArray());
                return true;
            }
            catch
            {
            }
            return false;
        }

        /// <summary>
        /// Deletes the farm's rows that point at a report id with no report header. Rows with
        /// report id 0 are not yet reported and are kept. Returns true
        /// whenever the statement runs. Exceptions are swallowed and give false.
        /// </summary>
        public static bool deleteOldSendMissingInReports(string farmCode)
        {

            try
            {
                var parameters = new List<MySql.Data.MySqlClient.MySqlParameter>
                {
                    new MySql.Data.MySqlClient.MySqlParameter("@farmCode", farmCode)
                };

                // The LEFT JOIN together with "h.id is null" keeps only rows whose report id finds
                // no reportheader row, which an inner join could not select.
                string query = @$"
                                            delete c
                                            from pig_animals c
                                            left join reportheader h on c.crhzreportid = h.id
                                            where c.farmCode = @farmCode and h.id is null and c.crhzreportid is not null and c.crhzreportid <> 0 ;";

                dbHelper.ExecuteNonQuery(query, CommandType.Text, parameters.ToArray());
                return true;
            }
            catch
            {
            }
            return false;
        }
    }
}
