/*
 * Records, for one farm, which of the four species codes are enabled, along with creation and
 * update stamps. toEnabledAnimals maps a single row, and toEnabledAnimalsList applies it to every
 * row of a DataSet's first table. The species flags, dates and user names pass through Utils
 * helpers, while farmid is unboxed directly.
 */
using System;
using System.Collections.Generic;
using System.Data;
using winreg.Helpers;

namespace winreg.Model
{
    public class EnabledAnimals
    {
        public int farmid { get; set; }
        public bool HD { get; set; }
        public bool OS { get; set; }
        public bool OV { get; set; }
        public bool KY { get; set; }
        public DateTime created_at { get; set; }
        public DateTime updated_at { get; set; }
        public string created_by { get; set; }
        public string updated_by { get; set; }


        public static EnabledAnimals toEnabledAnimals(DataRow dr)
        {
            EnabledAnimals item = new EnabledAnimals();
            // The direct unboxing cast throws InvalidCastException if the column holds a database
            // null or any type other than int, such as a long.
            item.farmid = (int)dr["farmid"];
            item.HD = Utils.setDbNullToBool(dr["hd"]);
            item.OS = Utils.setDbNullToBool(dr["os"]);
            item.OV = Utils.setDbNullToBool(dr["ov"]);
            item.KY = Utils.setDbNullToBool(dr["ky"]);
            item.created_at = Utils.setDbNullToDateTime(dr["created_at"], "");
            item.updated_at = Utils.setDbNullToDateTime(dr["updated_at"], "");
            item.created_by = Utils.setDbNullToEmpty(dr["created_by"]);
            item.updated_by = Utils.setDbNullToEmpty(dr["updated_by"]);
            return item;
        }

        /// <summary>
        /// Returns an empty list for a null DataSet, for one with no tables, or for an empty first
        /// table. Only the first table is read.
        /// </summary>
        public static List<EnabledAnimals> toEnabledAnimalsList(DataSet ds)
        {
            List<EnabledAnimals> obList = new List<EnabledAnimals>();

            if (ds != null && ds.Tables.Count > 0)
            {
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    obList.Add(toEnabledAnimals(dr));
                }
            }

            return obList;
        }
    }
}
