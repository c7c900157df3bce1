/*
 * Maps data rows into GoatBlood objects, each holding CisKod and four float values, PL1 to PL4.
 */
using System.Collections.Generic;
using System.Data;
using winreg.Helpers.DAO;
using winreg.Helpers;

namespace winreg.Model.Goats
{
    public class GoatBlood
    {
        public float PL1 { get; set; }
        public float PL2 { get; set; }
        public float PL3 { get; set; }
        public float PL4 { get; set; }
        public string CisKod { get; set; }

        /// <summary>
        /// Expects the columns CisKod and PL1 to PL4; if any of them is missing, the DataRow
        /// indexer throws.
        /// </summary>
        public static GoatBlood toGoatBlood(DataRow dr)
        {
            GoatBlood goatBlood = new GoatBlood();

            goatBlood.CisKod = Utils.setDbNullToEmpty(dr["CisKod"]);
            goatBlood.PL1 = Utils.setDbNullToFloat(dr["PL1"]);
            goatBlood.PL2 = Utils.setDbNullToFloat(dr["PL2"]);
            goatBlood.PL3 = Utils.setDbNullToFloat(dr["PL3"]);
            goatBlood.PL4 = Utils.setDbNullToFloat(dr["PL4"]);

            return goatBlood;
        }

        /// <summary>
        /// Reads only the first table and makes one object per row, in row order.
        /// </summary>
        public static List<GoatBlood> toGoatBlood(DataSet ds)
        {


            List<GoatBlood> goatBloods = new List<GoatBlood>();

            foreach (DataRow dr in ds.Tables[0].Rows)
            {
                goatBloods.Add(toGoatBlood(dr));

            }

            return goatBloods;
        }
    }
}
