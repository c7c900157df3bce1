/*
 * Loads every row of crhzreportstatus into a dictionary from id to name, built fresh on each
 * getAllStatuses call.
 */
using System.Collections.Generic;

namespace winreg.Helpers.DAO
{
    internal class CRHZStatusyDAO
    {
        private DbHelper dbHelper = new DbHelper();

        public Dictionary<int, string> getAllStatuses()
        {
            Dictionary<int, string> statuses = new Dictionary<int, string>();
            MySql.Data.MySqlClient.MySqlParameter mySqlParameter = new MySql.Data.MySqlClient.MySqlParameter();
            var lsofRecords = dbHelper.ExecuteQuery("SELECT id, name FROM crhzreportstatus", System.Data.CommandType.Text, new MySql.Data.MySqlClient.MySqlParameter[] { mySqlParameter });
            foreach (System.Data.DataRow row in lsofRecords.Tables[0].Rows)
            {
                // Add throws on a repeated id, and the casts throw if id is not an int or name is
                // null.
                statuses.Add((int)row["id"], (string)(row["name"]));
            }
            return statuses;
        }
    }
}
