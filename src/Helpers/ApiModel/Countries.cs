/*
 * Holds country records and creates them from database rows. Both DataSet methods walk every row
 * of the first table and pass each row to the DataRow overload of toCountriesData; one returns an
 * ObservableCollection and the other a List. Countries wraps such a list with paging values.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using winreg.Helpers;
using winreg.Helpers.DAO;

namespace winreg.Helpers.ApiModel
{
    class Countries 
    {
        public object info { get; set; }
        public object count { get; set; }
        public bool hasNext { get; set; }
        public object filterValues { get; set; }
        public List<CountriesData> data { get; set; }
    }

    public class CountriesData
    {
        public int id { get; set; }
        public string countryCode { get; set; }
        public string countryName { get; set; }
        public bool eu { get; set; }


        public ObservableCollection<CountriesData> toCountriesData(DataSet ds)
        {
            ObservableCollection<CountriesData> retVal = new ObservableCollection<CountriesData>();
            foreach (DataRow dr in ds.Tables[0].Rows)
            {
                retVal.Add(toCountriesData(dr));
            }

            return retVal;
        }

        public List<CountriesData> toCountriesDataToList(DataSet ds)
        {
            List<CountriesData> retVal = new List<CountriesData>();
            foreach (DataRow dr in ds.Tables[0].Rows)
            {
                retVal.Add(toCountriesData(dr));
            }

            return retVal;
        }


        public CountriesData toCountriesData(DataRow dr)
        {
            CountriesData r = new CountriesData();
            r.id = (int)dr["id"];
            r.countryName = Utils.setDbNullToEmpty(dr["countryName"]);
            r.countryCode = Utils.setDbNullToEmpty(dr["countryCode"]);
            // The eu column is read as a number and turned into a flag. Any nonzero value, such as
            // 1, gives true and 0 gives false; text that is not a number throws FormatException.
            r.eu = Convert.ToBoolean(Convert.ToInt16(dr["eu"]));
 
            return r;
        }
    }
}
