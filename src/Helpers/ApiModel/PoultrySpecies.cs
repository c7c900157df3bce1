/*
 * Wraps a list of poultry species records, each an id, code and name, next to untyped info, count
 * and filterValues fields.
 */
using System.Collections.Generic;

namespace winreg.Helpers.ApiModel
{
    internal class PoultrySpecies
    {
        public object info { get; set; }
        public object count { get; set; }
        public bool hasNext { get; set; }
        public object filterValues { get; set; }
        public List<PoultrySpeciesData> data { get; set; }
    }

    public class PoultrySpeciesData
    {
        public int id { get; set; }
        public string code { get; set; }
        public string name { get; set; }
    }
}
