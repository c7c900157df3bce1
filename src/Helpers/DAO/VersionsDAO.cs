/*
 * Reads and stores rows of the versions table, where each version is identified by its major,
 * minor, release and build numbers and carries a description. Rows are mapped to PlisVersionsData
 * by its toAppVersionsData overloads. saveWinregVersions is the write entry point: it checks
 * whether the four numbers already exist, then updates the description or inserts a new row. The
 * write helpers log exceptions and report failure as false instead of throwing.
 */
using MySql.Data.MySqlClient;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System;
using winreg.Helpers.PlisApiModel;

namespace winreg.Helpers.DAO
{
    class VersionsDAO
    {
        /// <summary>
        /// One DbHelper shared by the static and instance members.
        /// </summary>
        static DbHelper dbHelper = new DbHelper();
        public long getCount()
        {
            // A blank parameter only fills the array; the query has no placeholders.
            MySqlParameter param = new MySqlParameter();


            object count = dbHelper.ExecuteScalar("SELECT count(*) FROM versions", CommandType.Text, new MySqlParameter[] { param });
            // The cast expects COUNT(*) to arrive as a boxed long.
            return (long)count;
        }

        public static List<PlisVersionsData> getAllVersionData()
        {
            MySqlParameter param = new MySqlParameter();


            // release is quoted with backticks because RELEASE is a reserved word in MySQL. The
            // sort puts the newest first, so 2.1.0 comes before 1.9.5. Build is not sorted, so
            // rows sharing the first three numbers come back in no set order.
            DataSet appVersonsData = dbHelper.ExecuteQuery("SELECT * FROM versions order by major desc, minor desc, `release` desc", CommandType.Text, new MySqlParameter[] { param });
            return PlisVersionsData.toAppVersionsData(appVersonsData);
        }

        

        public static PlisVersionsData getVersionData(int major, int minor, int release, int build)
        {
            List<MySqlParameter> parameters = new List<MySqlParameter>
            {
                new MySqlParameter("@major",major),
                new MySqlParameter("@minor",minor),
                new MySqlParameter("@release",release),
                new MySqlParameter("@build",build)
            };

            DataSet appVersonsData = dbHelper.ExecuteQuery("SELECT * FROM versions WHERE major = @major and minor = @minor and `release` = @release and build = @build", CommandType.Text, parameters.ToArray());
            // No DataSet, no table or no matching row all give null; otherwise only the first
            // matching row is mapped.
            if (appVersonsData == null || appVersonsData.Tables.Count == 0 || appVersonsData.Tables[0].Rows.Count == 0)
            {
                return null;
            }
            return PlisVersionsData.toAppVersionsData(appVersonsData.Tables[0].Rows[0]);
        }
        public static bool saveWinregVersions(PlisVersionsData winregVersion)
        {
            // A failed existence check returns false, so an error there leads to an insert attempt
            // rather than an update.
            if (winregVersionsExist(winregVersion))
            {
                return updateWinregVersions(winregVersion);
            }
            return insertWinregVersions(winregVersion);
        }
        private static bool insertWinregVersions(PlisVersionsData winregVersion)
        {
            try
            {
                List<MySqlParameter> parameters = new List<MySqlParameter>
                {
                    new MySqlParameter("@major", winregVersion.MAJOR),
                    new MySqlParameter("@minor", winregVersion.MINOR),
                    new MySqlParameter("@release", winregVersion.RELEASE),
                    new MySqlParameter("@build", winregVersion.BUILD),
                    new MySqlParameter("@description", winregVersion.DESCRIPTION)
                };
                string cmdText = @"INSERT INTO versions (
                                                            major,
                                                            minor,
                                                            `release`,
                                                            build,
                                                            description
                                                ) values (
                                                            @major,
                                                            @minor,
                                                            @release,
                                                            @build,
                                                            @description
                                                            );";
                // True only when at least one row was inserted; zero rows or an exception give
                // false.
                int res = dbHelper.ExecuteNonQuery(cmdText, CommandType.Text, parameters.ToArray());
                if (res > 0)
                {
                    return true;
                }
            }
            catch (Exception e)
            {
                LogMessage.Instance.SaveLogMessage("Error", "VersionsDAO.insertWinregVersions", e.Message);
            }
            return false;
        }
        private static bool updateWinregVersions(PlisVersionsData winregVersion)
        {
            try
            {
                List<MySqlParameter> parameters = new List<MySqlParameter>
                {
                    new MySqlParameter("@major", winregVersion.MAJOR),
                    new MySqlParameter("@minor", winregVersion.MINOR),
                    new MySqlParameter("@release", winregVersion.RELEASE),
                    new MySqlParameter("@build", winregVersion.BUILD),
                    new MySqlParameter("@description", winregVersion.DESCRIPTION)
                };
                // Only the description changes; the four numbers act as the key and appear only in
                // the WHERE clause.
                string cmdText = @"update versions set description = @description where major = @major and minor = @minor and `release` = @release and build = @build;";
                int res = dbHelper.ExecuteNonQuery(cmdText, CommandType.Text, parameters.ToArray());
                // False when no row matched the key or the command failed.
                if (res > 0)
                {
                    return true;
                }
            }
            catch (Exception e)
            {
                LogMessage.Instance.SaveLogMessage("Error", "VersionsDAO.updateWinregVersions", e.Message);
            }
            return false;
        }

        private static bool winregVersionsExist(PlisVersionsData winregVersion)
        {
            try
            {
                List<MySqlParameter> parameters = new List<MySqlParameter>
                {
                    new MySqlParameter("@major", winregVersion.MAJOR),
                    new MySqlParameter("@minor", winregVersion.MINOR),
                    new MySqlParameter("@release", winregVersion.RELEASE),
                    new MySqlParameter("@build", winregVersion.BUILD)
                };
                // Counts matching rows by their non-null release value; any count above zero means
                // the version exists.
                string countStr = dbHelper.ExecuteScalar(@"SELECT count(`release`) 
                                                        from versions
                                                         where major = @major and minor = @minor and `release` = @release and build = @build;", CommandType.Text, parameters.ToArray()).ToString();
                if (int.Parse(countStr) == 0)
                {
                    return false;
                }
                return true;
            }
            catch (Exception e)
            {
                // Errors fall through to false, which saveWinregVersions treats as the version not
                // existing.
                LogMessage.Instance.SaveLogMessage("Error", "VersionsDAO.winregVersionsExist", e.Message);
            }
            return false;
        }
    }
}
