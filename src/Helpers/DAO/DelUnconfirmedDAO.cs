/*
 * Records that a report was deleted for a farm by inserting the farm code, the report id and the
 * server's current time into deletedunpairedreports. Each farm and report pair is recorded at most
 * once.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace winreg.Helpers.DAO
{
    internal class DelUnconfirmedDAO
    {
        private static DbHelper dbHelper = new DbHelper();

        public static void create(int reportId, string farmCode)
        {
            LogMessage.Instance.SaveLogMessage("Info", "DelUnconfirmedDAO.create", null);
            // Report ids of zero or below are ignored, and nothing beyond the Info entry above is
            // logged for them.
            if (reportId > 0)
            {
                List<MySql.Data.MySqlClient.MySqlParameter> mySqlParameters = new List<MySql.Data.MySqlClient.MySqlParameter>()
                {
                    new MySql.Data.MySqlClient.MySqlParameter("@farmcode", farmCode),
                    new MySql.Data.MySqlClient.MySqlParameter("@reportid",reportId)
                };
                string count = dbHelper.ExecuteScalar(@"SELECT count(id) from deletedunpairedreports where farmcode = @farmcode and reportid = @reportid", System.Data.CommandType.Text, mySqlParameters.ToArray()).ToString();
                // The existence check runs outside the try, so a failing count query reaches the
                // caller. A failing insert is only logged with its message and is not rethrown.
                if (count == "0")
                {
                    string strInsert = "INSERT INTO deletedunpairedreports (farmcode,reportid,deleted_at) VALUES (@farmcode,@reportid,now())";
                    try
                    {
                        var id = dbHelper.ExecuteNonQueryInsert(strInsert, System.Data.CommandType.Text, mySqlParameters.ToArray());
                        LogMessage.Instance.SaveLogMessage("Info", "DelUnconfirmedDAO.create report id " + reportId.ToString() + " inserted to db", null);
                    }
                    catch (Exception ex)
                    {
                        LogMessage.Instance.SaveLogMessage("Error", "DelUnconfirmedDAO.create Unable to insert report id: " + reportId.ToString(), ex.Message);
                    }
                }
            }
        }
    }
}
