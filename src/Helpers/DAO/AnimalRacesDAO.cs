/*
 * Reads the animalraces reference table of breeds and the sheep_podkrvi table. Most methods build
 * a MySqlParameter array and run one SELECT through the static shared DbHelper. The DataSet then
 * goes to a converter on a fresh AnimalRacesData or AnimalSpecies instance, or to the static
 * SheepBlood and GoatBlood converters. The searches come in three kinds: substring matches built
 * by wrapping the text in %, exact matches that return a single race or code, and comma-separated
 * code lists tested with MySQL FIND_IN_SET to include or exclude races.
 */
using MySql.Data.MySqlClient;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Linq;
using System.Web;
using winreg.Helpers.ApiModel;
using winreg.Model.Goats;
using winreg.Model.Sheeps;

namespace winreg.Helpers.DAO
{
    class AnimalRacesDAO
    {
        private static DbHelper dbHelper = new DbHelper();

        /// <summary>
        /// Resolves the species key by reverse lookup in Utils.SpeciesList. It takes the key of the
        /// first entry whose value equals AppDataDAO.Instance.speciesCode, or the key type's
        /// default when no entry does. The SQL text selects every animalraces row, and the result
        /// is returned as an ObservableCollection.
        /// </summary>
        public static ObservableCollection<AnimalRacesData> getAllAnimalRacesData()
        {
            AnimalRacesData animalRaces = new AnimalRacesData();
            var speciesCode = Utils.SpeciesList.FirstOrDefault(k => k.Value == AppDataDAO.Instance.speciesCode).Key;

            List<MySqlParameter> parameters = new List<MySqlParameter>
            {
                new MySqlParameter("@speciesCode", speciesCode)
            };

            var ds = dbHelper.ExecuteQuery(@"SELECT * FROM animalraces", CommandType.Text, parameters.ToArray());
            var list = animalRaces.toAnimalRacesData(ds);
            return list;
        }

        /// <summary>
        /// Lists each distinct speciescode found in animalraces, converted by toAnimaSpecies.
        /// </summary>
        public ObservableCollection<AnimalSpecies> getAllAnimalSpecies()
        {
            AnimalSpecies animalRaces = new AnimalSpecies();

            MySqlParameter[] parameters = {
                new MySqlParameter()
            };

            var ds = dbHelper.ExecuteQuery("SELECT distinct(speciescode) as speciesCode FROM animalraces", CommandType.Text, parameters);
            var list = animalRaces.toAnimaSpecies(ds);
            return list;
        }

        /// <summary>
        /// Substring search on fullName across all species; for example, mer becomes the pattern
        /// %mer%. Any % or _ in queryText also acts as a LIKE wildcard.
        /// </summary>
        public List<AnimalRacesData> SearchAnimalRacesDataByName(string queryText)
        {
            AnimalRacesData animalRacesData = new AnimalRacesData();
            MySqlParameter[] parameters = {
                new MySqlParameter("@queryText", '%'+queryText+'%')
            };

            var ds = dbHelper.ExecuteQuery("SELECT * FROM animalraces WHERE fullName like @queryText", CommandType.Text, parameters);
            var list = animalRacesData.toAnimalRacesDataToList(ds);
            return list;
        }

