/*
 * Reads rows of the breedregion table through this instance's own DbHelper. It can return every
 * row or only rows whose name contains a search text. Each method hands the raw DataSet to a
 * throwaway BreedRegionData, which converts it to the model objects returned.
 */
using MySql.Data.MySqlClient;
using System.Collections.Generic;
using System.Linq;
using winreg.Helpers.ApiModel;

namespace winreg.Helpers.DAO
{
    class BreedRegionsDAO
    {
        DbHelper dbHelper = new DbHelper();

        /// <summary>
        /// Returns the whole table as an ObservableCollection, which a bound view can observe.
        /// </summary>
        public System.Collections.ObjectModel.ObservableCollection<BreedRegionData> getAllBreedRegionsData()
        {
            BreedRegionData breedRegionData = new BreedRegionData();
            MySqlParameter mySqlParameter = new MySqlParameter();
            System.Data.DataSet data = dbHelper.ExecuteQuery("SELECT * FROM breedregion", System.Data.CommandType.Text, mySqlParameter);

            var listData = breedRegionData.toBreedRegionData(data);
            return listData;
        }

        public System.Collections.Generic.List<BreedRegionData> searchBreedRegionDataByName(string queryText)
        {
            BreedRegionData breedRegionData = new BreedRegionData();
            MySqlParameter mySqlParameter = new MySqlParameter();
            List<MySqlParameter> parameters = new List<MySqlParameter>
            {
                new MySqlParameter("@queryText", "%"+queryText+"%")
            };
            // The text is wrapped in % wildcards, so LIKE matches it anywhere in the name. For
            // example, "ab" is sent as "%ab%". A null text becomes "%%", which matches every
            // non-null name.
            System.Data.DataSet data = dbHelper.ExecuteQuery("SELECT * FROM breedregion WHERE name like @queryText", System.Data.CommandType.Text, parameters.ToArray());

            // The search uses the List conversion, not the ObservableCollection one used for the
            // full table.
            var listData = breedRegionData.toBreedRegionDataToList(data);
            return listData;
        }
    }
}
