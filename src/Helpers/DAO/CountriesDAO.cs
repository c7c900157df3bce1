/*
 * Looks up countries in the countries table and maps country numbers to short codes via
 * countriesCodes. Most lookups use the static DbHelper, while the autosuggest and number lookups
 * create their own. The class also serves as an IAutosuggestPopulate, feeding text suggestions
 * built as "code - name".
 */
using System.Data;
using MySql.Data.MySqlClient;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using winreg.Helpers.ApiModel;
using winreg.Model.Interface;

namespace winreg.Helpers.DAO
{
    public class CountriesDAO : IAutosuggestPopulate
    {
        /// <summary>
        /// Shared by the static methods and SearchCountriesDataByName.
        /// </summary>
        private static DbHelper dbHelper = new DbHelper();

        public static System.Collections.ObjectModel.ObservableCollection<CountriesData> getAllCountriesData()
        {
            CountriesData CountriesData = new CountriesData();
            MySqlParameter mySqlParameter = new MySqlParameter();
            // Returns every country, unfiltered.
            System.Data.DataSet data = dbHelper.ExecuteQuery("SELECT * FROM countries", System.Data.CommandType.Text, mySqlParameter);

            var listData = CountriesData.toCountriesData(data);
            return listData;
        }

        public ObservableCollection<CountriesData> SearchCountriesDataByName(string queryText)
        {
            CountriesData CountriesData = new CountriesData();


            List<MySqlParameter> parameters = new List<MySqlParameter>
            {
                 new MySqlParameter("@queryText", "%"+queryText+"%")
            };
            // The name is matched as a substring; "ia" is sent as "%ia%".
            System.Data.DataSet data = dbHelper.ExecuteQuery("SELECT * FROM countries WHERE countryName like @queryText", System.Data.CommandType.Text, parameters.ToArray());

            var listData = CountriesData.toCountriesData(data);
            return listData;
        }

        /// <summary>
        /// Exact match on countryCode. Returns null when nothing matches, and the first country
        /// when several do.
        /// </summary>
        public static CountriesData SearchCountryByCode(string queryText)
        {
            CountriesData CountriesData = new CountriesData();


            List<MySqlParameter> parameters = new List<MySqlParameter>
            {
                 new MySqlParameter("@queryText", queryText)
            };
            System.Data.DataSet data = dbHelper.ExecuteQuery("SELECT * FROM countries WHERE countryCode = @queryText", System.Data.CommandType.Text, parameters.ToArray());
            // Every level of the result is checked before indexing, so an empty or missing result
            // yields null rather than an exception.
            if (data == null || data.Tables == null || data.Tables.Count == 0 || data.Tables[0].Rows == null || data.Tables[0].Rows.Count == 0)
            {
                return null;
            }
            var listData = CountriesData.toCountriesData(data);
            return listData[0];
        }

        public List<string> AutosuggestData(string value, string condition)
        {
            List<MySqlParameter> parameters = new List<MySqlParameter>
            {
                 new MySqlParameter("@countryName", "%" + value + "%")
            };

            List<string> result = new List<string>();
            // A local helper is created here and used instead of the static field.
            DbHelper dbHelper = new DbHelper();

            // The text may match either the code or the name. Rows coded SK are always left out.
            // Each suggestion is formatted as the code, " - ", then the name, so a row with code
            // AT becomes "AT - " followed by its name.
            var data = dbHelper.ExecuteQuery(@"select concat(countryCode, ' - ', countryName) as countryName, countryCode 
                                                            from countries where countryCode != 'SK' and (countryCode like @countryName or countryName like @countryName)"
                , System.Data.CommandType.Text, parameters.ToArray());

            // Only the formatted column is returned, and no match gives an empty list.
            if (data != null && data.Tables.Count > 0 && data.Tables[0].Rows.Count > 0)
                return data.Tables[0].Rows.OfType<System.Data.DataRow>()
                    .Select(dr => dr.Field<string>("countryName"))
                    .ToList();
            return new List<string>();
        }

        /// <summary>
        /// Returns the KODKRAJINYKRATKY value from the row whose CISLOKRAJINY equals the number, or
        /// null when no row is found.
        /// </summary>
        public string? getCountriesCodeByCountryNr(string countryNr)
        {
            List<MySqlParameter> parameters = new List<MySqlParameter>
            {
                 new MySqlParameter("@countryNr", countryNr)
            };

            DbHelper dbHelper = new DbHelper();

            var data = dbHelper.ExecuteScalar(@"select KODKRAJINYKRATKY 
                                                 from countriesCodes where CISLOKRAJINY = @countryNr"
                , System.Data.CommandType.Text, parameters.ToArray());

            if (data != null)
            {
               
                return data.ToString();
            }
            return null;
        }

    }
}
