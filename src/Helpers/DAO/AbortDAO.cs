/*
 * Records abort events per animal in the aborts table and reads them back, either for one animal
 * or for every animal moved into a given farm. createAborts asks existsAborts first, so it inserts
 * at most one row per animal and calendar day, and the time of day in abortDate does not count.
 * Queries go through the instance's DbHelper. Each DataSet is turned into Abort objects by
 * toAbortsList, called on a throwaway Abort instance.
 */
using MySql.Data.MySqlClient;
using System;
using System.Collections.Generic;
using System.Data;
using winreg.Model;

namespace winreg.Helpers.DAO
{
    class AbortDAO
    {
        private DbHelper dbHelper = new DbHelper();
        /// <summary>
        /// Nothing is written when animalCode is null or a row for that animal and day already
        /// exists. Insert errors are only logged, so the caller cannot tell a skipped or failed
        /// insert from a successful one.
        /// </summary>
        public void createAborts(string animalCode, DateTime abortDate)
        {
            LogMessage.Instance.SaveLogMessage("Info", "createAborts  animalCode: " + animalCode + "datumPohybu" + abortDate.ToString(), null);

            if (animalCode != null && !existsAborts(animalCode, abortDate))
            {
                try
                {
                    List<MySqlParameter> parameters = new List<MySqlParameter>
                    {
                        new MySqlParameter("@animalCode", animalCode),
                        new MySqlParameter("@abortDate", abortDate),
                    };

                    string query = @"INSERT INTO aborts
                                                (animalCode,
                                                abortDate)
                                            VALUES (
                                                @animalCode,
                                                @abortDate);";

                    var id = dbHelper.ExecuteNonQueryInsert(query, CommandType.Text, parameters.ToArray());
                    LogMessage.Instance.SaveLogMessage("Info", "createAborts animal " + animalCode + " inserted to db", null);

                }
                catch (Exception e)
                {
                    LogMessage.Instance.SaveLogMessage("Error", "createAborts Unable to insert aborts: " + animalCode, e.Message);
                }
            }
        }

        /// <summary>
        /// Returns the aborts of every animal listed in a movement detail whose movement has
        /// farmToCode equal to farmCode. Because the IN subquery is used, an animal moved into the
        /// farm several times still yields each of its abort rows once. The WHERE tests a
        /// farmmovement column, so details with no matching movement drop out. Database errors are
        /// not caught here.
        /// </summary>
        public List<Abort> getAllAborts(string farmCode)
        {
            Abort aborts = new Abort();

            List<MySqlParameter> parameters = new List<MySqlParameter>
            {
                new MySqlParameter("@farmCode", farmCode)
            };

            var ds = dbHelper.ExecuteQuery(@"
                                                SELECT * FROM aborts Where animalCode in 
                                                (select fd.animalCode from farmmovementdetail fd 
                                                left join farmmovement f on fd.farmMovementId=f.id
                                                where f.farmToCode = @farmCode)", CommandType.Text, parameters.ToArray());

            var list = aborts.toAbortsList(ds);
            return list;
        }

        /// <summary>
        /// All abort rows for one exact animal code; errors reach the caller.
        /// </summary>
        public List<Abort> getAllAbortsByAnimalCode(string animalCode)
        {
            Abort aborts = new Abort();

            List<MySqlParameter> parameters = new List<MySqlParameter>
            {
                new MySqlParameter("@animalCode", animalCode)
            };

            var ds = dbHelper.ExecuteQuery("SELECT * FROM aborts where animalCode = @animalCode", CommandType.Text, parameters.ToArray());

            var list = aborts.toAbortsList(ds);
            return list;
        }
/// <summary>
/// Compares only the calendar day. The stored abortDate is formatted as %Y-%m-%d and matched
/// against the argument formatted yyyy-MM-dd in the invariant culture, so an abort at 08:00 and one
/// at 17:00 on the same day count as one. Any error is logged and reported as false, which lets
/// createAborts go on to try the insert.
/// </summary>
private bool existsAborts(string animalCode, DateTime abortDate)
        {
            try
            {
                LogMessage.Instance.SaveLogMessage("Info", "existsAborts  animalCode: " + animalCode + "datumPohybu" + abortDate.ToString(), null);

                List<MySqlParameter> parameters = new List<MySqlParameter>        {

                    new MySqlParameter("@abortDate", abortDate.ToString("yyyy-MM-dd", System.Globalization.CultureInfo.InvariantCulture)),
                    new MySqlParameter("@animalCode", animalCode)
                };

                string query = @"SELECT count(*) 
                                                        from aborts 
                                                        where DATE_FORMAT(abortDate, ""%Y-%m-%d"") = @abortDate and animalCode = @animalCode";

                var result = dbHelper.ExecuteScalar(query, CommandType.Text, parameters.ToArray()).ToString();

                if (int.Parse(result) == 0)
                    return false;

                return true;
            }
            catch (Exception e)
            {
                LogMessage.Instance.SaveLogMessage("Error", "existsAborts  animalCode: " + animalCode + "abortDate" + abortDate.ToString(), e.Message);
            }
            return false;
        }
    }
}
