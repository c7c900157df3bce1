/*
 * Writes, updates, deletes and queries rows of the indregisterhd movement table, where each row is
 * one animal movement with its day, source and target farm, move code and move type. Rows enter
 * through createIndRegistersHD, and the static deletendRegistersHDByFarmCode removes them per farm
 * from a given day onward. The read methods use the stored rows to decide whether an animal was on
 * a farm on a day, or what type its nearest move had. Every method writes an Info or Error entry
 * through LogMessage and catches database exceptions instead of rethrowing them. Days are
 * formatted as yyyy-MM-dd with the invariant culture, so stored and compared day strings match
 * whatever the machine's culture.
 */
using winreg.Helpers.ApiModel;
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using MySql.Data.MySqlClient;
using winreg.Model.Goats;

namespace winreg.Helpers.DAO
{
    class IndregisterhdDAO
    {
        /// <summary>
        /// This field is static and shared by all instances, so the static
        /// deletendRegistersHDByFarmCode can use it as well.
        /// </summary>
        private static DbHelper dbHelper = new DbHelper();
        /// <summary>
        /// Inserts one movement row. A null argument is logged as an error and ignored. A failed
        /// insert is only logged, so the caller cannot tell whether the row was stored.
        /// </summary>
        public void createIndRegistersHD(ApiIndRegister indRegister)
        {
            if (indRegister == null)
            {
                LogMessage.Instance.SaveLogMessage("Error", $"createIndRegistersHD: indRegister is null", null);
                return;
            }

            if (indRegister != null)
            {
                // The Info entry shows the move day both in the current culture's format and in
                // the yyyy-MM-dd form that is actually bound, so culture effects can be compared
                // in the log.
                LogMessage.Instance.SaveLogMessage("Info", $"createIndRegistersHD : {indRegister.animalCode} datum pohybu: {indRegister.datumPohybu.ToString()}in string: { indRegister.datumPohybu.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture)}", null);
                try
                {
                    // The move day is bound as a yyyy-MM-dd string, which drops any time of day.
                    // movementId and movementDetailId fill the moveId and moveDetailId columns.
                    List<MySqlParameter> parameters = new List<MySqlParameter>
                {
                new MySqlParameter("@animalCode", indRegister.animalCode),
                new MySqlParameter("@datumPohybu", indRegister.datumPohybu.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture)),
                new MySqlParameter("@farmFromCode", indRegister.farmFromCode),
                new MySqlParameter("@farmToCode", indRegister.farmToCode),
                new MySqlParameter("@farmCode", indRegister.farmCode),
                new MySqlParameter("@moveCode", indRegister.moveCode),
                new MySqlParameter("@moveType", indRegister.moveType),
                new MySqlParameter("@movementId", indRegister.movementId),
                new MySqlParameter("@movementDetailId", indRegister.movementDetailId),
                new MySqlParameter("@statM", indRegister.statM),
                };
                    string query = @"INSERT INTO indregisterhd
                                            (animalCode,
                                            datumPohybu,
                                            farmFromCode,
                                            farmToCode,
                                            farmCode,
                                            moveCode,
                                            moveType,
                                            moveId,
                                            moveDetailId,
                                            statM
                                            )
                                        VALUES (@animalCode,
                                            @datumPohybu,
                                            @farmFromCode,
                                            @farmToCode,
                                            @farmCode,
                                            @moveCode,
                                            @moveType,
                                            @movementId,
                                            @movementDetailId,
                                            @statM);";
                    long result = dbHelper.ExecuteNonQueryInsert(query, CommandType.Text, parameters.ToArray());
                    LogMessage.Instance.SaveLogMessage("Info", $"createIndRegistersHD animal {indRegister.animalCode} inserted to db", null);
                }
                catch (Exception ex)
                {
                    // The exception is logged with its message and swallowed, and the method
                    // returns normally as if the insert had finished.
                    LogMessage.Instance.SaveLogMessage("Error", $"createIndRegistersHD Unable to insert indregisterhd: " + indRegister.animalCode, ex.Message);
                }

            }


        }
        /// <summary>
        /// Rewrites the farm and move fields of the row keyed by animal code and move day.
        /// movementId, movementDetailId and statM keep their stored values. If no row has that key,
        /// nothing changes, and errors are logged and swallowed.
        /// </summary>
        private void updateIndRegistersHD(ApiIndRegister indRegister)
        {
            LogMessage.Instance.SaveLogMessage("Info", $"existsIndRegistersHD  animalCode: {indRegister.animalCode}" + "datumPohybu"+indRegister.datumPohybu.ToString() + "in string: " + indRegister.datumPohybu.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture), null);
            try
            {
                List<MySqlParameter> parameters = new List<MySqlParameter>
                {
            new MySqlParameter("@animalCode", indRegister.animalCode),
            new MySqlParameter("@datumPohybu", indRegister.datumPohybu.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture)),
            new MySqlParameter("@farmFromCode", indRegister.farmFromCode),
            new MySqlParameter("@farmToCode", indRegister.farmToCode),
            new MySqlParameter("@farmCode", indRegister.farmCode),
            new MySqlParameter("@moveCode", indRegister.moveCode),
            new MySqlParameter("@moveType", indRegister.moveType),

                };
                string query = @"update indregisterhd set
                                                    farmFromCode = @farmFromCode,
                                                    farmToCode = @farmToCode,
                                                    farmCode = @farmCode,
                                                    moveCode = @moveCode,
                                                    moveType = @moveType
                                WHERE animalCode=@animalCode and datumPohybu = @datumPohybu;";

