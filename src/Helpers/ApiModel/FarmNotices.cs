/*
 * Wraps a page of FarmNoticesData entries. Each entry ties a dated text notice to a farm id, an
 * untyped animal id, an untyped position and an image flag, together with a username.
 */
using System;
using System.Collections.Generic;

namespace winreg.Helpers.ApiModel
{
    internal class FarmNotices
    {
        public object info { get; set; }
        public object count { get; set; }
        public bool hasNext { get; set; }
        public object filterValues { get; set; }
        public List<FarmNoticesData> farmNoticesData { get; set; }
    }
    public class FarmNoticesData
    {
        public int id { get; set; }
        public int farmId { get; set; }
        public object animalId { get; set; }
        public DateTime noticeDate { get; set; }
        public string notice { get; set; }
        public object lat { get; set; }
        public object lng { get; set; }
        public object idm { get; set; }
        public bool hasImage { get; set; }
        public string username { get; set; }
    }
}
