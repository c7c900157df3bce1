/*
 * Wraps a list of Report entries, each giving a type, title, unit and aveorsum text, next to
 * untyped info, count and filterValues fields.
 */
using System.Collections.Generic;

namespace winreg.Helpers.ApiModel
{
    internal class ReportList
    {
        public object info { get; set; }
        public object count { get; set; }
        public bool hasNext { get; set; }
        public object filterValues { get; set; }
        public List<Report> data { get; set; }
    }

    public class Report
    {
        public string type { get; set; }
        public string aveorsum { get; set; }
        public string title { get; set; }
        public string unit { get; set; }

    }
}
