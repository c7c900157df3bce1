/*
 * Writes animal movement rows into the MySQL table indregisterky and fills gaps in it from the
 * farmanimals table, all through one static DbHelper. createIndRegistersKy takes one
 * ApiIndRegister and asks the private existsIndRegistersKy whether a row with the same animal,
 * day, farm and move code is already stored. It inserts only if the answer is no.
 * createMissingBornsKy and createMissingRegistrationssKy each run a single INSERT ... SELECT for
 * one farm, adding rows the table lacks for animals of speciesCode 4. The static
 * deletendRegistersKYByFarmCode removes a farm's rows from a given day on. Every database call
 * sits in a try block whose catch only logs, so callers get no error signal.
 */
using MySql.Data.MySqlClient;
using winreg.Helpers.ApiModel;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using winreg.Helpers.ApiModel;
using winreg.Helpers;
using System.Globalization;
using System.Security.Policy;
using MySqlX.XDevAPI.Relational;

namespace winreg.Helpers.DAO
{
    class IndregisterKyDAO
    {
        /// <summary>
        /// Static, so every instance and the static delete method share this one DbHelper.
        /// </summary>
        private static DbHelper dbHelper = new DbHelper();

        /// <summary>
        /// Null input is logged and ignored. The duplicate check runs only when animalCode,
        /// farmCode and moveCode are all non-empty. If any of them is null or empty, the row is
        /// inserted without a check, so calling twice with the same input stores it twice.
        /// </summary>
        public void createIndRegistersKy(ApiIndRegister indRegister)
        {
            Boolean indRegisterExisting = false;

            if (indRegister == null)
            {
                LogMessage.Instance.SaveLogMessage("Error", "createIndRegistersKy: indRegister is null", null);
                return;
            }

            // Logs the date twice: once in the current culture's format and once as invariant
            // yyyy-MM-dd.
            LogMessage.Instance.SaveLogMessage("Info", "createIndRegistersKy : " + indRegister.animalCode + " datum pohybu: " + indRegister.datumPohybu.ToString() + "in string: " + indRegister.datumPohybu.ToString("yyyy-MM-dd", System.Globalization.CultureInfo.InvariantCulture), null);

            if (!string.IsNullOrEmpty(indRegister.animalCode) && !string.IsNullOrEmpty(indRegister.farmCode) && !string.IsNullOrEmpty(indRegister.moveCode))
            {
                // existsIndRegistersKy also answers false when its query fails, so a database
                // error during the check leads on to an insert attempt.
                indRegisterExisting = existsIndRegistersKy(indRegister.animalCode, indRegister.datumPohybu, indRegister.farmCode, indRegister.moveCode);
            }

            if(!indRegisterExisting)
            {
                try
                {
                    // Only the day part of datumPohybu is sent, with the time cut to 00:00, which
                    // is how existsIndRegistersKy compares it. A move at 14:30 is stored at
                    // midnight of the same day. movementId and movementDetailId go into the
                    // columns moveId and moveDetailId.
                    List<MySqlParameter> queryParameters = new List<MySqlParameter>
                    {
                        new MySqlParameter("@animalCode", indRegister.animalCode),
                        new MySqlParameter("@datumPohybu", MySqlDbType.DateTime){ Value = indRegister.datumPohybu.Date },
                        new MySqlParameter("@farmFromCode", indRegister.farmFromCode),
                        new MySqlParameter("@farmToCode", indRegister.farmToCode),
                        new MySqlParameter("@farmCode", indRegister.farmCode),
                        new MySqlParameter("@moveCode", indRegister.moveCode),
                        new MySqlParameter("@moveType", indRegister.moveType),
                        new MySqlParameter("@movementId", indRegister.movementId),
                        new MySqlParameter("@movementDetailId", indRegister.movementDetailId),
                    };

                    string insertCommand = @"INSERT INTO indregisterky
                                            (animalCode,
                                            datumPohybu,
                                            farmFromCode,
                                            farmToCode,
                                            farmCode,
                                            moveCode,
                                            moveType,
                                            moveId,
                                            moveDetailId
                                            )
                                        VALUES (@animalCode,
                                            @datumPohybu,
                                            @farmFromCode,
                                            @farmToCode,
                                            @farmCode,
                                            @moveCode,
                                            @moveType,
                                            @movementId,
                                            @movementDetailId);";

                    // The returned row count is not checked; the success message is logged
                    // whenever no exception is thrown.
                    long rows = dbHelper.ExecuteNonQueryInsert(insertCommand, CommandType.Text, queryParameters.ToArray());

                    LogMessage.Instance.SaveLogMessage("Info", "createIndRegistersKy animal " + indRegister.animalCode + " inserted to db", null);

                }
                catch (Exception ex)
                {
                    LogMessage.Instance.SaveLogMessage("Error", "createIndRegistersKy Unable to insert indregisterky: " + indRegister.animalCode, ex.Message);
                }
            }
        }

