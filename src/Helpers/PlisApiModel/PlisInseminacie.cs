/*
 * Converts one DataRow into an Insem record. The IDAIN date is the one required value: toInsem
 * returns null when it cannot be parsed, so callers that convert many rows have to skip or handle
 * nulls. Other columns go through the Utils null helpers, and IDAOT is optional.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace winreg.Helpers.PlisApiModel
{
    public class PlisInseminacie
    {
        public List<Insem> data { get; set; }
    }

    public class Insem
    {
        public string   CHOV     { get; set; }
        public string   CISKRAVY { get; set; }
        public DateTime IDAIN    { get; set; }
        public double   IPOIN    { get; set; }
        public double   IPOREIN  { get; set; }
        public string   IKRJA    { get; set; }
        public string   IVYSE    { get; set; }
        public string   IBLIN    { get; set; }
        public int      IBREG    { get; set; }
        public string   ITECH    { get; set; }
        public string   ITCHL    { get; set; }
        public double   ICEUK    { get; set; }
        public double   ICEDA    { get; set; }
        public double   ICVYS    { get; set; }
        public DateTime? IDAOT    { get; set; }
        public string   ISPOT    { get; set; }
        public string   ICIDO    { get; set; }
        public string   ISTR     { get; set; }
        public int      PORLAK   { get; set; }


        /// <summary>
        /// Returns null rather than throwing when IDAIN is missing or unreadable. A database null
        /// becomes an empty string through ToString and fails the parse the same way.
        /// DateTime.TryParse uses the current culture, so the accepted text format follows the
        /// machine's settings.
        /// </summary>
        internal static Insem toInsem(DataRow dataRow)
        {
            DateTime dtain = DateTime.Now;
            if (!DateTime.TryParse(dataRow["IDAIN"].ToString(), out dtain))
            {
                return null;
            }

            Insem insem = new Insem();
            insem.CISKRAVY = Utils.setDbNullToEmpty(dataRow["CISKRAVY"]);
            insem.IDAIN = dtain;
            insem.IPOIN = Utils.setDbNullToDouble(dataRow["IPOIN"]);
            insem.IPOREIN = Utils.setDbNullToDouble(dataRow["IPOREIN"]);
            insem.IKRJA = Utils.setDbNullToEmpty(dataRow["IKRJA"]);
            insem.IVYSE = Utils.setDbNullToEmpty(dataRow["IVYSE"]);
            insem.IBLIN = Utils.setDbNullToEmpty(dataRow["IBLIN"]);
            insem.IBREG = Utils.setDbNullToInt(dataRow["IBREG"]);
            insem.ITECH = Utils.setDbNullToEmpty(dataRow["ITECH"]);
            insem.ICEUK = Utils.setDbNullToDouble(dataRow["ICEUK"]);
            insem.ICEDA = Utils.setDbNullToDouble(dataRow["ICEDA"]);
            insem.ICVYS = Utils.setDbNullToDouble(dataRow["ICVYS"]);

            // datum ochoreni moze byt null
            DateTime? ccheckDate = null;
            // The column check lets rows from tables without IDAOT still convert. A missing
            // column, a null or unparseable text all leave IDAOT null, never DateTime.Now.
            if (dataRow.Table.Columns.Contains("IDAOT"))
            {
                DateTime checkDate = DateTime.Now;
                if (DateTime.TryParse(dataRow["IDAOT"].ToString(), out checkDate))
                {
                    ccheckDate = checkDate;
                }
            }
            insem.IDAOT = ccheckDate;
            insem.PORLAK = Utils.setDbNullToInt(dataRow["PORLAK"]);

            return insem;
        }
    }
}
