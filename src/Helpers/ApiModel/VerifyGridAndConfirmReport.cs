/*
 * Result shape holding untyped paging fields, a position, a correctGrid flag and a list of untyped
 * messages.
 */
using System.Collections.Generic;

namespace winreg.Helpers.ApiModel
{
    internal class VerifyGridAndConfirmReport
    {
        public object info { get; set; }
        public object count { get; set; }
        public bool hasNext { get; set; }
        public object filterValues { get; set; }
        public object position { get; set; }
        public bool correctGrid { get; set; }
        public List<object> messages { get; set; }
    }
}
