/*
 * Wraps a list of poultry farm character records, each an id, code and name, alongside untyped
 * info, count and filterValues fields.
 */
using System.Collections.Generic;

namespace winreg.Helpers.ApiModel
{
    internal class PoultryFarmCharacters
    {
        public object info { get; set; }
        public object count { get; set; }
        public bool hasNext { get; set; }
        public object filterValues { get; set; }
        public List<PoultryFarmCharacterData> data { get; set; }
    }

    public class PoultryFarmCharacterData
    {
        public int id { get; set; }
        public string code { get; set; }
        public string name { get; set; }
    }
}
