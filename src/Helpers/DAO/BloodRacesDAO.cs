/*
 * Stores and reads an animal's breed composition rows in the bloodraces table. createBloodRace
 * works as an upsert keyed by animal code, race order and species code. It asks existsBloodRaces
 * whether that slot is filled, then either updates it through updateBloodRaces or inserts a new
 * row. getBloodRaces reads the rows back joined with animalraces to add each race's short code.
 * All methods share one static DbHelper and log through LogMessage.
 */
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Linq;
using static winreg.Helpers.ApiModel.FarmerAnimalMovement;

namespace winreg.Helpers.DAO
{
    class BloodRacesDAO
    {

        /// <summary>
        /// Static because every member of the class is static; all calls share this helper.
        /// </summary>
        private static DbHelper dbHelper = new DbHelper();

        /// <summary>
        /// A null bloodRace does nothing. The existence check runs outside the try block, so a
        /// database error there reaches the caller. Insert and update failures are only logged as
        /// errors, and the method then returns normally.
        /// </summary>
        public static void createBloodRace(BloodRace bloodRace, string animalCode)
        {
            if (bloodRace != null)
            {
                // The existence check, the update and the insert all read speciesCode 0 as 1,
                // so a row saved with 0 is found by later checks and updates.
                if (existsBloodRaces(bloodRace, animalCode))
                {
                    // The return skips the insert. The update rewrites blood, id and race of the
                    // row that was found.
                    BloodRacesDAO.updateBloodRaces(bloodRace, animalCode);
                    return;
                }
                try
                {

                    List<MySql.Data.MySqlClient.MySqlParameter> parameterList = new List<MySql.Data.MySqlClient.MySqlParameter>
                    {
                        new MySql.Data.MySqlClient.MySqlParameter("@id", bloodRace.id),
                        new MySql.Data.MySqlClient.MySqlParameter("@animalCode", animalCode),
                        new MySql.Data.MySqlClient.MySqlParameter("@blood", bloodRace.blood),
                        new MySql.Data.MySqlClient.MySqlParameter("@raceOrder", bloodRace.raceOrder),
                        new MySql.Data.MySqlClient.MySqlParameter("@speciesCode", bloodRace.speciesCode == 0 ? 1 : bloodRace.speciesCode),
                        new MySql.Data.MySqlClient.MySqlParameter("@race", bloodRace.race)
                    };

                    // The row id is written from bloodRace.id, so the caller supplies it rather
                    // than the database generating it.
                    string query = @"INSERT INTO bloodraces
                                            (id,
                                            animalCode,
                                            blood,
                                            raceOrder,
                                            race,
                                            speciesCode)
                                        VALUES (@id,
                                            @animalCode,
                                            @blood,
                                            @raceOrder,
                                            @race,
                                            @speciesCode);";

                    var results = dbHelper.ExecuteNonQueryInsert(query, System.Data.CommandType.Text,
                        parameterList.ToArray());

                    LogMessage.Instance.SaveLogMessage("Info", "createBloodRace id " + bloodRace.id.ToString() + " inserted to db", null);
                }
                catch (Exception exp)
                {
                    LogMessage.Instance.SaveLogMessage("Error", "createBloodRace Unable to insert bloodraces: " + bloodRace.id.ToString(), exp.Message);
                }
            }
        }

        /// <summary>
        /// Matches rows on raceOrder, animalCode and the same speciesCode mapping as the check. It
        /// then overwrites blood, race and also id with the incoming values. If several rows share
        /// that key, all of them are updated.
        /// </summary>
        private static void updateBloodRaces(BloodRace bloodRace, string animalCode)
        {
            try
            {

                List<MySql.Data.MySqlClient.MySqlParameter> parameterList = new List<MySql.Data.MySqlClient.MySqlParameter>
                {
                    new MySql.Data.MySqlClient.MySqlParameter("@id", bloodRace.id),
                    new MySql.Data.MySqlClient.MySqlParameter("@animalCode", animalCode),
                    new MySql.Data.MySqlClient.MySqlParameter("@blood", bloodRace.blood),
                    new MySql.Data.MySqlClient.MySqlParameter("@raceOrder", bloodRace.raceOrder),
                    new MySql.Data.MySqlClient.MySqlParameter("@speciesCode", bloodRace.speciesCode == 0 ? 1 : bloodRace.speciesCode),
                    new MySql.Data.MySqlClient.MySqlParameter("@race", bloodRace.race)
                };

                string query = @"update bloodraces set
                                                blood = @blood,
                                                id = @id,
                                                race = @race
                                    WHERE raceOrder=@raceOrder and animalCode = @animalCode and speciesCode = @speciesCode;";

                var results = dbHelper.ExecuteNonQueryInsert(query, System.Data.CommandType.Text,
                    parameterList.ToArray());

                LogMessage.Instance.SaveLogMessage("Info", "bloodraces id " + bloodRace.id.ToString() + " updated in db", null);
            }
            catch (Exception exp)
            {
                LogMessage.Instance.SaveLogMessage("Error", "updateBloodRaces Unable to update bloodraces: " + bloodRace.id.ToString(), exp.Message);
            }
        }

