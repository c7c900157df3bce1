/*
 * Keeps the enabledanimals table in step with a set of farms. Each row is keyed by farmid. A save
 * first checks whether a row exists and then updates it or inserts a new one; other calls read all
 * rows or remove farms that are absent from a given id list. All members are static and share one
 * DbHelper, so the empty constructor holds no state. Read, write and delete errors are caught and
 * logged through LogMessage. The existence check that a save runs first is not wrapped, so its
 * exceptions reach the caller.
 */
using MySql.Data.MySqlClient;
using System.Text;
using winreg.Model;

namespace winreg.Helpers.DAO
{
    public class EnabledAnimalsDAO
    {
        /// <summary>
        /// One helper shared by every static method of the class for the lifetime of the process.
        /// </summary>
        private static DbHelper dbHelper = new DbHelper();

        public EnabledAnimalsDAO()
        {
        }

        /// <summary>
        /// Zistenie, ci je chovatel uz v zozname povolenych
        /// </summary>
        /// <returns></returns>
        static bool existsEnabledAnimals(int farmid)
        {
            // Counts matching rows rather than fetching them, so any result of 1 or more means a
            // row exists. The scalar is turned into text and parsed, so a null or non-numeric
            // result throws here, outside any try block.
            List<MySqlParameter> parameters = new List<MySqlParameter>() {
                new MySqlParameter("@farmid", farmid)
            };

            string count = dbHelper.ExecuteScalar(@"SELECT count(farmid) 
                                                        from enabledanimals 
                                                        where farmid = @farmid", System.Data.CommandType.Text, parameters.ToArray()).ToString();

            if (int.Parse(count) == 0)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Chooses update or insert by farmid. Both branches log and swallow their own errors, so
        /// this method also returns normally when the write fails.
        /// </summary>
        public static void saveEnabledAnimals(Model.EnabledAnimals enabledAnimals)
        {
            if (existsEnabledAnimals(enabledAnimals.farmid)) 
            {
                updateEnabledAnimals(enabledAnimals);
                return;
            }

            insertEnabledAnimals(enabledAnimals);
        }
        /// <summary>
        /// Returns every row as model objects. An empty list means the query ran but gave no usable
        /// table. Null means an exception was caught and logged, so callers must handle both.
        /// </summary>
        public static List<EnabledAnimals> getAll()
        {
            LogMessage.Instance.SaveLogMessage("Info", "EnabledAnimalsDAO.getAll", null);

            try
            {
                List<EnabledAnimals> enabledAnimals = new List<EnabledAnimals>();

                var data = dbHelper.ExecuteQuery(@"select * from enabledanimals", System.Data.CommandType.Text);

                // Only a result with exactly one table is mapped; any other shape leaves the empty
                // list in place.
                if (data != null && data.Tables != null && data.Tables.Count == 1)
                {
                    enabledAnimals = EnabledAnimals.toEnabledAnimalsList(data);
                }

                return enabledAnimals;
            }
            catch (Exception ex)
            {
                LogMessage.Instance.SaveLogMessage("Error", "nepodarilo sa vybrat zaznamy z tabulky EnabledAnimals: ", ex.Message);
                return null;
            }
        }
        /// <summary>
        /// Writes a new row with all nine columns, taking the created and updated audit values as
        /// given in the model. Errors are logged with the farmid and not rethrown.
        /// </summary>
        static void insertEnabledAnimals(EnabledAnimals enabledAnimals)
        {

            LogMessage.Instance.SaveLogMessage("Info", "EnabledAnimalsDAO.insert", null);

            try
            {
                List<MySqlParameter> parameters = new List<MySqlParameter>() { 
                    new MySqlParameter("@farmid", enabledAnimals.farmid),
                    new MySqlParameter("@HD", enabledAnimals.HD),
                    new MySqlParameter("@OS", enabledAnimals.OS),
                    new MySqlParameter("@OV", enabledAnimals.OV),
                    new MySqlParameter("@KY", enabledAnimals.KY),
                    new MySqlParameter("@created_at", enabledAnimals.created_at),
                    new MySqlParameter("@created_by", enabledAnimals.created_by),
                    new MySqlParameter("@updated_at", enabledAnimals.updated_at),
                    new MySqlParameter("@updated_by", enabledAnimals.updated_by)
                };

                string sql = @"INSERT INTO enabledanimals
                                            (farmid,
                                            hd,
                                            os,
                                            ov,
                                            ky,
                                            created_at,
                                            created_by,
                                            updated_at,
                                            updated_by)
                                        VALUES(
                                            @farmid,
                                            @HD,
                                            @OS,
                                            @OV,
                                            @KY,
                                            @created_at,
                                            @created_by,
                                            @updated_at,
                                            @updated_by);";

                var result = dbHelper.ExecuteNonQueryInsert(sql, System.Data.CommandType.Text, parameters.ToArray());
            }
            catch (Exception ex)
            {
                LogMessage.Instance.SaveLogMessage("Error", "nepodarilo sa ulozit zaznam do tabulky EnabledAnimals: " + enabledAnimals.farmid.ToString(), ex.Message);
            }

        }
        /// <summary>
        /// Overwrites hd, os, ov, ky and the updated_* columns of the row with this farmid, while
        /// created_at and created_by keep their stored values. If no row matches, nothing changes
        /// and no error is raised.
        /// </summary>
        static void updateEnabledAnimals(EnabledAnimals enabledAnimals)
        {

            LogMessage.Instance.SaveLogMessage("Info", "EnabledAnimalsDAO.updateEnabledAnimals", null);

            try
            {
                List<MySqlParameter> parameters = new List<MySqlParameter>() {
                    new MySqlParameter("@farmid", enabledAnimals.farmid),
                    new MySqlParameter("@HD", enabledAnimals.HD),
                    new MySqlParameter("@OS", enabledAnimals.OS),
                    new MySqlParameter("@OV", enabledAnimals.OV),
                    new MySqlParameter("@KY", enabledAnimals.KY),
                    new MySqlParameter("@created_at", enabledAnimals.created_at),
                    new MySqlParameter("@created_by", enabledAnimals.created_by),
                    new MySqlParameter("@updated_at", enabledAnimals.updated_at),
                    new MySqlParameter("@updated_by", enabledAnimals.updated_by)
                };

                string sql = @"UPDATE enabledanimals SET 
                                            hd = @HD,
                                            os = @OS,
                                            ov = @OV,
                                            ky = @KY,
                                            updated_at = @updated_at,
                                            updated_by = @updated_by
                                    WHERE farmid = @farmid;";

                var result = dbHelper.ExecuteNonQuery(sql, System.Data.CommandType.Text, parameters.ToArray());
            }
            catch (Exception ex)
            {
                LogMessage.Instance.SaveLogMessage("Error", "nepodarilo sa ulozit zaznam do tabulky EnabledAnimals: " + enabledAnimals.farmid.ToString(), ex.Message);
            }

        }

        /// <summary>
        /// Z tabulky EnabledAnimals sa odstrania vsetky zaznamy, ktore nie su v aktualnom zozname povolenych chovatelov
        /// </summary>
        /// <param name="enabledfarmIds"></param>
        internal static void deleteNotEnabled(List<int> enabledfarmIds)
        {

            LogMessage.Instance.SaveLogMessage("Info", "EnabledAnimalsDAO.deleteNotEnabled", null);

            try
            {
                // A null or empty list returns without touching the table.
                if (enabledfarmIds != null && enabledfarmIds.Count > 0)
                {
                    // podmienka
                    List<MySqlParameter> parameters = new List<MySqlParameter>();
                    int i = 0;
                    StringBuilder sb = new StringBuilder();
                    foreach (int farmId in enabledfarmIds)
                    {
                        // Each id gets its own numbered parameter, so the values are bound rather
                        // than written into the SQL text. For ids [5, 9] the loop yields @param0 =
                        // 5, @param1 = 9 and the condition "farmid != @param0 and farmid !=
                        // @param1".
                        string param = string.Format("@param{0}", i.ToString());
                        parameters.Add(new MySqlParameter(param, farmId));
                        // The first condition gets no leading " and ", so the joined text stays a
                        // valid predicate.
                        if (sb.Length == 0)
                        {
                            sb.AppendFormat("farmid != {0}", param);
                        }
                        else
                        {
                            sb.AppendFormat(" and farmid != {0}", param);
                        }
                        i++;
                    }

                    if (sb.Length > 0)
                    {
                        // Deletes every row whose farmid differs from all listed ids. Under SQL
                        // comparison rules, a row with a NULL farmid fails every != test and is
                        // kept. The statement carries one condition and one parameter per id.
                        string sql = string.Format("DELETE FROM enabledanimals WHERE {0};", sb.ToString());
                        var result = dbHelper.ExecuteNonQuery(sql, System.Data.CommandType.Text, parameters.ToArray());
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage.Instance.SaveLogMessage("Error", "nepodarilo sa zmazat tabulky EnabledAnimals: ", ex.Message);
            }

        }
    }
}
