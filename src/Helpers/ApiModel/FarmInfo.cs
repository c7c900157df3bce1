/*
 * Two data shapes with no behavior. FarmInfo wraps a page of results, with count, hasNext and
 * filter values, around a list of FarmInfoData rows. Each FarmInfoData describes one farm with its
 * codes, names, address, position, a set of integer counts and a keeper.
 */
using System.Collections.Generic;

namespace winreg.Helpers.ApiModel
{
    internal class FarmInfo
    {
        public object info { get; set; }
        public object count { get; set; }
        public bool hasNext { get; set; }
        public object filterValues { get; set; }
        public List<FarmInfoData> farmInfoData { get; set; }
    }
    public class FarmInfoData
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
        /// <summary>
        /// lat and lng are plain doubles here, so a missing coordinate reads as 0, unlike the
        /// nullable pair in FarmListDetail.
        /// </summary>
        public double lat { get; set; }
        public double lng { get; set; }
        public int osipCount { get; set; }
        public int ovCount { get; set; }
        public int koCount { get; set; }
        public int horseCount { get; set; }
        public int hydCount { get; set; }
        public int bezCount { get; set; }
        public int objCount { get; set; }
        /// <summary>
        /// Fields typed object, such as earMarkCode and keeper, take whatever value is assigned and
        /// enforce no type.
        /// </summary>
        public object earMarkCode { get; set; }
        public bool hasAnimals { get; set; }
        public int animalCount { get; set; }
        public List<object> farmDetails { get; set; }
        public bool availableFarmer { get; set; }
        public object keeper { get; set; }
        public int hdcount { get; set; }
    }
}