        /// <summary>
        /// Substring match on either fullName or raceCode, limited to one species, with a fixed
        /// column list.
        /// </summary>
        public static List<AnimalRacesData> SearchAnimalRacesByNameOrCode(string queryText, string speciesCode)
        {
            AnimalRacesData animalRacesData = new AnimalRacesData();
            MySqlParameter[] parameters = {
                new MySqlParameter("@queryText", '%'+queryText+'%'),
                new MySqlParameter("@speciesCode", speciesCode)
            };

            var ds = dbHelper.ExecuteQuery(@"SELECT id, ageFlag, fullName, meat, raceCode, shortName, speciesCode 
                                                FROM animalraces WHERE speciesCode = @speciesCode and 
                                                    (fullName like @queryText or raceCode like @queryText)", CommandType.Text, parameters);
            var list = animalRacesData.toAnimalRacesDataToList(ds);

            return list;
        }

        /// <summary>
        /// Uses the same %text% pattern but tests it only against raceCode within the species.
        /// </summary>
        public static List<AnimalRacesData> SearchAnimalRacesByCode(string queryText, string speciesCode)
        {
            AnimalRacesData animalRacesData = new AnimalRacesData();
            MySqlParameter[] parameters = {
                new MySqlParameter("@queryText", '%'+queryText+'%'),
                new MySqlParameter("@speciesCode", speciesCode)
            };

            var ds = dbHelper.ExecuteQuery(@"SELECT id, ageFlag, fullName, meat, raceCode, shortName, speciesCode 
                                                FROM animalraces WHERE speciesCode = @speciesCode and raceCode like @queryText", CommandType.Text, parameters);
            var list = animalRacesData.toAnimalRacesDataToList(ds);

            return list;
        }

        /// <summary>
        /// Exact raceCode match within the species. Only the first row is converted, and null is
        /// returned when there is no DataSet, no table or no row.
        /// </summary>
        public static AnimalRacesData SearchAnimalRaceByCode(string queryText, string speciesCode)
        {
            AnimalRacesData animalRacesData = new AnimalRacesData();
            MySqlParameter[] parameters = {
                new MySqlParameter("@queryText", queryText),
                new MySqlParameter("@speciesCode", speciesCode)
            };

            var ds = dbHelper.ExecuteQuery(@"SELECT id, ageFlag, fullName, meat, raceCode, shortName, speciesCode 
                                                FROM animalraces WHERE speciesCode = @speciesCode and raceCode = @queryText", CommandType.Text, parameters);
            if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
            {
                var list = animalRacesData.toAnimalRacesDatas(ds.Tables[0].Rows[0]);

                return list;
            }

            return null;
        }

        /// <summary>
        /// Accepts either a bare race code or the display text raceCode - fullName. For a race with
        /// code AB and name Alpha, both AB and AB - Alpha return AB. ExecuteScalar yields the first
        /// column of the first row; no match, a null or an empty value all give an empty string.
        /// </summary>
        public static string SearchAnimalRaceCodeByNameAndCode(string queryText, string speciesCode)
        {
            AnimalRacesData animalRacesData = new AnimalRacesData();
            MySqlParameter[] parameters = {
                new MySqlParameter("@queryText", queryText),
                new MySqlParameter("@speciesCode", speciesCode)
            };

            var result = dbHelper.ExecuteScalar(@"SELECT raceCode FROM animalraces WHERE speciesCode = @speciesCode and (CONCAT(raceCode, ' - ', fullName) = @queryText or raceCode = @queryText)", CommandType.Text, parameters);

            if (result != null && !string.IsNullOrEmpty(result.ToString()))
            {
                return result.ToString();
            }

            return "";
        }

        /// <summary>
        /// Like SearchAnimalRacesByCode, but drops the races named in excludeRaces. The array is
        /// joined into one comma list, and FIND_IN_SET gives 0 for codes not in it. With
        /// excludeRaces A and B the parameter is A,B, so race B gets position 2 and is filtered
        /// out. An empty array gives an empty list and excludes nothing, and a code containing a
        /// comma splits into several entries.
        /// </summary>
        public static List<AnimalRacesData> SearchAnimalRacesByCodeExclude(string queryText, string speciesCode, string[] excludeRaces)
        {
            AnimalRacesData animalRacesData = new AnimalRacesData();
            MySqlParameter[] parameters = {
                new MySqlParameter("@queryText", '%'+queryText+'%'),
                new MySqlParameter("@speciesCode", speciesCode),
                new MySqlParameter("@excluded", String.Join(",", excludeRaces))
            };

            var ds = dbHelper.ExecuteQuery(@"SELECT id, ageFlag, fullName, meat, raceCode, shortName, speciesCode 
                                                FROM animalraces 
                                                WHERE speciesCode = @speciesCode and 
                                                        raceCode like @queryText
                                                        and FIND_IN_SET(raceCode, (@excluded)) = 0", CommandType.Text, parameters);
            var list = animalRacesData.toAnimalRacesDataToList(ds);

            return list;
        }

        /// <summary>
        /// Every sheep_podkrvi row, mapped by SheepBlood.toSheepBlood.
        /// </summary>
        public static List<SheepBlood> getAllSheepBlood()
        {

            MySqlParameter[] parameters = {
                new MySqlParameter()
            };

            var ds = dbHelper.ExecuteQuery("SELECT * FROM sheep_podkrvi", CommandType.Text, parameters);
            var list = SheepBlood.toSheepBlood(ds);
            return list;
        }

        /// <summary>
        /// Reads the sheep_podkrvi table and maps its rows with GoatBlood.toGoatBlood.
        /// </summary>
        public static List<GoatBlood> getAllGoatBlood()
        {

            MySqlParameter[] parameters = {
                new MySqlParameter()
            };

            var ds = dbHelper.ExecuteQuery("SELECT * FROM sheep_podkrvi", CommandType.Text, parameters);
            var list = GoatBlood.toGoatBlood(ds);
            return list;
        }

        /// <summary>
        /// Exact lookup on CisKod. Returns null when the query yields no DataSet, no table or no
        /// row, and otherwise converts the first row only.
        /// </summary>
        public static SheepBlood getSheepBloodByCode(string code)
        {
            List<MySqlParameter> parameters = new List<MySqlParameter>
            {
                new MySqlParameter("@CisKod", code)
            };

            var ds = dbHelper.ExecuteQuery("SELECT * FROM sheep_podkrvi where CisKod = @CisKod", CommandType.Text, parameters.ToArray());
            if (ds == null || ds.Tables.Count == 0 || ds.Tables[0].Rows.Count == 0)
            {
                return null;
            }
            var result = SheepBlood.toSheepBlood(ds.Tables[0].Rows[0]);

            return result;
        }

        /// <summary>
        /// Keeps only the races whose code appears in raceCodes. The list is joined with commas,
        /// and FIND_IN_SET is nonzero for codes in it. An empty list gives an empty set string, so
        /// no rows come back.
        /// </summary>
        internal static List<AnimalRacesData> SearchAnimalRaceByCodeList(List<string> raceCodes, string speciesCode)
        {
            AnimalRacesData animalRacesData = new AnimalRacesData();
            MySqlParameter[] parameters = {
                new MySqlParameter("@queryText", string.Join(",", raceCodes)),
                new MySqlParameter("@speciesCode", speciesCode)
            };

            var ds = dbHelper.ExecuteQuery(@"SELECT * FROM animalraces WHERE speciesCode = @speciesCode and FIND_IN_SET(raceCode, (@queryText)) != 0", CommandType.Text, parameters);
            return animalRacesData.toAnimalRacesDataToList(ds);
        }
    }
}
