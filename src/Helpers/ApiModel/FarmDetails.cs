/*
 * Wraps one FarmDetailsData record with untyped info, count and filter values and a hasNext flag.
 */
using System.Net.Http;

namespace winreg.Helpers.ApiModel
{
    class FarmDetails 
    {
        public object info { get; set; }
        public object count { get; set; }
        public bool hasNext { get; set; }
        public object filterValues { get; set; }      
        public FarmDetailsData farmDetailsData { get; set; }
    }
}
