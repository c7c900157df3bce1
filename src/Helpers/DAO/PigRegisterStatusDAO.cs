/*
 * Loads pig_status rows as PigRegisterStatus objects and can turn them into a
 * StatusCode-to-StatusName dictionary.
 */
using MySql.Data.MySqlClient;
using winreg.Model;

namespace winreg.Helpers.DAO
{
    public class PigRegisterStatusDAO
    {
        private static DbHelper dbHelper = new DbHelper();
        public static List<PigRegisterStatus> getAllPigregisterStatus()
        {
            var pig_tables = dbHelper.ExecuteQuery("select * from pig_status", System.Data.CommandType.Text);

            List<PigRegisterStatus> pigRegisterStatuses = PigRegisterStatus.toPigRegisterStatus(pig_tables);

            return pigRegisterStatuses;
        }

        public static Dictionary<string, string> pigRegisterStatusToDictionary()
        {
            var values = getAllPigregisterStatus();
            // No statuses give an empty dictionary rather than null.
            if (values == null || values.Count == 0)
            {
                return new Dictionary<string, string>();
            }
            // ToDictionary throws ArgumentException if two statuses share a StatusCode.
            return values.ToDictionary(p => p.StatusCode, p => p.StatusName);
        }
    }
}
