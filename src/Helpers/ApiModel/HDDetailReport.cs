/*
 * Describes, as plain classes for Newtonsoft.Json, the detail of one report: a header with codes,
 * farm names, state and counts, a list of error entries and a list of data lines. Each data line
 * carries a page and line number plus a block of up to seventeen title/value pairs, keyed "0" to
 * "16" in the JSON. The seventeen numbered pair classes all have the same shape. Each one is bound
 * to its key only by a JsonProperty attribute on the line-info class. Members typed Object take
 * whatever JSON token arrives there, not a fixed type.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;


namespace winreg.Helpers.ApiModel
{
    /// <summary>
    /// Most header fields are nullable (int?, DateTime?), so a report whose JSON leaves them null
    /// or omits them still deserializes, and those members stay null.
    /// </summary>
    class HDDetailReport
    {
        public int reportId { get; set; }
        /// <summary>
        /// Newtonsoft fills Object members with a JToken (an object, an array or a primitive value)
        /// or null, so callers must inspect the runtime type before using it.
        /// </summary>
        public Object info { get; set; }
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
        public int? reportState { get; set; }
        public String deletion { get; set; }
        public int? nrOfLines { get; set; }
        /// <summary>
        /// Error entries and data lines both have a pageNr/lineNr pair, and matching that pair is
        /// the only link between the two lists in this model.
        /// </summary>
        public List<HDDetailErrorLine> errors { get; set; }
        public List<HDDetailReportLine>? lines { get; set; }
        /// <summary>
        /// HDDetailReportMoreInfo declares no members, so under Newtonsoft's default settings the
        /// fields inside the JSON moreInfo object are skipped and only the object's presence is
        /// kept.
        /// </summary>
        public HDDetailReportMoreInfo moreInfo { get; set; }

    }
    /// <summary>
    /// Error entry for one page and line of the report, with a code and a text. It derives from
    /// DetailErrorLine, so it can be passed wherever that base type is expected.
    /// </summary>
    public class HDDetailErrorLine : DetailErrorLine
    {
        public int id { get; set; }
        public int pageNr { get; set; }
        public int lineNr { get; set; }
        public String errCode { get; set; }
        public String errText { get; set; }
    }
    /// <summary>
    /// One title/value pair of a data line. HDDetailReport_1 through HDDetailReport_16 repeat this
    /// shape, and which class is used depends only on the JSON key it is mapped from.
    /// </summary>
    public class HDDetailReport_0
    {
        public String title { get; set; }
        public String value { get; set; }
    }

    public class HDDetailReport_1
    {
        public String title { get; set; }
        public String value { get; set; }
    }

    public class HDDetailReport_10
    {
        public String title { get; set; }
        public String value { get; set; }
    }

    public class HDDetailReport_11
    {
        public String title { get; set; }
        public String value { get; set; }
    }

    public class HDDetailReport_12
    {
        public String title { get; set; }
        public String value { get; set; }
    }

    public class HDDetailReport_13
    {
        public String title { get; set; }
        public String value { get; set; }
    }

    public class HDDetailReport_14
    {
        public String title { get; set; }
        public String value { get; set; }
    }

    public class HDDetailReport_15
    {
        public String title { get; set; }
        public String value { get; set; }
    }

    public class HDDetailReport_16
    {
        public String title { get; set; }
        public String value { get; set; }
    }

    public class HDDetailReport_2
    {
        public String title { get; set; }
        public String value { get; set; }
    }

    public class HDDetailReport_3
    {
        public String title { get; set; }
        public String value { get; set; }
    }

    public class HDDetailReport_4
    {
        public String title { get; set; }
        public String value { get; set; }
    }

    public class HDDetailReport_5
    {
        public String title { get; set; }
        public String value { get; set; }
    }

    public class HDDetailReport_6
    {
        public String title { get; set; }
        public String value { get; set; }
    }

    public class HDDetailReport_7
    {
        public String title { get; set; }
        public String value { get; set; }
    }

    public class HDDetailReport_8
    {
        public String title { get; set; }
        public String value { get; set; }
    }

    public class HDDetailReport_9
    {
        public String title { get; set; }
        public String value { get; set; }
    }

    /// <summary>
    /// pageNr and lineNr locate the line within the report, and lineMoreInfo holds its labelled
    /// values; lineMoreInfo stays null when the JSON line has no such object.
    /// </summary>
    public class HDDetailReportLine
    {
        public int pageNr { get; set; }
        public int lineNr { get; set; }
        public HDDetailReportLineMoreInfo lineMoreInfo { get; set; }
    }

    /// <summary>
    /// A C# name cannot begin with a digit, so each property gets a leading underscore and
    /// JsonProperty binds it to the bare numeric key. Without the attribute, Newtonsoft would look
    /// for "_0" and leave the property null. Keys missing from a line leave their property null,
    /// and a key above "16" is not captured. For example, a line with keys "0" and "3" fills only
    /// _0 and _3.
    /// </summary>
    public class HDDetailReportLineMoreInfo
    {
        [JsonProperty("0")]
        public HDDetailReport_0 _0 { get; set; }
        [JsonProperty("1")]
        public HDDetailReport_1 _1 { get; set; }
        [JsonProperty("2")]
        public HDDetailReport_2 _2 { get; set; }
        [JsonProperty("3")]
        public HDDetailReport_3 _3 { get; set; }
        [JsonProperty("4")]
        public HDDetailReport_4 _4 { get; set; }
        [JsonProperty("5")]
        public HDDetailReport_5 _5 { get; set; }
        [JsonProperty("6")]
        public HDDetailReport_6 _6 { get; set; }
        [JsonProperty("7")]
        public HDDetailReport_7 _7 { get; set; }
        [JsonProperty("8")]
        public HDDetailReport_8 _8 { get; set; }
        [JsonProperty("9")]
        public HDDetailReport_9 _9 { get; set; }
        [JsonProperty("10")]
        public HDDetailReport_10 _10 { get; set; }
        [JsonProperty("11")]
        public HDDetailReport_11 _11 { get; set; }
        [JsonProperty("12")]
        public HDDetailReport_12 _12 { get; set; }
        [JsonProperty("13")]
        public HDDetailReport_13 _13 { get; set; }
        [JsonProperty("14")]
        public HDDetailReport_14 _14 { get; set; }
        [JsonProperty("15")]
        public HDDetailReport_15 _15 { get; set; }
        [JsonProperty("16")]
        public HDDetailReport_16 _16 { get; set; }
    }

    public class HDDetailReportMoreInfo
    {
    }
}
