/*
 * Holds breed region records and creates them from database rows. The two DataSet methods differ
 * only in returning an ObservableCollection or a List. Both walk every row of the first table and
 * pass each row to the DataRow overload of toBreedRegionData, which copies id, code and name.
 * BreedRegions is a wrapper that carries such a list with paging values.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using winreg.Helpers;
using winreg.Helpers.DAO;

namespace winreg.Helpers.ApiModel
{
    class BreedRegions 
    {
        public object info { get; set; }
        public object count { get; set; }
        public bool hasNext { get; set; }
        public object filterValues { get; set; }
        public List<BreedRegionData> data { get; set; }
    }

    public class BreedRegionData
    {
        public int id { get; set; }
        public string code { get; set; }
        public string name { get; set; }


        public ObservableCollection<BreedRegionData> toBreedRegionData(DataSet ds)
        {
            ObservableCollection<BreedRegionData> retVal = new ObservableCollection<BreedRegionData>();
            foreach (DataRow dr in ds.Tables[0].Rows)
            {
                // This calls the DataRow overload, which the compiler picks by argument type; it
                // is not a recursive call into this method.
                retVal.Add(toBreedRegionData(dr));
            }

            return retVal;
        }

        public List<BreedRegionData> toBreedRegionDataToList(DataSet ds)
        {
            List<BreedRegionData> retVal = new List<BreedRegionData>();
            foreach (DataRow dr in ds.Tables[0].Rows)
            {
                retVal.Add(toBreedRegionData(dr));
            }

            return retVal;
        }


        public BreedRegionData toBreedRegionData(DataRow dr)
        {
            BreedRegionData r = new BreedRegionData();
            // id is unboxed directly, so the column must hold an Int32 value or the cast throws.
            r.id = (int)dr["id"];
            r.code = Utils.setDbNullToEmpty(dr["code"]);
            r.name = Utils.setDbNullToEmpty(dr["name"]);
            return r;
        }

        private void SearchBox_QuerySubmitted(Microsoft.UI.Xaml.Controls.AutoSuggestBox sender, Microsoft.UI.Xaml.Controls.AutoSuggestBoxQuerySubmittedEventArgs args)
        {

        }
    }
}
