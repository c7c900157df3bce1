/*
 * Maps table rows to FarmaSR objects and collects them in an ObservableCollection. toFarmySR walks
 * the rows of the first table of a DataSet in order and calls toFarmaSR once for each row.
 * toFarmaSR needs the id, code, name, state, address, district, region, lat and lng columns. The
 * four sync timestamps, osNumber and the four counts are read only when their column exists;
 * otherwise they become null, an empty string or 0. Both mappers build new objects and leave the
 * instance they are called on untouched.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Data;
using winreg.Helpers;

namespace winreg.Model
{
    public class FarmaSR
    {
        public int id { get; set; }
        public string farmCode { get; set; }
        public string farmName { get; set; }
        public string farmState { get; set; }
        public string farmStateShort { get; set; }
        public string farmAddress { get; set; }
        public string farmCode5 { get; set; }
        public string farmDistrict { get; set; }
        public string farmRegion { get; set; }
        public double? lat { get; set; }
        public double? lng { get; set; }

        public string osNumber { get; set; }
        public DateTime? lastsync_at { get; set; }
        public DateTime? lastsync_OS_at { get; set; }
        public DateTime? lastsync_OV_at { get; set; }
        public DateTime? lastsync_KY_at { get; set; }

        public int osipCount { get; set; }
        public int ovCount { get; set; }
        public int koCount { get; set; }

        public int hdcount { get; set; }

        public FarmaSR toFarmaSR(DataRow dr)
        {
            // These locals shadow the properties with the same names and are copied onto the new
            // object further down. Each TryParse overwrites tmp, so its starting value never
            // reaches a result. A DBNull cell turns into an empty string through ToString, fails
            // to parse and leaves the date null.
            DateTime? lastsync_at = null; DateTime tmp = DateTime.Now;
            if (dr.Table.Columns.Contains("lastsync_at"))
                if (DateTime.TryParse(dr["lastsync_at"].ToString(), out tmp))
                    lastsync_at = tmp;
            DateTime? lastsync_OS_at = null;
            if (dr.Table.Columns.Contains("lastsync_OS_at"))
                if (DateTime.TryParse(dr["lastsync_OS_at"].ToString(), out tmp))
                    lastsync_OS_at = tmp;
            DateTime? lastsync_OV_at = null;
            if (dr.Table.Columns.Contains("lastsync_OV_at"))
                if (DateTime.TryParse(dr["lastsync_OV_at"].ToString(), out tmp))
                    lastsync_OV_at = tmp;
            DateTime? lastsync_KY_at = null;
            if (dr.Table.Columns.Contains("lastsync_KY_at"))
                if (DateTime.TryParse(dr["lastsync_KY_at"].ToString(), out tmp))
                    lastsync_KY_at = tmp;

            var farma = new FarmaSR();
            // Direct cast, so the id column must exist and hold a boxed int. A missing column
            // throws ArgumentException, and a DBNull or a long value throws InvalidCastException,
            // with nothing here to catch either.
            farma.id = (int)dr["id"];
            farma.farmCode = Utils.setDbNullToEmpty(dr["farmCode"]);
            farma.farmName = Utils.setDbNullToEmpty(dr["farmName"]);
            farma.farmState = Utils.setDbNullToEmpty(dr["farmState"]);
            farma.farmStateShort = Utils.setDbNullToEmpty(dr["farmStateShort"]);
            farma.farmAddress = Utils.setDbNullToEmpty(dr["farmAddress"]);
            farma.farmCode5 = Utils.setDbNullToEmpty(dr["farmCode5"]);
            farma.farmDistrict = Utils.setDbNullToEmpty(dr["farmDistrict"]);
            farma.farmRegion = Utils.setDbNullToEmpty(dr["farmRegion"]);
            farma.lat = Utils.setDbNullToDouble(dr["lat"]);
            farma.lng = Utils.setDbNullToDouble(dr["lng"]);
            // osNumber is optional like the counts below, but it falls back to an empty string
            // rather than null.
            farma.osNumber = dr.Table.Columns.Contains("osNumber") ? Utils.setDbNullToEmpty(dr["osNumber"]) : "";

            farma.lastsync_at = lastsync_at;
            farma.lastsync_OS_at = lastsync_OS_at;
            farma.lastsync_OV_at = lastsync_OV_at;
            farma.lastsync_KY_at = lastsync_KY_at;

            // A count column that is absent gives 0 instead of an exception, so a query without
            // counts still maps.
            farma.osipCount = dr.Table.Columns.Contains("osipCount") ? Utils.setDbNullToInt(dr["osipCount"]) : 0;
            farma.ovCount = dr.Table.Columns.Contains("ovCount") ? Utils.setDbNullToInt(dr["ovCount"]) : 0;
            farma.koCount = dr.Table.Columns.Contains("koCount") ? Utils.setDbNullToInt(dr["koCount"]) : 0;
            farma.hdcount = dr.Table.Columns.Contains("hdcount") ? Utils.setDbNullToInt(dr["hdcount"]) : 0;
            return farma;
        }

        public ObservableCollection<FarmaSR> toFarmySR(DataSet ds)
        {
            ObservableCollection<FarmaSR> farmy = new ObservableCollection<FarmaSR>();
            // Only Tables[0] is read. An empty table yields an empty collection, and a DataSet
            // with no tables throws on the indexer.
            foreach (DataRow dr in ds.Tables[0].Rows)
            {
                farmy.Add(toFarmaSR(dr));
            }

            return farmy;
        }
    }
}
