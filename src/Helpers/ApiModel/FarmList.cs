/*
 * Typed data shapes for a page of farms, in which FarmList wraps count, hasNext and filter values
 * around FarmListDetail rows. Each detail nests FarmDetail entries and a Keeper. The Keeper's
 * Person in turn nests a Country and a Village, so one farm row can carry the keeper's full
 * address chain. Unlike FarmInfoData, this variant types earMarkCode, farmDetails and keeper, and
 * makes the coordinates nullable.
 */
using System;
using System.Collections.Generic;

namespace winreg.Helpers.ApiModel
{
    public class FarmList
    {
        public object info { get; set; }
        public object count { get; set; }
        public bool hasNext { get; set; }
        public object filterValues { get; set; }
        /// <summary>
        /// Rows are held in data here, whereas FarmInfo names its list farmInfoData.
        /// </summary>
        public List<FarmListDetail> data { get; set; }
    }
    public class Country
    {
        public int id { get; set; }
        public string countryCode { get; set; }
        public string countryName { get; set; }
        public bool eu { get; set; }
    }
    public class FarmListDetail{
        public int id { get; set; }
        public string farmCode { get; set; }
        public string farmName { get; set; }
        public string farmState { get; set; }
        public string farmStateShort { get; set; }
        public string farmAddress { get; set; }
        public string farmCode5 { get; set; }
        public string farmDistrict { get; set; }
        public string farmRegion { get; set; }
        /// <summary>
        /// Nullable, so a farm without coordinates keeps null instead of reading as 0.
        /// </summary>
        public double? lat { get; set; }
        public double? lng { get; set; }
        public int osipCount { get; set; }
        public int ovCount { get; set; }
        public int koCount { get; set; }
        public int horseCount { get; set; }
        public int hydCount { get; set; }
        public int bezCount { get; set; }
        public int objCount { get; set; }
        public string earMarkCode { get; set; }
        public bool hasAnimals { get; set; }
        public int animalCount { get; set; }
        public List<FarmDetail> farmDetails { get; set; }
        public bool availableFarmer { get; set; }
        public Keeper keeper { get; set; }
        public int hdcount { get; set; }

        /// <summary>
        /// osNumber appears only in this detail type and not in FarmInfoData.
        /// </summary>
        public string osNumber { get; set; }
    }

    public class FarmDetail
    {
        public int id { get; set; }
        public string species { get; set; }
        public bool owner { get; set; }
        public bool keeper { get; set; }
        public string name { get; set; }
        public string tel { get; set; }
        public string typeShortName { get; set; }
        public string typeFullName { get; set; }
        public string fullAddress { get; set; }
        /// <summary>
        /// startDate is a non-nullable DateTime, so it always holds a date, while stopDate is
        /// object and can stay null.
        /// </summary>
        public DateTime startDate { get; set; }
        public object stopDate { get; set; }
        public bool company { get; set; }
    }
    public class Keeper
    {
        public int id { get; set; }
        public object companyModel { get; set; }
        /// <summary>
        /// companyModel is untyped while person is a typed Person; both are references and may be
        /// null.
        /// </summary>
        public Person person { get; set; }
    }
    public class Person
    {
        public int id { get; set; }
        public Country country { get; set; }
        public string street { get; set; }
        public string streetNumber { get; set; }
        public Village village { get; set; }
        public object villageOutsideSR { get; set; }
        public string zipCode { get; set; }
        /// <summary>
        /// bornDate is nullable here, unlike the non-nullable birth dates in the animal models.
        /// </summary>
        public DateTime? bornDate { get; set; }
        public string email { get; set; }
        public object fax { get; set; }
        public string firstName { get; set; }
        public object idCardNo { get; set; }
        public string mobil { get; set; }
        public string secondName { get; set; }
        public object tel { get; set; }
        public object telH { get; set; }
        public string title { get; set; }
        public object titleAfterName { get; set; }
    }

    public class Village
    {
        public int id { get; set; }
        public string villageName { get; set; }
        public string districtName { get; set; }
        public string code { get; set; }
    }
}
