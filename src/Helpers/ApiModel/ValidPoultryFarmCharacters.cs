/*
 * Wraps a list of farm character records, each pairing a category code and name with a character
 * code and name.
 */
using System.Collections.Generic;

namespace winreg.Helpers.ApiModel
{
    internal class ValidPoultryFarmCharacters
    {
        public object info { get; set; }
        public object count { get; set; }
        public bool hasNext { get; set; }
        public object filterValues { get; set; }
        public List<FarmCharactersData> data { get; set; }
    }

    /// <summary>
    /// Carries both category and character codes along with their display names.
    /// </summary>
    public class FarmCharactersData
    {
        public int id { get; set; }
        public string categoryCode { get; set; }
        public string categoryName { get; set; }
        public string characterFarmCode { get; set; }
        public string characterFarmName { get; set; }
    }
}
