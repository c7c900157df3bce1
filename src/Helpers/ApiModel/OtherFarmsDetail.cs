/*
 * Shapes a paged list of farms. OtherFarms wraps loosely typed info, count and filterValues fields
 * around a list of OtherFarmsDetail records. Each record carries farm identity, address and
 * region, coordinates, per-species counts, and an untyped keeper and detail list.
 */
using System.Collections.Generic;

namespace winreg.Helpers.ApiModel
{
    /// <summary>
    /// Internal to the assembly, unlike the public detail record it holds.
    /// </summary>
    internal class OtherFarms
    {
        public object info { get; set; }
        public object count { get; set; }
        public bool hasNext { get; set; }
        public object filterValues { get; set; }
        public List<OtherFarmsDetail> data { get; set; }
    }

    public class OtherFarmsDetail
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
        /// lat and lng are nullable, so a farm without coordinates keeps null rather than 0,0.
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
        /// <summary>
        /// Plain object members accept any value shape, while the int counts need numeric values.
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
