/*
 * Maps a JSON object whose keys are the strings "0" to "8" onto nine typed properties, one per
 * key, using Newtonsoft attributes.
 */
using Newtonsoft.Json;

namespace winreg.Helpers.ApiModel
{
    public class OsipDetailReportMoreInfo
    {
        /// <summary>
        /// Bare digits are not valid C# identifiers, so each JsonProperty binds one numeric key to
        /// an underscore-prefixed property, and a key absent from the JSON leaves that property
        /// null.
        /// </summary>
        [JsonProperty("0")]
        public OsipDetailReport_0 _0 { get; set; }

        [JsonProperty("1")]
        public OsipDetailReport_1 _1 { get; set; }

        [JsonProperty("2")]
        public OsipDetailReport_2 _2 { get; set; }

        [JsonProperty("3")]
        public OsipDetailReport_3 _3 { get; set; }

        [JsonProperty("4")]
        public OsipDetailReport_4 _4 { get; set; }

        [JsonProperty("5")]
        public OsipDetailReport_5 _5 { get; set; }

        [JsonProperty("6")]
        public OsipDetailReport_6 _6 { get; set; }

        [JsonProperty("7")]
        public OsipDetailReport_7 _7 { get; set; }

        [JsonProperty("8")]
        public OsipDetailReport_8 _8 { get; set; }
    }
}
