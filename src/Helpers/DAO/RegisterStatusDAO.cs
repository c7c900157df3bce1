/*
 * Loads register status codes for one species and exposes them either as a list or as a
 * StatusCode-to-StatusName lookup built from that list.
 */
using MySql.Data.MySqlClient;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using winreg.Model;

namespace winreg.Helpers.DAO
{
    public class RegisterStatusDAO
    {
        private static DbHelper dbHelper = new DbHelper();
        public static List<RegisterStatus> getAllRegisterStatusByAnimalCode(int speciesCode)
        {
            List<MySqlParameter> pars = new List<MySqlParameter>()
            {
                new MySqlParameter("@speciesCode", speciesCode)
            };

            DataSet ds = dbHelper.ExecuteQuery(@"select * from register_status where SpeciesCode = @speciesCode", System.Data.CommandType.Text, pars.ToArray());

            List<RegisterStatus> statusList = RegisterStatus.toRegisterStatus(ds);

            return statusList;
        }

        /// <summary>
        /// Returns an empty dictionary when no statuses come back; ToDictionary throws
        /// ArgumentException if two rows share a StatusCode. The argument is passed on as the
        /// species code.
        /// </summary>
        public static Dictionary<string, string> registerStatusToDictionary(int animalCode)
        {
            List<RegisterStatus> statusList = getAllRegisterStatusByAnimalCode(animalCode);
            if (statusList == null || statusList.Count == 0)
            {
                return new Dictionary<string, string>();
            }

            Dictionary<string, string> registerStatusDict = statusList.ToDictionary(p => p.StatusCode, p => p.StatusName);

            return registerStatusDict;
        }
    }
}
