/*
 * Describes a farm: code, name, state, address, district, region, optional coordinates and a
 * SHOWFARM flag. toFarmaSettings maps one database row, and toFarmy builds an ObservableCollection
 * from every row of the first table, so bound views see later additions and removals. Clone gives
 * an independent copy for the DevExpress ICloneable contract. All properties are ints, strings,
 * nullable doubles or bools, so a field-by-field copy shares nothing mutable with the source.
 */
using System;
using System.Collections.ObjectModel;
using System.Data;
using System.Net.NetworkInformation;
using System.Net.WebSockets;
using winreg.Helpers;
using winreg.Helpers.DAO;

namespace winreg.Model
{
    public class FarmaSettings : DevExpress.Office.ICloneable<FarmaSettings>
    {
        /// <summary>
        /// Copies each of the twelve properties. A property added later must also be added here, or
        /// clones will carry its default value.
        /// </summary>
        public FarmaSettings Clone()
        {
            FarmaSettings result = new FarmaSettings();

            result.id = this.id;
            result.farmCode = this.farmCode;
            result.farmName = this.farmName;
            result.farmState = this.farmState;
            result.farmStateShort = this.farmStateShort;
            result.farmAddress = this.farmAddress;
            result.farmCode5 = this.farmCode5;
            result.farmDistrict = this.farmDistrict;
            result.farmRegion = this.farmRegion;
            result.lat = this.lat;
            result.lng = this.lng;
            result.SHOWFARM = this.SHOWFARM;

            return result;
        }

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
        public bool SHOWFARM { get; set; }


        public static FarmaSettings toFarmaSettings(DataRow dr)
        {
            FarmaSettings obj = new FarmaSettings();

            // The unboxing cast throws if id is a database null or is stored as a type other than
            // int. The other columns are null-tolerant through Utils helpers.
            obj.id = (int) dr["id"];
            obj.farmCode = Utils.setDbNullToEmpty(dr["farmCode"]);
            obj.farmName = Utils.setDbNullToEmpty(dr["farmName"]);
            obj.farmState = Utils.setDbNullToEmpty(dr["farmState"]);
            obj.farmStateShort = Utils.setDbNullToEmpty(dr["farmStateShort"]);
            obj.farmAddress = Utils.setDbNullToEmpty(dr["farmAddress"]);
            obj.farmCode5 = Utils.setDbNullToEmpty(dr["farmCode5"]);
            obj.farmDistrict = Utils.setDbNullToEmpty(dr["farmDistrict"]);
            obj.farmRegion = Utils.setDbNullToEmpty(dr["farmRegion"]);
            // lat and lng are nullable, so a missing coordinate can stay distinct from 0.
            obj.lat = Utils.setDbNullToDouble(dr["lat"]);
            obj.lng = Utils.setDbNullToDouble(dr["lng"]);
            obj.SHOWFARM = Utils.setDbNullToBool(dr["SHOWFARM"]);

            return obj; 
        }

        /// <summary>
        /// Unlike the other converters, this one has no guard. A null DataSet or one with no tables
        /// throws, while an empty first table gives an empty collection.
        /// </summary>
        public static ObservableCollection<FarmaSettings> toFarmy(DataSet ds)
        {
            ObservableCollection<FarmaSettings> obList = new ObservableCollection<FarmaSettings>();

            foreach (DataRow dr in ds.Tables[0].Rows)
            {
                obList.Add(toFarmaSettings(dr));
            }

            return obList;
        }
        

    }
}
