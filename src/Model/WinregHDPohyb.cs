/*
 * Maps rows whose column names differ from the property names into WinregHDPohyb objects. For
 * example, JCCEHZ goes to CisZviera, DatUdal to Datum, and pl1/pk1 to Plemeno_1/Krv_1.
 * toWinregHDPohyby returns an empty list for an empty first table and otherwise calls
 * toWinregHDPohyb once per row, in order. Unlike the other mappers in this document, nothing is
 * caught. A missing column or a bad DatUdal propagates to the caller, and no list is returned.
 */
using System;
using System.Collections.Generic;
using System.Data;
using winreg.Helpers;
namespace winreg.Model
{
    public class WinregHDPohyb
    {
        public WinregHDPohyb() {
        }

        public string CisFarmy { get; set; }
        public string StatZviera { get; set; }
        public string CisZviera { get; set; }
        public string Udalost { get; set; }
        public DateTime Datum { get; set; }
        public string POCisFarmy { get; set; }
        public string StatMatky { get; set; }
        public string CisloMatky { get; set; }
        public string Plemeno_1 { get; set; }
        public string Krv_1 { get; set; }
        public string Plemeno_2 { get; set; }
        public string Krv_2 { get; set; }
        public string Plemeno_3 { get; set; }
        public string Krv_3 { get; set; }
        public string Plemeno_4 { get; set; }
        public string Krv_4 { get; set; }
        public string pohlavie { get; set; }
        public string farba { get; set; }
        public string Typ { get; set; }

        public WinregHDPohyb toWinregHDPohyb(DataRow dr)
        {
            WinregHDPohyb hd = new WinregHDPohyb();
            hd.CisFarmy = Utils.setDbNullToEmpty(dr["CisFarmy"]);
            hd.StatZviera = Utils.setDbNullToEmpty(dr["ZVStat"]);
            hd.CisZviera = Utils.setDbNullToEmpty(dr["JCCEHZ"]);
            hd.Udalost = Utils.setDbNullToEmpty(dr["Udalost"]);
            // Direct cast, so DatUdal must be present and hold a DateTime; a DBNull cell throws
            // InvalidCastException.
            hd.Datum = (DateTime)dr["DatUdal"];
            hd.POCisFarmy = Utils.setDbNullToEmpty(dr["POCisFarmy"]);
            hd.StatMatky = Utils.setDbNullToEmpty(dr["MaStat"]);
            hd.CisloMatky = Utils.setDbNullToEmpty(dr["Majccehz"]);
            hd.Plemeno_1 = Utils.setDbNullToEmpty(dr["pl1"]);
            hd.Krv_1 = Utils.setDbNullToEmpty(dr["pk1"]);
            hd.Plemeno_2 = Utils.setDbNullToEmpty(dr["pl2"]);
            hd.Krv_2 = Utils.setDbNullToEmpty(dr["pk2"]);
            hd.Plemeno_3 = Utils.setDbNullToEmpty(dr["pl3"]);
            hd.Krv_3 = Utils.setDbNullToEmpty(dr["pk3"]);
            hd.Plemeno_4 = Utils.setDbNullToEmpty(dr["pl4"]);
            hd.Krv_4 = Utils.setDbNullToEmpty(dr["pk4"]);
            // farba is filled from the column KodFarby.
            hd.farba = Utils.setDbNullToEmpty(dr["KodFarby"]);
            hd.Typ = Utils.setDbNullToEmpty(dr["Typ"]);
            return hd;
        }

        public List<WinregHDPohyb> toWinregHDPohyby(DataSet ds)
        {
            List<WinregHDPohyb> hdlist = new List<WinregHDPohyb>();
            // The count check only skips an empty loop; a DataSet with no tables still throws on
            // Tables[0].
            if (ds.Tables[0].Rows.Count > 0)
            {
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    WinregHDPohyb hd = new WinregHDPohyb();
                    hd = toWinregHDPohyb(dr);
                    hdlist.Add(hd);
                }
            }
            return hdlist;
        }

    }

}
