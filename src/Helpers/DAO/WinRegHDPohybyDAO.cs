/*
 * Loads every movement row from the winreghd.pohyby table and adds the farm number and event code
 * from two lookup tables. The result is mapped through WinregHDPohyb.toWinregHDPohyby into a list.
 */
using System.Collections.Generic;
using System.Data;

namespace winreg.Helpers.DAO
{
    class WinRegHDPohybyDAO
    {
        /// <summary>
        /// Instance field, so each DAO object has its own DbHelper.
        /// </summary>
        DbHelper dbHelper = new DbHelper();
        public List<Model.WinregHDPohyb> getAllWinregHDPohyb()
        {
            // This empty object is only used to reach the mapping method.
            Model.WinregHDPohyb udalosti = new Model.WinregHDPohyb();


            // A blank parameter fills the array; the query has no placeholders.
            MySql.Data.MySqlClient.MySqlParameter supportParameter = new MySql.Data.MySqlClient.MySqlParameter();
            // There is no WHERE clause, so rows of all farms are returned. The left joins keep
            // movements whose Farma_ID or Udal_ID has no match, leaving CisFarmy, or Udalost and
            // Typ, null. Udalost is the first two characters of k.Popis, and speciesShortName is
            // the constant 'HD' on every row.
            DataSet ds = dbHelper.ExecuteQuery(@"SELECT 
                                                    f.CisFarmy,
                                                    p.ZVStat,
                                                    p.JCCEHZ,
                                                    LEFT(k.Popis,2) as Udalost,
                                                    p.DatUdal,
                                                    p.POCisFarmy,
                                                    p.MaStat,
                                                    p.Majccehz,
                                                    p.pl1,
                                                    p.pk1,
                                                    p.pl2,
                                                    p.pk2,
                                                    p.pl3,
                                                    p.pk3,
                                                    p.pl4,
                                                    p.pk4,
                                                    p.KodFarby,
                                                    'HD' as speciesShortName,
                                                    k.Typ
                                                FROM winreghd.pohyby p
                                                    left join winreghd.farllic f on p.Farma_ID = f.Farma_ID
                                                    left join winreghd.kodudal k on p.Udal_ID  = k.Udal_ID ", CommandType.Text, new MySql.Data.MySqlClient.MySqlParameter[] { supportParameter });

            var kods = udalosti.toWinregHDPohyby(ds);

            return kods;
        }
    }
}