        /// <summary>
        /// Deletes the farm's rows whose datumPohybu falls on or after the day of toDate. The time
        /// part is dropped, so a toDate at 18:00 still removes that day's earlier rows. Being
        /// static, it can be called without an instance.
        /// </summary>
        public static void deletendRegistersKYByFarmCode(string farmCode, DateTime? toDate)
        {
            LogMessage.Instance.SaveLogMessage("Info", "deletendRegistersKYByFarmCode  farmCode: " + farmCode + " datum do " + (toDate.HasValue? toDate.ToString() : "null"), null);

            // DateTime.MinValue, the lowest value the type can hold, serves as the lower bound
            // when toDate is null.
            DateTime minDate = DateTime.MinValue;

            if (toDate.HasValue)
            {
                minDate = toDate.Value;
            }

            try
            {
                List<MySqlParameter> queryParameters = new List<MySqlParameter>
                    {
                        new MySqlParameter("@toDate", MySqlDbType.DateTime) { Value =minDate.Date },
                        new MySqlParameter("@farmCode", farmCode)
                    };

                string deleteCommand = "delete from indregisterky where farmCode = @farmCode and datumPohybu >= @toDate;";

                // ExecuteNonQueryInsert also carries this DELETE; its result is not read.
                long rows = dbHelper.ExecuteNonQueryInsert(deleteCommand, CommandType.Text, queryParameters.ToArray());

            }
            catch (Exception ex)
            {
                LogMessage.Instance.SaveLogMessage("Error", "deletendRegistersKYByFarmCode Unable to delete indregisterky - farmCode: " + farmCode , ex.Message);
            }
        }


