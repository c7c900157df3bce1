/*
 * Keeps the MySQL table indregisterov in step with incoming movements and with the farmanimals
 * table, through one static DbHelper. createIndRegistersOv inserts a single ApiIndRegister unless
 * existsIndRegistersOv finds a stored row with the same animal, day, farm and move code.
 * createMissingBornsOv and createMissingRegistrationssOv each fill one farm's gaps for animals of
 * speciesCode 3 with one INSERT ... SELECT. Two static methods delete a farm's rows from a given
 * day onward: one works on indregisterov and the other on indregisterky. Database errors are
 * caught and logged inside each method and never passed to the caller.
 */
using MySql.Data.MySqlClient;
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
    class IndregisterOvDAO
    {
        /// <summary>
        /// One DbHelper shared by all instances and by both static delete methods.
        /// </summary>
        private static DbHelper dbHelper = new DbHelper();

        /// <summary>
        /// A null argument is logged and the method returns. If animalCode, farmCode or moveCode is
        /// null or empty, the existence check is skipped and the row is always inserted, so
        /// repeated calls with such input add repeated rows.
        /// </summary>
        public void createIndRegistersOv(ApiIndRegister indRegister)
        {
            Boolean indRegisterExisting = false;

            if (indRegister == null)
            {
                LogMessage.Instance.SaveLogMessage("Error", "createIndRegistersOv: indRegister is null", null);
                return;
            }

            // The date appears in the log both in the current culture's format and as invariant
            // yyyy-MM-dd.
            LogMessage.Instance.SaveLogMessage("Info", "createIndRegistersOv : " + indRegister.animalCode + " datum pohybu: " + indRegister.datumPohybu.ToString() + "in string: " + indRegister.datumPohybu.ToString("yyyy-MM-dd", System.Globalization.CultureInfo.InvariantCulture), null);

            if (!string.IsNullOrEmpty(indRegister.animalCode) && !string.IsNullOrEmpty(indRegister.farmCode) && !string.IsNullOrEmpty(indRegister.moveCode))
            {
                // A failed lookup also returns false, so after a database error here the insert
                // below is still attempted.
                indRegisterExisting = existsIndRegistersOv(indRegister.animalCode, indRegister.datumPohybu, indRegister.farmCode, indRegister.moveCode);
            }

            if(!indRegisterExisting)
            {
                try
                {
                    // datumPohybu is reduced to its date with the time set to 00:00, the same form
                    // existsIndRegistersOv compares against. Two calls for the same animal, farm
                    // and move code at 08:00 and 17:00 on one day therefore count as one row. The
                    // movementId and movementDetailId values land in the moveId and moveDetailId
                    // columns.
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

                    string insertCommand = @"INSERT INTO indregisterov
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

                    // The returned row count is ignored; the info message is written whenever the
                    // call does not throw.
                    long rows = dbHelper.ExecuteNonQueryInsert(insertCommand, CommandType.Text, queryParameters.ToArray());

                    LogMessage.Instance.SaveLogMessage("Info", "createIndRegistersOv animal " + indRegister.animalCode + " inserted to db", null);

                }
                catch (Exception ex)
                {
                    LogMessage.Instance.SaveLogMessage("Error", "createIndRegistersOv Unable to insert indregisterov: " + indRegister.animalCode, ex.Message);
                }
            }
        }

        /// <summary>
        /// Removes every row of farmCode in indregisterov whose datumPohybu is on or after the date
        /// part of toDate. A toDate of 09:00 on some day also deletes rows stored at midnight of
        /// that day.
        /// </summary>
        public static void deletendRegistersOVByFarmCode(string farmCode, DateTime? toDate)
        {
            LogMessage.Instance.SaveLogMessage("Info", "deletendRegistersOVByFarmCode  farmCode: " + farmCode + " datum do " + (toDate.HasValue? toDate.ToString() : "null"), null);

            // Used as the lower bound when toDate is null; it is the smallest value DateTime can
            // hold.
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

                string deleteCommand = "delete from indregisterov where farmCode = @farmCode and datumPohybu >= @toDate;";

                // The DELETE goes through ExecuteNonQueryInsert, and the count it returns is not
                // used.
                long rows = dbHelper.ExecuteNonQueryInsert(deleteCommand, CommandType.Text, queryParameters.ToArray());

            }
            catch (Exception ex)
            {
                LogMessage.Instance.SaveLogMessage("Error", "deletendRegistersOVByFarmCode Unable to delete indregisterov - farmCode: " + farmCode , ex.Message);
            }
        }

        /// <summary>
        /// Works like deletendRegistersOVByFarmCode, but on the indregisterky table: it removes
        /// that farm's rows dated on or after the date part of toDate, or falls back to
        /// DateTime.MinValue when toDate is null.
        /// </summary>
        public static void deletendRegistersKYByFarmCode(string farmCode, DateTime? toDate)
        {
            LogMessage.Instance.SaveLogMessage("Info", "deletendRegistersKYByFarmCode  farmCode: " + farmCode + " datum do " + (toDate.HasValue? toDate.ToString() : "null"), null);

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

                long rows = dbHelper.ExecuteNonQueryInsert(deleteCommand, CommandType.Text, queryParameters.ToArray());

            }
            catch (Exception ex)
            {
                LogMessage.Instance.SaveLogMessage("Error", "deletendRegistersKYByFarmCode Unable to delete indregisterky - farmCode: " + farmCode , ex.Message);
            }
        }

        /// <summary>
        /// Returns true when at least one indregisterov row matches the animal, the day of
        /// datumPohybu, the farm and the move code. Any exception is logged and turned into false,
        /// which makes the caller insert.
        /// </summary>
        private Boolean existsIndRegistersOv(string animalCode, DateTime datumPohybu, string farmCode, string moveCode)
        {
            LogMessage.Instance.SaveLogMessage("Info", "existsIndRegistersOv  animalCode: " + animalCode + "datumPohybu" + datumPohybu.ToString() + "in string: " + datumPohybu.ToString("yyyy-MM-dd", System.Globalization.CultureInfo.InvariantCulture), null);
            try
            {
                List<MySqlParameter> queryParameters = new List<MySqlParameter>
                    {
                        new MySqlParameter("@animalCode", animalCode),
                        new MySqlParameter("@datumPohybu", MySqlDbType.DateTime) { Value =datumPohybu.Date },
                        new MySqlParameter("@farmCode", farmCode),
                        new MySqlParameter("@moveCode", moveCode),
                    };

                // count(*) arrives as an object from ExecuteScalar; its text form is parsed with
                // int.Parse on the next step.
                string count = dbHelper.ExecuteScalar(@"SELECT count(*) 
                                                        from indregisterov
                                                        where animalcode = @animalCode AND datumPohybu = @datumPohybu
                                                        and farmCode=@farmCode and moveCode = @moveCode",CommandType.Text, queryParameters.ToArray()).ToString();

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
                LogMessage.Instance.SaveLogMessage("Error", "existsIndRegistersHD Unable to update indregisterov: " + animalCode + "with date:" + datumPohybu.ToString(), ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Inserts a birth row for each animal of speciesCode 3 that is on farmCode and was born
        /// there, has an animalCode, and has no row with move code '01' or '02' for its birth farm.
        /// Once inserted, those rows satisfy the NOT EXISTS test, so running the method again adds
        /// nothing for the same animals.
        /// </summary>
        public void createMissingBornsOv(string farmCode)
        {
            LogMessage.Instance.SaveLogMessage("Info", "createMissingBorns  farmCode: " + farmCode , null);
            try
            {
                List<MySqlParameter> queryParameters = new List<MySqlParameter>
                    {
                        new MySqlParameter("@farmCode", farmCode),
                    };

                // The date comes from bornDate, both farm columns hold the animal's own farm, and
                // moveType is 'P'. moveId, moveDetailId, reportId, reportdetailId and statM are
                // all left null. The CASE yields '02' only when sex equals 'samica'; every other
                // value, including null, yields '01'. DISTINCT removes only rows identical in
                // every selected column, so one animal with two differing farmanimals entries
                // still gets two rows.
                string insertCommand = @"insert into indregisterov (animalcode, datumPohybu, farmFromCode, farmToCode, moveCode, farmCode, moveType, moveId, moveDetailId, reportId, reportdetailId, statM)
                                    SELECT DISTINCT
                                        f.animalCode,
                                        f.bornDate as datumPohybu,
                                        f.farmCode as farmFromCode,
                                        f.farmCode as farmToCode,
                                        case when f.sex = 'samica' then '02' else '01' end as moveCode,
                                        f.farmCode,
                                        'P',
                                        null,
                                        null,
                                        null,
                                        null,
                                        null
                                    FROM farmanimals f
                                    WHERE f.farmCode = f.bornFarmCode
                                      AND f.animalCode IS NOT NULL
                                      AND f.farmCode = @farmCode 
                                        AND f.speciesCode = 3 
                                      AND NOT EXISTS (
                                          SELECT 1
                                          FROM indregisterov birthDetail
                                          WHERE birthDetail.animalCode = f.animalCode
                                            AND birthDetail.moveCode IN ('01', '02')
                                            AND birthDetail.farmcode = f.bornFarmCode
                                      )
                                    ";

                // No count of inserted rows is checked or logged.
                long rows = dbHelper.ExecuteNonQueryInsert(insertCommand, CommandType.Text, queryParameters.ToArray());


            }
            catch (Exception ex)
            {
                LogMessage.Instance.SaveLogMessage("Error", "createMissingBorns Unable to create missing Borns - farmCode: " + farmCode, ex.Message);
            }
        }

        /// <summary>
        /// Inserts a first row for each animal of speciesCode 3 on farmCode that has a null
        /// bornFarmCode, has an animalCode, and has no row of any kind in indregisterov, whatever
        /// its farm or move code. The columns are filled as in createMissingBornsOv, except the
        /// move code is '22' for sex 'samica' and '21' otherwise. An animal that already has any
        /// row, for example from createIndRegistersOv, is left out, so what this adds depends on
        /// what ran before it.
        /// </summary>
        public void createMissingRegistrationssOv(string farmCode)
        {
            LogMessage.Instance.SaveLogMessage("Info", "createMissingRegistrationssOv  farmCode: " + farmCode, null);
            try
            {
                List<MySqlParameter> queryParameters = new List<MySqlParameter>
                    {
                        new MySqlParameter("@farmCode", farmCode),
                    };

                string insertCommand = @"insert into indregisterov (animalcode, datumPohybu, farmFromCode, farmToCode, moveCode, farmCode, moveType, moveId, moveDetailId, reportId, reportdetailId, statM)
                                    SELECT DISTINCT
                                        f.animalCode,
                                        f.bornDate as datumPohybu,
                                        f.farmCode as farmFromCode,
                                        f.farmCode as farmToCode,
                                        case when f.sex = 'samica' then '22' else '21' end as moveCode,
                                        f.farmCode,
                                        'P',
                                        null,
                                        null,
                                        null,
                                        null,
                                        null
                                    FROM farmanimals f
                                    WHERE f.bornFarmCode is null
                                      AND f.animalCode IS NOT NULL
                                      AND f.farmCode = @farmCode 
                                        AND f.speciesCode = 3 
                                      AND NOT EXISTS (
                                          SELECT 1
                                          FROM indregisterov birthDetail
                                          WHERE birthDetail.animalCode = f.animalCode
                                      )
                                    ";

                long rows = dbHelper.ExecuteNonQueryInsert(insertCommand, CommandType.Text, queryParameters.ToArray());


            }
            catch (Exception ex)
            {
                LogMessage.Instance.SaveLogMessage("Error", "createMissingRegistrationssOv Unable to create missing registrations - farmCode: " + farmCode, ex.Message);
            }
        }
    }
}
