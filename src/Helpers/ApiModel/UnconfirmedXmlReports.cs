/*
 * Holds a paged list of report summaries. UnconfirmedXmlReport wraps untyped info, count and
 * filterValues fields around UnconfirmedXmlReportDetail entries. Each entry gives report and farm
 * codes, farm names, species, date, state, type and an error flag.
 */
using System;
using System.Collections.Generic;

namespace winreg.Helpers.ApiModel
{
    internal class UnconfirmedXmlReport
    {
        public object info { get; set; }
        public object count { get; set; }
        public bool hasNext { get; set; }
        public object filterValues { get; set; }
        public List<UnconfirmedXmlReportDetail> data { get; set; }
    }

    /// <summary>
    /// reportDate is typed as DateTime and speciesCode as int, while createDate, the farm-to
    /// fields, speciesName and reportNotices are plain objects that accept any value.
    /// </summary>
    public class UnconfirmedXmlReportDetail
    {
        public int id { get; set; }
        public string reportCode { get; set; }
        public object farmFromCode { get; set; }
        public object farmToCode { get; set; }
        public string farmName { get; set; }
        public object farmToName { get; set; }
        public int speciesCode { get; set; }
        public DateTime reportDate { get; set; }
        public int reportState { get; set; }
        public string reportType { get; set; }
        public string speciesShortName { get; set; }
        public bool hasError { get; set; }
        public object createDate { get; set; }
        public string farmCode { get; set; }
        public object speciesName { get; set; }
        public object reportNotices { get; set; }
    }
}