                long result = dbHelper.ExecuteNonQueryInsert(query, CommandType.Text, parameters.ToArray());
                LogMessage.Instance.SaveLogMessage("Info", $"indregisterhd animalcode {indRegister.animalCode} with date:{indRegister.datumPohybu.ToString()} updated in db", null);

            }
            catch (Exception ex)
            {
                LogMessage.Instance.SaveLogMessage("Error", $"updateIndRegistersHD Unable to update indregisterhd: {indRegister.animalCode}"+"with date:"+indRegister.datumPohybu.ToString(), ex.Message);
            }
        }

        /// <summary>
        /// Deletes every movement row of the given farm whose move day is on or after toDate,
        /// including rows on toDate itself. A null toDate becomes DateTime.MinValue, which is bound
        /// as "0001-01-01", so the delete then covers every dated row of the farm.
        /// </summary>
        public static void deletendRegistersHDByFarmCode(string farmCode, DateTime? toDate)
        {
            LogMessage.Instance.SaveLogMessage("Info", $"deletendRegistersHDByFarmCode  farmCode: {farmCode} datum do {(toDate.HasValue ? toDate.ToString() : "null")}", null);
            DateTime productionDate = DateTime.MinValue;
            if (toDate.HasValue)
            {
                productionDate = toDate.Value;
            }
            try
            {
                List<MySqlParameter> parameters = new List<MySqlParameter>
                {
                new MySqlParameter("@toDate", productionDate.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture)),
                new MySqlParameter("@farmCode", farmCode)

                };
                string query = @"delete from indregisterhd where farmCode = @farmCode and datumPohybu >= @toDate;";

                // The affected row count is not checked, and failures are only logged, so the
                // caller gets no signal when rows remain.
                long result = dbHelper.ExecuteNonQueryInsert(query, CommandType.Text, parameters.ToArray());               

            }
            catch (Exception ex)
            {
                LogMessage.Instance.SaveLogMessage("Error", $"deletendRegistersHDByFarmCode Unable to delete indregisterhd - farmCode: {farmCode}", ex.Message);
            }
        }
        /// <summary>
        /// Reports whether the farm already has a row for this animal on this day. Both sides are
        /// compared as yyyy-MM-dd strings, so any stored time of day is ignored. Any error,
        /// including a count that cannot be parsed, returns false, the same answer as "no row".
        /// </summary>
        private bool existsIndRegistersHD(string animalCode, DateTime datumPohybu, string farmCode) 
        {
            LogMessage.Instance.SaveLogMessage("Info", $"existsIndRegistersHD  animalCode: {animalCode}" + "datumPohybu" + datumPohybu.ToString() + "in string: " + datumPohybu.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture), null);
            try
            {
                List<MySqlParameter> parameters = new List<MySqlParameter>
                {
                new MySqlParameter("@animalCode", animalCode),
                new MySqlParameter("@datumPohybu",  datumPohybu.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture)),
                new MySqlParameter("@farmCode", farmCode),
                };

                string result = dbHelper.ExecuteScalar(@"SELECT count(*) 
                                                        from indregisterhd 
                                                        where animalcode = @animalCode and DATE_FORMAT(datumPohybu, ""%Y-%m-%d"") = @datumPohybu and farmCode=@farmCode", CommandType.Text, parameters.ToArray()).ToString();

                if (int.Parse(result) == 0)
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
            catch (Exception ex)
            {
                LogMessage.Instance.SaveLogMessage("Error", $"existsIndRegistersHD Unable to update indregisterhd: {animalCode}" + "with date:" + datumPohybu.ToString(), ex.Message);
                return false;
            }

        }
        /// <summary>
        /// Decides whether the animal was on the farm on checkDate from its movement rows there. It
        /// returns "P" when arrivals up to that day outnumber departures, "N" when they do not, and
        /// "O" when the query yields no value. It returns null when the query fails or the app's
        /// current farm code is null; farmCode filters the rows, but only
        /// AppDataDAO.Instance.farmCode gates the query.
        /// </summary>
        public string getIsAnimalAtFarmOnDate(string animalCode, DateTime checkDate, string farmCode) 
        {
            LogMessage.Instance.SaveLogMessage("Info", $"getIsAnimalAtFarmOnDate  animalCode: {animalCode}" + " lastMoveDate" + checkDate.ToString() + "in string: " + checkDate.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture), null);
            try
            {
                if (AppDataDAO.Instance.farmCode != null) {
                    List<MySqlParameter> parameters = new List<MySqlParameter>
                    {
                    new MySqlParameter("@animalCode", animalCode),
                    new MySqlParameter("@datum", checkDate.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture)),
                    new MySqlParameter("@farmCode", farmCode),
                    };
                    // The inner query gives each row a type: move code 100 counts as arrival "P"
                    // when farmToCode is this farm and as departure "O" otherwise, and other codes
                    // keep their moveType. Grouping by animal, farm, day and typ makes same-type
                    // rows on one day count once. The outer query compares P and O counts up to
                    // the check day: an arrival on day 1 and a departure on day 5 give "P" for day
                    // 3 (1 to 0) but "N" for day 6 (1 to 1). Zero-padded yyyy-MM-dd strings sort
                    // like dates, so the <= string comparison works.
                    string query = @"select  
                                                                CASE 
                                                                    WHEN SUM(CASE WHEN Typ = 'P' THEN 1 ELSE 0 END) 
                                                                         > SUM(CASE WHEN Typ = 'O' THEN 1 ELSE 0 END) 
                                                                    THEN 'P' 
                                                                    ELSE 'N' 
                                                                END AS Typ
                                                                from 
                                                            (select
                                                            animalCode, 
                                                            farmCode, 
                                                            datumPohybu,
                                                              CASE 
                                                                    WHEN moveCode = '100'
                                                                        AND farmToCode = @farmCode
                                                                        THEN 'P'
                                                                    WHEN moveCode = '100'
                                                                        AND farmToCode <> @farmCode
                                                                        THEN 'O'
                                                                    ELSE moveType
                                                                    END AS Typ
                                                            FROM indregisterhd i where farmCode = @farmCode	  and animalcode = @animalCode
                                                            group by  
                                                            animalCode, 
                                                            farmCode, 
                                                            datumPohybu,
                                                            typ) t
                                                            WHERE 
                                                                animalcode = @animalCode and DATE_FORMAT(datumPohybu, ""%Y-%m-%d"") <= @datum
                                                            GROUP BY 
                                                                animalCode;";
                    object result = dbHelper.ExecuteScalar(query, CommandType.Text, parameters.ToArray());
                    // If the animal has no movement up to the check day, the grouped query yields
                    // no row, and that is reported as "O" rather than "N".
                    if (result == null || result == DBNull.Value)
                    {
                        return "O";
                    }
                    else
                    {
                        return result.ToString();
                    }
                }
                // This line is reached only when the app has no current farm code.
                return null;
               
            } 
            catch (Exception ex)
            {
                LogMessage.Instance.SaveLogMessage("Error", $"getIsAnimalAtFarmOnDate vyskytla sa chyba ", ex.Message);
                return null;
            }

        }
        /// <summary>
        /// Returns the type of the animal's move on the latest day up to and including
        /// lastMoveDate. It returns null when there is no such move, when the app's farm code is
        /// null, or when the query fails. Move code 100 is read against farmCode as arrival "P" or
        /// departure "O", and other codes fall back to typ. The LEFT JOIN to messagecodes rows of
        /// species HD keeps movements whose code has no match.
        /// </summary>
        public string getTypeOfLastMoveBeforeDate(string animalCode, DateTime lastMoveDate, string farmCode)
        {
            LogMessage.Instance.SaveLogMessage("Info", $"getTypeOfLastMoveBeforeDate  animalCode: {animalCode}" + " lastMoveDate" + lastMoveDate.ToString() + "in string: " + lastMoveDate.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture), null);
            try
            {

                if (AppDataDAO.Instance.farmCode != null)
                {
                    List<MySqlParameter> parameters = new List<MySqlParameter>
                    {
                    new MySqlParameter("@animalCode", animalCode),
                    new MySqlParameter("@datumPohybu",  lastMoveDate.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture)),
                    new MySqlParameter("@farma",  farmCode),
                    };
                    // The inner query looks for the latest day among the animal's movements on
                    // every farm, not only farmCode; farmCode only decides how code 100 is read.
                    // With moves on days 2, 4 and 9, a lastMoveDate of day 6 selects day 4, and a
                    // date before day 2 yields null.
                    string query = @"SELECT 
	                                                CASE 
		                                                WHEN moveCode = '100'
			                                                AND farmToCode = @farma
			                                                THEN 'P'
		                                                WHEN moveCode = '100'
			                                                AND farmToCode <> @farma
			                                                THEN 'O'
		                                                ELSE typ
		                                                END AS Typ
                                                FROM indregisterhd i
                                                LEFT JOIN messagecodes m ON m.operationCode = i.moveCode
	                                                AND m.speciesShortName = 'HD'
                                                WHERE datumPohybu = (
		                                                SELECT Max(DATE_FORMAT(datumPohybu, ""%Y-%m-%d""))
		                                                FROM indregisterhd
		                                                WHERE animalcode = @animalCode
			                                                AND DATE_FORMAT(datumPohybu, ""%Y-%m-%d"") <= @datumPohybu
		                                                )
	                                                AND animalcode = @animalCode
                                                ";
                    object result = dbHelper.ExecuteScalar(query, CommandType.Text, parameters.ToArray());
                    if (result == null || result == DBNull.Value)
                    {
                        return null;
                    }
                    else
                    {
                        return result.ToString();
                    }
                }
                return null;
                
            }
            catch (Exception ex)
            {
                LogMessage.Instance.SaveLogMessage("Error", $"getTypeOfLastMoveBeforeDate vyskytla sa chyba ", ex.Message);
                return null;
            }

        }
        /// <summary>
        /// Same as getTypeOfLastMoveBeforeDate, but for the latest day on or after lastMoveDate.
        /// </summary>
        public string getTypeOfLastMoveAfterDate(string animalCode, DateTime lastMoveDate, string farmCode)
        {

            // With moves on days 2, 4 and 9, any lastMoveDate up to day 9 selects day 9. The
            // latest day on or after the date is always the animal's last move overall, whenever
            // that move is not earlier than the date. After day 9 there is no such day, and null
            // is returned. This method's log entries carry the getTypeOfLastMoveBeforeDate label.
            LogMessage.Instance.SaveLogMessage("Info", $"getTypeOfLastMoveBeforeDate  animalCode: {animalCode}" + " lastMoveDate" + lastMoveDate.ToString() + "in string: " + lastMoveDate.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture), null);
            try
            {

                if (AppDataDAO.Instance.farmCode != null)
                {
                    List<MySqlParameter> parameters = new List<MySqlParameter>
                    {
                    new MySqlParameter("@animalCode", animalCode),
                    new MySqlParameter("@datumPohybu",  lastMoveDate.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture)),
                    new MySqlParameter("@farma",  farmCode),
                    };
                    string query = @"SELECT 
	                                                CASE 
		                                                WHEN moveCode = '100'
			                                                AND farmToCode = @farma
			                                                THEN 'P'
		                                                WHEN moveCode = '100'
			                                                AND farmToCode <> @farma
			                                                THEN 'O'
		                                                ELSE typ
		                                                END AS Typ
                                                FROM indregisterhd i
                                                LEFT JOIN messagecodes m ON m.operationCode = i.moveCode
	                                                AND m.speciesShortName = 'HD'
                                                WHERE datumPohybu = (
		                                                SELECT Max(DATE_FORMAT(datumPohybu, ""%Y-%m-%d""))
		                                                FROM indregisterhd
		                                                WHERE animalcode = @animalCode
			                                                AND DATE_FORMAT(datumPohybu, ""%Y-%m-%d"") >= @datumPohybu
		                                                )
	                                                AND animalcode = @animalCode
                                                ";
                    object result = dbHelper.ExecuteScalar(query, CommandType.Text, parameters.ToArray());
                    if (result == null || result == DBNull.Value)
                    {
                        return null;
                    }
                    else
                    {
                        return result.ToString();
                    }
                }
                return null;
                
            }
            catch (Exception ex)
            {
                LogMessage.Instance.SaveLogMessage("Error", $"getTypeOfLastMoveBeforeDate vyskytla sa chyba ", ex.Message);
                return null;
            }

        }

    }
}
