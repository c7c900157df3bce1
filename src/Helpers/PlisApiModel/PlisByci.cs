/*
 * Turns the rows of a DataSet into Byk records. toByci walks the rows of the first table only and
 * calls toByk for each one, so the result keeps row order. PlisByci itself just wraps a data list
 * of the same records.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;

namespace winreg.Helpers.PlisApiModel
{
    public class PlisByci
    {
        public List<Byk> data { get; set; }
    }

    public class Byk
    {
        public string   LIN         { get; set; }
        public int      REG         { get; set; }
        public string   USCISLO     { get; set; }
        public string   MENO        { get; set; }
        public DateTime DATNAR      { get; set; }
        public string   PL1         { get; set; }
        public double   KR1         { get; set; }
        public string   PL2         { get; set; }
        public double   KR2         { get; set; }
        public string   PL3         { get; set; }
        public double   KR3         { get; set; }
        public string   PL4         { get; set; }
        public double   KR4         { get; set; }
        public DateTime DATREG      { get; set; }
        public ulong     GENOM_BYK   { get; set; }


        /// <summary>
        /// Builds a fresh Byk and never touches the instance it is called on, so any Byk, even an
        /// empty one, can serve as the converter. Each column must exist under the property's own
        /// name, or the DataRow indexer throws ArgumentException. Database nulls go through the
        /// Utils helpers.
        /// </summary>
        public Byk toByk(DataRow dr)
        {
            Byk byk = new Byk();

            byk.LIN = Utils.setDbNullToEmpty(dr["LIN"]);
            byk.REG = Utils.setDbNullToInt(dr["REG"]);
            byk.USCISLO = Utils.setDbNullToEmpty(dr["USCISLO"]);
            byk.MENO = Utils.setDbNullToEmpty(dr["MENO"]);
            byk.DATNAR = Utils.setDbNullToDateTime(dr["DATNAR"], "yyyy-MM-dd HH:mm:ss");
            byk.PL1 = Utils.setDbNullToEmpty(dr["PL1"]);
            byk.KR1 = Utils.setDbNullToDouble(dr["KR1"]);
            byk.PL2 = Utils.setDbNullToEmpty(dr["PL2"]);
            byk.KR2 = Utils.setDbNullToDouble(dr["KR2"]);
            byk.PL3 = Utils.setDbNullToEmpty(dr["PL3"]);
            byk.KR3 = Utils.setDbNullToDouble(dr["KR3"]);
            byk.PL4 = Utils.setDbNullToEmpty(dr["PL4"]);
            byk.KR4 = Utils.setDbNullToDouble(dr["KR4"]);
            byk.DATREG = Utils.setDbNullToDateTime(dr["DATREG"], "yyyy-MM-dd HH:mm:ss");
            // The signed 64-bit value is cast to ulong, and in an unchecked context a negative
            // value such as -1 wraps to 18446744073709551615.
            byk.GENOM_BYK = (ulong) Utils.setDbNullToInt64(dr["GENOM_BYK"]);

            return byk;
        }

        public ObservableCollection<Byk> toByci(DataSet ds)
        {
            ObservableCollection<Byk> result = new ObservableCollection<Byk>();

            // Only the first table is read, and a set with no tables makes this indexer throw.
            DataTable dt = ds.Tables[0];
            foreach (DataRow dr in dt.Rows)
            {
                result.Add(toByk(dr));
            }
            return result;            
        }
    }
}