        /// <summary>
        /// Counts rows with the given id for the animal. A null bloodRaceId compares as NULL in
        /// SQL, matches nothing, and yields false.
        /// </summary>
        private static bool existsBloodRaces(int? bloodRaceId, string animalCode)
        {

            List<MySql.Data.MySqlClient.MySqlParameter> parameterList = new List<MySql.Data.MySqlClient.MySqlParameter>
            {
                new MySql.Data.MySqlClient.MySqlParameter("@id", bloodRaceId),
                new MySql.Data.MySqlClient.MySqlParameter("@animalCode", animalCode)
            };


            object count = dbHelper.ExecuteScalar(@"SELECT count(id) 
                                                        from bloodraces 
                                                        where id = @id and animalCode = @animalCode", System.Data.CommandType.Text,
                                                        parameterList.ToArray());
            // ExecuteScalar returns the count as a boxed integer; going through ToString and
            // Int32.Parse accepts it whatever its exact CLR type.
            string strCount = count.ToString();
            if (Int32.Parse(strCount) == 0)
                return false;
            else return true;

        }

        /// <summary>
        /// Reports whether the raceOrder slot for this animal and species is already filled. Any
        /// count above zero, including duplicates, returns true.
        /// </summary>
        private static bool existsBloodRaces(BloodRace bloodRace, string animalCode)
        {

            List<MySql.Data.MySqlClient.MySqlParameter> parameterList = new List<MySql.Data.MySqlClient.MySqlParameter>
            {
                new MySql.Data.MySqlClient.MySqlParameter("@raceOrder", bloodRace.raceOrder),
                new MySql.Data.MySqlClient.MySqlParameter("@speciesCode", bloodRace.speciesCode == 0 ? 1 : bloodRace.speciesCode),
                new MySql.Data.MySqlClient.MySqlParameter("@animalCode", animalCode)
            };

            object count = dbHelper.ExecuteScalar(@"SELECT count(*) 
                                                        from bloodraces 
                                                        where raceOrder = @raceOrder and animalCode = @animalCode and speciesCode = @speciesCode", System.Data.CommandType.Text,
                                                        parameterList.ToArray());
            string strCount = count.ToString();
            if (Int32.Parse(strCount) == 0)
                return false;
            else return true;

        }


        /// <summary>
        /// Returns every bloodraces row of the animal with raceCode added from animalraces. The
        /// inner join drops rows whose race has no animalraces entry with the same fullName and
        /// speciesCode. A row appears once for each matching animalraces entry.
        /// </summary>
        public static List<BloodRace> getBloodRaces(string animalCode)
        {
            List<MySql.Data.MySqlClient.MySqlParameter> parameterList = new List<MySql.Data.MySqlClient.MySqlParameter>
            {
                new MySql.Data.MySqlClient.MySqlParameter("@animalCode", animalCode)
            };

            System.Data.DataSet bloodraces = dbHelper.ExecuteQuery(@"SELECT r.*, a.raceCode from bloodraces r
                                                    join animalraces a on r.race = a.fullName and a.speciesCode = r.speciesCode
                                                where r.animalCode = @animalCode", System.Data.CommandType.Text, parameterList.ToArray());

            List<BloodRace> bloodRaces = BloodRace.toBloodRaces(bloodraces);
            return bloodRaces;
        }

    }
}
