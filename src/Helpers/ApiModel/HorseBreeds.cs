/*
 * Wraps a JSON list of horse breeds, each with an id, a code and a name, next to paging fields
 * whose Object type keeps the raw JSON token.
 */
using System;
using System.Collections.Generic;

namespace winreg.Helpers.ApiModel
{
    class HorseBreeds
    {
        public Object info { get; set; }
        public Object count { get; set; }
        public bool hasNext { get; set; }
        public Object filterValues { get; set; }
        public List<HorseData> data { get; set; }
    }
    public class HorseData
    {
        public int id { get; set; }
        public string code { get; set; }
        public string name { get; set; }
    }
}
