/*
 * Data shapes for a page of farm-detail entries. FarmListByRc wraps count and hasNext around
 * FarmListByRcFarmDetail rows, each linking a species and a farm with owner and keeper flags and a
 * start and stop date.
 */
using System;
using System.Collections.Generic;

namespace winreg.Helpers.ApiModel
{
    internal class FarmListByRc
    {
        public object info { get; set; }
        public object count { get; set; }
        public bool hasNext { get; set; }
        public object filterValues { get; set; }
        public List<FarmListByRcFarmDetail> farmDetails { get; set; }
    }
    public class FarmListByRcFarm
    {
        public int id { get; set; }
        public string farmCode { get; set; }
        public string farmName { get; set; }
    }
    public class FarmListByRcFarmDetail
    {
        public object id { get; set; }
        public FarmListByRcSpecies species { get; set; }
        public bool owner { get; set; }
        public bool keeper { get; set; }
        public DateTime startDate { get; set; }
        /// <summary>
        /// stopDate is a non-nullable DateTime, so an entry with no stop date reads as
        /// DateTime.MinValue rather than null.
        /// </summary>
        public DateTime stopDate { get; set; }
        public FarmListByRcFarm farm { get; set; }
    }
    public class FarmListByRcSpecies
    {
        public int id { get; set; }
        public string fullName { get; set; }
        public string shortName { get; set; }
        public int speciesCode { get; set; }
    }
}
