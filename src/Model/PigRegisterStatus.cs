/*
 * Maps the rows of the first table of a DataSet into a List<PigRegisterStatus> through two static
 * overloads, one for a row and one for the set. StatusId is a direct int cast, so a DBNull or long
 * cell throws. The exception is swallowed, and that entry keeps Id 0 with a null code and name.
 */
using System;
using System.Collections.Generic;
using System.Data;
using winreg.Helpers;
namespace winreg.Model
{
    public class PigRegisterStatus
    {
        public PigRegisterStatus() { 
        }
            public int StatusId { get; set; }
        public string StatusCode { get; set; }
        public string StatusName { get; set; }

        public static PigRegisterStatus toPigRegisterStatus(DataRow dr)
        {
            var category = new PigRegisterStatus();
            try
            {
                category.StatusId = (int)dr["StatusId"];
                category.StatusCode = Utils.setDbNullToEmpty(dr["StatusCode"]);
                category.StatusName = Utils.setDbNullToEmpty(dr["StatusName"]);
            }
            catch (Exception ex)
            {
            }
            return category;
        }

        public static List<PigRegisterStatus> toPigRegisterStatus(DataSet ds)
        {
            List<PigRegisterStatus> category = new List<PigRegisterStatus>();

            foreach (DataRow dr in ds.Tables[0].Rows)
            {
                category.Add(toPigRegisterStatus(dr));
            }

            return category;
        }
    }
}
