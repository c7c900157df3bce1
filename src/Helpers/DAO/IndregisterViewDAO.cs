/*
 * Reads the individual animal movement register for the farm and species currently held in
 * AppDataDAO.Instance. Every query is scoped by farmCode and speciesShortName and runs through the
 * single DbHelper field. Counts use ExecuteScalar. Row lists use ExecuteQuery, and
 * IndRegister.toIndRegistery turns the DataSet into IndRegister items. Most method families exist
 * as a base, an Ov and a Ky form that differ mainly in the view they read: indregisterview,
 * indregisterviewov or indregisterviewky. Count methods take the same filter arguments as the
 * filtered list methods, so a caller can size a result and then fetch pages of it. The PodlaCisla
 * variants add a running row number computed before any filter or paging is applied.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using MySql.Data.MySqlClient;
using winreg.Model;
using System.Collections.ObjectModel;
using System.Globalization;

namespace winreg.Helpers.DAO
{
    /// <summary>
    /// Holds no state except its DbHelper. Each call builds a fresh parameter list and reads
    /// farmCode and speciesCode from AppDataDAO.Instance at that moment, so a change of the
    /// selected farm or species takes effect on the next call without recreating this object.
    /// </summary>
    class IndregisterViewDAO
    {

        /// <summary>
        /// Shared by every method in the class. Each call passes the SQL text, CommandType.Text and
        /// the parameter array built for that call. No parameter objects are kept between calls.
        /// </summary>
        private DbHelper dbHelper = new DbHelper();


        /// <summary>
        /// Counts all indregisterview rows for the current farm and species, with no other filter.
        /// COUNT(*) comes back from MySQL as a BIGINT, which is why the result is unboxed straight
        /// to long below.
        /// </summary>
        public long getCount()
        {
            // The placeholder is named @farmId but carries AppDataDAO.Instance.farmCode and is
            // compared with the farmCode column. @speciesCode is compared with speciesShortName,
            // not with a speciesCode column.
            List<MySqlParameter> parametry = new List<MySqlParameter>
             {
                 new MySqlParameter("@farmId", AppDataDAO.Instance.farmCode),
                 new MySqlParameter("@speciesCode", AppDataDAO.Instance.speciesCode),



             };

            Object pocet = dbHelper.ExecuteScalar($@"SELECT count(*) FROM indregisterview WHERE farmCode = @farmId and speciesShortName = @speciesCode", System.Data.CommandType.Text, parametry.ToArray());

            // This is an unboxing cast, so it succeeds only when the scalar is a boxed long. If
            // the SQL is changed to return another numeric type, this line throws
            // InvalidCastException instead of converting. COUNT(*) never yields NULL, so an empty
            // view gives 0 rather than a null scalar.
            return (long)pocet;

        }

        /// <summary>
        /// Same count as getCount, read from indregisterviewov with the same farm and species
        /// scope.
        /// </summary>
        public long getCountOv()
        {
            List<MySqlParameter> parametry = new List<MySqlParameter>
             {
                 new MySqlParameter("@farmId", AppDataDAO.Instance.farmCode),
                 new MySqlParameter("@speciesCode", AppDataDAO.Instance.speciesCode),



             };

            // The same @farmId and @speciesCode mapping as getCount applies; only the view name
            // differs.
            Object pocet = dbHelper.ExecuteScalar($@"SELECT count(*) FROM indregisterviewov WHERE farmCode = @farmId and speciesShortName = @speciesCode", System.Data.CommandType.Text, parametry.ToArray());

            return (long)pocet;

        }

        /// <summary>
        /// Same count as getCount, read from indregisterviewky with the same farm and species
        /// scope.
        /// </summary>
        public long getCountKy()
        {
            List<MySqlParameter> parametry = new List<MySqlParameter>
             {
                 new MySqlParameter("@farmId", AppDataDAO.Instance.farmCode),
                 new MySqlParameter("@speciesCode", AppDataDAO.Instance.speciesCode),



             };

            Object pocet = dbHelper.ExecuteScalar($@"SELECT count(*) FROM indregisterviewky WHERE farmCode = @farmId and speciesShortName = @speciesCode", System.Data.CommandType.Text, parametry.ToArray());

            return (long)pocet;

        }

        /// <summary>
        /// Returns true when every zoznamzvieratview row for the current farm with speciesCode 1
        /// has an animalCode that also appears in indregisterview for that farm. It returns false
        /// as soon as one such animal is missing from the register. The species is fixed at 1 in
        /// the SQL, and the register side is matched on farm only, not on species.
        /// </summary>
        public bool areLivingAnimalsInRegister(string selectedFarmCode)
        {
            List<MySqlParameter> parametry = new List<MySqlParameter>
             {
                 new MySqlParameter("@farmId", AppDataDAO.Instance.farmCode),


             };

            // The NOT IN subquery reuses @farmId, so both sides refer to the same farm. Example:
            // the animal list holds A and B for the farm and the register holds only A, so the
            // count is 1 and the method returns false; if the register also holds B, the count is
            // 0 and it returns true.
            Object pocetZijucich = dbHelper.ExecuteScalar($@"SELECT count(*) FROM zoznamzvieratview WHERE farmCode = @farmId and speciesCode = 1 and animalCode not in (select animalCode from indregisterview WHERE farmCode = @farmId)", System.Data.CommandType.Text, parametry.ToArray());

            // Zero missing animals is the only case that yields true. Any positive count, however
            // large, falls through to false.
            if((long)pocetZijucich == 0)
            {
                return true;
            }


            return false;

        }
        public long getFilteredCount(string usneCislo, string moveCode, DateTime? startDate, DateTime? endDate, String operationTypeCode, string selectedFarmCode, string selectedState)
        {
            // Empty by default, so the interpolated SQL ends right after the end-date test. The
            // LIKE fragment is added only when search text is given.
            string originalFarmUsne = "";

            if (!string.IsNullOrEmpty(usneCislo))
            {

                // This is a substring match, because the bound value wraps the text in percent
                // signs. Example: searching 45 also matches A1456. The 'is null' half never
                // decides a row here, because this fragment exists only when the text is
                // non-empty, and then the bound value is never NULL.
                originalFarmUsne = "and (animalCode like @usneCislo or @usneCislo is null) ";
            }


            // moveCode and operationTypeCode are bound exactly as passed. An empty string is
            // therefore compared literally and matches only rows whose column is empty; only a
            // value that reaches the server as NULL disables those filters. Given dates become
            // invariant yyyy-MM-dd text. A missing date bound is replaced by DateTime.MinValue or
            // DateTime.MaxValue instead of text. @farmCodeM is turned into null for an empty
            // selection.
            List<MySqlParameter> parametry = new List<MySqlParameter> {
                new MySqlParameter("@usneCislo", $"%{usneCislo}%"),
                new MySqlParameter("@farmCode", AppDataDAO.Instance.farmCode),
                new MySqlParameter("@moveCode", moveCode),
                new MySqlParameter("@operationTypeCode", operationTypeCode),
                new MySqlParameter("@startDate", ((!startDate.HasValue) ? DateTime.MinValue : startDate.Value.ToString("yyyy-MM-dd", System.Globalization.CultureInfo.InvariantCulture))),
        new MySqlParameter("@endDate", (((!endDate.HasValue) ? DateTime.MaxValue : endDate.Value.ToString("yyyy-MM-dd", System.Globalization.CultureInfo.InvariantCulture)))),
                       new MySqlParameter("@farmCodeM", (string.IsNullOrEmpty(selectedFarmCode) ? null : selectedFarmCode)),
                        new MySqlParameter("@exportState", (string.IsNullOrEmpty(selectedState) ? null : selectedState)),

                 new MySqlParameter("@speciesCode", AppDataDAO.Instance.speciesCode),
            };

            // Dates are compared as text: DATE_FORMAT gives the same fixed-width year-month-day
            // shape as the bound strings, so text order equals day order and moves at any time on
            // the end day pass the <= test. In the partner-farm block, with no move type the farm
            // may be on either side; with 'P' it must be farmFromCode; with 'O' it must be
            // farmToCode; with any other type code, no branch is true. Example: type 'O' and farm
            // X count only moveType 'O' rows with farmToCode X.
            Object pocet = dbHelper.ExecuteScalar(@$"SELECT 
                                                    count(*) 
                                                FROM indregisterview 
                                                WHERE 
                                                (moveCode = @moveCode or @moveCode is null) AND
                                                farmCode = @farmCode AND speciesShortName = @speciesCode and
                                                (moveType = @operationTypeCode or @operationTypeCode is null) AND
                                                DATE_FORMAT(dateMove, ""%Y-%m-%d"") >= @startDate AND
                                                (@farmCodeM is null
		                                            or (@operationTypeCode is null and (farmFromCode = @farmCodeM or farmToCode = @farmCodeM))
		                                            or (@operationTypeCode = 'P' and farmFromCode = @farmCodeM)
		                                            or (@operationTypeCode = 'O' and farmToCode = @farmCodeM)
	                                            ) and
                                                DATE_FORMAT(dateMove, ""%Y-%m-%d"") <= @endDate {originalFarmUsne}", System.Data.CommandType.Text, parametry.ToArray());

            // The same unboxing rule as in getCount applies. A filter combination that matches
            // nothing returns 0.
            return (long)pocet;

        }
        /// <summary>
        /// Same filter rules and SQL shape as getFilteredCount, counted over indregisterviewov. The
        /// SQL text is repeated per view, so any change to the WHERE clause has to be made in each
        /// copy to keep the three counts consistent.
        /// </summary>
        public long getFilteredCountOv(string usneCislo, string moveCode, DateTime? startDate, DateTime? endDate, String operationTypeCode, string selectedFarmCode, string selectedState)
        {
            string originalFarmUsne = "";

            if (!string.IsNullOrEmpty(usneCislo))
            {

                // Appended only for non-empty search text, exactly as in getFilteredCount; the
                // bound value always carries the surrounding percent signs.
                originalFarmUsne = "and (animalCode like @usneCislo or @usneCislo is null) ";
            }


            List<MySqlParameter> parametry = new List<MySqlParameter> {
                new MySqlParameter("@usneCislo", $"%{usneCislo}%"),
                new MySqlParameter("@farmCode", AppDataDAO.Instance.farmCode),
                new MySqlParameter("@moveCode", moveCode),
                new MySqlParameter("@operationTypeCode", operationTypeCode),
                new MySqlParameter("@startDate", ((!startDate.HasValue) ? DateTime.MinValue : startDate.Value.ToString("yyyy-MM-dd", System.Globalization.CultureInfo.InvariantCulture))),
        new MySqlParameter("@endDate", (((!endDate.HasValue) ? DateTime.MaxValue : endDate.Value.ToString("yyyy-MM-dd", System.Globalization.CultureInfo.InvariantCulture)))),
                       new MySqlParameter("@farmCodeM", (string.IsNullOrEmpty(selectedFarmCode) ? null : selectedFarmCode)),
                        new MySqlParameter("@exportState", (string.IsNullOrEmpty(selectedState) ? null : selectedState)),

                 new MySqlParameter("@speciesCode", AppDataDAO.Instance.speciesCode),
            };

            // The partner-farm block and the text date comparison behave as described for
            // getFilteredCount. Only the FROM view changes.
            Object pocet = dbHelper.ExecuteScalar(@$"SELECT 
                                                    count(*) 
                                                FROM indregisterviewov 
                                                WHERE 
                                                (moveCode = @moveCode or @moveCode is null) AND
                                                farmCode = @farmCode AND speciesShortName = @speciesCode and
                                                (moveType = @operationTypeCode or @operationTypeCode is null) AND
                                                DATE_FORMAT(dateMove, ""%Y-%m-%d"") >= @startDate AND
                                                (@farmCodeM is null
		                                            or (@operationTypeCode is null and (farmFromCode = @farmCodeM or farmToCode = @farmCodeM))
		                                            or (@operationTypeCode = 'P' and farmFromCode = @farmCodeM)
		                                            or (@operationTypeCode = 'O' and farmToCode = @farmCodeM)
	                                            ) and
                                                DATE_FORMAT(dateMove, ""%Y-%m-%d"") <= @endDate {originalFarmUsne}", System.Data.CommandType.Text, parametry.ToArray());

            return (long)pocet;

        }
        /// <summary>
        /// Same filter rules and SQL shape as getFilteredCount, counted over indregisterviewky with
        /// the same farm and species scope.
        /// </summary>
        public long getFilteredCountKy(string usneCislo, string moveCode, DateTime? startDate, DateTime? endDate, String operationTypeCode, string selectedFarmCode, string selectedState)
        {
            string originalFarmUsne = "";

            if (!string.IsNullOrEmpty(usneCislo))
            {

                originalFarmUsne = "and (animalCode like @usneCislo or @usneCislo is null) ";
            }


            List<MySqlParameter> parametry = new List<MySqlParameter> {
                new MySqlParameter("@usneCislo", $"%{usneCislo}%"),
                new MySqlParameter("@farmCode", AppDataDAO.Instance.farmCode),
                new MySqlParameter("@moveCode", moveCode),
                new MySqlParameter("@operationTypeCode", operationTypeCode),
                new MySqlParameter("@startDate", ((!startDate.HasValue) ? DateTime.MinValue : startDate.Value.ToString("yyyy-MM-dd", System.Globalization.CultureInfo.InvariantCulture))),
        new MySqlParameter("@endDate", (((!endDate.HasValue) ? DateTime.MaxValue : endDate.Value.ToString("yyyy-MM-dd", System.Globalization.CultureInfo.InvariantCulture)))),
                       new MySqlParameter("@farmCodeM", (string.IsNullOrEmpty(selectedFarmCode) ? null : selectedFarmCode)),
                        new MySqlParameter("@exportState", (string.IsNullOrEmpty(selectedState) ? null : selectedState)),

                 new MySqlParameter("@speciesCode", AppDataDAO.Instance.speciesCode),
            };

            // For a given farm, an empty string in moveCode or operationTypeCode narrows the count
            // to rows with empty columns here too, rather than dropping the filter.
            Object pocet = dbHelper.ExecuteScalar(@$"SELECT 
                                                    count(*) 
                                                FROM indregisterviewky
                                                WHERE 
                                                (moveCode = @moveCode or @moveCode is null) AND
                                                farmCode = @farmCode AND speciesShortName = @speciesCode and
                                                (moveType = @operationTypeCode or @operationTypeCode is null) AND
                                                DATE_FORMAT(dateMove, ""%Y-%m-%d"") >= @startDate AND
                                                (@farmCodeM is null
		                                            or (@operationTypeCode is null and (farmFromCode = @farmCodeM or farmToCode = @farmCodeM))
		                                            or (@operationTypeCode = 'P' and farmFromCode = @farmCodeM)
		                                            or (@operationTypeCode = 'O' and farmToCode = @farmCodeM)
	                                            ) and
                                                DATE_FORMAT(dateMove, ""%Y-%m-%d"") <= @endDate {originalFarmUsne}", System.Data.CommandType.Text, parametry.ToArray());

            return (long)pocet;

        }
        /// <summary>
        /// Returns one page of indregisterview rows for the current farm and species, newest move
        /// first. Unlike the count methods, each filter is appended as its own SQL clause together
        /// with its parameter, and only when the argument has a value. Null, empty and
        /// whitespace-only strings all mean no filter here.
        /// </summary>
        public ObservableCollection<IndRegister> getStrankuPohybovFiltered(int offset, int pageSize, string usneCislo, string moveCode, DateTime? startDate, DateTime? endDate, String operationTypeCode, string selectedFarmCode, string selectedState)
        {
            // The base text carries only the two mandatory scope conditions. Every optional filter
            // is appended after it with a leading AND, so the order of the appends below does not
            // change the result.
            StringBuilder queryBuilder = new StringBuilder(@"
        SELECT
            dateMove, farmFromCode, farmFromName, farmToCode, farmToName,
            moveCode, moveOpFullName, animalCode, bornDate, color,
            farmaNarodeniaCode, farmaNarodeniaName, motherCode, motherColor,
            deadDate, sex, krv_1, plemeno_1, plemeno_1skr, krv_2, plemeno_2, plemeno_2skr,
            krv_3, plemeno_3, plemeno_3skr, krv_4, plemeno_4, plemeno_4skr,
            fatherCode, sucklerCow, dairyCow, moveType, farmCode, speciesShortName as speciesCode, moveType, datumPrisunu
        FROM indregisterview
        WHERE farmCode = @farmCode
          AND speciesShortName = @speciesCode
    ");

            // @offset and @limit are given an explicit Int32 type so that LIMIT receives integers.
            // They are bound up front because the LIMIT clause is always appended at the end,
            // whatever filters apply.
            var parametry = new List<MySqlParameter>
    {
        new MySqlParameter("@farmCode", AppDataDAO.Instance.farmCode),
        new MySqlParameter("@speciesCode", AppDataDAO.Instance.speciesCode),
        new MySqlParameter("@offset", MySqlDbType.Int32) {  Value = offset },
        new MySqlParameter("@limit", MySqlDbType.Int32) {  Value = pageSize }
    };

            // Exact match on moveCode; whitespace-only input is treated as absent, so it adds
            // neither clause nor parameter.
            if (!string.IsNullOrWhiteSpace(moveCode))
            {
                queryBuilder.Append(" AND moveCode = @moveCode ");
                parametry.Add(new MySqlParameter("@moveCode", moveCode));
            }

            if (!string.IsNullOrWhiteSpace(usneCislo))
            {
                // The percent signs are added to the bound value, not to the SQL, so the user text
                // cannot change the query's shape. Example: 45 becomes %45% and matches any code
                // containing those digits.
                queryBuilder.Append(" AND animalCode LIKE @usneCislo ");
                parametry.Add(new MySqlParameter("@usneCislo", $"%{usneCislo}%"));
            }

            if (startDate.HasValue)
            {
                queryBuilder.Append(" AND dateMove >= @startDate ");
                // Bound as a DATE built from Value.Date, so any time part of the picked value is
                // dropped. The comparison starts at midnight and takes in every move on the start
                // day.
                parametry.Add(new MySqlParameter("@startDate", MySqlDbType.Date) { Value = startDate.Value.Date });
            }
            if (endDate.HasValue)
            {

                // The upper bound is half-open, one day past the end date. Example: with end day
                // D, a move at 23:59 on D is kept and one at 00:00 on the next day is not. This
                // works whether dateMove holds only a date or a date and time.
                queryBuilder.Append(" AND dateMove < DATE_ADD(@endDate, INTERVAL 1 DAY) ");
                parametry.Add(new MySqlParameter("@endDate", MySqlDbType.Date) { Value = endDate.Value.Date });
            }
            if (!string.IsNullOrWhiteSpace(operationTypeCode))
            {
                // Exact match on moveType. When present, it also supplies the value that the
                // partner-farm block below tests against 'P' and 'O'.
                queryBuilder.Append(" AND moveType = @operationTypeCode ");
                parametry.Add(new MySqlParameter("@operationTypeCode", operationTypeCode));
            }
            if (!string.IsNullOrWhiteSpace(selectedFarmCode))
            {
                // With no direction filter, @operationTypeCode is bound as SQL NULL, so the
                // "IS NULL" branch matches the partner farm on either side.
                if (!parametry.Any(p => p.ParameterName == "@operationTypeCode"))
                {
                    // The name is checked first because the move-type block above may already have
                    // bound @operationTypeCode, and it must be bound only once. The VarChar type
                    // gives the NULL a string type.
                    parametry.Add(new MySqlParameter("@operationTypeCode", MySqlDbType.VarChar) { Value = DBNull.Value });
                }
                // With a move type given, the earlier moveType clause and this block act together.
                // For 'P' the selected farm must be farmFromCode; for 'O' it must be farmToCode.
                // For any other type code, no branch is true, so the page is empty whenever a
                // partner farm is also chosen.
                queryBuilder.Append(@"
          AND (
                (@operationTypeCode IS NULL AND (farmFromCode = @farmCodeM OR farmToCode = @farmCodeM))
             OR (@operationTypeCode = 'P' AND farmFromCode = @farmCodeM)
             OR (@operationTypeCode = 'O' AND farmToCode = @farmCodeM)
          )
        ");
                // The parameter is added after the clause that names it. Its position in the list
                // does not matter; what matters is that every placeholder in the final text has
                // exactly one binding.
                parametry.Add(new MySqlParameter("@farmCodeM", selectedFarmCode));
            }

            // MySQL reads LIMIT a, b as skip a rows, then take b. Example: offset 40 and pageSize
            // 20 return rows 41 to 60 of the newest-first order. An offset past the last row
            // returns an empty page rather than an error.
            queryBuilder.Append(" ORDER BY dateMove DESC LIMIT @offset, @limit; ");

            DataSet result = dbHelper.ExecuteQuery(queryBuilder.ToString(), System.Data.CommandType.Text, parametry.ToArray());
            IndRegister objekt = new IndRegister();

            // The DataSet is handed to a fresh IndRegister helper, which builds the observable
            // collection returned to the caller. Here the column speciesShortName reaches it under
            // the alias speciesCode.
            ObservableCollection<IndRegister> zoznam = objekt.toIndRegistery(result);
            return zoznam;
        }

        /// <summary>
        /// Paged listing with the same optional-clause filtering, half-open date range and LIMIT
        /// handling as getStrankuPohybovFiltered, read from indregisterviewky.
        /// </summary>
        public ObservableCollection<IndRegister> getStrankuPohybovFilteredKy(int offset, int pageSize, string usneCislo, string moveCode, DateTime? startDate, DateTime? endDate, String operationTypeCode, string selectedFarmCode, string selectedState)
        {
            StringBuilder queryBuilder = new StringBuilder(@"
        SELECT
            dateMove, farmFromCode, farmFromName, farmToCode, farmToName,
            moveCode, moveOpFullName, animalCode, bornDate, color, 
            farmaNarodeniaCode, farmaNarodeniaName, motherCode, motherColor,
            deadDate, sex, krv_1, plemeno_1, plemeno_1skr, krv_2, plemeno_2, plemeno_2skr,
            krv_3, plemeno_3, plemeno_3skr, krv_4, plemeno_4, plemeno_4skr,
            fatherCode, sucklerCow, dairyCow, moveType, farmCode, speciesShortName as speciesCode, moveType, datumPrisunu
        FROM indregisterviewky
        WHERE farmCode = @farmCode
          AND speciesShortName = @speciesCode
    ");

            // As in the base variant, only the scope, @offset and @limit are bound up front; each
            // filter adds its own parameter when used.
            var parametry = new List<MySqlParameter>
    {
        new MySqlParameter("@farmCode", AppDataDAO.Instance.farmCode),
        new MySqlParameter("@speciesCode", AppDataDAO.Instance.speciesCode),
        new MySqlParameter("@offset", MySqlDbType.Int32) {  Value = offset },
        new MySqlParameter("@limit", MySqlDbType.Int32) {  Value = pageSize }
    };

            if (!string.IsNullOrWhiteSpace(moveCode))
            {
                queryBuilder.Append(" AND moveCode = @moveCode ");
                parametry.Add(new MySqlParameter("@moveCode", moveCode));
            }

            if (!string.IsNullOrWhiteSpace(usneCislo))
            {
                queryBuilder.Append(" AND animalCode LIKE @usneCislo ");
                parametry.Add(new MySqlParameter("@usneCislo", $"%{usneCislo}%"));
            }

            if (startDate.HasValue)
            {
                queryBuilder.Append(" AND dateMove >= @startDate ");
                parametry.Add(new MySqlParameter("@startDate", MySqlDbType.Date) { Value = startDate.Value.Date });
            }
            if (endDate.HasValue)
            {

                // The end date is bound as a DATE, and one day is added in SQL, so the whole end
                // day is included.
                queryBuilder.Append(" AND dateMove < DATE_ADD(@endDate, INTERVAL 1 DAY) ");
                parametry.Add(new MySqlParameter("@endDate", MySqlDbType.Date) { Value = endDate.Value.Date });
            }
            if (!string.IsNullOrWhiteSpace(operationTypeCode))
            {
                queryBuilder.Append(" AND moveType = @operationTypeCode ");
                parametry.Add(new MySqlParameter("@operationTypeCode", operationTypeCode));
            }
            if (!string.IsNullOrWhiteSpace(selectedFarmCode))
            {
                // With no direction filter, @operationTypeCode is bound as SQL NULL, so the
                // "IS NULL" branch matches the partner farm on either side.
                if (!parametry.Any(p => p.ParameterName == "@operationTypeCode"))
                {
                    parametry.Add(new MySqlParameter("@operationTypeCode", MySqlDbType.VarChar) { Value = DBNull.Value });
                }
                queryBuilder.Append(@"
          AND (
                (@operationTypeCode IS NULL AND (farmFromCode = @farmCodeM OR farmToCode = @farmCodeM))
             OR (@operationTypeCode = 'P' AND farmFromCode = @farmCodeM)
             OR (@operationTypeCode = 'O' AND farmToCode = @farmCodeM)
          )
        ");
                parametry.Add(new MySqlParameter("@farmCodeM", selectedFarmCode));
            }

            // Newest first, then skip and take, with the same LIMIT arithmetic as the base
            // variant.
            queryBuilder.Append(" ORDER BY dateMove DESC LIMIT @offset, @limit; ");

            DataSet result = dbHelper.ExecuteQuery(queryBuilder.ToString(), System.Data.CommandType.Text, parametry.ToArray());
            IndRegister objekt = new IndRegister();

            ObservableCollection<IndRegister> zoznam = objekt.toIndRegistery(result);
            return zoznam;
        }
        /// <summary>
        /// Paged listing with the same optional-clause filtering, half-open date range and LIMIT
        /// handling as getStrankuPohybovFiltered, read from indregisterviewov.
        /// </summary>
        public ObservableCollection<IndRegister> getStrankuPohybovFilteredOv(int offset, int pageSize, string usneCislo, string moveCode, DateTime? startDate, DateTime? endDate, String operationTypeCode, string selectedFarmCode, string selectedState)
        {
            StringBuilder queryBuilder = new StringBuilder(@"
        SELECT
            dateMove, farmFromCode, farmFromName, farmToCode, farmToName,
            moveCode, moveOpFullName, animalCode, bornDate, color,
            farmaNarodeniaCode, farmaNarodeniaName, motherCode, motherColor,
            deadDate, sex, krv_1, plemeno_1, plemeno_1skr, krv_2, plemeno_2, plemeno_2skr,
            krv_3, plemeno_3, plemeno_3skr, krv_4, plemeno_4, plemeno_4skr,
            fatherCode, sucklerCow, dairyCow, moveType, farmCode, speciesShortName as speciesCode, moveType, datumPrisunu
        FROM indregisterviewov
        WHERE farmCode = @farmCode
          AND speciesShortName = @speciesCode
    ");

            var parametry = new List<MySqlParameter>
    {
        new MySqlParameter("@farmCode", AppDataDAO.Instance.farmCode),
        new MySqlParameter("@speciesCode", AppDataDAO.Instance.speciesCode),
        new MySqlParameter("@offset", MySqlDbType.Int32) {  Value = offset },
        new MySqlParameter("@limit", MySqlDbType.Int32) {  Value = pageSize }
    };

            if (!string.IsNullOrWhiteSpace(moveCode))
            {
                queryBuilder.Append(" AND moveCode = @moveCode ");
                parametry.Add(new MySqlParameter("@moveCode", moveCode));
            }

            if (!string.IsNullOrWhiteSpace(usneCislo))
            {
                queryBuilder.Append(" AND animalCode LIKE @usneCislo ");
                parametry.Add(new MySqlParameter("@usneCislo", $"%{usneCislo}%"));
            }

            if (startDate.HasValue)
            {
                queryBuilder.Append(" AND dateMove >= @startDate ");
                parametry.Add(new MySqlParameter("@startDate", MySqlDbType.Date) { Value = startDate.Value.Date });
            }
            if (endDate.HasValue)
            {

                // The upper bound is one day after the end date and exclusive, so moves at any
                // time on the end day are included.
                queryBuilder.Append(" AND dateMove < DATE_ADD(@endDate, INTERVAL 1 DAY) ");
                parametry.Add(new MySqlParameter("@endDate", MySqlDbType.Date) { Value = endDate.Value.Date });
            }
            if (!string.IsNullOrWhiteSpace(operationTypeCode))
            {
                queryBuilder.Append(" AND moveType = @operationTypeCode ");
                parametry.Add(new MySqlParameter("@operationTypeCode", operationTypeCode));
            }
            if (!string.IsNullOrWhiteSpace(selectedFarmCode))
            {
                // With no direction filter, @operationTypeCode is bound as SQL NULL, so the
                // "IS NULL" branch matches the partner farm on either side.
                if (!parametry.Any(p => p.ParameterName == "@operationTypeCode"))
                {
                    parametry.Add(new MySqlParameter("@operationTypeCode", MySqlDbType.VarChar) { Value = DBNull.Value });
                }
                queryBuilder.Append(@"
          AND (
                (@operationTypeCode IS NULL AND (farmFromCode = @farmCodeM OR farmToCode = @farmCodeM))
             OR (@operationTypeCode = 'P' AND farmFromCode = @farmCodeM)
             OR (@operationTypeCode = 'O' AND farmToCode = @farmCodeM)
          )
        ");
                parametry.Add(new MySqlParameter("@farmCodeM", selectedFarmCode));
            }

            // The skip-then-take order is applied to rows already sorted newest first.
            queryBuilder.Append(" ORDER BY dateMove DESC LIMIT @offset, @limit; ");

            DataSet result = dbHelper.ExecuteQuery(queryBuilder.ToString(), System.Data.CommandType.Text, parametry.ToArray());
            IndRegister objekt = new IndRegister();

            ObservableCollection<IndRegister> zoznam = objekt.toIndRegistery(result);
            return zoznam;
        }




        /// <summary>
        /// An overload without offset and pageSize. It returns every matching indregisterview row,
        /// oldest move first, with the same optional-clause filters as the paged overload. It also
        /// returns datumOdsunu and the arrival and departure operation names. The from and to farm
        /// codes are taken from movefarmP and movefarmO, under the farmFromCode and farmToCode
        /// names.
        /// </summary>
        public ObservableCollection<IndRegister> getStrankuPohybovFiltered(string usneCislo,  string moveCode, DateTime? startDate, DateTime? endDate, String operationTypeCode, string selectedFarmCode, string selectedState)
        {
            // The aliases only rename output columns. The partner-farm test appended below still
            // reads the view's own farmFromCode and farmToCode columns, because MySQL does not
            // resolve select-list aliases inside WHERE.
            StringBuilder queryBuilder = new StringBuilder(@"
        SELECT
            dateMove, movefarmP as farmFromCode, farmFromName, movefarmO as farmToCode, farmToName,
            moveCode, moveOpFullName, animalCode, bornDate, color,
            farmaNarodeniaCode, farmaNarodeniaName, motherCode, motherColor,
            deadDate, sex, krv_1, plemeno_1, plemeno_1skr, krv_2, plemeno_2, plemeno_2skr,
            krv_3, plemeno_3, plemeno_3skr, krv_4, plemeno_4, plemeno_4skr,
            fatherCode, sucklerCow, dairyCow, moveType, farmCode, speciesShortName as speciesCode, moveType, datumPrisunu,
            datumPrisunu, datumOdsunu, moveOpPrisunFullName, moveOpOdusnFullName
        FROM indregisterview
        WHERE farmCode = @farmCode
          AND speciesShortName = @speciesCode
    ");

            // No @offset or @limit is bound, since this query ends without a LIMIT clause.
            var parametry = new List<MySqlParameter>
    {
        new MySqlParameter("@farmCode", AppDataDAO.Instance.farmCode),
        new MySqlParameter("@speciesCode", AppDataDAO.Instance.speciesCode)
    };

            if (!string.IsNullOrWhiteSpace(moveCode))
            {
                queryBuilder.Append(" AND moveCode = @moveCode ");
                parametry.Add(new MySqlParameter("@moveCode", moveCode));
            }

            if (!string.IsNullOrWhiteSpace(usneCislo))
            {
                queryBuilder.Append(" AND animalCode LIKE @usneCislo ");
                parametry.Add(new MySqlParameter("@usneCislo", $"%{usneCislo}%"));
            }

            if (startDate.HasValue)
            {
                queryBuilder.Append(" AND dateMove >= @startDate ");
                parametry.Add(new MySqlParameter("@startDate", MySqlDbType.Date) { Value = startDate.Value.Date });
            }
            if (endDate.HasValue)
            {

                // Half-open end bound, the same as in the paged overloads: all moves on the end
                // day are included.
                queryBuilder.Append(" AND dateMove < DATE_ADD(@endDate, INTERVAL 1 DAY) ");
                parametry.Add(new MySqlParameter("@endDate", MySqlDbType.Date) { Value = endDate.Value.Date });
            }
            if (!string.IsNullOrWhiteSpace(operationTypeCode))
            {
                queryBuilder.Append(" AND moveType = @operationTypeCode ");
                parametry.Add(new MySqlParameter("@operationTypeCode", operationTypeCode));
            }
            if (!string.IsNullOrWhiteSpace(selectedFarmCode))
            {
                // With no direction filter, @operationTypeCode is bound as SQL NULL, so the
                // "IS NULL" branch matches the partner farm on either side.
                if (!parametry.Any(p => p.ParameterName == "@operationTypeCode"))
                {
                    // The same single-binding rule as the paged overloads applies. NULL here
                    // selects the either-side branch of the partner-farm test.
                    parametry.Add(new MySqlParameter("@operationTypeCode", MySqlDbType.VarChar) { Value = DBNull.Value });
                }
                queryBuilder.Append(@"
          AND (
                (@operationTypeCode IS NULL AND (farmFromCode = @farmCodeM OR farmToCode = @farmCodeM))
             OR (@operationTypeCode = 'P' AND farmFromCode = @farmCodeM)
             OR (@operationTypeCode = 'O' AND farmToCode = @farmCodeM)
          )
        ");
                parametry.Add(new MySqlParameter("@farmCodeM", selectedFarmCode));
            }

            // Ascending by dateMove, the reverse of the paged overload's order.
            queryBuilder.Append(" ORDER BY dateMove ; ");

            DataSet result = dbHelper.ExecuteQuery(queryBuilder.ToString(), System.Data.CommandType.Text, parametry.ToArray());
            IndRegister objekt = new IndRegister();

            ObservableCollection<IndRegister> zoznam = objekt.toIndRegistery(result);
            return zoznam;
        }

        /// <summary>
        /// Unpaged variant over indregisterviewov. Filtering, ascending order and the movefarmP and
        /// movefarmO output mapping are the same as in the unpaged getStrankuPohybovFiltered.
        /// </summary>
        public ObservableCollection<IndRegister> getStrankuPohybovFilteredOv(string usneCislo, string moveCode, DateTime? startDate, DateTime? endDate, String operationTypeCode, string selectedFarmCode, string selectedState)
        {
            // As in the base unpaged query, WHERE sees the view's farmFromCode and farmToCode,
            // while the caller receives movefarmP and movefarmO under those names.
            StringBuilder queryBuilder = new StringBuilder(@"
        SELECT
            dateMove, movefarmP as farmFromCode, farmFromName, movefarmO as farmToCode, farmToName,
            moveCode, moveOpFullName, animalCode, bornDate, color,
            farmaNarodeniaCode, farmaNarodeniaName, motherCode, motherColor,
            deadDate, sex, krv_1, plemeno_1, plemeno_1skr, krv_2, plemeno_2, plemeno_2skr,
            krv_3, plemeno_3, plemeno_3skr, krv_4, plemeno_4, plemeno_4skr,
            fatherCode, sucklerCow, dairyCow, moveType, farmCode, speciesShortName as speciesCode, moveType, datumPrisunu,
            datumPrisunu, datumOdsunu, moveOpPrisunFullName, moveOpOdusnFullName
        FROM indregisterviewov
        WHERE farmCode = @farmCode
          AND speciesShortName = @speciesCode
    ");

            var parametry = new List<MySqlParameter>
    {
        new MySqlParameter("@farmCode", AppDataDAO.Instance.farmCode),
        new MySqlParameter("@speciesCode", AppDataDAO.Instance.speciesCode)
    };

            if (!string.IsNullOrWhiteSpace(moveCode))
            {
                queryBuilder.Append(" AND moveCode = @moveCode ");
                parametry.Add(new MySqlParameter("@moveCode", moveCode));
            }

            if (!string.IsNullOrWhiteSpace(usneCislo))
            {
                queryBuilder.Append(" AND animalCode LIKE @usneCislo ");
                parametry.Add(new MySqlParameter("@usneCislo", $"%{usneCislo}%"));
            }

            if (startDate.HasValue)
            {
                queryBuilder.Append(" AND dateMove >= @startDate ");
                parametry.Add(new MySqlParameter("@startDate", MySqlDbType.Date) { Value = startDate.Value.Date });
            }
            if (endDate.HasValue)
            {

                queryBuilder.Append(" AND dateMove < DATE_ADD(@endDate, INTERVAL 1 DAY) ");
                parametry.Add(new MySqlParameter("@endDate", MySqlDbType.Date) { Value = endDate.Value.Date });
            }
            if (!string.IsNullOrWhiteSpace(operationTypeCode))
            {
                queryBuilder.Append(" AND moveType = @operationTypeCode ");
                parametry.Add(new MySqlParameter("@operationTypeCode", operationTypeCode));
            }
            if (!string.IsNullOrWhiteSpace(selectedFarmCode))
            {
                // With no direction filter, @operationTypeCode is bound as SQL NULL, so the
                // "IS NULL" branch matches the partner farm on either side.
                if (!parametry.Any(p => p.ParameterName == "@operationTypeCode"))
                {
                    parametry.Add(new MySqlParameter("@operationTypeCode", MySqlDbType.VarChar) { Value = DBNull.Value });
                }
                queryBuilder.Append(@"
          AND (
                (@operationTypeCode IS NULL AND (farmFromCode = @farmCodeM OR farmToCode = @farmCodeM))
             OR (@operationTypeCode = 'P' AND farmFromCode = @farmCodeM)
             OR (@operationTypeCode = 'O' AND farmToCode = @farmCodeM)
          )
        ");
                parametry.Add(new MySqlParameter("@farmCodeM", selectedFarmCode));
            }

            // The whole filtered set is returned in date order, with no LIMIT.
            queryBuilder.Append(" ORDER BY dateMove ; ");

            DataSet result = dbHelper.ExecuteQuery(queryBuilder.ToString(), System.Data.CommandType.Text, parametry.ToArray());
            IndRegister objekt = new IndRegister();

            ObservableCollection<IndRegister> zoznam = objekt.toIndRegistery(result);
            return zoznam;
        }
        /// <summary>
        /// Unpaged variant over indregisterviewky, with the same filters, ascending order and
        /// movefarmP and movefarmO output mapping as the unpaged getStrankuPohybovFiltered.
        /// </summary>
        public ObservableCollection<IndRegister> getStrankuPohybovFilteredKy(string usneCislo, string moveCode, DateTime? startDate, DateTime? endDate, String operationTypeCode, string selectedFarmCode, string selectedState)
        {
            StringBuilder queryBuilder = new StringBuilder(@"
        SELECT
            dateMove, movefarmP as farmFromCode, farmFromName, movefarmO as farmToCode, farmToName,
            moveCode, moveOpFullName, animalCode, bornDate, color,
            farmaNarodeniaCode, farmaNarodeniaName, motherCode, motherColor,
            deadDate, sex, krv_1, plemeno_1, plemeno_1skr, krv_2, plemeno_2, plemeno_2skr,
            krv_3, plemeno_3, plemeno_3skr, krv_4, plemeno_4, plemeno_4skr,
            fatherCode, sucklerCow, dairyCow, moveType, farmCode, speciesShortName as speciesCode, moveType, datumPrisunu,
            datumPrisunu, datumOdsunu, moveOpPrisunFullName, moveOpOdusnFullName
        FROM indregisterviewky
        WHERE farmCode = @farmCode
          AND speciesShortName = @speciesCode
    ");

            var parametry = new List<MySqlParameter>
    {
        new MySqlParameter("@farmCode", AppDataDAO.Instance.farmCode),
        new MySqlParameter("@speciesCode", AppDataDAO.Instance.speciesCode)
    };

            if (!string.IsNullOrWhiteSpace(moveCode))
            {
                queryBuilder.Append(" AND moveCode = @moveCode ");
                parametry.Add(new MySqlParameter("@moveCode", moveCode));
            }

            if (!string.IsNullOrWhiteSpace(usneCislo))
            {
                queryBuilder.Append(" AND animalCode LIKE @usneCislo ");
                parametry.Add(new MySqlParameter("@usneCislo", $"%{usneCislo}%"));
            }

            if (startDate.HasValue)
            {
                queryBuilder.Append(" AND dateMove >= @startDate ");
                parametry.Add(new MySqlParameter("@startDate", MySqlDbType.Date) { Value = startDate.Value.Date });
            }
            if (endDate.HasValue)
            {

                // Whole end day included, through the one-day-later exclusive bound.
                queryBuilder.Append(" AND dateMove < DATE_ADD(@endDate, INTERVAL 1 DAY) ");
                parametry.Add(new MySqlParameter("@endDate", MySqlDbType.Date) { Value = endDate.Value.Date });
            }
            if (!string.IsNullOrWhiteSpace(operationTypeCode))
            {
                queryBuilder.Append(" AND moveType = @operationTypeCode ");
                parametry.Add(new MySqlParameter("@operationTypeCode", operationTypeCode));
            }
            if (!string.IsNullOrWhiteSpace(selectedFarmCode))
            {
                // With no direction filter, @operationTypeCode is bound as SQL NULL, so the
                // "IS NULL" branch matches the partner farm on either side.
                if (!parametry.Any(p => p.ParameterName == "@operationTypeCode"))
                {
                    parametry.Add(new MySqlParameter("@operationTypeCode", MySqlDbType.VarChar) { Value = DBNull.Value });
                }
                queryBuilder.Append(@"
          AND (
                (@operationTypeCode IS NULL AND (farmFromCode = @farmCodeM OR farmToCode = @farmCodeM))
             OR (@operationTypeCode = 'P' AND farmFromCode = @farmCodeM)
             OR (@operationTypeCode = 'O' AND farmToCode = @farmCodeM)
          )
        ");
                parametry.Add(new MySqlParameter("@farmCodeM", selectedFarmCode));
            }

            // Ascending order, with no paging parameters bound.
            queryBuilder.Append(" ORDER BY dateMove ; ");

            DataSet result = dbHelper.ExecuteQuery(queryBuilder.ToString(), System.Data.CommandType.Text, parametry.ToArray());
            IndRegister objekt = new IndRegister();

            ObservableCollection<IndRegister> zoznam = objekt.toIndRegistery(result);
            return zoznam;
        }



        /// <summary>
        /// The five-argument overload. All filters except the animal code are always present in the
        /// SQL and are switched off by binding DBNull.Value. The rows are grouped on every selected
        /// column, so identical rows come back once. There is no paging and no partner-farm filter;
        /// rows come newest first.
        /// </summary>
        public ObservableCollection<IndRegister> getStrankuPohybovFiltered(string usneCislo, string moveCode, DateTime? startDate, DateTime? endDate, String operationTypeCode)
        {

            // parameter1 is DBNull.Value when no search text is given. In that case the LIKE
            // fragment is also left out of the SQL, so the NULL value never decides a row.
            object parameter1;

            if (!string.IsNullOrEmpty(usneCislo))
            {
                parameter1 = $"%{usneCislo}%";
            }
            else
            {
                parameter1 = DBNull.Value;
            }


            string originalFarmUsne = "";

            if (!string.IsNullOrEmpty(usneCislo))
            {

                // Appended only for non-empty text. At that point @usneCislo holds the wrapped
                // %text% value, so the LIKE half does the matching.
                originalFarmUsne = "AND (@usneCislo IS NULL OR animalCode LIKE @usneCislo) ";
            }


            IndRegister objekt = new IndRegister();

            // Unlike the count methods, empty moveCode and operationTypeCode are turned into
            // DBNull.Value here, so an empty selection means any move code or type. The dates
            // follow the count methods: invariant yyyy-MM-dd text when given, DateTime.MinValue or
            // DateTime.MaxValue when absent.
            List<MySqlParameter> parametry = new List<MySqlParameter>
             {
                  new MySqlParameter("@farmCode", AppDataDAO.Instance.farmCode),
                 new MySqlParameter("@usneCislo", parameter1),

                 new MySqlParameter("@operationTypeCode", string.IsNullOrEmpty(operationTypeCode) ? (object)DBNull.Value : operationTypeCode),


                 new MySqlParameter("@moveCode", string.IsNullOrEmpty(moveCode) ? (object)DBNull.Value : moveCode),


                 new MySqlParameter("@startDate", ((!startDate.HasValue) ? DateTime.MinValue : startDate.Value.ToString("yyyy-MM-dd", System.Globalization.CultureInfo.InvariantCulture))),
                 new MySqlParameter("@endDate", ((!endDate.HasValue) ? DateTime.MaxValue : endDate.Value.ToString("yyyy-MM-dd", System.Globalization.CultureInfo.InvariantCulture))),

                 new MySqlParameter("@speciesCode", AppDataDAO.Instance.speciesCode),

             };

            // GROUP BY lists every selected column except speciesShortName, which WHERE fixes to
            // one value, so it acts like DISTINCT. Two register rows equal in all of those columns
            // become one IndRegister. The date tests compare DATE_FORMAT text, so the end day is
            // included whatever its time.
            DataSet result = dbHelper.ExecuteQuery($@"SELECT 
                                                    dateMove, farmFromCode, farmFromName, farmToCode, farmToName, moveCode, moveOpFullName, animalCode, bornDate, color, farmaNarodeniaCode,
                    farmaNarodeniaName, motherCode, motherColor, deadDate, sex, krv_1, plemeno_1, plemeno_1skr, krv_2, plemeno_2, plemeno_2skr, krv_3, plemeno_3,
                    plemeno_3skr, krv_4, plemeno_4, plemeno_4skr, fatherCode, sucklerCow, dairyCow, moveType, farmCode, speciesShortName as speciesCode,
datumPrisunu, datumOdsunu, moveOpPrisunFullName, moveOpOdusnFullName
                                                FROM indregisterview 
                                                WHERE 
                                                (moveCode = @moveCode or @moveCode is null) AND
                                                (moveType = @operationTypeCode or @operationTypeCode is null) AND
                                                DATE_FORMAT(dateMove, ""%Y-%m-%d"") >= @startDate AND 
                                                DATE_FORMAT(dateMove, ""%Y-%m-%d"") <= @endDate {originalFarmUsne} AND 
                                                farmCode = @farmCode and speciesShortName = @speciesCode
                                                group by dateMove, farmFromCode, farmFromName, farmToCode, farmToName, moveCode, moveOpFullName, animalCode, bornDate, color,
                                                        farmaNarodeniaCode, farmaNarodeniaName, motherCode, motherColor, deadDate, sex, krv_1, plemeno_1, plemeno_1skr, krv_2,
                                                        plemeno_2, plemeno_2skr, krv_3, plemeno_3, plemeno_3skr, krv_4, plemeno_4, plemeno_4skr, fatherCode, sucklerCow, dairyCow,
                                                        moveType, farmCode, datumPrisunu, datumOdsunu, moveOpPrisunFullName, moveOpOdusnFullName
                                                ORDER BY dateMove DESC", System.Data.CommandType.Text, parametry.ToArray());



            // Grouping happens in SQL, so the collection already holds one item per distinct row.
            ObservableCollection<IndRegister> zoznam = objekt.toIndRegistery(result);

            return zoznam;
        }

        /// <summary>
        /// Returns one page of indregisterview for the current farm and species, newest first, with
        /// no filters. Grouping on all selected columns runs before LIMIT, so each page holds up to
        /// pageSize distinct rows, not pageSize raw rows.
        /// </summary>
        public ObservableCollection<IndRegister> getStrankuPohybov(int offset, int pageSize)
        {
            IndRegister objekt = new IndRegister();

            // offset and pageSize are bound as plain int values. Example: offset 0 and pageSize 50
            // return the first 50 grouped rows; offset 50 returns the next 50.
            List<MySqlParameter> parametry = new List<MySqlParameter>
             {
                 new MySqlParameter("@farmCode", AppDataDAO.Instance.farmCode),
                 new MySqlParameter("@offset", offset),
                 new MySqlParameter("@limit", pageSize),
                 new MySqlParameter("@speciesCode", AppDataDAO.Instance.speciesCode),

             };

            // GROUP BY covers every selected column except speciesShortName, which WHERE fixes.
            // Identical register rows therefore count as one row for LIMIT as well.
            DataSet result = dbHelper.ExecuteQuery($@"SELECT dateMove, farmFromCode, farmFromName, farmToCode, farmToName, moveCode, moveOpFullName, animalCode, bornDate, color, farmaNarodeniaCode,
                                                        farmaNarodeniaName, motherCode, motherColor, deadDate, sex, krv_1, plemeno_1, plemeno_1skr, krv_2, plemeno_2, plemeno_2skr, krv_3,
                                                        plemeno_3, plemeno_3skr, krv_4, plemeno_4, plemeno_4skr, fatherCode, sucklerCow, dairyCow, moveType, farmCode, speciesShortName as speciesCode, datumPrisunu
                 FROM indregisterview WHERE farmCode = @farmCode and speciesShortName = @speciesCode
                 GROUP BY dateMove, farmFromCode, farmFromName, farmToCode, farmToName, moveCode, moveOpFullName, animalCode, bornDate, color, farmaNarodeniaCode, farmaNarodeniaName, motherCode, motherColor, deadDate, sex, krv_1, plemeno_1, plemeno_1skr, krv_2, plemeno_2, plemeno_2skr, krv_3, plemeno_3, plemeno_3skr, krv_4, plemeno_4, plemeno_4skr, fatherCode, sucklerCow, dairyCow, moveType, farmCode, datumPrisunu
                ORDER BY dateMove DESC LIMIT @offset, @limit", System.Data.CommandType.Text, parametry.ToArray());



            ObservableCollection<IndRegister> zoznam = objekt.toIndRegistery(result);

            return zoznam;
        }
        /// <summary>
        /// The same grouped, newest-first paging as getStrankuPohybov, over indregisterviewov.
        /// </summary>
        public ObservableCollection<IndRegister> getStrankuPohybovOv(int offset, int pageSize)
        {
            IndRegister objekt = new IndRegister();

            List<MySqlParameter> parametry = new List<MySqlParameter>
             {
                 new MySqlParameter("@farmCode", AppDataDAO.Instance.farmCode),
                 new MySqlParameter("@offset", offset),
                 new MySqlParameter("@limit", pageSize),
                 new MySqlParameter("@speciesCode", AppDataDAO.Instance.speciesCode),

             };

            // Grouping comes before LIMIT here too, so the page size counts distinct rows.
            DataSet result = dbHelper.ExecuteQuery($@"SELECT dateMove, farmFromCode, farmFromName, farmToCode, farmToName, moveCode, moveOpFullName, animalCode, bornDate, color, farmaNarodeniaCode,
                                                        farmaNarodeniaName, motherCode, motherColor, deadDate, sex, krv_1, plemeno_1, plemeno_1skr, krv_2, plemeno_2, plemeno_2skr, krv_3,
                                                        plemeno_3, plemeno_3skr, krv_4, plemeno_4, plemeno_4skr, fatherCode, sucklerCow, dairyCow, moveType, farmCode, speciesShortName as speciesCode, datumPrisunu
                 FROM indregisterviewov WHERE farmCode = @farmCode and speciesShortName = @speciesCode
                 GROUP BY dateMove, farmFromCode, farmFromName, farmToCode, farmToName, moveCode, moveOpFullName, animalCode, bornDate, color, farmaNarodeniaCode, farmaNarodeniaName, motherCode, motherColor, deadDate, sex, krv_1, plemeno_1, plemeno_1skr, krv_2, plemeno_2, plemeno_2skr, krv_3, plemeno_3, plemeno_3skr, krv_4, plemeno_4, plemeno_4skr, fatherCode, sucklerCow, dairyCow, moveType, farmCode, datumPrisunu
                ORDER BY dateMove DESC LIMIT @offset, @limit", System.Data.CommandType.Text, parametry.ToArray());



            ObservableCollection<IndRegister> zoznam = objekt.toIndRegistery(result);

            return zoznam;
        }
        /// <summary>
        /// The same grouped, newest-first paging as getStrankuPohybov, over indregisterviewky.
        /// </summary>
        public ObservableCollection<IndRegister> getStrankuPohybovKy(int offset, int pageSize)
        {
            IndRegister objekt = new IndRegister();

            List<MySqlParameter> parametry = new List<MySqlParameter>
             {
                 new MySqlParameter("@farmCode", AppDataDAO.Instance.farmCode),
                 new MySqlParameter("@offset", offset),
                 new MySqlParameter("@limit", pageSize),
                 new MySqlParameter("@speciesCode", AppDataDAO.Instance.speciesCode),

             };

            // The selected columns and the GROUP BY list match the base paged query, so all three
            // views give the same column set to toIndRegistery.
            DataSet result = dbHelper.ExecuteQuery($@"SELECT dateMove, farmFromCode, farmFromName, farmToCode, farmToName, moveCode, moveOpFullName, animalCode, bornDate, color, farmaNarodeniaCode,
                                                        farmaNarodeniaName, motherCode, motherColor, deadDate, sex, krv_1, plemeno_1, plemeno_1skr, krv_2, plemeno_2, plemeno_2skr, krv_3,
                                                        plemeno_3, plemeno_3skr, krv_4, plemeno_4, plemeno_4skr, fatherCode, sucklerCow, dairyCow, moveType, farmCode, speciesShortName as speciesCode, datumPrisunu
                 FROM indregisterviewky WHERE farmCode = @farmCode and speciesShortName = @speciesCode
                 GROUP BY dateMove, farmFromCode, farmFromName, farmToCode, farmToName, moveCode, moveOpFullName, animalCode, bornDate, color, farmaNarodeniaCode, farmaNarodeniaName, motherCode, motherColor, deadDate, sex, krv_1, plemeno_1, plemeno_1skr, krv_2, plemeno_2, plemeno_2skr, krv_3, plemeno_3, plemeno_3skr, krv_4, plemeno_4, plemeno_4skr, fatherCode, sucklerCow, dairyCow, moveType, farmCode, datumPrisunu
                ORDER BY dateMove DESC LIMIT @offset, @limit", System.Data.CommandType.Text, parametry.ToArray());



            ObservableCollection<IndRegister> zoznam = objekt.toIndRegistery(result);

            return zoznam;
        }

        /// <summary>
        /// Returns every register row for the current farm and species with a running number,
        /// riadok. ROW_NUMBER() is computed over dateMove ascending, so the oldest move gets 1, and
        /// the outer query lists from the highest number down. Example: three rows are numbered 1,
        /// 2 and 3 by date and returned as 3, 2, 1.
        /// </summary>
        public ObservableCollection<IndRegister> getStrankuPohybovPodlaCisla()
        {
            IndRegister objekt = new IndRegister();

            List<MySqlParameter> parametry = new List<MySqlParameter>
             {
                 new MySqlParameter("@farmCode", AppDataDAO.Instance.farmCode),
                 new MySqlParameter("@speciesCode", AppDataDAO.Instance.speciesCode),

             };

            // The subquery exposes v.*, so any view column can be picked through the i alias.
            // farmPrisunu and farmOdsunu are read only by these numbered queries. Rows that share
            // the same dateMove receive consecutive numbers in an order the database chooses.
            DataSet result = dbHelper.ExecuteQuery($@"SELECT i.rn as riadok, i.datemove, i.moveOpFullName, i.animalCode, i.bornDate ,
                i.sex , i.krv_1 , i.plemeno_1skr, i.krv_2, i.plemeno_2skr, i.krv_3, i.plemeno_3skr, i.krv_4, i.plemeno_4skr,
                i.datumPrisunu,i.farmPrisunu,i.moveOpPrisunFullName,i.datumOdsunu,i.farmOdsunu,i.moveOpOdusnFullName ,
                i.motherCode, i.fatherCode, i.moveType, i.moveCode, i.farmFromCode, i.farmFromName, i.farmToCode, i.farmToName, i.speciesShortName as speciesCode,
                i.deadDate
                 FROM (
                    SELECT ROW_NUMBER() OVER (ORDER BY v.datemove) as rn,
                    v.*
                    FROM indregisterview v 
                    WHERE v.farmCode = @farmCode and v.speciesShortName = @speciesCode
                    ) i 
                ORDER BY i.rn DESC;", System.Data.CommandType.Text, parametry.ToArray());



            ObservableCollection<IndRegister> zoznam = objekt.toIndRegistery(result);

            return zoznam;
        }
        /// <summary>
        /// The numbering is the same as in getStrankuPohybovPodlaCisla, over indregisterviewov. The
        /// farm codes come from movefarmP and movefarmO. Rows are ordered by animalCode descending
        /// rather than by number, so riadok values in the returned list are not in sequence.
        /// </summary>
        public ObservableCollection<IndRegister> getStrankuPohybovPodlaCislaOv()
        {
            IndRegister objekt = new IndRegister();

            List<MySqlParameter> parametry = new List<MySqlParameter>
             {
                 new MySqlParameter("@farmCode", AppDataDAO.Instance.farmCode),
                 new MySqlParameter("@speciesCode", AppDataDAO.Instance.speciesCode),

             };

            // ROW_NUMBER still follows date order inside the subquery. Only the outer ORDER BY
            // uses animalCode, so each row keeps its date-based number while the list is sorted by
            // animal.
            DataSet result = dbHelper.ExecuteQuery($@"SELECT i.rn as riadok, i.datemove, i.moveOpFullName, i.animalCode, i.bornDate ,
                i.sex , i.krv_1 , i.plemeno_1skr, i.krv_2, i.plemeno_2skr, i.krv_3, i.plemeno_3skr, i.krv_4, i.plemeno_4skr,
                i.datumPrisunu,i.farmPrisunu,i.moveOpPrisunFullName,i.datumOdsunu,i.farmOdsunu,i.moveOpOdusnFullName,
                i.motherCode, i.fatherCode, i.moveType, i.moveCode, i.movefarmP as farmFromCode, i.farmFromName, i.movefarmO as farmToCode, i.farmToName, i.speciesShortName as speciesCode,
                i.deadDate
                 FROM (
                    SELECT ROW_NUMBER() OVER (ORDER BY v.datemove) as rn,
                    v.*
                    FROM indregisterviewov v 
                    WHERE v.farmCode = @farmCode and v.speciesShortName = @speciesCode
                    ) i 
                ORDER BY i.animalCode DESC;", System.Data.CommandType.Text, parametry.ToArray());



            ObservableCollection<IndRegister> zoznam = objekt.toIndRegistery(result);

            return zoznam;
        }

        /// <summary>
        /// The same date-based numbering over indregisterviewky, returned from the highest number
        /// down, with the farm codes taken from movefarmP and movefarmO.
        /// </summary>
        public ObservableCollection<IndRegister> getStrankuPohybovPodlaCislaKy()
        {
            IndRegister objekt = new IndRegister();

            List<MySqlParameter> parametry = new List<MySqlParameter>
             {
                 new MySqlParameter("@farmCode", AppDataDAO.Instance.farmCode),
                 new MySqlParameter("@speciesCode", AppDataDAO.Instance.speciesCode),

             };

            // The whole farm and species set is numbered and returned, with no paging.
            DataSet result = dbHelper.ExecuteQuery($@"SELECT i.rn as riadok, i.datemove, i.moveOpFullName, i.animalCode, i.bornDate ,
                i.sex , i.krv_1 , i.plemeno_1skr, i.krv_2, i.plemeno_2skr, i.krv_3, i.plemeno_3skr, i.krv_4, i.plemeno_4skr,
                i.datumPrisunu,i.farmPrisunu,i.moveOpPrisunFullName,i.datumOdsunu,i.farmOdsunu,i.moveOpOdusnFullName ,
                i.motherCode, i.fatherCode, i.moveType, i.moveCode, i.movefarmP as farmFromCode, i.farmFromName, i.movefarmO as farmToCode, i.farmToName, i.speciesShortName as speciesCode,
                i.deadDate
                 FROM (
                    SELECT ROW_NUMBER() OVER (ORDER BY v.datemove) as rn,
                    v.*
                    FROM indregisterviewky v 
                    WHERE v.farmCode = @farmCode and v.speciesShortName = @speciesCode
                    ) i 
                ORDER BY i.rn DESC;", System.Data.CommandType.Text, parametry.ToArray());



            ObservableCollection<IndRegister> zoznam = objekt.toIndRegistery(result);

            return zoznam;
        }

        /// <summary>
        /// Paged form of the numbered listing. Numbers are assigned across the whole farm and
        /// species set before LIMIT, so riadok on a later page continues the sequence. Example: 120
        /// rows, offset 50 and pageSize 50 give riadok 70 down to 21.
        /// </summary>
        public ObservableCollection<IndRegister> getStrankuPohybovPodlaCisla(int offset, int pageSize)
        {
            IndRegister objekt = new IndRegister();

            List<MySqlParameter> parametry = new List<MySqlParameter>
             {
                 new MySqlParameter("@farmCode", AppDataDAO.Instance.farmCode),
                 new MySqlParameter("@offset", offset),
                 new MySqlParameter("@limit", pageSize),
                 new MySqlParameter("@speciesCode", AppDataDAO.Instance.speciesCode),

             };

            // The ORDER BY and LIMIT run in the outer query on the already-numbered rows. The
            // numbering is therefore the same on every page.
            DataSet result = dbHelper.ExecuteQuery($@"SELECT i.rn as riadok, i.datemove, i.moveOpFullName, i.animalCode, i.bornDate ,
                i.sex , i.krv_1 , i.plemeno_1skr, i.krv_2, i.plemeno_2skr, i.krv_3, i.plemeno_3skr, i.krv_4, i.plemeno_4skr,
                i.datumPrisunu,i.farmPrisunu,i.moveOpPrisunFullName,i.datumOdsunu,i.farmOdsunu,i.moveOpOdusnFullName ,
                i.motherCode, i.fatherCode, i.moveType, i.moveCode, i.farmFromCode, i.farmFromName, i.farmToCode, i.farmToName, i.speciesShortName as speciesCode
                 FROM (
                    SELECT ROW_NUMBER() OVER (ORDER BY v.datemove) as rn,
                    v.*
                    FROM indregisterview v 
                    WHERE v.farmCode = @farmCode and v.speciesShortName = @speciesCode
                    ) i 
                ORDER BY i.rn DESC
                LIMIT @offset, @limit", System.Data.CommandType.Text, parametry.ToArray());



            ObservableCollection<IndRegister> zoznam = objekt.toIndRegistery(result);

            return zoznam;
        }
        /// <summary>
        /// Paged numbered listing over indregisterviewky, with the same arithmetic as
        /// getStrankuPohybovPodlaCisla(offset, pageSize). It also returns deadDate and keeps the
        /// view's own farmFromCode and farmToCode.
        /// </summary>
        public ObservableCollection<IndRegister> getStrankuPohybovPodlaCislaKy(int offset, int pageSize)
        {
            IndRegister objekt = new IndRegister();

            List<MySqlParameter> parametry = new List<MySqlParameter>
             {
                 new MySqlParameter("@farmCode", AppDataDAO.Instance.farmCode),
                 new MySqlParameter("@offset", offset),
                 new MySqlParameter("@limit", pageSize),
                 new MySqlParameter("@speciesCode", AppDataDAO.Instance.speciesCode),

             };

            // Numbers come from date order over the full farm and species set. Paging then cuts
            // that descending sequence.
            DataSet result = dbHelper.ExecuteQuery($@"SELECT i.rn as riadok, i.datemove, i.moveOpFullName, i.animalCode, i.bornDate ,
                i.sex , i.krv_1 , i.plemeno_1skr, i.krv_2, i.plemeno_2skr, i.krv_3, i.plemeno_3skr, i.krv_4, i.plemeno_4skr,
                i.datumPrisunu,i.farmPrisunu,i.moveOpPrisunFullName,i.datumOdsunu,i.farmOdsunu,i.moveOpOdusnFullName, i.deadDate,
                i.motherCode, i.fatherCode, i.moveType, i.moveCode, i.farmFromCode, i.farmFromName, i.farmToCode, i.farmToName, i.speciesShortName as speciesCode
                 FROM (
                    SELECT ROW_NUMBER() OVER (ORDER BY v.datemove) as rn,
                    v.*
                    FROM indregisterviewky v 
                    WHERE v.farmCode = @farmCode and v.speciesShortName = @speciesCode
                    ) i 
                ORDER BY i.rn DESC
                LIMIT @offset, @limit", System.Data.CommandType.Text, parametry.ToArray());



            ObservableCollection<IndRegister> zoznam = objekt.toIndRegistery(result);

            return zoznam;
        }
        /// <summary>
        /// Paged numbered listing over indregisterviewov. Unlike the unpaged Ov form, it orders by
        /// number rather than by animalCode and returns the view's farmFromCode and farmToCode, not
        /// movefarmP and movefarmO.
        /// </summary>
        public ObservableCollection<IndRegister> getStrankuPohybovPodlaCislaOv(int offset, int pageSize)
        {
            IndRegister objekt = new IndRegister();

            List<MySqlParameter> parametry = new List<MySqlParameter>
             {
                 new MySqlParameter("@farmCode", AppDataDAO.Instance.farmCode),
                 new MySqlParameter("@offset", offset),
                 new MySqlParameter("@limit", pageSize),
                 new MySqlParameter("@speciesCode", AppDataDAO.Instance.speciesCode),

             };

            // Example: with 30 rows and offset 20, pageSize 20, only riadok 10 down to 1 remain,
            // so the last page is shorter.
            DataSet result = dbHelper.ExecuteQuery($@"SELECT i.rn as riadok, i.datemove, i.moveOpFullName, i.animalCode, i.bornDate ,
                i.sex , i.krv_1 , i.plemeno_1skr, i.krv_2, i.plemeno_2skr, i.krv_3, i.plemeno_3skr, i.krv_4, i.plemeno_4skr,
                i.datumPrisunu,i.farmPrisunu,i.moveOpPrisunFullName,i.datumOdsunu,i.farmOdsunu,i.moveOpOdusnFullName, i.deadDate,
                i.motherCode, i.fatherCode, i.moveType, i.moveCode, i.farmFromCode, i.farmFromName, i.farmToCode, i.farmToName, i.speciesShortName as speciesCode
                 FROM (
                    SELECT ROW_NUMBER() OVER (ORDER BY v.datemove) as rn,
                    v.*
                    FROM indregisterviewov v 
                    WHERE v.farmCode = @farmCode and v.speciesShortName = @speciesCode
                    ) i 
                ORDER BY i.rn DESC
                LIMIT @offset, @limit", System.Data.CommandType.Text, parametry.ToArray());



            ObservableCollection<IndRegister> zoznam = objekt.toIndRegistery(result);

            return zoznam;
        }

        /// <summary>
        /// Adds the optional filters of the paged getStrankuPohybovFiltered to the numbered
        /// listing. The filters go into an outer WHERE on the derived table, after ROW_NUMBER has
        /// numbered the whole farm and species set, so each row keeps its register-wide number.
        /// Example: if only rows 2 and 5 pass, the page shows riadok 5 then 2, not 2 then 1.
        /// </summary>
        public ObservableCollection<IndRegister> getStrankuPohybovFilteredPodlaCisla(int offset, int pageSize, string usneCislo, string moveCode, DateTime? startDate, DateTime? endDate, String operationTypeCode, string selectedFarmCode, string selectedState)
        {
            // The inner WHERE holds only the scope, which defines the numbering base. Narrowing
            // the subquery instead would renumber the filtered rows from 1.
            StringBuilder queryBuilder = new StringBuilder(@"SELECT i.rn as riadok, i.datemove, i.moveOpFullName, i.animalCode, i.bornDate,
                                                   i.sex, i.krv_1, i.plemeno_1skr, i.krv_2, i.plemeno_2skr, i.krv_3, i.plemeno_3skr,
                                                   i.krv_4, i.plemeno_4skr, i.datumPrisunu, i.farmPrisunu, i.moveOpPrisunFullName,
                                                   i.datumOdsunu, i.farmOdsunu, i.moveOpOdusnFullName,
                                                   i.motherCode, i.fatherCode, i.moveType, i.moveCode,
                                                   i.farmFromCode, i.farmFromName, i.farmToCode, i.farmToName, i.speciesShortName as speciesCode
                                            FROM (
                                                SELECT ROW_NUMBER() OVER (ORDER BY v.datemove) as rn,
                                                       v.*
                                                FROM indregisterview v
                                                WHERE v.farmCode = @farmCode AND v.speciesShortName = @speciesCode
                                            ) i
                                            ");

            // @offset and @limit are typed Int32 as in the other paged methods. The filter
            // parameters are added later, alongside their clauses.
            var parametry = new List<MySqlParameter>
    {
        new MySqlParameter("@farmCode", AppDataDAO.Instance.farmCode),
        new MySqlParameter("@speciesCode", AppDataDAO.Instance.speciesCode),
        new MySqlParameter("@offset", MySqlDbType.Int32) {  Value = offset },
        new MySqlParameter("@limit", MySqlDbType.Int32) {  Value = pageSize }
    };

            // Clauses are collected separately so that WHERE is written once, and only when at
            // least one filter exists. Appending AND directly after the derived table would
            // produce invalid SQL.
            var whereClauses = new List<string>();

            if (!string.IsNullOrWhiteSpace(moveCode))
            {

                // Filters reference i, the numbered derived table, so they see the same columns
                // the outer SELECT reads.
                whereClauses.Add("i.moveCode = @moveCode");
                parametry.Add(new MySqlParameter("@moveCode", moveCode));
            }

            if (!string.IsNullOrWhiteSpace(usneCislo))
            {

                whereClauses.Add("i.animalCode LIKE @usneCislo");
                // The text is wrapped in percent signs for a substring match on the animal code.
                parametry.Add(new MySqlParameter("@usneCislo", $"%{usneCislo}%"));
            }

            if (startDate.HasValue)
            {

                // MySQL column names are not case-sensitive, so i.dateMove is the same column that
                // the SELECT reads as i.datemove. The start date is bound as a DATE at midnight.
                whereClauses.Add("i.dateMove >= @startDate");
                parametry.Add(new MySqlParameter("@startDate", MySqlDbType.Date) { Value = startDate.Value.Date });
            }

            if (endDate.HasValue)
            {

                // The exclusive bound one day after the end date keeps every move on the end day.
                whereClauses.Add("i.dateMove < DATE_ADD(@endDate, INTERVAL 1 DAY)");
                parametry.Add(new MySqlParameter("@endDate", MySqlDbType.Date) { Value = endDate.Value.Date });
            }

            if (!string.IsNullOrWhiteSpace(operationTypeCode))
            {

                whereClauses.Add("i.moveType = @operationTypeCode");
                parametry.Add(new MySqlParameter("@operationTypeCode", operationTypeCode));
            }

            if (!string.IsNullOrWhiteSpace(selectedFarmCode))
            {

                // @operationTypeCode may already be bound by the move-type filter. If not, it is
                // bound as a typed NULL so the first branch below applies and the partner farm may
                // be on either side.
                if (!parametry.Any(p => p.ParameterName == "@operationTypeCode"))
                {
                    parametry.Add(new MySqlParameter("@operationTypeCode", MySqlDbType.VarChar) { Value = DBNull.Value });
                }

                // The text is wrapped in parentheses so that its internal ORs stay grouped when
                // the clauses are joined with AND. For 'P' the farm must be i.farmFromCode; for
                // 'O' it must be i.farmToCode; any other type code matches nothing.
                whereClauses.Add(@"
                                (
                                    (@operationTypeCode IS NULL AND (i.farmFromCode = @farmCodeM OR i.farmToCode = @farmCodeM))
                                 OR (@operationTypeCode = 'P' AND i.farmFromCode = @farmCodeM)
                                 OR (@operationTypeCode = 'O' AND i.farmToCode = @farmCodeM)
                                )
                                ");

                parametry.Add(new MySqlParameter("@farmCodeM", selectedFarmCode));
            }

            if (whereClauses.Any())
            {
                queryBuilder.Append(" WHERE ");
                // Example: a move code and a start date give WHERE i.moveCode = @moveCode AND
                // i.dateMove >= @startDate.
                queryBuilder.Append(string.Join(" AND ", whereClauses));
            }


            // Sorting by number descending and then skipping offset rows means page boundaries
            // follow the filtered list, while the riadok values keep gaps where rows were filtered
            // out.
            queryBuilder.Append(" ORDER BY i.rn DESC LIMIT @offset, @limit;");

            var tableResult = dbHelper.ExecuteQuery(queryBuilder.ToString(), System.Data.CommandType.Text, parametry.ToArray());

            IndRegister objekt = new IndRegister();
            // The mapped collection is returned directly, with no local variable.
            return objekt.toIndRegistery(tableResult);
        }

        /// <summary>
        /// Filtered, paged, numbered listing over indregisterviewov, with the same outer-WHERE rule
        /// as getStrankuPohybovFilteredPodlaCisla. It also returns deadDate and keeps the view's
        /// farmFromCode and farmToCode.
        /// </summary>
        public ObservableCollection<IndRegister> getStrankuPohybovFilteredPodlaCislaOv(int offset, int pageSize, string usneCislo, string moveCode, DateTime? startDate, DateTime? endDate, String operationTypeCode, string selectedFarmCode, string selectedState)
        {
            StringBuilder queryBuilder = new StringBuilder(@"SELECT i.rn as riadok, i.datemove, i.moveOpFullName, i.animalCode, i.bornDate,
                                                   i.sex, i.krv_1, i.plemeno_1skr, i.krv_2, i.plemeno_2skr, i.krv_3, i.plemeno_3skr,
                                                   i.krv_4, i.plemeno_4skr, i.datumPrisunu, i.farmPrisunu, i.moveOpPrisunFullName,
                                                   i.datumOdsunu, i.farmOdsunu, i.moveOpOdusnFullName,
                                                   i.motherCode, i.fatherCode, i.moveType, i.moveCode, i.deadDate,
                                                   i.farmFromCode, i.farmFromName, i.farmToCode, i.farmToName, i.speciesShortName as speciesCode
                                            FROM (
                                                SELECT ROW_NUMBER() OVER (ORDER BY v.datemove) as rn,
                                                       v.*
                                                FROM indregisterviewov v
                                                WHERE v.farmCode = @farmCode AND v.speciesShortName = @speciesCode
                                            ) i
                                            ");

            var parametry = new List<MySqlParameter>
    {
        new MySqlParameter("@farmCode", AppDataDAO.Instance.farmCode),
        new MySqlParameter("@speciesCode", AppDataDAO.Instance.speciesCode),
        new MySqlParameter("@offset", MySqlDbType.Int32) {  Value = offset },
        new MySqlParameter("@limit", MySqlDbType.Int32) {  Value = pageSize }
    };

            // Filled in the same order as the base variant; clauses are joined with AND, so their
            // order does not change the result.
            var whereClauses = new List<string>();

            if (!string.IsNullOrWhiteSpace(moveCode))
            {

                whereClauses.Add("i.moveCode = @moveCode");
                parametry.Add(new MySqlParameter("@moveCode", moveCode));
            }

            if (!string.IsNullOrWhiteSpace(usneCislo))
            {

                whereClauses.Add("i.animalCode LIKE @usneCislo");
                parametry.Add(new MySqlParameter("@usneCislo", $"%{usneCislo}%"));
            }

            if (startDate.HasValue)
            {

                whereClauses.Add("i.dateMove >= @startDate");
                parametry.Add(new MySqlParameter("@startDate", MySqlDbType.Date) { Value = startDate.Value.Date });
            }

            if (endDate.HasValue)
            {

                whereClauses.Add("i.dateMove < DATE_ADD(@endDate, INTERVAL 1 DAY)");
                parametry.Add(new MySqlParameter("@endDate", MySqlDbType.Date) { Value = endDate.Value.Date });
            }

            if (!string.IsNullOrWhiteSpace(operationTypeCode))
            {

                whereClauses.Add("i.moveType = @operationTypeCode");
                parametry.Add(new MySqlParameter("@operationTypeCode", operationTypeCode));
            }

            if (!string.IsNullOrWhiteSpace(selectedFarmCode))
            {

                // A typed NULL is bound only when the move-type filter did not already bind the
                // name, which makes the either-side branch apply.
                if (!parametry.Any(p => p.ParameterName == "@operationTypeCode"))
                {
                    parametry.Add(new MySqlParameter("@operationTypeCode", MySqlDbType.VarChar) { Value = DBNull.Value });
                }

                whereClauses.Add(@"
                                (
                                    (@operationTypeCode IS NULL AND (i.farmFromCode = @farmCodeM OR i.farmToCode = @farmCodeM))
                                 OR (@operationTypeCode = 'P' AND i.farmFromCode = @farmCodeM)
                                 OR (@operationTypeCode = 'O' AND i.farmToCode = @farmCodeM)
                                )
                                ");

                parametry.Add(new MySqlParameter("@farmCodeM", selectedFarmCode));
            }

            if (whereClauses.Any())
            {
                queryBuilder.Append(" WHERE ");
                queryBuilder.Append(string.Join(" AND ", whereClauses));
            }


            // The same descending number order and skip-then-take paging as the base filtered
            // numbered method.
            queryBuilder.Append(" ORDER BY i.rn DESC LIMIT @offset, @limit;");

            var tableResult = dbHelper.ExecuteQuery(queryBuilder.ToString(), System.Data.CommandType.Text, parametry.ToArray());

            IndRegister objekt = new IndRegister();
            return objekt.toIndRegistery(tableResult);
        }
        /// <summary>
        /// Unpaged overload of the filtered numbered Ov listing. It returns every matching row from
        /// the highest number down. The output farm codes come from movefarmP and movefarmO, while
        /// the partner-farm test still reads the qualified i.farmFromCode and i.farmToCode columns.
        /// </summary>
        public ObservableCollection<IndRegister> getStrankuPohybovFilteredPodlaCislaOv( string usneCislo, string moveCode, DateTime? startDate, DateTime? endDate, String operationTypeCode, string selectedFarmCode, string selectedState)
        {
            StringBuilder queryBuilder = new StringBuilder(@"SELECT i.rn as riadok, i.datemove, i.moveOpFullName, i.animalCode, i.bornDate,
                                                   i.sex, i.krv_1, i.plemeno_1skr, i.krv_2, i.plemeno_2skr, i.krv_3, i.plemeno_3skr,
                                                   i.krv_4, i.plemeno_4skr, i.datumPrisunu, i.farmPrisunu, i.moveOpPrisunFullName,
                                                   i.datumOdsunu, i.farmOdsunu, i.moveOpOdusnFullName, i.deadDate,
                                                   i.motherCode, i.fatherCode, i.moveType, i.moveCode,
                                                   i.movefarmP as farmFromCode, i.farmFromName, i.movefarmO as farmToCode, i.farmToName, i.speciesShortName as speciesCode
                                            FROM (
                                                SELECT ROW_NUMBER() OVER (ORDER BY v.datemove) as rn,
                                                       v.*
                                                FROM indregisterviewov v
                                                WHERE v.farmCode = @farmCode AND v.speciesShortName = @speciesCode
                                            ) i
                                            ");

            // Only the scope parameters are bound up front, because no LIMIT clause is appended.
            var parametry = new List<MySqlParameter>
    {
        new MySqlParameter("@farmCode", AppDataDAO.Instance.farmCode),
        new MySqlParameter("@speciesCode", AppDataDAO.Instance.speciesCode)
    };

            var whereClauses = new List<string>();

            if (!string.IsNullOrWhiteSpace(moveCode))
            {

                whereClauses.Add("i.moveCode = @moveCode");
                parametry.Add(new MySqlParameter("@moveCode", moveCode));
            }

            if (!string.IsNullOrWhiteSpace(usneCislo))
            {

                whereClauses.Add("i.animalCode LIKE @usneCislo");
                parametry.Add(new MySqlParameter("@usneCislo", $"%{usneCislo}%"));
            }

            if (startDate.HasValue)
            {

                whereClauses.Add("i.dateMove >= @startDate");
                parametry.Add(new MySqlParameter("@startDate", MySqlDbType.Date) { Value = startDate.Value.Date });
            }

            if (endDate.HasValue)
            {

                whereClauses.Add("i.dateMove < DATE_ADD(@endDate, INTERVAL 1 DAY)");
                parametry.Add(new MySqlParameter("@endDate", MySqlDbType.Date) { Value = endDate.Value.Date });
            }

            if (!string.IsNullOrWhiteSpace(operationTypeCode))
            {

                whereClauses.Add("i.moveType = @operationTypeCode");
                parametry.Add(new MySqlParameter("@operationTypeCode", operationTypeCode));
            }

            if (!string.IsNullOrWhiteSpace(selectedFarmCode))
            {

                if (!parametry.Any(p => p.ParameterName == "@operationTypeCode"))
                {
                    parametry.Add(new MySqlParameter("@operationTypeCode", MySqlDbType.VarChar) { Value = DBNull.Value });
                }

                // The explicit i. qualifier makes the test read the view columns, not the
                // movefarmP and movefarmO output aliases.
                whereClauses.Add(@"
                                (
                                    (@operationTypeCode IS NULL AND (i.farmFromCode = @farmCodeM OR i.farmToCode = @farmCodeM))
                                 OR (@operationTypeCode = 'P' AND i.farmFromCode = @farmCodeM)
                                 OR (@operationTypeCode = 'O' AND i.farmToCode = @farmCodeM)
                                )
                                ");

                parametry.Add(new MySqlParameter("@farmCodeM", selectedFarmCode));
            }

            if (whereClauses.Any())
            {
                queryBuilder.Append(" WHERE ");
                queryBuilder.Append(string.Join(" AND ", whereClauses));
            }


            // No LIMIT clause: the whole filtered set comes back, keeping its register-wide
            // numbers.
            queryBuilder.Append(" ORDER BY i.rn DESC;");

            var tableResult = dbHelper.ExecuteQuery(queryBuilder.ToString(), System.Data.CommandType.Text, parametry.ToArray());

            IndRegister objekt = new IndRegister();
            return objekt.toIndRegistery(tableResult);
        }
        /// <summary>
        /// Filtered, paged, numbered listing over indregisterviewky, with the same outer-WHERE
        /// numbering rule and paging arithmetic as getStrankuPohybovFilteredPodlaCisla.
        /// </summary>
        public ObservableCollection<IndRegister> getStrankuPohybovFilteredPodlaCislaKy(int offset, int pageSize, string usneCislo, string moveCode, DateTime? startDate, DateTime? endDate, String operationTypeCode, string selectedFarmCode, string selectedState)
        {
            StringBuilder queryBuilder = new StringBuilder(@"SELECT i.rn as riadok, i.datemove, i.moveOpFullName, i.animalCode, i.bornDate,
                                                   i.sex, i.krv_1, i.plemeno_1skr, i.krv_2, i.plemeno_2skr, i.krv_3, i.plemeno_3skr,
                                                   i.krv_4, i.plemeno_4skr, i.datumPrisunu, i.farmPrisunu, i.moveOpPrisunFullName,
                                                   i.datumOdsunu, i.farmOdsunu, i.moveOpOdusnFullName, i.deadDate,
                                                   i.motherCode, i.fatherCode, i.moveType, i.moveCode,
                                                   i.farmFromCode, i.farmFromName, i.farmToCode, i.farmToName, i.speciesShortName as speciesCode
                                            FROM (
                                                SELECT ROW_NUMBER() OVER (ORDER BY v.datemove) as rn,
                                                       v.*
                                                FROM indregisterviewky v
                                                WHERE v.farmCode = @farmCode AND v.speciesShortName = @speciesCode
                                            ) i
                                            ");
            
            var parametry = new List<MySqlParameter>
    {
        new MySqlParameter("@farmCode", AppDataDAO.Instance.farmCode),
        new MySqlParameter("@speciesCode", AppDataDAO.Instance.speciesCode),
        new MySqlParameter("@offset", MySqlDbType.Int32) {  Value = offset },
        new MySqlParameter("@limit", MySqlDbType.Int32) {  Value = pageSize }
    };

            // An empty list means no WHERE is written, so the page covers the whole numbered set.
            var whereClauses = new List<string>();

            if (!string.IsNullOrWhiteSpace(moveCode))
            {

                whereClauses.Add("i.moveCode = @moveCode");
                parametry.Add(new MySqlParameter("@moveCode", moveCode));
            }

            if (!string.IsNullOrWhiteSpace(usneCislo))
            {

                whereClauses.Add("i.animalCode LIKE @usneCislo");
                parametry.Add(new MySqlParameter("@usneCislo", $"%{usneCislo}%"));
            }

            if (startDate.HasValue)
            {

                whereClauses.Add("i.dateMove >= @startDate");
                parametry.Add(new MySqlParameter("@startDate", MySqlDbType.Date) { Value = startDate.Value.Date });
            }

            if (endDate.HasValue)
            {

                whereClauses.Add("i.dateMove < DATE_ADD(@endDate, INTERVAL 1 DAY)");
                parametry.Add(new MySqlParameter("@endDate", MySqlDbType.Date) { Value = endDate.Value.Date });
            }

            if (!string.IsNullOrWhiteSpace(operationTypeCode))
            {

                whereClauses.Add("i.moveType = @operationTypeCode");
                parametry.Add(new MySqlParameter("@operationTypeCode", operationTypeCode));
            }

            if (!string.IsNullOrWhiteSpace(selectedFarmCode))
            {

                if (!parametry.Any(p => p.ParameterName == "@operationTypeCode"))
                {
                    parametry.Add(new MySqlParameter("@operationTypeCode", MySqlDbType.VarChar) { Value = DBNull.Value });
                }

                // The parentheses keep this OR group intact when it is joined with AND to the
                // other filters.
                whereClauses.Add(@"
                                (
                                    (@operationTypeCode IS NULL AND (i.farmFromCode = @farmCodeM OR i.farmToCode = @farmCodeM))
                                 OR (@operationTypeCode = 'P' AND i.farmFromCode = @farmCodeM)
                                 OR (@operationTypeCode = 'O' AND i.farmToCode = @farmCodeM)
                                )
                                ");

                parametry.Add(new MySqlParameter("@farmCodeM", selectedFarmCode));
            }

            if (whereClauses.Any())
            {
                queryBuilder.Append(" WHERE ");
                queryBuilder.Append(string.Join(" AND ", whereClauses));
            }


            // The filtered rows are sorted by their unchanged numbers, then skip offset and take
            // pageSize.
            queryBuilder.Append(" ORDER BY i.rn DESC LIMIT @offset, @limit;");

            var tableResult = dbHelper.ExecuteQuery(queryBuilder.ToString(), System.Data.CommandType.Text, parametry.ToArray());

            IndRegister objekt = new IndRegister();
            return objekt.toIndRegistery(tableResult);
        }

        /// <summary>
        /// Returns every indregisterview row for the current farm and species, newest first, with
        /// identical rows collapsed by grouping. The from and to farm codes are taken from
        /// movefarmP and movefarmO under the farmFromCode and farmToCode names, and the arrival and
        /// departure columns are included.
        /// </summary>
        public ObservableCollection<IndRegister> getStrankuPohybov()
        {

            IndRegister objekt = new IndRegister();

            List<MySqlParameter> parametry = new List<MySqlParameter>
             {
                 new MySqlParameter("@farmCode", AppDataDAO.Instance.farmCode),
                 new MySqlParameter("@speciesCode", AppDataDAO.Instance.speciesCode),

             };

            // No paging parameters are bound: the full grouped set is returned in one DataSet.
            DataSet result = dbHelper.ExecuteQuery($@"SELECT 
                dateMove, movefarmP as farmFromCode, farmFromName, movefarmO as farmToCode, farmToName, moveCode, moveOpFullName,
                animalCode, bornDate, color, farmaNarodeniaCode, farmaNarodeniaName, motherCode, motherColor, deadDate, sex,
                krv_1, plemeno_1, plemeno_1skr, krv_2, plemeno_2, plemeno_2skr, krv_3, plemeno_3, plemeno_3skr, krv_4, plemeno_4, plemeno_4skr,
                fatherCode, sucklerCow, dairyCow, moveType, farmCode, speciesShortName as speciesCode,
                datumPrisunu, datumOdsunu, moveOpPrisunFullName, moveOpOdusnFullName
                FROM indregisterview WHERE farmCode = @farmCode and speciesShortName = @speciesCode 
                GROUP BY dateMove, farmFromCode, farmFromName, farmToCode, farmToName, moveCode, moveOpFullName, animalCode, bornDate, color,
                    farmaNarodeniaCode, farmaNarodeniaName, motherCode, motherColor, deadDate, sex, krv_1, plemeno_1, plemeno_1skr, krv_2,
                    plemeno_2, plemeno_2skr, krv_3, plemeno_3, plemeno_3skr, krv_4, plemeno_4, plemeno_4skr, fatherCode, sucklerCow, dairyCow, moveType, farmCode ,
                    datumPrisunu, datumOdsunu, moveOpPrisunFullName, moveOpOdusnFullName
                ORDER BY dateMove DESC", System.Data.CommandType.Text, parametry.ToArray());



            ObservableCollection<IndRegister> zoznam = objekt.toIndRegistery(result);

            return zoznam;
        }

        /// <summary>
        /// The same grouped, newest-first full listing as getStrankuPohybov(), over
        /// indregisterviewov, with the same movefarmP and movefarmO output mapping.
        /// </summary>
        public ObservableCollection<IndRegister> getStrankuPohybovOv()
        {

            IndRegister objekt = new IndRegister();

            List<MySqlParameter> parametry = new List<MySqlParameter>
             {
                 new MySqlParameter("@farmCode", AppDataDAO.Instance.farmCode),
                 new MySqlParameter("@speciesCode", AppDataDAO.Instance.speciesCode),

             };

            // speciesShortName stays out of GROUP BY because WHERE fixes it to one value.
            DataSet result = dbHelper.ExecuteQuery($@"SELECT 
                dateMove, movefarmP as farmFromCode, farmFromName, movefarmO as farmToCode, farmToName, moveCode, moveOpFullName,
                animalCode, bornDate, color, farmaNarodeniaCode, farmaNarodeniaName, motherCode, motherColor, deadDate, sex,
                krv_1, plemeno_1, plemeno_1skr, krv_2, plemeno_2, plemeno_2skr, krv_3, plemeno_3, plemeno_3skr, krv_4, plemeno_4, plemeno_4skr,
                fatherCode, sucklerCow, dairyCow, moveType, farmCode, speciesShortName as speciesCode,
                datumPrisunu, datumOdsunu, moveOpPrisunFullName, moveOpOdusnFullName
                FROM indregisterviewov WHERE farmCode = @farmCode and speciesShortName = @speciesCode 
                GROUP BY dateMove, farmFromCode, farmFromName, farmToCode, farmToName, moveCode, moveOpFullName, animalCode, bornDate, color,
                    farmaNarodeniaCode, farmaNarodeniaName, motherCode, motherColor, deadDate, sex, krv_1, plemeno_1, plemeno_1skr, krv_2,
                    plemeno_2, plemeno_2skr, krv_3, plemeno_3, plemeno_3skr, krv_4, plemeno_4, plemeno_4skr, fatherCode, sucklerCow, dairyCow, moveType, farmCode ,
                    datumPrisunu, datumOdsunu, moveOpPrisunFullName, moveOpOdusnFullName
                ORDER BY dateMove DESC", System.Data.CommandType.Text, parametry.ToArray());



            ObservableCollection<IndRegister> zoznam = objekt.toIndRegistery(result);

            return zoznam;
        }


        /// <summary>
        /// Returns every grouped indregisterview row for the current farm and species, newest
        /// first, as a List rather than an ObservableCollection. The column set is smaller than in
        /// the list methods: there is no speciesCode alias and no arrival or departure columns.
        /// </summary>
        public List<IndRegister> getAllIndRegsiter()
        {
            IndRegister objekt = new IndRegister();

            List<MySqlParameter> parametry = new List<MySqlParameter>
             {
                 new MySqlParameter("@farmCode", AppDataDAO.Instance.farmCode),
                 new MySqlParameter("@speciesCode", AppDataDAO.Instance.speciesCode),

             };

            DataSet result = dbHelper.ExecuteQuery($@"SELECT dateMove, farmFromCode, farmFromName, farmToCode, farmToName, moveCode, moveOpFullName, animalCode, bornDate, color, farmaNarodeniaCode, farmaNarodeniaName, motherCode, motherColor, deadDate, sex, krv_1, plemeno_1, plemeno_1skr, krv_2, plemeno_2, plemeno_2skr, krv_3, plemeno_3, plemeno_3skr, krv_4, plemeno_4, plemeno_4skr, fatherCode, sucklerCow, dairyCow, moveType, farmCode   FROM indregisterview WHERE farmCode = @farmCode and speciesShortName = @speciesCode GROUP BY dateMove, farmFromCode, farmFromName, farmToCode, farmToName, moveCode, moveOpFullName, animalCode, bornDate, color, farmaNarodeniaCode, farmaNarodeniaName, motherCode, motherColor, deadDate, sex, krv_1, plemeno_1, plemeno_1skr, krv_2, plemeno_2, plemeno_2skr, krv_3, plemeno_3, plemeno_3skr, krv_4, plemeno_4, plemeno_4skr, fatherCode, sucklerCow, dairyCow, moveType, farmCode   ORDER BY dateMove DESC", System.Data.CommandType.Text, parametry.ToArray());



            // Copies the mapped collection into a new List, so later changes to the returned list
            // do not touch the collection that toIndRegistery built.
            List<IndRegister> zoznam = new List<IndRegister>(objekt.toIndRegistery(result));

            return zoznam;
        }
        /// <summary>
        /// Returns the distinct move codes found in indregisterview for the current farm and
        /// species. GROUP BY on the single column makes each value appear once, and rows whose
        /// moveCode is NULL form one group.
        /// </summary>
        public List<string> getAllMoveCodesIndRegsiter()
        {
            IndRegister objekt = new IndRegister();

            List<MySqlParameter> parametry = new List<MySqlParameter>
             {
                 new MySqlParameter("@farmCode", AppDataDAO.Instance.farmCode),
                 new MySqlParameter("@speciesCode", AppDataDAO.Instance.speciesCode),

             };

            DataSet result = dbHelper.ExecuteQuery($@"SELECT moveCode FROM indregisterview 
                WHERE farmCode = @farmCode and speciesShortName = @speciesCode GROUP BY 
                moveCode ", System.Data.CommandType.Text, parametry.ToArray());

            // Reads column 0 of the first result table. A NULL group becomes a null element in the
            // list, and any other value is turned into text with ToString.
            List<string> zoznam = result.Tables[0].AsEnumerable()
      .Select(r => r.IsNull(0) ? (string)null : r[0].ToString())
      .ToList();

            return zoznam;
        }
        /// <summary>
        /// Distinct move codes from indregisterviewov, with the same null handling as
        /// getAllMoveCodesIndRegsiter.
        /// </summary>
        public List<string> getAllMoveCodesIndRegsiterOv()
        {
            IndRegister objekt = new IndRegister();

            List<MySqlParameter> parametry = new List<MySqlParameter>
             {
                 new MySqlParameter("@farmCode", AppDataDAO.Instance.farmCode),
                 new MySqlParameter("@speciesCode", AppDataDAO.Instance.speciesCode),

             };

            DataSet result = dbHelper.ExecuteQuery($@"SELECT moveCode FROM indregisterviewov 
                WHERE farmCode = @farmCode and speciesShortName = @speciesCode GROUP BY 
                moveCode ", System.Data.CommandType.Text, parametry.ToArray());

            List<string> zoznam = result.Tables[0].AsEnumerable()
      .Select(r => r.IsNull(0) ? (string)null : r[0].ToString())
      .ToList();

            return zoznam;
        }


        /// <summary>
        /// Distinct move codes from indregisterviewky, with the same null handling as
        /// getAllMoveCodesIndRegsiter.
        /// </summary>
        public List<string> getAllMoveCodesIndRegsiterKy()
        {
            IndRegister objekt = new IndRegister();

            List<MySqlParameter> parametry = new List<MySqlParameter>
             {
                 new MySqlParameter("@farmCode", AppDataDAO.Instance.farmCode),
                 new MySqlParameter("@speciesCode", AppDataDAO.Instance.speciesCode),

             };

            DataSet result = dbHelper.ExecuteQuery($@"SELECT moveCode FROM indregisterviewky 
                WHERE farmCode = @farmCode and speciesShortName = @speciesCode GROUP BY 
                moveCode ", System.Data.CommandType.Text, parametry.ToArray());

            List<string> zoznam = result.Tables[0].AsEnumerable()
      .Select(r => r.IsNull(0) ? (string)null : r[0].ToString())
      .ToList();

            return zoznam;
        }

        /// <summary>
        /// Returns the distinct move codes of one move type for the current farm and species. If
        /// moveType reaches the server as NULL, the equality test is never true and the list is
        /// empty.
        /// </summary>
        public List<string> getAllMoveCodesByMoveTypeIndRegsiter(String moveType)
        {
            IndRegister objekt = new IndRegister();

            List<MySqlParameter> parametry = new List<MySqlParameter>
             {
                 new MySqlParameter("@farmCode", AppDataDAO.Instance.farmCode),
                 new MySqlParameter("@speciesCode", AppDataDAO.Instance.speciesCode),
                 new MySqlParameter("@moveType", moveType),


             };

            // DISTINCT gives the same one-per-value result that GROUP BY gives in the unrestricted
            // variants.
            DataSet result = dbHelper.ExecuteQuery($@"SELECT distinct moveCode FROM indregisterview 
                WHERE farmCode = @farmCode and speciesShortName = @speciesCode and moveType = @moveType ", System.Data.CommandType.Text, parametry.ToArray());

            // Every returned row becomes one list entry, and a NULL moveCode becomes a null
            // element.
            List<string> zoznam = result.Tables[0].AsEnumerable()
      .Select(r => r.IsNull(0) ? (string)null : r[0].ToString())
      .ToList();

            return zoznam;
        }
        /// <summary>
        /// Move codes of one move type from indregisterviewov, with the same NULL rules as the base
        /// variant.
        /// </summary>
        public List<string> getAllMoveCodesByMoveTypeIndRegsiterOv(String moveType)
        {
            IndRegister objekt = new IndRegister();

            List<MySqlParameter> parametry = new List<MySqlParameter>
             {
                 new MySqlParameter("@farmCode", AppDataDAO.Instance.farmCode),
                 new MySqlParameter("@speciesCode", AppDataDAO.Instance.speciesCode),
                 new MySqlParameter("@moveType", moveType),


             };

            DataSet result = dbHelper.ExecuteQuery($@"SELECT distinct moveCode FROM indregisterviewov 
                WHERE farmCode = @farmCode and speciesShortName = @speciesCode and moveType = @moveType ", System.Data.CommandType.Text, parametry.ToArray());

            List<string> zoznam = result.Tables[0].AsEnumerable()
      .Select(r => r.IsNull(0) ? (string)null : r[0].ToString())
      .ToList();

            return zoznam;
        }
        /// <summary>
        /// Move codes of one move type from indregisterviewky, with the same NULL rules as the base
        /// variant.
        /// </summary>
        public List<string> getAllMoveCodesByMoveTypeIndRegsiterKy(String moveType)
        {
            IndRegister objekt = new IndRegister();

            List<MySqlParameter> parametry = new List<MySqlParameter>
             {
                 new MySqlParameter("@farmCode", AppDataDAO.Instance.farmCode),
                 new MySqlParameter("@speciesCode", AppDataDAO.Instance.speciesCode),
                 new MySqlParameter("@moveType", moveType),


             };

            DataSet result = dbHelper.ExecuteQuery($@"SELECT distinct moveCode FROM indregisterviewky 
                WHERE farmCode = @farmCode and speciesShortName = @speciesCode and moveType = @moveType ", System.Data.CommandType.Text, parametry.ToArray());

            List<string> zoznam = result.Tables[0].AsEnumerable()
      .Select(r => r.IsNull(0) ? (string)null : r[0].ToString())
      .ToList();

            return zoznam;
        }


        /// <summary>
        /// Returns grouped indregisterview rows whose dateMove is strictly later than toDate,
        /// newest first, as a List. A null toDate falls back to DateTime.MinValue, so every row
        /// with a later date qualifies.
        /// </summary>
        public List<IndRegister> getAllIndRegsiterToDate(DateTime? toDate)
        {

            // The default stays in place only when toDate is null. Any given value, including its
            // time part, replaces it before formatting.
            DateTime tempToDate = DateTime.MinValue;

            if (toDate.HasValue)
            {


                tempToDate = toDate.Value;
            }

            IndRegister objekt = new IndRegister();

            // Only the year, month and day survive the invariant yyyy-MM-dd formatting. If
            // dateMove carries a time of day, a move later on the toDate day itself also passes
            // the > test.
            List<MySqlParameter> parametry = new List<MySqlParameter>
             {
                 new MySqlParameter("@toDate", tempToDate.ToString("yyyy-MM-dd", System.Globalization.CultureInfo.InvariantCulture)),
                 new MySqlParameter("@farmCode", AppDataDAO.Instance.farmCode),
                 new MySqlParameter("@speciesCode", AppDataDAO.Instance.speciesCode),

             };

            // Rows on the toDate day at midnight are excluded by the strict comparison. Grouping
            // on every selected column collapses identical rows.
            DataSet result = dbHelper.ExecuteQuery($@"SELECT dateMove, farmFromCode, farmFromName, farmToCode, farmToName, moveCode, moveOpFullName, animalCode, bornDate, color, farmaNarodeniaCode, farmaNarodeniaName, motherCode, motherColor, deadDate, sex, krv_1, plemeno_1, plemeno_1skr, krv_2, plemeno_2, plemeno_2skr, krv_3, plemeno_3, plemeno_3skr, krv_4, plemeno_4, plemeno_4skr, fatherCode, sucklerCow, dairyCow, moveType, farmCode   FROM indregisterview WHERE dateMove > @toDate AND farmCode = @farmCode  and speciesShortName = @speciesCode GROUP BY dateMove, farmFromCode, farmFromName, farmToCode, farmToName, moveCode, moveOpFullName, animalCode, bornDate, color, farmaNarodeniaCode, farmaNarodeniaName, motherCode, motherColor, deadDate, sex, krv_1, plemeno_1, plemeno_1skr, krv_2, plemeno_2, plemeno_2skr, krv_3, plemeno_3, plemeno_3skr, krv_4, plemeno_4, plemeno_4skr, fatherCode, sucklerCow, dairyCow, moveType, farmCode   ORDER BY dateMove DESC", System.Data.CommandType.Text, parametry.ToArray());



            // The result is copied into a plain List, in the same way as in getAllIndRegsiter.
            List<IndRegister> zoznam = new List<IndRegister>(objekt.toIndRegistery(result));

            return zoznam;
        }

        /// <summary>
        /// The same strictly-after-date selection, null fallback and grouping as
        /// getAllIndRegsiterToDate, over indregisterviewov.
        /// </summary>
        public List<IndRegister> getAllIndRegsiterToDateOv(DateTime? toDate)
        {

            DateTime tempToDate = DateTime.MinValue;

            if (toDate.HasValue)
            {


                tempToDate = toDate.Value;
            }

            IndRegister objekt = new IndRegister();

            List<MySqlParameter> parametry = new List<MySqlParameter>
             {
                 new MySqlParameter("@toDate", tempToDate.ToString("yyyy-MM-dd", System.Globalization.CultureInfo.InvariantCulture)),
                 new MySqlParameter("@farmCode", AppDataDAO.Instance.farmCode),
                 new MySqlParameter("@speciesCode", AppDataDAO.Instance.speciesCode),

             };

            DataSet result = dbHelper.ExecuteQuery($@"SELECT dateMove, farmFromCode, farmFromName, farmToCode, farmToName, moveCode, moveOpFullName, animalCode, bornDate, color, farmaNarodeniaCode, farmaNarodeniaName, motherCode, motherColor, deadDate, sex, krv_1, plemeno_1, plemeno_1skr, krv_2, plemeno_2, plemeno_2skr, krv_3, plemeno_3, plemeno_3skr, krv_4, plemeno_4, plemeno_4skr, fatherCode, sucklerCow, dairyCow, moveType, farmCode   FROM indregisterviewov WHERE dateMove > @toDate AND farmCode = @farmCode  and speciesShortName = @speciesCode GROUP BY dateMove, farmFromCode, farmFromName, farmToCode, farmToName, moveCode, moveOpFullName, animalCode, bornDate, color, farmaNarodeniaCode, farmaNarodeniaName, motherCode, motherColor, deadDate, sex, krv_1, plemeno_1, plemeno_1skr, krv_2, plemeno_2, plemeno_2skr, krv_3, plemeno_3, plemeno_3skr, krv_4, plemeno_4, plemeno_4skr, fatherCode, sucklerCow, dairyCow, moveType, farmCode   ORDER BY dateMove DESC", System.Data.CommandType.Text, parametry.ToArray());



            // Returns a new List built from the mapped collection.
            List<IndRegister> zoznam = new List<IndRegister>(objekt.toIndRegistery(result));

            return zoznam;
        }
    }
}
