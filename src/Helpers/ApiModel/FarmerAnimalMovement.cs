/*
 * Models a page of animal movement rows and builds blood race lists from database results.
 * FarmerAnimalMovement carries count, hasNext, a farmMovementId and rows that each pair an age in
 * months with a nested Animal. Animal holds dates, abort counts and dates, and lists of BloodRace
 * and CowAttribute entries. BloodRace.toBloodRaces turns the first table of a DataSet into
 * BloodRace objects through the private toBloodRace, which reads one row.
 */
using CommunityToolkit.Mvvm.Input;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace winreg.Helpers.ApiModel
{
    internal class FarmerAnimalMovement
    {
        public object info { get; set; }
        public int? count { get; set; }
        public bool hasNext { get; set; }
        public object filterValues { get; set; }
        public int farmMovementId { get; set; }
        public List<FarmerAnimalMovementData> data { get; set; }
        public class FarmerAnimalMovementData
        {
            public int id { get; set; }
            public int ageInMonths { get; set; }
            public Animal animal { get; set; }
        }
        public class BloodRace
        {
            public int? id { get; set; }
            public double blood { get; set; }
            public int raceOrder { get; set; }
            public int speciesCode { get; set; }
            public string race { get; set; }
            public string raceCode { get; set; }

            /// <summary>
            /// Reads only ds.Tables[0] and makes one BloodRace per row in row order. An empty table
            /// gives an empty list, and a null DataSet or one with no tables throws.
            /// </summary>
            internal static List<BloodRace> toBloodRaces(DataSet ds)
            {
                List<BloodRace> list = new List<BloodRace>();
                foreach (DataRow row in ds.Tables[0].Rows)
                {
                    list.Add(toBloodRace(row));
                }
                return list;
            }

            /// <summary>
            /// Fills blood, race, raceOrder and raceCode from the row; id and speciesCode are never
            /// set here and stay at null and 0.
            /// </summary>
            private static BloodRace toBloodRace(DataRow dr)
            {
                BloodRace bloodRace = new BloodRace();
                try
                {
                    // Whatever Utils.setDbNullToDecimal returns is rendered with ToString and then
                    // parsed with Double.Parse, so the text form must be one Double.Parse accepts.
                    bloodRace.blood = Double.Parse(Utils.setDbNullToDecimal(dr["blood"]).ToString());
                    bloodRace.race = Utils.setDbNullToEmpty(dr["race"]);
                    bloodRace.raceOrder = Utils.setDbNullToInt(dr["raceOrder"]);
                    // raceCode is read only when the table has that column; otherwise it is set to
                    // the empty string, so tables without it still convert.
                    bloodRace.raceCode = dr.Table.Columns.Contains("raceCode") ? Utils.setDbNullToEmpty(dr["raceCode"]) : "";
                }
                catch (Exception)
                {
                }
                // If any read above throws, the catch stops filling and the fields not yet set
                // keep their defaults, and the partly filled BloodRace is still returned. For
                // example, a failure on race leaves race null and raceOrder 0 while blood keeps
                // its parsed value.
                return bloodRace;
            }
        }
        public class Animal
        {
            public int id { get; set; }
            public string animalCode { get; set; }
            public DateTime bornDate { get; set; }
            public object species { get; set; }
            public string color { get; set; }
            public string villageName { get; set; }
            public string bornFarmCode { get; set; }
            public string bornFarmName { get; set; }
            public object ownerFiscalNumber { get; set; }
            public object ownerName { get; set; }
            public object ownerPhone { get; set; }
            public string bornVillageName { get; set; }
            public string motherCode { get; set; }
            public string motherSpecies { get; set; }
            public string motherColor { get; set; }
            public object fatherCode { get; set; }
            public object fatherSpecies { get; set; }
            public object fatherColor { get; set; }
            public DateTime? deadDate { get; set; }
            public DateTime? passDeadDate { get; set; }
            public DateTime? passDate { get; set; }
            public object earDate { get; set; }
            public string et { get; set; }
            public string farmCode { get; set; }
            public string farmName { get; set; }
            public object herdBook { get; set; }
            public string imported { get; set; }
            public string sex { get; set; }
            public int abortCount { get; set; }
            public List<DateTime> abortDates { get; set; }
            public int abortZCount { get; set; }
            public List<DateTime> abortZDates { get; set; }
            public int speciesCode { get; set; }
            public string speciesShortName { get; set; }
            public string speciesFullName { get; set; }
            public List<BloodRace> bloodRaces { get; set; }
            public List<CowAttribute> cowAttributes { get; set; }
            public object donorCode { get; set; }
            public object productionKindCode { get; set; }
        }
        public class CowAttribute
        {
            public int? id { get; set; }
            public bool sucklerCow { get; set; }
            public bool dairyCow { get; set; }
            public DateTime changeDate { get; set; }
        }
    }
}
