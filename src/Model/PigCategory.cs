/*
 * Maps the rows of the first table of a DataSet into a List<PigCategory> through two static
 * toPigCategory overloads, one for a row and one for the set. CategoryId is a direct int cast, so
 * a DBNull or long cell throws. The exception is swallowed, and that entry keeps Id 0 with a null
 * code and name.
 */
using System;
using System.Collections.Generic;
using System.Data;
using winreg.Helpers;
namespace winreg.Model
{
    public class PigCategory
    {
        public PigCategory() { 
        }
            public int CategoryId { get; set; }
        public string CategoryCode { get; set; }
        public string CategoryName { get; set; }

        public static PigCategory toPigCategory(DataRow dr)
        {
            var category = new PigCategory();
            try
            {
                category.CategoryId = (int)dr["CategoryId"];
                category.CategoryCode = Utils.setDbNullToEmpty(dr["CategoryCode"]);
                category.CategoryName = Utils.setDbNullToEmpty(dr["CategoryName"]);
            }
            catch (Exception ex)
            {
            }
            return category;
        }

        public static List<PigCategory> toPigCategory(DataSet ds)
        {
            List<PigCategory> category = new List<PigCategory>();
            
            foreach (DataRow dr in ds.Tables[0].Rows)
            {
                category.Add(toPigCategory(dr));
            }

            return category;
        }
    }
}
