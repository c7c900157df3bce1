/*
 * Wraps a page of FarmRegControlDetail rows in data, with the same count, hasNext and filter
 * fields as the other list wrappers.
 */
using System.Collections.Generic;

namespace winreg.Helpers.ApiModel
{
    internal class FarmRegControl
    {
        public object info { get; set; }
        public object count { get; set; }
        public bool hasNext { get; set; }
        public object filterValues { get; set; }
        public List<FarmRegControlDetail> data { get; set; }
    }
}
