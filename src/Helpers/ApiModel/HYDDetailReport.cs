/*
 * Describes a second report-detail shape for Newtonsoft.Json with the same layout as the other
 * detail models, but with thirteen numbered title/value slots per line, keyed "0" to "12". A
 * report holds header fields, an errors list of untyped entries and a list of lines. Each line has
 * its page and line number and a block of numbered pairs. Unlike the nullable headers elsewhere,
 * id, createDate and reportState here are plain value types.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace winreg.Helpers.ApiModel
{
    /// <summary>
    /// id, createDate and reportState are non-nullable. An absent key leaves 0 or
    /// DateTime.MinValue, while an explicit JSON null makes Newtonsoft throw during conversion, so
    /// these values must arrive as real numbers and dates.
    /// </summary>
    class HydDetailReport
    {
        public Object info { get; set; }
        public Object count { get; set; }
        public bool hasNext { get; set; }
        public Object filterValues { get; set; }
        public int id { get; set; }
        public String reportCode { get; set; }
        public DateTime createDate { get; set; }
        public String farmCode { get; set; }
        public Object farmToCode { get; set; }
        public String farmName { get; set; }
        public String farmToName { get; set; }
        public String speciesName { get; set; }
        public String reportType { get; set; }
        public int reportState { get; set; }
        /// <summary>
        /// Errors are a List&lt;Object&gt;, so each element arrives as a raw JSON token, with no
        /// typed page, line or code fields.
        /// </summary>
        public List<Object> errors { get; set; }
        public List<HydDetailReportLine> lines { get; set; }
        /// <summary>
        /// HydDetailReportMoreInfo has no members, so under Newtonsoft's default settings the
        /// contents of the JSON moreInfo object are not kept.
        /// </summary>
        public HydDetailReportMoreInfo moreInfo { get; set; }

    }
    /// <summary>
    /// One title/value pair. HydDetailReport_1 to HydDetailReport_12 have exactly this shape and
    /// differ only in which numbered key is mapped to them.
    /// </summary>
    public class HydDetailReport_0
    {
       public String title { get; set; }
       public String value { get; set; }
    }

    public class HydDetailReport_1
    {
        public String title { get; set; }
        public String value { get; set; }
    }

    public class HydDetailReport_10
    {
        public String title { get; set; }
        public String value { get; set; }
    }

    public class HydDetailReport_11
    {
        public String title { get; set; }
        public String value { get; set; }
    }

    public class HydDetailReport_12
    {
        public String title { get; set; }
        public String value { get; set; }
    }

    public class HydDetailReport_2
    {
        public String title { get; set; }
        public String value { get; set; }
    }

    public class HydDetailReport_3
    {
        public String title { get; set; }
        public String value { get; set; }
    }

    public class HydDetailReport_4
    {
        public String title { get; set; }
        public String value { get; set; }
    }

    public class HydDetailReport_5
    {
        public String title { get; set; }
        public String value { get; set; }
    }

    public class HydDetailReport_6
    {
        public String title { get; set; }
        public String value { get; set; }
    }

    public class HydDetailReport_7
    {
        public String title { get; set; }
        public String value { get; set; }
    }

    public class HydDetailReport_8
    {
        public String title { get; set; }
        public String value { get; set; }
    }

    public class HydDetailReport_9
    {
        public String title { get; set; }
        public String value { get; set; }
    }

    /// <summary>
    /// lineMoreInfo stays null when a line's JSON has no lineMoreInfo object; pageNr and lineNr
    /// fall back to 0 when absent.
    /// </summary>
    public class HydDetailReportLine
    {
        public int pageNr { get; set; }
        public int lineNr { get; set; }
        public HydDetailReportLineMoreInfo lineMoreInfo { get; set; }
    }

    /// <summary>
    /// Numeric JSON keys cannot be C# identifiers, so each JsonProperty attribute maps key "N" to
    /// property _N. Only keys "0" through "12" are captured; any higher numbered key in a line has
    /// no property to land in. Keys missing from a line leave their property null.
    /// </summary>
    public class HydDetailReportLineMoreInfo
    {
        [JsonProperty("0")]
        public HydDetailReport_0 _0 { get; set; }
        [JsonProperty("1")]
        public HydDetailReport_1 _1 { get; set; }
        [JsonProperty("2")]
        public HydDetailReport_2 _2 { get; set; }
        [JsonProperty("3")]
        public HydDetailReport_3 _3 { get; set; }
        [JsonProperty("4")]
        public HydDetailReport_4 _4 { get; set; }
        [JsonProperty("5")]
        public HydDetailReport_5 _5 { get; set; }
        [JsonProperty("6")]
        public HydDetailReport_6 _6 { get; set; }
        [JsonProperty("7")]
        public HydDetailReport_7 _7 { get; set; }
        [JsonProperty("8")]
        public HydDetailReport_8 _8 { get; set; }
        [JsonProperty("9")]
        public HydDetailReport_9 _9 { get; set; }
        [JsonProperty("10")]
        public HydDetailReport_10 _10 { get; set; }
        [JsonProperty("11")]
        public HydDetailReport_11 _11 { get; set; }
        [JsonProperty("12")]
        public HydDetailReport_12 _12 { get; set; }
    }

    public class HydDetailReportMoreInfo
    {
    }
}
