/*
 * Wraps a single result made of a position string, an untyped correctGrid value and a list of
 * untyped messages, next to the common count and hasNext fields.
 */
using System.Collections.Generic;

namespace winreg.Helpers.ApiModel
{
    internal class FarmerGrid
    {
        public object info { get; set; }
        public object count { get; set; }
        public bool hasNext { get; set; }
        public object filterValues { get; set; }
        public string position { get; set; }
        public object correctGrid { get; set; }
        public List<object> messages { get; set; }
    }
}