        /// <summary>
        /// Counts the rows that match the animal, the day of datumPohybu, the farm and the move
        /// code; any count above zero gives true. An exception is logged and answered with false,
        /// for example a failed query or a count text that int.Parse cannot read. The caller then
        /// treats the row as missing.
        /// </summary>
        private Boolean existsIndRegistersKy(string animalCode, DateTime datumPohybu, string farmCode, string moveCode)
        {
            LogMessage.Instance.SaveLogMessage("Info", "existsIndRegistersKy  animalCode: " + animalCode + "datumPohybu" + datumPohybu.ToString() + "in string: " + datumPohybu.ToString("yyyy-MM-dd", System.Globalization.CultureInfo.InvariantCulture), null);
            try
            {
                List<MySqlParameter> queryParameters = new List<MySqlParameter>
                    {
                        new MySqlParameter("@animalCode", animalCode),
                        new MySqlParameter("@datumPohybu", MySqlDbType.DateTime) { Value =datumPohybu.Date },
                        new MySqlParameter("@farmCode", farmCode),
                        new MySqlParameter("@moveCode", moveCode),
                    };

                // The count(*) result comes back from ExecuteScalar as an object and is turned
                // into text here, then parsed as an int below.
                string count = dbHelper.ExecuteScalar(@"SELECT count(*) 
                                                        from indregisterky
                                                        where animalcode = @animalCode AND datumPohybu = @datumPohybu
                                                        and farmCode=@farmCode and moveCode = @moveCode", CommandType.Text, queryParameters.ToArray()).ToString();

                if (int.Parse(count) == 0)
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
                LogMessage.Instance.SaveLogMessage("Error", "existsIndRegistersKY Unable to update indregisterky: " + animalCode + "with date:" + datumPohybu.ToString(), ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Adds a birth row for each animal of speciesCode 4 that meets all of these: it is on
        /// farmCode, it was born there (farmCode equals bornFarmCode), it has an animalCode, and no
        /// row with move code '03' or '04' exists for it at its birth farm. A second run adds
        /// nothing for animals already covered, because their new rows then fail the NOT EXISTS
        /// test.
        /// </summary>
        public void createMissingBornsKy(string farmCode)
        {
            LogMessage.Instance.SaveLogMessage("Info", "createMissingBorns  farmCode: " + farmCode , null);
            try
            {
                List<MySqlParameter> queryParameters = new List<MySqlParameter>
                    {
                        new MySqlParameter("@farmCode", farmCode),
                    };

                // The date is bornDate, and both farm columns hold the animal's own farm. moveType
                // is 'P', while moveId, moveDetailId and statM stay null. The CASE gives '04' when
                // sex is 'samica' and '03' for any other value, null included, because a
                // comparison with null is not true. DISTINCT only merges farmanimals rows that
                // agree in every selected column, so an animal listed with two different sex or
                // bornDate values still yields two rows.
                string insertCommand = @"insert into indregisterky (animalcode, datumPohybu, farmFromCode, farmToCode, moveCode, farmCode, moveType, moveId, moveDetailId, statM)
                                    SELECT DISTINCT
                                        f.animalCode,
                                        f.bornDate as datumPohybu,
                                        f.farmCode as farmFromCode,
                                        f.farmCode as farmToCode,
                                        case when f.sex = 'samica' then '04' else '03' end as moveCode,
                                        f.farmCode,
                                        'P',
                                        null,
                                        null,
                                        null
                                    FROM farmanimals f
                                    WHERE f.farmCode = f.bornFarmCode
                                      AND f.animalCode IS NOT NULL
                                      AND f.farmCode = @farmCode 
                                      and f.speciesCode = 4
                                      AND NOT EXISTS (
                                          SELECT 1
                                          FROM indregisterky birthDetail
                                          WHERE birthDetail.animalCode = f.animalCode
                                            AND birthDetail.moveCode IN ('03', '04')
                                            AND birthDetail.farmcode = f.bornFarmCode
                                      )
                                    ";

                // The number of inserted rows is neither checked nor logged.
                long rows = dbHelper.ExecuteNonQueryInsert(insertCommand, CommandType.Text, queryParameters.ToArray());


            }
            catch (Exception ex)
            {
                LogMessage.Instance.SaveLogMessage("Error", "createMissingBorns Unable to create missing Borns - farmCode: " + farmCode, ex.Message);
            }
        }

        /// <summary>
        /// Adds a first row for each animal of speciesCode 4 on farmCode whose bornFarmCode is
        /// null, that has an animalCode, and that has no row at all in indregisterky, for any farm
        /// or move code. The values follow createMissingBornsKy except the move code, which is '24'
        /// for sex 'samica' and '23' otherwise. An animal that already has any row, such as one
        /// inserted by createIndRegistersKy, is skipped. The order in which these methods run
        /// therefore decides which rows such an animal ends up with.
        /// </summary>
        public void createMissingRegistrationssKy(string farmCode)
        {
            LogMessage.Instance.SaveLogMessage("Info", "createMissingRegistrationssKy  farmCode: " + farmCode, null);
            try
            {
                List<MySqlParameter> queryParameters = new List<MySqlParameter>
                    {
                        new MySqlParameter("@farmCode", farmCode),
                    };

                string insertCommand = @"insert into indregisterky (animalcode, datumPohybu, farmFromCode, farmToCode, moveCode, farmCode, moveType, moveId, moveDetailId, statM)
                                    SELECT 
                                        DISTINCT
                                        f.animalCode,
                                        f.bornDate as datumPohybu,
                                        f.farmCode as farmFromCode,
                                        f.farmCode as farmToCode,
                                        case when f.sex = 'samica' then '24' else '23' end as moveCode,
                                        f.farmCode,
                                        'P',
                                        null,
                                        null,
                                        null
                                    FROM farmanimals f
                                    WHERE f.bornFarmCode is null
                                      AND f.animalCode IS NOT NULL
                                      AND f.farmCode = @farmCode 
                                        AND f.speciesCode = 4 
                                      AND NOT EXISTS (
                                          SELECT 1
                                          FROM indregisterky birthDetail
                                          WHERE birthDetail.animalCode = f.animalCode
                                      )
                                    ";

                long rows = dbHelper.ExecuteNonQueryInsert(insertCommand, CommandType.Text, queryParameters.ToArray());


            }
            catch (Exception ex)
            {
                LogMessage.Instance.SaveLogMessage("Error", "createMissingRegistrationssKy Unable to create missing registrations - farmCode: " + farmCode, ex.Message);
            }
        }
    }
}
