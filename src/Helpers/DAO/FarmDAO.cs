/*
 * Reads and writes rows of the MySQL farmlist table through one shared DbHelper, passing every
 * value as a MySqlParameter instead of splicing it into SQL text. Insert and update build their
 * parameters from a FarmListDetail, first folding its species detail list into four start-date
 * columns. Reads return raw strings, FarmaSR or FarmaSettings objects, counts, or paged
 * ObservableCollections. The methods that catch exceptions log them through LogMessage and return
 * null, 0 or false. getFarmIdByCode, getFarmByCode, getFarmById, getCount, getOsipCount, the
 * paging and search methods and deleteFarm let exceptions reach the caller, and only getAllFarms
 * checks for a selected login database and calls DbHelper.setConnection before querying.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using winreg.Helpers.ApiModel;
using winreg.Model;
using MySql.Data.MySqlClient;
using System;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using Windows.Devices.Printers;

namespace winreg.Helpers.DAO
{
    /// <summary>
    /// Mixes static members with instance members (getFarmIdByCode, getCount, getStrankuFariem,
    /// getCountSearched, getStrankuFariemSearch, setShowFarmSwitch, deleteFarm). Those need a
    /// FarmDAO instance even though the class holds no per-instance state and every method goes
    /// through the same static dbHelper.
    /// </summary>
    internal class FarmDAO
    {
        /// <summary>
        /// Created once when the class is first used and shared by every call, static or instance;
        /// getAllFarms is the only method that calls DbHelper.setConnection before using it.
        /// </summary>
        static DbHelper dbHelper = new DbHelper();
        /// <summary>
        /// Returns the farmCode of the row whose id equals farmId, as text, or null when no row
        /// matches or the query throws; a NULL farmCode comes back as an empty string because
        /// DBNull.ToString() yields one.
        /// </summary>
        public static string getFarmCodeById(int farmId)
        {


            try
            {
                MySqlParameter parameter = new MySqlParameter();

                List<MySqlParameter> parameters = new List<MySqlParameter>
                {
                    new MySqlParameter("@id", farmId)
                };

                // farmId is bound as @id, so the SQL text never changes with the input.
                DataSet dataSet = dbHelper.ExecuteQuery("select farmCode from farmlist " + "where id = @id", CommandType.Text, parameters.ToArray());
                // Each link of the chain is checked so that a missing or empty result falls
                // through to the null return instead of throwing an index error.
                if (dataSet != null && dataSet.Tables != null && dataSet.Tables.Count > 0 && dataSet.Tables[0].Rows != null && dataSet.Tables[0].Rows.Count > 0)
                {
                    string returnString = dataSet.Tables[0].Rows[0][0].ToString();
                    return returnString;
                }
            }
            catch (Exception e)
            {
                // The exception is logged and swallowed, so callers get the same null as for an
                // unknown id.
                LogMessage.Instance.SaveLogMessage("Error", "FarmDAO.getFarmCodeById", e.Message);
            }
            return null;

        }

        /// <summary>
        /// Returns the osNumber column for the given id as text. Unlike getFarmCodeById it indexes
        /// the first row without checking, so an unknown id throws on Rows[0] inside the try and
        /// the method returns null through the catch.
        /// </summary>
        public static string getFarmOsCodeById(int farmId)
        {


            try
            {
                MySqlParameter parameter = new MySqlParameter();

                List<MySqlParameter> parameters = new List<MySqlParameter>
                {
                    new MySqlParameter("@id", farmId)
                };

                DataSet dataSet = dbHelper.ExecuteQuery("select osNumber from farmlist " + "where id = @id", CommandType.Text, parameters.ToArray());

                string returnString = dataSet.Tables[0].Rows[0][0].ToString();
                return returnString;
            }
            catch (Exception e)
            {
                LogMessage.Instance.SaveLogMessage("Error", "FarmDAO.getFarmCodeById", e.Message);
            }
            return null;

        }

        /// <summary>
        /// Inserts one farmlist row built from farma plus osNumber, with the id taken from farma.id
        /// rather than left to the database. Returns whatever ExecuteNonQueryInsert reports, or 0
        /// when any step throws.
        /// </summary>
        public static long insertFarm(FarmListDetail farma, string osNumber)
        {
            try
            {
                // Each species start date stays null unless a detail with that species code is
                // found below.
                DateTime? farmStarDateHD = null;
                DateTime? farmStarDateOS = null;
                DateTime? farmStarDateOV = null;
                DateTime? farmStarDateKY = null;

                if (farma.farmDetails != null && farma.farmDetails.Count > 0)
                {
                    // Each detail is compared with all four codes. A later detail with the same
                    // species overwrites an earlier one, and any other species value is ignored.
                    // Example: details HD start A, OS start B, HD start C leave farmStarDateHD =
                    // C, farmStarDateOS = B, and the OV and KY dates null.
                    foreach (FarmDetail farmDetail in farma.farmDetails)
                    {
                        {
                            if (farmDetail.species == "HD")
                            {
                                farmStarDateHD = farmDetail.startDate;
                            }
                            if (farmDetail.species == "OS")
                            {
                                farmStarDateOS = farmDetail.startDate;
                            }
                            if (farmDetail.species == "OV")
                            {
                                farmStarDateOV = farmDetail.startDate;
                            }
                            if (farmDetail.species == "KY")
                            {
                                farmStarDateKY = farmDetail.startDate;
                            }
                        }
                    }
                }

                // Parameter names must match the placeholders in the VALUES list, so a new column
                // needs an entry in the column list, a placeholder at the same position in VALUES,
                // and a parameter here.
                List<MySqlParameter> parameters = new List<MySqlParameter>
                {
                new MySqlParameter("@id", farma.id),
                new MySqlParameter("@farmCode", farma.farmCode ),
                new MySqlParameter("@farmName", farma.farmName ),
                new MySqlParameter("@farmState", farma.farmState ),
                new MySqlParameter("@farmStateShort", farma.farmStateShort ),
                new MySqlParameter("@farmAddress", farma.farmAddress ),
                new MySqlParameter("@farmCode5", farma.farmCode5 ),
                new MySqlParameter("@farmDistrict", farma.farmDistrict ),
                new MySqlParameter("@farmRegion", farma.farmRegion ),
                new MySqlParameter("@lat", farma.lat ),
                new MySqlParameter("@lng", farma.lng ),
                new MySqlParameter("@osipCount", farma.osipCount ),
                new MySqlParameter("@ovCount", farma.ovCount ),
                new MySqlParameter("@koCount", farma.koCount ),
                new MySqlParameter("@horseCount", farma.horseCount ),
                new MySqlParameter("@hydCount", farma.hydCount ),
                new MySqlParameter("@bezCount", farma.bezCount ),
                new MySqlParameter("@objCount", farma.objCount ),
                new MySqlParameter("@earMarkCode", farma.earMarkCode ),

                new MySqlParameter("@hasAnimals", farma.hasAnimals ),
                new MySqlParameter("@animalCount", farma.animalCount ),
                new MySqlParameter("@availableFarmer", farma.availableFarmer ),
                new MySqlParameter("@hdcount", farma.hdcount ),
                new MySqlParameter("@osNumber", osNumber ),
                new MySqlParameter("@farmStarDateHD", farmStarDateHD ),
                new MySqlParameter("@farmStarDateOS", farmStarDateOS ),
                new MySqlParameter("@farmStarDateOV", farmStarDateOV ),
                new MySqlParameter("@farmStarDateKY", farmStarDateKY )
                };

                // The column list and the VALUES placeholders are in the same order, 28 of each,
                // matching the 28 parameters above.
                string query = @"INSERT INTO farmlist (
                                                                    id,
                                                                    farmCode,
                                                                    farmName,
                                                                    farmState,
                                                                    farmStateShort,
                                                                    farmAddress,
                                                                    farmCode5,
                                                                    farmDistrict,
                                                                    farmRegion,
                                                                    lat,
                                                                    lng,
                                                                    osipCount,
                                                                    ovCount,
                                                                    koCount,
                                                                    horseCount,
                                                                    hydCount,
                                                                    bezCount,
                                                                    objCount,
                                                                    earMarkCode,
                                                                    hasAnimals,
                                                                    animalCount,
                                                                    availableFarmer,
                                                                    hdcount,
                                                                    osNumber,
                                                                    farmStarDateHD,
                                                                    farmStarDateOS,
                                                                    farmStarDateOV,
                                                                    farmStarDateKY
                                                                ) VALUES (
                                                                            @id,
                                                                            @farmCode,
                                                                            @farmName,
                                                                            @farmState,
                                                                            @farmStateShort,
                                                                            @farmAddress,
                                                                            @farmCode5,
                                                                            @farmDistrict,
                                                                            @farmRegion,
                                                                            @lat,
                                                                            @lng,
                                                                            @osipCount,
                                                                            @ovCount,
                                                                            @koCount,
                                                                            @horseCount,
                                                                            @hydCount,
                                                                            @bezCount,
                                                                            @objCount,
                                                                            @earMarkCode,
                                                                            @hasAnimals,
                                                                            @animalCount,
                                                                            @availableFarmer,
                                                                            @hdcount,
                                                                            @osNumber,
                                                                            @farmStarDateHD,
                                                                            @farmStarDateOS,
                                                                            @farmStarDateOV,
                                                                            @farmStarDateKY
                                                                            )";
                // The helper's long result is returned unchanged; 0 is also what the catch path
                // returns.
                return dbHelper.ExecuteNonQueryInsert(query, CommandType.Text, parameters.ToArray());

            }
            catch (Exception e)
            {
                LogMessage.Instance.SaveLogMessage("Error", "FarmDAO.insertFarm", e.Message);
            }
            return 0;
        }

        /// <summary>
        /// Rewrites every column of the row whose id equals farma.id except id itself, and osNumber
        /// only when one is given. Returns ExecuteNonQuery's result, or 0 after any exception.
        /// </summary>
        public static int updateFarm(FarmListDetail farma, string osNumber)
        {
            try
            {
                // Same species folding as insertFarm: the last matching detail per species wins.
                // The SET clause always includes all four date columns, so a species missing from
                // farmDetails is written with its null value rather than left untouched.
                DateTime? farmStarDateHD = null;
                DateTime? farmStarDateOS = null;
                DateTime? farmStarDateOV = null;
                DateTime? farmStarDateKY = null;

                if (farma.farmDetails != null && farma.farmDetails.Count > 0)
                {
                    foreach (FarmDetail farmDetail in farma.farmDetails)
                    {
                        {
                            if (farmDetail.species == "HD")
                            {
                                farmStarDateHD = farmDetail.startDate;
                            }
                            if (farmDetail.species == "OS")
                            {
                                farmStarDateOS = farmDetail.startDate;
                            }
                            if (farmDetail.species == "OV")
                            {
                                farmStarDateOV = farmDetail.startDate;
                            }
                            if (farmDetail.species == "KY")
                            {
                                farmStarDateKY = farmDetail.startDate;
                            }
                        }
                    }
                }

                // @osNumber is not in this list; it is added below only together with its SET
                // fragment, which keeps the parameters and the SQL text in step.
                List<MySqlParameter> parameters = new List<MySqlParameter>
                {
                new MySqlParameter("@id", farma.id),
                new MySqlParameter("@farmCode", farma.farmCode ),
                new MySqlParameter("@farmName", farma.farmName ),
                new MySqlParameter("@farmState", farma.farmState ),
                new MySqlParameter("@farmStateShort", farma.farmStateShort ),
                new MySqlParameter("@farmAddress", farma.farmAddress ),
                new MySqlParameter("@farmCode5", farma.farmCode5 ),
                new MySqlParameter("@farmDistrict", farma.farmDistrict ),
                new MySqlParameter("@farmRegion", farma.farmRegion ),
                new MySqlParameter("@lat", farma.lat ),
                new MySqlParameter("@lng", farma.lng ),
                new MySqlParameter("@osipCount", farma.osipCount ),
                new MySqlParameter("@ovCount", farma.ovCount ),
                new MySqlParameter("@koCount", farma.koCount ),
                new MySqlParameter("@horseCount", farma.horseCount ),
                new MySqlParameter("@hydCount", farma.hydCount ),
                new MySqlParameter("@bezCount", farma.bezCount ),
                new MySqlParameter("@objCount", farma.objCount ),
                new MySqlParameter("@earMarkCode", farma.earMarkCode ),

                new MySqlParameter("@hasAnimals", farma.hasAnimals ),
                new MySqlParameter("@animalCount", farma.animalCount ),
                new MySqlParameter("@availableFarmer", farma.availableFarmer ),
                new MySqlParameter("@hdcount", farma.hdcount ),
                new MySqlParameter("@farmStarDateHD", farmStarDateHD ),
                new MySqlParameter("@farmStarDateOS", farmStarDateOS ),
                new MySqlParameter("@farmStarDateOV", farmStarDateOV ),
                new MySqlParameter("@farmStarDateKY", farmStarDateKY )
                };

                // An empty fragment leaves the stored osNumber unchanged. Example: osNumber "X"
                // turns {0} into ",osNumber = @osNumber" and adds the parameter, while null or ""
                // leaves {0} empty and the column as it was.
                string sOs = "";
                if (!String.IsNullOrEmpty(osNumber))
                {
                    sOs = ",osNumber = @osNumber";
                    parameters.Add(new MySqlParameter("@osNumber", osNumber));
                }
                // {0} sits after the last assignment, which is why the fragment starts with a
                // comma. Only that fixed fragment is formatted in, and the literal holds no other
                // braces for string.Format to interpret.
                string query = string.Format(@"UPDATE farmlist set
                                                                    farmCode = @farmCode,
                                                                    farmName = @farmName,
                                                                    farmState = @farmState,
                                                                    farmStateShort = @farmStateShort,
                                                                    farmAddress = @farmAddress,
                                                                    farmCode5 = @farmCode5,
                                                                    farmDistrict = @farmDistrict,
                                                                    farmRegion = @farmRegion,
                                                                    lat = @lat,
                                                                    lng = @lng,
                                                                    osipCount = @osipCount,
                                                                    ovCount = @ovCount,
                                                                    koCount = @koCount,
                                                                    horseCount = @horseCount,
                                                                    hydCount = @hydCount,
                                                                    bezCount = @bezCount,
                                                                    objCount = @objCount,
                                                                    earMarkCode = @earMarkCode,
                                                                    hasAnimals = @hasAnimals,
                                                                    animalCount = @animalCount,
                                                                    availableFarmer = @availableFarmer,
                                                                    hdcount = @hdcount,
                                                                    farmStarDateHD = @farmStarDateHD,
                                                                    farmStarDateOS = @farmStarDateOS,
                                                                    farmStarDateOV = @farmStarDateOV,
                                                                    farmStarDateKY = @farmStarDateKY
                                                                    {0}
                                                            where id = @id", sOs);
                // The helper's result is returned as is; 0 also comes from the catch path.
                return dbHelper.ExecuteNonQuery(query, CommandType.Text, parameters.ToArray());
            }
            catch (Exception e)
            {
                LogMessage.Instance.SaveLogMessage("Error", "FarmDAO.updateFarm", e.Message);
            }
            return 0;
        }

        /// <summary>
        /// Returns the id, as a string, of the first row whose farmCode matches. There is no try
        /// block or row check, so an unknown code throws on Rows[0] and the exception reaches the
        /// caller.
        /// </summary>
        public string getFarmIdByCode(string farmCode)
        {
            MySqlParameter parameter = new MySqlParameter();

            List<MySqlParameter> parameters = new List<MySqlParameter>
            {
                new MySqlParameter("@farmCode", farmCode)
            };

            DataSet dataSet = dbHelper.ExecuteQuery("select id from farmlist " + "where farmCode = @farmCode", CommandType.Text, parameters.ToArray());
            string returnString = dataSet.Tables[0].Rows[0][0].ToString();
            return returnString;
        }

        /// <summary>
        /// Loads the first farmlist row with the given farmCode and maps it with FarmaSR.toFarmaSR,
        /// returning null when no row matches; database errors are not caught here.
        /// </summary>
        public static FarmaSR getFarmByCode(string farmCode)
        {
            MySqlParameter parameter = new MySqlParameter();

            List<MySqlParameter> parameters = new List<MySqlParameter>
            {
                new MySqlParameter("@farmCode", farmCode)
            };

            // Only these 19 columns are selected, including the four last-sync timestamps, so
            // toFarmaSR can read no other column from this row.
            DataSet dataSet = dbHelper.ExecuteQuery(@"select id,farmCode,farmName,farmState,farmStateShort,farmAddress,farmCode5,farmDistrict,farmRegion,
                lat,lng,lastsync_at,lastsync_OS_at,lastsync_OV_at,lastsync_KY_at,
                osipCount,ovCount,koCount,hdcount
                from farmlist" + " where farmCode = @farmCode", CommandType.Text, parameters.ToArray());
            // Only the first row is mapped; if several rows share a farmCode, the rest are
            // ignored.
            if (dataSet != null && dataSet.Tables != null && dataSet.Tables.Count > 0 && dataSet.Tables[0].Rows.Count > 0)
            {
                FarmaSR sr = new FarmaSR();
                return sr.toFarmaSR(dataSet.Tables[0].Rows[0]);
            }
            return null;

        }

        /// <summary>
        /// Same as getFarmByCode but keyed on id with an identical column list, so both return
        /// FarmaSR objects filled from the same columns; the two select lists have to be edited
        /// together.
        /// </summary>
        public static FarmaSR getFarmById(int farmId)
        {
            MySqlParameter parameter = new MySqlParameter();

            List<MySqlParameter> parameters = new List<MySqlParameter>
            {
                new MySqlParameter("@id", farmId)
            };

            DataSet dataSet = dbHelper.ExecuteQuery(@"select id,farmCode,farmName,farmState,farmStateShort,farmAddress,farmCode5,farmDistrict,farmRegion,
                lat,lng,lastsync_at,lastsync_OS_at,lastsync_OV_at,lastsync_KY_at,
                osipCount,ovCount,koCount,hdcount
                from farmlist" + " where id = @id", CommandType.Text, parameters.ToArray());
            if (dataSet != null && dataSet.Tables != null && dataSet.Tables.Count > 0 && dataSet.Tables[0].Rows.Count > 0)
            {
                FarmaSR sr = new FarmaSR();
                return sr.toFarmaSR(dataSet.Tables[0].Rows[0]);
            }
            return null;

        }

        /// <summary>
        /// Returns every farmlist row as FarmaSettings, or null when no login database is set, the
        /// table is empty or anything throws; callers receive null rather than an empty list.
        /// </summary>
        public static List<FarmaSettings> getAllFarms()
        {
            try
            {
                // Checked before DbHelper.setConnection, so no query runs without a database name;
                // a whitespace-only name counts as empty.
                if (string.IsNullOrWhiteSpace(AppDataDAO.Instance.loginDB))
                {
                    LogMessage.Instance.SaveLogMessage("Error", "FarmDAO.getAllFarms", "No database selected (AppDataDAO.Instance.loginDB is empty).");
                    return null;
                }
                DbHelper.setConnection();
                List<MySqlParameter> parameters = new List<MySqlParameter>();
                // An empty parameter array is passed because this query has no placeholders.
                DataSet dataSet = dbHelper.ExecuteQuery("select * from farmlist", CommandType.Text, parameters.ToArray());

                if (dataSet != null && dataSet.Tables.Count > 0 && dataSet.Tables[0].Rows.Count > 0)
                {
                    // toFarmy's result is returned as an ObservableCollection by the paging
                    // methods; ToList copies it into a plain List for this return type.
                    return FarmaSettings.toFarmy(dataSet).ToList();
                }
            }
            catch (Exception e)
            {
                LogMessage.Instance.SaveLogMessage("Error", "FarmDAO.getAllFarms", e.Message);

            }
            return null;
        }

        /// <summary>
        /// Counts all farmlist rows. The scalar is unboxed directly to long, which matches MySQL
        /// returning COUNT(*) as a 64-bit integer; there is no try block, so errors reach the
        /// caller.
        /// </summary>
        public long getCount()
        {
            MySqlParameter parameter = new MySqlParameter();

            object count = (dbHelper.ExecuteScalar("SELECT count(*) FROM farmlist", CommandType.Text, parameter));
            return (long)count;
        }

        /// <summary>
        /// Returns osipCount for farmCode, or null when the scalar comes back null or DBNull (a
        /// NULL column). The unboxing cast needs the value to arrive as a boxed int, so it depends
        /// on the column's type.
        /// </summary>
        public static int? getOsipCount(string farmCode)
        {
            List<MySqlParameter> parameters = new List<MySqlParameter>
            {
                new MySqlParameter("@farmCode", farmCode)
            };

            object count = dbHelper.ExecuteScalar("select osipCount from farmlist " + "where farmCode = @farmCode", CommandType.Text, parameters.ToArray());
            if (count == null || count == DBNull.Value)
                return null;

            return (int)count;
        }

        /// <summary>
        /// Reads osMatchCount_at for farmCode by turning the scalar into text and parsing it with
        /// DateTime.TryParse under the current culture. A NULL column arrives as DBNull, whose text
        /// is empty, so parsing fails and null is returned; an unparseable value or any exception
        /// also yields null.
        /// </summary>
        public static DateTime? getFarmOsMatchAt(string farmCode)
        {
            try
            {
                var parameters = new List<MySqlParameter>
                {
                    new MySqlParameter("@farmCode", farmCode)
                };

                const string sql = "SELECT osMatchCount_at FROM farmlist where farmCode = @farmCode";
                object lastMatch = dbHelper.ExecuteScalar(sql, CommandType.Text, parameters.ToArray());
                if (lastMatch == null)
                    return null;

                if (DateTime.TryParse(lastMatch.ToString(), out DateTime parsed))
                    return parsed;
            }
            catch (Exception e)
            {
                LogMessage.Instance.SaveLogMessage("Error", "FarmDAO.getFarmOsMatchAt", e.Message);
            }

            return null;
        }

        /// <summary>
        /// Stamps osMatchCount_at with the database server's now(), not the client clock, on every
        /// row with this farmCode. Returns ExecuteNonQuery's result, or 0 after an exception;
        /// getFarmOsMatchAt reads this column back.
        /// </summary>
        public static int updateFarmOsMatchAt(string farmCode)
        {
            try
            {
                List<MySqlParameter> parameters = new List<MySqlParameter>
                {
                    new MySqlParameter("@farmCode", farmCode)
                };

                string query = "UPDATE farmlist set osMatchCount_at = now() where farmCode = @farmCode";
                return dbHelper.ExecuteNonQuery(query, CommandType.Text, parameters.ToArray());
            }
            catch (Exception e)
            {
                LogMessage.Instance.SaveLogMessage("Error", "FarmDAO.updateFarmOsMatchAt", e.Message);
            }

            return 0;
        }

        /// <summary>
        /// Returns one page of farms ordered by farmCode. MySQL's LIMIT a, b takes the offset first
        /// and the row count second, so offset 40 with pageSize 20 returns the 41st to 60th rows.
        /// The ORDER BY gives successive pages a fixed order.
        /// </summary>
        public ObservableCollection<FarmaSettings> getStrankuFariem(int offset, int pageSize)
        {

            List<MySqlParameter> parameters = new List<MySqlParameter>
                {
                    new MySqlParameter("@offset", offset),
                    new MySqlParameter("@limit", pageSize)
                };

            // There is no try block, so query errors reach the caller.
            DataSet dataSet = dbHelper.ExecuteQuery("SELECT  * FROM farmlist ORDER BY farmCode LIMIT @offset, @limit", CommandType.Text, parameters.ToArray());
            var listTemp = FarmaSettings.toFarmy(dataSet);
            return listTemp;

        }

        /// <summary>
        /// Counts the rows that getStrankuFariemSearch pages through, using the same WHERE text and
        /// parameter so that a page count derived from it matches; a null or empty searchString
        /// counts the whole table.
        /// </summary>
        public long getCountSearched(string searchString)
        {
            MySqlParameter parameter = new MySqlParameter();
            string sWhereSearch = "";
            List<MySqlParameter> parameters = new List<MySqlParameter>();
            if (!string.IsNullOrEmpty(searchString))
            {
                // The search text is wrapped in % so it matches anywhere in farmName or farmCode:
                // "ab" becomes "%ab%". A % or _ inside searchString keeps its LIKE wildcard
                // meaning.
                parameters.Add(new MySqlParameter("@searchString", "%" + searchString + "%"));
                sWhereSearch = " where farmName like @searchString or farmCode like @searchString ";
            }

            // sWhereSearch is either empty or the fixed clause above, so only constant text is
            // formatted into the SQL.
            string query = string.Format("SELECT count(*) FROM farmlist {0}", sWhereSearch);
            object count = (dbHelper.ExecuteScalar(query, CommandType.Text, parameters.ToArray()));
            return (long)count;
        }



        /// <summary>
        /// Search variant of getStrankuFariem with the same LIMIT offset, count paging. It filters
        /// by a substring match on farmName or farmCode when searchString is non-empty and
        /// otherwise pages the whole table.
        /// </summary>
        public ObservableCollection<FarmaSettings> getStrankuFariemSearch(int offset, int pageSize, string searchString)
        {
            string sWhereSearch = "";
            List<MySqlParameter> parameters = new List<MySqlParameter>
                {
                    new MySqlParameter("@offset", offset),
                    new MySqlParameter("@limit", pageSize)
                };

            // The clause is built exactly as in getCountSearched; keeping the two identical keeps
            // counts and pages consistent.
            if (!string.IsNullOrEmpty(searchString))
            {
                parameters.Add(new MySqlParameter("@searchString", "%" + searchString + "%"));
                sWhereSearch = " where farmName like @searchString or farmCode like @searchString ";
            }
            // The WHERE text has to come before ORDER BY and LIMIT, which is why it goes in at
            // {0}; the line break and spaces in the literal are plain whitespace to MySQL.
            DataSet dataSet = dbHelper.ExecuteQuery(string.Format("SELECT * FROM farmlist {0} ORDER BY farmCode \r\n" +
                            "                                                LIMIT @offset, @limit", sWhereSearch), CommandType.Text, parameters.ToArray());

            var listTemp = FarmaSettings.toFarmy(dataSet);
            return listTemp;
        }

        /// <summary>
        /// Sets SHOWFARM on the row with id recordId. Returns true whenever the statement runs
        /// without throwing, even if no row had that id, because count is not inspected; any
        /// exception is logged and yields false.
        /// </summary>
        public bool setShowFarmSwitch(int recordId, bool showFarm)
        {
            try
            {
                List<MySqlParameter> parameters = new List<MySqlParameter>
                {
                    new MySqlParameter("@id", recordId),
                    new MySqlParameter("@SHOWFARM", showFarm)
                };

                string insert_query = "update farmlist set SHOWFARM = @SHOWFARM WHERE id=@id ;";
                long count = dbHelper.ExecuteNonQueryInsert(insert_query, CommandType.Text, parameters.ToArray());
                LogMessage.Instance.SaveLogMessage("Info", "FarmDAO.setShowFarmSwitch record id " + recordId.ToString() + " updated in db", null);
                return true;
            }
            catch (Exception e)
            {
                LogMessage.Instance.SaveLogMessage("Error", "FarmDAO.setShowFarmSwitch record id " + recordId.ToString(), e.Message);
                MySqlParameter parameter = new MySqlParameter();
            }
            return false;
        }

        /// <summary>
        /// Writes lastSync into one of four sync-timestamp columns of the rows with farmCode,
        /// chosen by speciesCode: 1 lastsync_at, 2 lastsync_OS_at, 3 lastsync_OV_at, 4
        /// lastsync_KY_at.
        /// </summary>
        public static bool updateLastSyncDate(string farmCode, DateTime lastSync, int speciesCode)
        {
            try
            {
                // This default means any speciesCode outside 1 to 4, such as 0 or 5, updates
                // lastsync_at just as case 1 does.
                string insert_query = "update farmlist set lastsync_at = @lastsync_at WHERE farmCode=@farmCode ;";
                switch (speciesCode)
                {
                    case 1:
                        insert_query = "update farmlist set lastsync_at = @lastsync_at WHERE farmCode=@farmCode ;";
                        break;
                    case 2:
                        insert_query = "update farmlist set lastsync_OS_at = @lastsync_at WHERE farmCode=@farmCode ;";
                        break;
                    case 3:
                        insert_query = "update farmlist set lastsync_OV_at = @lastsync_at WHERE farmCode=@farmCode ;";
                        break;
                    case 4:
                        insert_query = "update farmlist set lastsync_KY_at = @lastsync_at WHERE farmCode=@farmCode ;";
                        break;
                }

                // Every query variant uses the same @lastsync_at and @farmCode placeholders, so
                // one parameter list serves all cases. Example: speciesCode 3 with farmCode F sets
                // lastsync_OV_at = lastSync where farmCode = F.
                List<MySqlParameter> parameters = new List<MySqlParameter>
                {
                    new MySqlParameter("@farmCode", farmCode),
                    new MySqlParameter("@lastsync_at", lastSync)
                };

                // The helper's returned count does not affect the result; true below means only
                // that nothing threw.
                long count = dbHelper.ExecuteNonQueryInsert(insert_query, CommandType.Text, parameters.ToArray());
                LogMessage.Instance.SaveLogMessage("Info", "FarmDAO.updateLastSyncDate farmCode " + farmCode +" updated in db", null);
                return true;
            }
            catch (Exception e)
            {
                LogMessage.Instance.SaveLogMessage("Error", "FarmDAO.updateLastSyncDate farmCode " + farmCode, e.Message);
                MySqlParameter parameter = new MySqlParameter();
            }
            return false;
        }

        /// <summary>
        /// Deletes every farmlist row with this farmCode. The warning is logged before the delete,
        /// so it is written even if the delete then throws, and that exception is not caught here;
        /// the affected-row count is discarded.
        /// </summary>
        public void deleteFarm(string farmCode)
        {
            LogMessage.Instance.SaveLogMessage("Warning", "Deleting not valid farm", null);
            MySqlParameter parameter = new MySqlParameter();

            List<MySqlParameter> parameters = new List<MySqlParameter>
            {
                new MySqlParameter("@farmCode", farmCode)
            };

            dbHelper.ExecuteNonQuery("delete from farmlist " + "where farmCode = @farmCode", CommandType.Text, parameters.ToArray());
        }
    }
}
