/*
 * Maps the rows of the first table of a DataSet into a List<RegisterStatus> through two static
 * overloads, one for a row and one for the set. StatusId is a direct int cast, so a DBNull or long
 * cell throws. The exception is swallowed, and that entry keeps Id 0 and the values after it
 * unset. SpeciesCode is read last.
 */
using System;
using System.Collections.Generic;
using System.Data;
using winreg.Helpers;
namespace winreg.Model
{
    public class RegisterStatus
    {
        public RegisterStatus() { 
        }
            public int StatusId { get; set; }
        public string StatusCode { get; set; }
        public string StatusName { get; set; }
        public int SpeciesCode { get; set; }

        public static RegisterStatus toRegisterStatus(DataRow dr)
        {
            var category = new RegisterStatus();
            try
            {
                category.StatusId = (int)dr["StatusId"];
                category.StatusCode = Utils.setDbNullToEmpty(dr["StatusCode"]);
                category.StatusName = Utils.setDbNullToEmpty(dr["StatusName"]);
                category.SpeciesCode = Utils.setDbNullToInt(dr["SpeciesCode"]);
            }
            catch (Exception ex)
            {
            }
            return category;
        }

        public static List<RegisterStatus> toRegisterStatus(DataSet ds)
        {
            List<RegisterStatus> category = new List<RegisterStatus>();

            foreach (DataRow dr in ds.Tables[0].Rows)
            {
                category.Add(toRegisterStatus(dr));
            }

            return category;
        }
    }
}
