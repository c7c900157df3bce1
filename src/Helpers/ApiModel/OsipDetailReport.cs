/*
 * Describes, for Newtonsoft.Json deserialization, the detail of one report: header fields, a typed
 * list of error entries and a list of lines. Each line has page and line numbers and a block of
 * title/value pairs keyed "0" to "16". The seventeen numbered pair classes have the same shape and
 * are bound to their keys only through JsonProperty attributes on OsipDetailReportLineMoreInfo.
 * Header identifiers and dates are nullable, so missing or null values leave them null instead of
 * failing.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;


namespace winreg.Helpers.ApiModel
{
    /// <summary>
    /// reportId is a plain int and reads as 0 when absent, while id, createDate and reportState are
    /// nullable and stay null.
    /// </summary>
    class OsipDetailReport
    {
        /// <summary>
        /// Object members such as info, count and filterValues receive the raw JSON token that
        /// Newtonsoft produces, or null.
        /// </summary>
        public Object info { get; set; }
        public int reportId { get; set; }
        public Object count { get; set; }
        public bool hasNext { get; set; }
        public Object filterValues { get; set; }
        public int? id { get; set; }
        public String reportCode { get; set; }
        public DateTime? createDate { get; set; }
        public String farmCode { get; set; }
        public Object farmToCode { get; set; }
        public String farmName { get; set; }
        public String farmToName { get; set; }
        public String speciesName { get; set; }
        public String reportType { get; set; }
        public String deletion { get; set; }
        public int? reportState { get; set; }
        /// <summary>
        /// Error entries carry pageNr and lineNr just like the lines, and matching those pairs is
        /// the only link between an error and a line in this model.
        /// </summary>
        public List<OSDetailErrorLine> errors { get; set; }
        public List<OsipDetailReportLine> lines { get; set; }
        public OsipDetailReportMoreInfo moreInfo { get; set; }

    }
    /// <summary>
    /// One numbered title/value pair. OsipDetailReport_1 to OsipDetailReport_16 have the same two
    /// members and differ only in the key they are mapped from.
    /// </summary>
    public class OsipDetailReport_0
    {
        public String title { get; set; }
        public String value { get; set; }
    }
    /// <summary>
    /// Derives from DetailErrorLine, so entries can be passed where that base type is expected. Its
    /// own members hold the page, the line, the error code and the text from the JSON.
    /// </summary>
    public class OSDetailErrorLine : DetailErrorLine
    {
        public int id { get; set; }
        public int pageNr { get; set; }
        public int lineNr { get; set; }
        public String errCode { get; set; }
        public String errText { get; set; }
    }

    public class OsipDetailReport_1
    {
        public String title { get; set; }
        public String value { get; set; }
    }

    public class OsipDetailReport_2
    {
        public String title { get; set; }
        public String value { get; set; }
    }

    public class OsipDetailReport_3
    {
        public String title { get; set; }
        public String value { get; set; }
    }

    public class OsipDetailReport_4
    {
        public String title { get; set; }
        public String value { get; set; }
    }

    public class OsipDetailReport_5
    {
        public String title { get; set; }
        public String value { get; set; }
    }

    public class OsipDetailReport_6
    {
        public String title { get; set; }
        public String value { get; set; }
    }

    public class OsipDetailReport_7
    {
        public String title { get; set; }
        public String value { get; set; }
    }

    public class OsipDetailReport_8
    {
        public String title { get; set; }
        public String value { get; set; }
    }

    public class OsipDetailReport_9
    {
        public String title { get; set; }
        public String value { get; set; }
    }

    public class OsipDetailReport_10
    {
        public String title { get; set; }
        public String value { get; set; }
    }

    public class OsipDetailReport_11
    {
        public String title { get; set; }
        public String value { get; set; }
    }

    public class OsipDetailReport_12
    {
        public String title { get; set; }
        public String value { get; set; }
    }

    public class OsipDetailReport_13
    {
        public String title { get; set; }
        public String value { get; set; }
    }

    public class OsipDetailReport_14
    {
        public String title { get; set; }
        public String value { get; set; }
    }

    public class OsipDetailReport_15
    {
        public String title { get; set; }
        public String value { get; set; }
    }

    public class OsipDetailReport_16
    {
        public String title { get; set; }
        public String value { get; set; }
    }

    /// <summary>
    /// lineMoreInfo is null when the JSON line has no lineMoreInfo object; pageNr and lineNr
    /// default to 0 when absent.
    /// </summary>
    public class OsipDetailReportLine
    {
        public int pageNr { get; set; }
        public int lineNr { get; set; }
        public OsipDetailReportLineMoreInfo lineMoreInfo { get; set; }
    }

    /// <summary>
    /// Each numbered key needs a JsonProperty attribute because a C# property name cannot start
    /// with a digit; without it, Newtonsoft would look for keys such as "_5" and leave the slot
    /// null. A line whose block has keys "0" to "4" fills _0 to _4 and leaves _5 to _16 null. A key
    /// above "16" is not captured.
    /// </summary>
    public class OsipDetailReportLineMoreInfo
    {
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
        [JsonProperty("9")]
        public OsipDetailReport_9 _9 { get; set; }
        [JsonProperty("10")]
        public OsipDetailReport_10 _10 { get; set; }
        [JsonProperty("11")]
        public OsipDetailReport_11 _11 { get; set; }
        [JsonProperty("12")]
        public OsipDetailReport_12 _12 { get; set; }
        [JsonProperty("13")]
        public OsipDetailReport_13 _13 { get; set; }
        [JsonProperty("14")]
        public OsipDetailReport_14 _14 { get; set; }
        [JsonProperty("15")]
        public OsipDetailReport_15 _15 { get; set; }
        [JsonProperty("16")]
        public OsipDetailReport_16 _16 { get; set; }
    }
}
