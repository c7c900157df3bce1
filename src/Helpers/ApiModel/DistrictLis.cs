/*
 * Wraps a list of district entries, each with a short code, a name and counts of farms and
 * animals, alongside untyped info, count and filter values and a hasNext flag.
 */
using System.Collections.Generic;
using winreg.Helpers;

namespace winreg.Helpers.ApiModel
{
    class DistrictList 
    {
        public object info { get; set; }
        public object count { get; set; }
        public bool hasNext { get; set; }
        public object filterValues { get; set; }
        public List<DistrictListData> districtListData { get; set; }
    }

    public class DistrictListData
    {
        public int id { get; set; }
        public string districtShort { get; set; }
        public string districtName { get; set; }
        public int farmCount { get; set; }
        public int animalCount { get; set; }
    }
}
