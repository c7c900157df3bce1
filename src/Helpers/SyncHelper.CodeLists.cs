/*
 * Copies reference lists and per-animal records fetched from remote services into local MySQL
 * tables, and reports app status per login. The table sync methods share one pattern for each
 * fetched item: count the matching rows, delete them if any exist, then insert the item with the
 * same parameters, logging each step. Insert errors are caught and logged, so one bad item does
 * not stop the rest. The public async entry points check the licence or a running flag in
 * AppDataDAO and run the blocking work on the thread pool. They poll it once a second, keep the
 * matching *SyncRunning flag true while it runs, and set it false once it completes.
 */
using ExcelDataReader;
using Microsoft.UI.Dispatching;
using MySql.Data.MySqlClient;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using winreg.Helpers.DAO;
using winreg.Helpers.PlisApiModel;

namespace winreg.Helpers
{
    internal partial class SyncHelper
    {
        /// <summary>
        /// Replaces each blood-race entry of one animal in the bloodraces table by deleting any row
        /// that clashes with it and then inserting it. A null or empty list leaves the table
        /// untouched. Entries are handled in list order, and each one does its own count, delete
        /// and insert.
        /// </summary>
        private void SyncAnimalBloodRace(DbHelper dbHelper, string animalCode, List<ApiModel.FarmAnimalsBloodRace> farmAnimalsBloodRaces, string speciesCode)
        {
            // Declared once outside the loop, so a delete result carries over to later entries. An
            // entry with no existing row is inserted only while this is still null or the last
            // delete removed at least one row.
            int? recordDeleted = null;

            if (farmAnimalsBloodRaces != null && farmAnimalsBloodRaces.Count > 0)
            {
                foreach (ApiModel.FarmAnimalsBloodRace farmAnimalsBloodRace in farmAnimalsBloodRaces)
                {
                    // The same parameter set serves the count, the delete and the insert. The
                    // WHERE clauses and the INSERT must therefore keep using these exact names.
                    List<MySqlParameter> parameters = new List<MySqlParameter>()
                    {
                        new MySqlParameter("@id", farmAnimalsBloodRace.id),
                        new MySqlParameter("@animalCode", animalCode),
                        new MySqlParameter("@blood", farmAnimalsBloodRace.blood),
                        new MySqlParameter("@raceOrder", farmAnimalsBloodRace.raceOrder),
                        new MySqlParameter("@speciesCode", speciesCode),
                        new MySqlParameter("@race", farmAnimalsBloodRace.race)
                    };

                    // Matches a row either by id or by the full natural key (animal, blood, race
                    // order, race, species). A clash on either one counts as an existing row.
                    string scalarOutput = dbHelper.ExecuteScalar(@$"SELECT count(*) 
                                                                from bloodraces where id = @id
                                                                    or (animalCode = @animalCode and blood = @blood 
                                                                    and raceOrder = @raceOrder and race = @race 
                                                                    and speciesCode = @speciesCode)", System.Data.CommandType.Text, parameters.ToArray()).ToString();

                    // ExecuteScalar's result is turned into a string, so this compares against the
                    // text "0". Any other count, including 2 or more, takes the delete path.
                    if (scalarOutput != "0")
                    {
                        LogMessage.Instance.SaveLogMessage("Info", "SyncAnimalBloodRace Blood race found id: " + farmAnimalsBloodRace.id, null);

                        // Uses the same OR condition as the count, so one call can remove several
                        // rows. For example, it removes both the row with this id and a different
                        // row with the same natural key.
                        recordDeleted = dbHelper.ExecuteNonQuery(@$"delete from bloodraces 
                                                            where id = @id 
                                                                    or (animalCode = @animalCode 
                                                                    and blood = @blood 
                                                                    and raceOrder = @raceOrder 
                                                                    and race = @race
                                                                    and speciesCode = @speciesCode)", System.Data.CommandType.Text, parameters.ToArray());

                        LogMessage.Instance.SaveLogMessage("Info", "SyncAnimalBloodRace BloodRaceId " + farmAnimalsBloodRace.id + " Deleted with result: " + recordDeleted, null);
                    }

                    // Inserts when no delete ran for any earlier entry (null) or the latest delete
                    // removed rows. If the latest delete returned 0, the insert is skipped.
                    if (recordDeleted > 0 || recordDeleted == null)
                    {
                        string insertQuery = @$"INSERT INTO bloodraces (
                                                                    id,
                                                                    animalCode,
                                                                    blood,
                                                                    raceOrder,
                                                                    race,
                                                                    speciesCode
                                                                ) VALUES (
                                                                            @id,
                                                                            @animalCode,
                                                                            @blood,
                                                                            @raceOrder,
                                                                            @race,
                                                                            @speciesCode
                                                                            )";
                        // A failed insert is only logged, and the loop goes on with the next
                        // entry.
                        try
                        {
                            long newId = dbHelper.ExecuteNonQueryInsert(insertQuery, System.Data.CommandType.Text, parameters.ToArray());
                            LogMessage.Instance.SaveLogMessage("Info", "SyncAnimalBloodRace BloodRace id " + farmAnimalsBloodRace.id + " inserted to db", null);
                        }
                        catch (Exception ex)
                        {
                            LogMessage.Instance.SaveLogMessage("Error", "SyncAnimalBloodRace Unable to insert Bloodrace: " + farmAnimalsBloodRace.id, ex.Message);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Keeps one cow-attribute row per animal. All rows for the animal code are replaced by the
        /// single entry with the highest id from the list.
        /// </summary>
        private void SyncAnimalCowAttributes(DbHelper dbHelper, string animalCode, List<ApiModel.FarmAnimalsCowAttribute> farmAnimalsCowAttributes)
        {
            int? recordDeleted = null;

            if (farmAnimalsCowAttributes != null && farmAnimalsCowAttributes.Count > 0)
            {
                // Picks the entry with the largest id. For ids 4, 9 and 7 the one with id 9 is
                // stored and the others are ignored.
                var farmAnimalsCowAttribute = farmAnimalsCowAttributes.MaxBy(m => m.id);

                if (farmAnimalsCowAttribute != null)
                {
                    List<MySqlParameter> parameters = new List<MySqlParameter>()
                    {
                        new MySqlParameter("@id", farmAnimalsCowAttribute.id),
                        new MySqlParameter("@animalCode", animalCode),
                        new MySqlParameter("@sucklerCow", farmAnimalsCowAttribute.sucklerCow),
                        new MySqlParameter("@dairyCow", farmAnimalsCowAttribute.dairyCow),
                        new MySqlParameter("@changeDate", farmAnimalsCowAttribute.changeDate)
                    };

                    // Looks only at animalCode. The other parameters are passed but not referenced
                    // by this query or the delete below.
                    string scalarOutput = dbHelper.ExecuteScalar(@$"SELECT count(id) from cowattributes where animalCode = @animalCode", System.Data.CommandType.Text, parameters.ToArray()).ToString();

                    if (scalarOutput != "0")
                    {
                        LogMessage.Instance.SaveLogMessage("Info", "SyncAnimalCowAttributes CowAttribute race found animalCode: " + animalCode, null);

                        // Removes every existing row for the animal, whatever its id, before the
                        // newest entry is inserted.
                        recordDeleted = dbHelper.ExecuteNonQuery(@$"delete from cowattributes where animalCode = @animalCode", System.Data.CommandType.Text, parameters.ToArray());

                        LogMessage.Instance.SaveLogMessage("Info", "cowattributes animalCode " + animalCode + " Deleted with result: " + recordDeleted, null);
                    }

                    // Only one entry is handled here, so this is null when the animal had no rows,
                    // or the delete count otherwise. A delete that removed nothing skips the
                    // insert.
                    if (recordDeleted > 0 || recordDeleted == null)
                    {
                        string insertQuery = @$"INSERT INTO cowattributes (
                                                                    id,
                                                                    animalCode,
                                                                    sucklerCow,
                                                                    dairyCow,
                                                                    changeDate
                                                                ) VALUES (
                                                                            @id,
                                                                            @animalCode,
                                                                            @sucklerCow,
                                                                            @dairyCow,
                                                                            @changeDate    
                                                                            )";
                        try
                        {
                            long newId = dbHelper.ExecuteNonQueryInsert(insertQuery, System.Data.CommandType.Text, parameters.ToArray());
                            LogMessage.Instance.SaveLogMessage("Info", "SyncAnimalCowAttributes id " + farmAnimalsCowAttribute.id + " inserted to db", null);
                        }
                        catch (Exception ex)
                        {
                            LogMessage.Instance.SaveLogMessage("Error", "SyncAnimalCowAttributes Unable to insert CowAttributes: " + farmAnimalsCowAttribute.id, ex.Message);
                        }
                    }
                }
            }
        }



        /// <summary>
        /// Sends one status record per stored login to the PLIS service: the user name, app package
        /// version, stored report counter and current time. If the post succeeds, the counters are
        /// reset to zero. Any exception is logged and not rethrown.
        /// </summary>
        private void SyncAppInfoPlis()
        {
            try
            {
                string crhzLoginsSetting = Utils.getLocalSettingsValue("CrhzLogins");

                if (!String.IsNullOrEmpty(crhzLoginsSetting))
                {
                    // Logins are stored in one setting joined by the "|-|" separator. Each piece
                    // is used as a user name as it stands.
                    string[] plisUsers = crhzLoginsSetting.Split("|-|"); //PLIS username is the same as login 
                    if (plisUsers != null && plisUsers.Length > 0)
                    {
                        PlisApiHelper plisApiHelper = new PlisApiHelper();

                        string version = $"Verzia: {Windows.ApplicationModel.Package.Current.Id.Version.Major}.{Windows.ApplicationModel.Package.Current.Id.Version.Minor}.{Windows.ApplicationModel.Package.Current.Id.Version.Build}.{Windows.ApplicationModel.Package.Current.Id.Version.Revision}";
                        List<PlisAppInfo> plisAppInfos = new List<PlisAppInfo>();

                        foreach (string crhzUsername in plisUsers)
                        {
                            // Stays 0 when the per-user setting is missing or empty. It is also 0
                            // when the text is not a valid integer, because TryParse writes 0 on
                            // failure.
                            int crhzReports = 0; //default 0

                            // The counter for each login is kept under the user name followed by
                            // "CRHZReports". The reset below uses the same key.
                            string crhzLoginKey = crhzUsername + "CRHZReports";

                            string crhzReportsSetting = Utils.getLocalSettingsValue(crhzLoginKey);


                            if (!String.IsNullOrEmpty(crhzReportsSetting))
                            {
                                int.TryParse(crhzReportsSetting, out crhzReports);
                            }

                            PlisAppInfo plisAppInfo = new PlisAppInfo(crhzUsername, version, crhzReports, DateTime.Now);
                            plisAppInfos.Add(plisAppInfo);
                        }

                        if (plisAppInfos != null && plisAppInfos.Count > 0)
                        {
                            // Every login is posted in one call. The counters are reset only when
                            // that call reports success, so after a failure the old counts are
                            // sent again next time.
                            bool result = plisApiHelper.postAppStatus(plisAppInfos);

                            if (result)
                            {
                                foreach (string crhzUsername in plisUsers)
                                {
                                    //reset count
                                    string crhzLoginKey = crhzUsername + "CRHZReports";
                                    // Stored as text "0", which reads back through TryParse as 0
                                    // on the next run.
                                    Utils.AddOrUpdateAppSettings(crhzLoginKey, "0");
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Covers settings access, the version lookup and the post, so a failure here never
                // reaches the caller.
                LogMessage.Instance.SaveLogMessage("Error", "SyncHelper.SyncAppInfoPlis: " + e.ToString(), e.Message);
            }
        }

        /// <summary>
        /// Runs the country sync on the thread pool unless the licence has expired.
        /// countriesSyncRunning stays true while it runs and becomes false when it completes, even
        /// if it failed.
        /// </summary>
        public async Task SyncCRHZCountriesAsync()
        {
            if (!AppDataDAO.Instance.licenceExpired)
            {
                DbHelper dbHelper = new DbHelper();
                ApiHelper apiHelper = new ApiHelper();

                AppDataDAO.Instance.countriesSyncRunning = true;

                // The helpers created above are handed to the background sync. This keeps the
                // blocking API and database calls off the calling thread.
                Task syncTask1 = Task.Run(() => SyncCRHZCountries(dbHelper, apiHelper));


                // IsCompleted is also true for a faulted task, so an exception in the sync ends
                // this loop. The task is never awaited, so that exception does not reach this
                // method.
                while (syncTask1.IsCompleted == false)
                {
                    LogMessage.Instance.SaveLogMessage("Info", "Some SyncCRHZCountries still running...", null);
                    // Set again on each poll. The inner sync sets the flag false just before it
                    // finishes, so the flag can be true again until the next poll sees completion.
                    AppDataDAO.Instance.countriesSyncRunning = true;
                    await Task.Delay(1000);
                }
                LogMessage.Instance.SaveLogMessage("Info", "All SyncCRHZCountries are finished...", null);

                AppDataDAO.Instance.countriesSyncRunning = false;
            }
        }


        /// <summary>
        /// Fetches all countries and replaces each one in the countries table by id. Rows whose ids
        /// are absent from the response are left in place.
        /// </summary>
        private void SyncCRHZCountries(DbHelper dbHelper, ApiHelper apiHelper)
        {
            LogMessage.Instance.SaveLogMessage("Warning", "Sync Countries Started", null);

            AppDataDAO.Instance.countriesSyncRunning = true;

            // Shared across the loop as in the blood-race sync. A delete that returns 0 blocks the
            // inserts of later new ids until a delete removes rows again.
            int? recordDeleted = null;
            ApiModel.Countries crhzCountries = apiHelper.GetAllCountries();

            // An empty or null data list skips the table work, but the flag is still cleared and
            // the end is still logged.
            if (crhzCountries.data != null && crhzCountries.data.Count > 0)
            {
                foreach (ApiModel.CountriesData crhzCountry in crhzCountries.data)
                {
                    List<MySqlParameter> parameters = new List<MySqlParameter>()
                    {
                        new MySqlParameter("@id", crhzCountry.id),
                        new MySqlParameter("@countryCode", crhzCountry.countryCode),
                        new MySqlParameter("@countryName", crhzCountry.countryName),
                        new MySqlParameter("@eu", crhzCountry.eu)
                    };


                    // Existing rows are matched by id only. A changed code or name for the same id
                    // is applied by deleting the row and inserting it again.
                    string scalarOutput = dbHelper.ExecuteScalar(@$"SELECT count(id) from countries where id = @id", System.Data.CommandType.Text, parameters.ToArray()).ToString();

                    if (scalarOutput != "0")
                    {
                        recordDeleted = dbHelper.ExecuteNonQuery(@$"delete from countries where id = @id", System.Data.CommandType.Text, parameters.ToArray());
                    }

                    if (recordDeleted > 0 || recordDeleted == null)
                    {
                        string insertQuery = @$"INSERT INTO countries (
                                                                    id,
                                                                    countryCode,
                                                                    countryName,
                                                                    eu
                                                                ) VALUES (
                                                                            @id,
                                                                            @countryCode,
                                                                            @countryName,
                                                                            @eu
                                                                            )";
                        try
                        {
                            long newId = dbHelper.ExecuteNonQueryInsert(insertQuery, System.Data.CommandType.Text, parameters.ToArray());
                            LogMessage.Instance.SaveLogMessage("Info", "SyncCRHZCountries id " + crhzCountry.id + " inserted to db", null);
                        }
                        catch (Exception ex)
                        {
                            LogMessage.Instance.SaveLogMessage("Error", "SyncCRHZCountries Unable to insert countries: " + crhzCountry.id, ex.Message);
                        }
                    }
                }

            }

            AppDataDAO.Instance.countriesSyncRunning = false;
            LogMessage.Instance.SaveLogMessage("Warning", "Sync Countries Ended", null);
        }

        /// <summary>
        /// Same flow as the country sync, using breedsSyncRunning and the race sync. The flag is
        /// cleared once the background task completes, whether it succeeded or failed.
        /// </summary>
        public async Task SyncCRHZRacesAsync()
        {
            if (!AppDataDAO.Instance.licenceExpired)
            {
                DbHelper dbHelper = new DbHelper();
                ApiHelper apiHelper = new ApiHelper();

                AppDataDAO.Instance.breedsSyncRunning = true;

                Task syncTask1 = Task.Run(() => SyncCRHZRaces(dbHelper, apiHelper));


                while (syncTask1.IsCompleted == false)
                {
                    LogMessage.Instance.SaveLogMessage("Info", "Some SyncCRHZRaces still running...", null);
                    AppDataDAO.Instance.breedsSyncRunning = true;
                    await Task.Delay(1000);
                }
                LogMessage.Instance.SaveLogMessage("Info", "All SyncCRHZRaces are finished...", null);

                AppDataDAO.Instance.breedsSyncRunning = false;
            }
        }

        /// <summary>
        /// Fetches all animal races and replaces each one in animalraces by id. This method does
        /// not touch breedsSyncRunning.
        /// </summary>
        private void SyncCRHZRaces(DbHelper dbHelper, ApiHelper apiHelper)
        {
            LogMessage.Instance.SaveLogMessage("Warning", "Sync Races Started", null);

            // Kept across loop iterations, with the same skip rule as in the other table syncs.
            int? recordDeleted = null;
            ApiModel.AnimalRaces crhzAllAnimalRaces = apiHelper.GetAllAnimalRaces();

            if (crhzAllAnimalRaces.data != null && crhzAllAnimalRaces.data.Count > 0)
            {
                foreach (ApiModel.AnimalRacesData animalRace in crhzAllAnimalRaces.data)
                {
                    List<MySqlParameter> parameters = new List<MySqlParameter>()
                    {
                        new MySqlParameter("@id", animalRace.id),
                        new MySqlParameter("@ageFlag", animalRace.ageFlag),
                        new MySqlParameter("@fullName", animalRace.fullName),
                        new MySqlParameter("@meat", animalRace.meat),
                        new MySqlParameter("@raceCode", animalRace.raceCode),
                        new MySqlParameter("@shortName", animalRace.shortName),
                        new MySqlParameter("@speciesCode", animalRace.speciesCode)
                    };


                    string scalarOutput = dbHelper.ExecuteScalar(@$"SELECT count(id) from animalraces where id = @id", System.Data.CommandType.Text, parameters.ToArray()).ToString();

                    if (scalarOutput != "0")
                    {
                        recordDeleted = dbHelper.ExecuteNonQuery(@$"delete from animalraces where id = @id", System.Data.CommandType.Text, parameters.ToArray());
                    }

                    if (recordDeleted > 0 || recordDeleted == null)
                    {
                        string insertQuery = @$"INSERT INTO animalraces (
                                                                    id,
                                                                    ageFlag,
                                                                    fullName,
                                                                    meat,
                                                                    raceCode,
                                                                    shortName,
                                                                    speciesCode
                                                                ) VALUES (
                                                                        @id,
                                                                        @ageFlag,
                                                                        @fullName,
                                                                        @meat,
                                                                        @raceCode,
                                                                        @shortName,
                                                                        @speciesCode
                                                                            )";
                        try
                        {
                            long newId = dbHelper.ExecuteNonQueryInsert(insertQuery, System.Data.CommandType.Text, parameters.ToArray());
                            LogMessage.Instance.SaveLogMessage("Info", "SyncCRHZRaces id " + animalRace.id + " inserted to db", null);
                        }
                        catch (Exception ex)
                        {
                            LogMessage.Instance.SaveLogMessage("Error", "SyncCRHZRaces Unable to insert animalraces: " + animalRace.id, ex.Message);
                        }
                    }
                }

            }
            LogMessage.Instance.SaveLogMessage("Warning", "Sync Races Ended", null);
        }


        /// <summary>
        /// Fetches message codes for species codes 1, 2 and 3 in turn, then stores each list under
        /// its species. Fetching and storing run one after another on the calling thread.
        /// </summary>
        private void SyncCRHZMessageCodes(DbHelper dbHelper, ApiHelper apiHelper)
        {
            LogMessage.Instance.SaveLogMessage("Warning", "Sync Message Codes Started", null);
            List<int> crhzSpeciesList = new List<int> { 1, 2, 3 };

            ApiModel.MessageCodes crhzMessageCodesHD = apiHelper.GetAllMessageCodes(1); // hovadzi dobytok
            ApiModel.MessageCodes crhzMessageCodesOS = apiHelper.GetAllMessageCodes(2);
            ApiModel.MessageCodes crhzMessageCodesOV = apiHelper.GetAllMessageCodes(3); //ovce

            SyncCRHZMessageCodesPerSpecies(crhzMessageCodesHD, 1, dbHelper);
            SyncCRHZMessageCodesPerSpecies(crhzMessageCodesOS, 2, dbHelper);
            SyncCRHZMessageCodesPerSpecies(crhzMessageCodesOV, 3, dbHelper); //ovce

            LogMessage.Instance.SaveLogMessage("Warning", "Sync Message Codes Ended", null);
        }

        /// <summary>
        /// Stores one species' message codes in messagecodes, replacing rows by id. Each row is
        /// tagged with the numeric species code and its short name.
        /// </summary>
        private void SyncCRHZMessageCodesPerSpecies(ApiModel.MessageCodes crhzMessageCodes, int speciesCode, DbHelper dbHelper)
        {
            string speciesShortName = "";

            // Only codes 1, 2 and 3 map to a short name. Any other code is stored with an empty
            // short name.
            if (speciesCode == 1)
            {
                speciesShortName = "HD";
            }
            else if (speciesCode == 2)
            {
                speciesShortName = "OS";
            }
            else if (speciesCode == 3)
            {
                speciesShortName = "OV";
            }

            if (crhzMessageCodes.data != null && crhzMessageCodes.data.Count > 0)
            {
                // Declared per call but outside the loop. The delete result carries over between
                // codes of the same species but not between species.
                int? recordDeleted = null;

                foreach (ApiModel.MessageCodesData messageCode in crhzMessageCodes.data)
                {
                    List<MySqlParameter> parameters = new List<MySqlParameter>()
                    {
                        new MySqlParameter("@id", messageCode.id),
                        new MySqlParameter("@operationCode", messageCode.operationCode),
                        new MySqlParameter("@operationName", messageCode.operationName),
                        new MySqlParameter("@speciesCode", speciesCode),
                        new MySqlParameter("@speciesShortName", speciesShortName)
                    };


                    string scalarOutput = dbHelper.ExecuteScalar(@$"SELECT count(id) from messagecodes where id = @id", System.Data.CommandType.Text, parameters.ToArray()).ToString();

                    if (scalarOutput != "0")
                    {
                        recordDeleted = dbHelper.ExecuteNonQuery(@$"delete from messagecodes where id = @id", System.Data.CommandType.Text, parameters.ToArray());
                    }

                    if (recordDeleted > 0 || recordDeleted == null)
                    {
                        string insertQuery = @$"INSERT INTO messagecodes (
                                                                    id,
                                                                    operationCode,
                                                                    operationName,
                                                                    speciesCode,
                                                                    speciesShortName

                                                                ) VALUES (
                                                                        @id,
                                                                        @operationCode,
                                                                        @operationName,
                                                                        @speciesCode,
                                                                        @speciesShortName
                                                                            )";
                        try
                        {
                            long newId = dbHelper.ExecuteNonQueryInsert(insertQuery, System.Data.CommandType.Text, parameters.ToArray());
                            LogMessage.Instance.SaveLogMessage("Info", "SyncCRHZMessageCodesPerSpecies id " + messageCode.id + " inserted to db", null);
                        }
                        catch (Exception ex)
                        {
                            LogMessage.Instance.SaveLogMessage("Error", "SyncCRHZMessageCodesPerSpecies Unable to insert messagecodes: " + messageCode.id, ex.Message);
                        }
                    }
                }

            }
        }

        /// <summary>
        /// Fetches farms matching a name and passes them to saveFarmToDb as a new list.
        /// </summary>
        public void SyncFarmWithName(string name, ApiHelper apiHelper)
        {
            List<ApiModel.OtherFarmsDetail> farmsToSave = new List<ApiModel.OtherFarmsDetail>();
            ApiModel.OtherFarms otherFarms = apiHelper.GetAllOtherFarmsByName(name);
            // List.AddRange throws ArgumentNullException when given null. A response without a
            // data list therefore stops the call here.
            farmsToSave.AddRange(otherFarms.data);

            saveFarmToDb(farmsToSave);
        }

        /// <summary>
        /// Same as the name search, but fetches farms by farm code.
        /// </summary>
        public void SyncFarmWithCode(string farmCode, ApiHelper apiHelper)
        {
            ApiModel.OtherFarms otherFarms = apiHelper.GetOtherFarmsByCode(farmCode);
            List<ApiModel.OtherFarmsDetail> farmsToSave = new List<ApiModel.OtherFarmsDetail>();
            farmsToSave.AddRange(otherFarms.data);

            saveFarmToDb(farmsToSave);
        }

        /// <summary>
        /// Starts one background farm sync per character in the list below, unless the licence has
        /// expired. All of them share one ApiHelper and one DbHelper. farmySRSyncRunning is true
        /// until every one of them has completed.
        /// </summary>
        public async Task SyncFarmWithCode()
        {
            if (!AppDataDAO.Instance.licenceExpired)
            {
                AppDataDAO.Instance.farmySRSyncRunning = true;

                ApiHelper apiHelper = new ApiHelper();
                DbHelper dbHelper = new DbHelper();

                LogMessage.Instance.SaveLogMessage("Warning", "Sync SyncCRHZFarmy started", null);

                // Each character is passed to SyncCRHZFarmy as a one-letter string, for example
                // "B" or "7". This gives 22 tasks running at the same time.
                char[] testingChar = { 'B', 'D', 'E', 'K', 'L', 'N', 'O', 'P', 'R', 'S', 'T', 'Z', '1', '2', '3', '4', '5', '6', '7', '8', '9', '0' };

                List<Task> tasks = new List<Task>();

                foreach (char chrr in testingChar)
                {
                    // C# gives each foreach iteration its own loop variable, so each task sees its
                    // own character rather than the last one.
                    tasks.Add(Task.Run(() => SyncCRHZFarmy(dbHelper, apiHelper, chrr.ToString())));
                }

                // Waits for all 22 tasks. Faulted tasks count as completed, and their exceptions
                // are not observed here.
                while (tasks.Any(task => !task.IsCompleted))
                {
                    LogMessage.Instance.SaveLogMessage("Info", "Some SyncCRHZFarmy tasks are still running...", null);
                    AppDataDAO.Instance.farmySRSyncRunning = true;
                    await Task.Delay(1000);
                }

                LogMessage.Instance.SaveLogMessage("Info", "All SyncCRHZFarmy tasks are finished...", null);

                AppDataDAO.Instance.farmySRSyncRunning = false;
            }
        }


        /// <summary>
        /// Starts the two-argument SyncPlisByci on the thread pool unless byciSyncRunning is
        /// already set. This guard stops a second call from starting another run while one is in
        /// progress. Unlike the other entry points, it does not check the licence.
        /// </summary>
        public static async Task SyncPlisByci()
        {
            if (!AppDataDAO.Instance.byciSyncRunning)
            {
                // Set before any work starts, so a call arriving during the run sees it and
                // returns at once.
                AppDataDAO.Instance.byciSyncRunning = true;

                PlisApiHelper apiHelper = new PlisApiHelper();
                DbHelper dbHelper = new DbHelper();

                LogMessage.Instance.SaveLogMessage("Warning", "Sync SyncPlisByci started", null);
                List<System.Threading.Tasks.Task> tasks = new List<Task>();

                // Task.Run with an async lambda returns a task that completes only when the
                // awaited inner sync finishes. Polling it therefore covers the whole run, not just
                // its first synchronous part.
                System.Threading.Tasks.Task syncByciTask = Task.Run(async () => await SyncPlisByci(dbHelper, apiHelper));

                while (syncByciTask.IsCompleted == false)
                {
                    LogMessage.Instance.SaveLogMessage("Info", "Some SyncPlisByci tasks are still running...", null);
                    AppDataDAO.Instance.byciSyncRunning = true;
                    await Task.Delay(1000);
                }

                LogMessage.Instance.SaveLogMessage("Info", "All SyncPlisByci tasks are finished...", null);

                // Cleared once the inner task completes, whether it succeeded or faulted. After
                // that, the next call can start a new run.
                AppDataDAO.Instance.byciSyncRunning = false;
            }

        }
    }
}
