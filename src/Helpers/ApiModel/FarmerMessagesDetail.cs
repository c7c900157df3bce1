/*
 * Wraps a page of FarmerMessagesDetail rows. Each row is an id with message text and the name and
 * content type of a supplement.
 */
using System.Collections.Generic;

namespace winreg.Helpers.ApiModel
{
    internal class FarmerMessages
    {
        public object info { get; set; }
        public object count { get; set; }
        public bool hasNext { get; set; }
        public object filterValues { get; set; }
        public List<FarmerMessagesDetail> data { get; set; }
    }
    public class FarmerMessagesDetail
    {   
        public int id { get; set; }
        public string messageText { get; set; }
        public string supplementName { get; set; }
        public string supplementContentType { get; set; }
}
}
