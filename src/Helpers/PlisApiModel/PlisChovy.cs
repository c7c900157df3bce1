/*
 * PlisChovy wraps a data list of Data records. Each record holds eight string fields and has no
 * conversion logic or checks of its own.
 */
using System.Collections.Generic;

namespace winreg.Helpers.PlisApiModel
{
    public class PlisChovy
    {
        public List<Data> data { get; set; }
    }

    public class Data
    {
        public string chov { get; set; }
        public string typzv { get; set; }
        public string nazov { get; set; }
        public string kobec { get; set; }
        public string obec { get; set; }
        public string dposta { get; set; }
        public string psc { get; set; }
        public string cisfarmy { get; set; }
    }
}
