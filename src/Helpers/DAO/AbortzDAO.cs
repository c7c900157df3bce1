/*
 * Keeps per-animal, per-day abort records in the Abortz table and reads them back as AbortZ
 * objects. createAbortz asks existsAbortz before inserting, so repeated calls for the same animal
 * and calendar day add one row. getAllAbortsZ selects the rows for animals moved into a farm. All
 * SQL runs through the instance's own DbHelper.
 */
using MySql.Data.MySqlClient;
using System;
using System.Collections.Generic;
using System.Data;
using winreg.Model;

namespace winreg.Helpers.DAO
{
    class AbortzDAO
    {
        private DbHelper dbHelper = new DbHelper();
        /// <summary>
        /// Skips the insert when animalCode is null or existsAbortz finds a row for that day.
        /// Insert errors are only logged and never reach the caller.
        /// </summary>
        public void createAbortz(string animalCode, DateTime abortDate)
        {
            LogMessage.Instance.SaveLogMessage("Info", "createAbortz  animalCode: " + animalCode + "datumPohybu" + abortDate.ToString(), null);

            if (animalCode != null && !existsAbortz(animalCode, abortDate))
            {
                try
                {
                    List<MySqlParameter> parameters = new List<MySqlParameter>
                    {
                        new MySqlParameter("@animalCode", animalCode),
                        new MySqlParameter("@abortDate", abortDate),
                    };

                    string query = @"INSERT INTO Abortz
                                            (animalCode,
                                            abortDate)
                                        VALUES (
                                            @animalCode,
                                            @abortDate);";

                    var id = dbHelper.ExecuteNonQueryInsert(query, CommandType.Text, parameters.ToArray());
                    LogMessage.Instance.SaveLogMessage("Info", "createAbortz animal " + animalCode + " inserted to db", null);

                }
                catch (Exception e)
                {
                    LogMessage.Instance.SaveLogMessage("Error", "createAbortz Unable to insert Abortsz: " + animalCode, e.Message);
                }
            }
        }

        /// <summary>
        /// Selects abortz rows for animals that appear in movement details whose movement has
        /// farmToCode equal to farmCode, then maps them with toAbortZList. Any exception is logged
        /// and turns into a null return instead of a list, so callers must check for null before
        /// iterating.
        /// </summary>
        public List<AbortZ> getAllAbortsZ(string farmCode)
        {
            AbortZ abortsz = new AbortZ();

            try
            {
                List<MySqlParameter> parameters = new List<MySqlParameter>
                        {
                            new MySqlParameter("@farmCode", farmCode)
                        };

                var ds = dbHelper.ExecuteQuery(@"SELECT * FROM abortz Where animalCode in 
                                                (select fd.animalCode from farmmovementdetail fd 
                                                left join farmmovement f on fd.farmMovementId=f.id
                                                where f.farmToCode = @farmCode)", CommandType.Text, parameters.ToArray());

                var list = abortsz.toAbortZList(ds);
                return list;
            }
            catch(Exception e)
            {
                LogMessage.Instance.SaveLogMessage("Error", "getAllAbortsZ  unable to get abortz", e.Message);
            }
            return null;
        }

        /// <summary>
        /// Counts rows whose abortDate falls on the same day as the argument, with both sides
        /// reduced to year-month-day text. For example, a stored value at 23:59 matches an argument
        /// at 00:01 of that day. A count of 0 gives false, and so does any failure, including a
        /// count that int.Parse rejects.
        /// </summary>
        private bool existsAbortz(string animalCode, DateTime abortDate)
        {
            try
            {
                LogMessage.Instance.SaveLogMessage("Info", "existsAbortz  animalCode: " + animalCode + "datumPohybu" + abortDate.ToString(), null);

                List<MySqlParameter> parameters = new List<MySqlParameter>        {

                    new MySqlParameter("@abortDate", abortDate.ToString("yyyy-MM-dd", System.Globalization.CultureInfo.InvariantCulture)),
                    new MySqlParameter("@animalCode", animalCode)
                };

                string query = @"SELECT count(*) 
                                                        from Abortz 
                                                        where DATE_FORMAT(abortDate, ""%Y-%m-%d"") = @abortDate and animalCode = @animalCode";

                var result = dbHelper.ExecuteScalar(query, CommandType.Text, parameters.ToArray()).ToString();

                if (int.Parse(result) == 0)
                    return false;

                return true;
            }
            catch (Exception e)
            {
                LogMessage.Instance.SaveLogMessage("Errir", "existsAbortz  animalCode: " + animalCode + "abortDate" + abortDate.ToString(), e.Message);
            }
            return false;
        }
    }
}
