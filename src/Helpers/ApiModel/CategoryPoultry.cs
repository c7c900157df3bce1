/*
 * Wraps a list of poultry category entries, each an id with a code and a name, together with
 * untyped info, count and filter values and a hasNext flag.
 */
using System.Collections.Generic;
using winreg.Helpers;
using winreg.Helpers.DAO;

namespace winreg.Helpers.ApiModel
{
    class CategoryPoultry 
    {
        public object info { get; set; }
        public object count { get; set; }
        public bool hasNext { get; set; }
        public object filterValues { get; set; }
        public List<PoultryData> data { get; set; }
    }

    public class PoultryData
    {
        public int id { get; set; }
        public string code { get; set; }
        public string name { get; set; }
    }
}
