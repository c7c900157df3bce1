/*
 * Reads hair colour rows from the color table, either all of them or those whose name contains a
 * search text. A throwaway HairColourData instance converts the DataSet into an
 * ObservableCollection or a List.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Linq;
using MySql.Data.MySqlClient;
using winreg.Helpers.ApiModel;
using winreg.Helpers.DAO;

namespace winreg.Helpers.DAO
{
    class HairColourDAO
    {
        private DbHelper dbHelper = new DbHelper();

        public ObservableCollection<HairColourData> getAllHairColourData()
        {
            HairColourData hairColourData = new HairColourData();

            MySqlParameter parameters = new MySqlParameter();
            
            // The query has no placeholders, so the SQL never refers to the blank parameter passed
            // here.
            DataSet dt = dbHelper.ExecuteQuery(@"SELECT * FROM color", CommandType.Text, parameters);

            ObservableCollection<HairColourData> hairColourDataa = hairColourData.toHairColourData(dt);
            return hairColourDataa;
        }

        public List<HairColourData> searchHairColourDataByName(string queryText)
        {
            HairColourData hairColourData = new HairColourData();

            MySqlParameter parameters = new MySqlParameter();
            // The search text is wrapped in % wildcards for a substring match, so "bro" becomes
            // "%bro%". Any % or _ the user types also acts as a wildcard.
            List<MySqlParameter> parameterList = new List<MySqlParameter>()
            {
            new("@queryText", $"%{queryText}%"),
            };
            DataSet dt = dbHelper.ExecuteQuery(@"SELECT * FROM color WHERE colorName like @queryText", CommandType.Text, parameterList.ToArray());

            List<HairColourData> hairColourDataa = hairColourData.toHairColourDataToList(dt);
            return hairColourDataa;
        }
    }
}
