/*
 * Holds a paged list of hair colours received as JSON. It also turns DataSet rows into
 * HairColourData objects, either as an observable collection for bound views or as a plain list;
 * both builders share one row mapper.
 */
using Microsoft.UI.Xaml.Controls;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;

namespace winreg.Helpers.ApiModel
{
    class HairColours
    {
        public Object info { get; set; }
        public Object count { get; set; }
        public bool hasNext { get; set; }
        public Object filterValues { get; set; }
        public List<HairColourData> data { get; set; }
    }
    public class HairColourData
    {
        public int id { get; set; }
        public int colorCode { get; set; }
        public string colorName { get; set; }

        /// <summary>
        /// Reads only the first table of the set and creates one object per row, in row order. An
        /// empty table yields an empty collection, and a set with no tables throws. These methods
        /// neither read nor change the instance they are called on.
        /// </summary>
        public ObservableCollection<HairColourData> toHairColourData(DataSet ds)
        {
            ObservableCollection<HairColourData> result = new ObservableCollection<HairColourData>();
            foreach (DataRow dr in ds.Tables[0].Rows)
            {
                result.Add(toHairColourData(dr));
            }
            return result;
        }
        public List<HairColourData> toHairColourDataToList(DataSet ds)
        {
            List<HairColourData> result = new List<HairColourData>();
            foreach (DataRow dr in ds.Tables[0].Rows)
            {
                result.Add(toHairColourData(dr));
            }
            return result;
        }
        /// <summary>
        /// The (Int32) casts unbox directly, so a DBNull value or a column of another numeric type
        /// throws InvalidCastException. Only colorName goes through Utils.setDbNullToEmpty.
        /// </summary>
        public HairColourData toHairColourData(DataRow dr)
        {
            HairColourData n = new HairColourData();
            n.id = (Int32)dr["id"];
            n.colorCode = (Int32)dr["colorCode"];
            n.colorName = Utils.setDbNullToEmpty(dr["colorName"]);
            return n;
        }

        private void SearchBox_QuerySubmitted(AutoSuggestBox sender, AutoSuggestBoxQuerySubmittedEventArgs args)
        {

        }
    }
}
