/*
 * Describes one report with its header fields, error entries and data lines. OvkoDetailReport
 * holds header values plus lists of OvkoDetailErrorLine and OvkoDetailReportLine. Each line is
 * addressed by page and line number and carries an OvkoDetailReportLineMoreInfo. That object uses
 * Newtonsoft attributes to bind the JSON keys "0" to "16" onto seventeen title and value pairs,
 * one class per key. OvkoDetailErrorLine implements DetailErrorLine, so error entries can also be
 * handled through that shared interface.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace winreg.Helpers.ApiModel
{
    /// <summary>
    /// Header, paging and content fields sit on one class; reportId, id, createDate and reportState
    /// are nullable, so absent values stay null instead of becoming 0 or a minimum date.
    /// </summary>
    internal class OvkoDetailReport
    {
        public int? reportId { get; set; }
        public object info { get; set; }
        public object count { get; set; }
        public bool hasNext { get; set; }
        public object filterValues { get; set; }
        public int? id { get; set; }
        public string reportCode { get; set; }
        public DateTime? createDate { get; set; }
        public string farmCode { get; set; }
        public object farmToCode { get; set; }
        public string farmName { get; set; }
        public string farmToName { get; set; }
        public string speciesName { get; set; }
        public string reportType { get; set; }
        public int? reportState { get; set; }
        public string deletion { get; set; }
        public List<OvkoDetailErrorLine> errors { get; set; }
        public List<OvkoDetailReportLine> lines { get; set; }
        public OvkoDetailReportMoreInfo moreInfo { get; set; }
    }

    /// <summary>
    /// Satisfies every DetailErrorLine member implicitly, through a public auto-property with the
    /// same name and type.
    /// </summary>
    public class OvkoDetailErrorLine: DetailErrorLine
    {
        public int id { get; set; }
        public int pageNr { get; set; }
        public int lineNr { get; set; }
        public string errCode { get; set; }
        public string errText { get; set; }
    }

    /// <summary>
    /// Uses the same pageNr and lineNr fields as the error entries, so an error can be paired with
    /// its line by those two numbers.
    /// </summary>
    public class OvkoDetailReportLine
    {
        public int pageNr { get; set; }
        public int lineNr { get; set; }
        public OvkoDetailReportLineMoreInfo lineMoreInfo { get; set; }
    }


    /// <summary>
    /// Each numbered class is a title and value pair; all seventeen have the same shape and differ
    /// only in the key they are bound to.
    /// </summary>
    public class OvkoDetailReport_0
    {
        public string title { get; set; }
        public string value { get; set; }
    }

    public class OvkoDetailReport_1
    {
        public string title { get; set; }
        public string value { get; set; }
    }

    public class OvkoDetailReport_10
    {
        public string title { get; set; }
        public string value { get; set; }
    }

    public class OvkoDetailReport_11
    {
        public string title { get; set; }
        public string value { get; set; }
    }

    public class OvkoDetailReport_12
    {
        public string title { get; set; }
        public string value { get; set; }
    }

    public class OvkoDetailReport_13
    {
        public string title { get; set; }
        public string value { get; set; }
    }

    public class OvkoDetailReport_14
    {
        public string title { get; set; }
        public string value { get; set; }
    }

    public class OvkoDetailReport_15
    {
        public string title { get; set; }
        public string value { get; set; }
    }

    public class OvkoDetailReport_16
    {
        public string title { get; set; }
        public string value { get; set; }
    }

    public class OvkoDetailReport_2
    {
        public string title { get; set; }
        public string value { get; set; }
    }

    public class OvkoDetailReport_3
    {
        public string title { get; set; }
        public string value { get; set; }
    }

    public class OvkoDetailReport_4
    {
        public string title { get; set; }
        public string value { get; set; }
    }

    public class OvkoDetailReport_5
    {
        public string title { get; set; }
        public string value { get; set; }
    }

    public class OvkoDetailReport_6
    {
        public string title { get; set; }
        public string value { get; set; }
    }

    public class OvkoDetailReport_7
    {
        public string title { get; set; }
        public string value { get; set; }
    }

    public class OvkoDetailReport_8
    {
        public string title { get; set; }
        public string value { get; set; }
    }

    public class OvkoDetailReport_9
    {
        public string title { get; set; }
        public string value { get; set; }
    }

    /// <summary>
    /// Numeric keys are not valid identifiers, so each JsonProperty maps one key to an
    /// underscore-prefixed property; a key missing from the JSON leaves its property null, so
    /// callers must check before reading title or value.
    /// </summary>
    public class OvkoDetailReportLineMoreInfo
    {
        [JsonProperty("0")]
        public OvkoDetailReport_0 _0 { get; set; }

        [JsonProperty("1")]
        public OvkoDetailReport_1 _1 { get; set; }

        [JsonProperty("2")]
        public OvkoDetailReport_2 _2 { get; set; }

        [JsonProperty("3")]
        public OvkoDetailReport_3 _3 { get; set; }

        [JsonProperty("4")]
        public OvkoDetailReport_4 _4 { get; set; }

        [JsonProperty("5")]
        public OvkoDetailReport_5 _5 { get; set; }

        [JsonProperty("6")]
        public OvkoDetailReport_6 _6 { get; set; }

        [JsonProperty("7")]
        public OvkoDetailReport_7 _7 { get; set; }

        [JsonProperty("8")]
        public OvkoDetailReport_8 _8 { get; set; }

        [JsonProperty("9")]
        public OvkoDetailReport_9 _9 { get; set; }

        [JsonProperty("10")]
        public OvkoDetailReport_10 _10 { get; set; }

        [JsonProperty("11")]
        public OvkoDetailReport_11 _11 { get; set; }

        [JsonProperty("12")]
        public OvkoDetailReport_12 _12 { get; set; }

        [JsonProperty("13")]
        public OvkoDetailReport_13 _13 { get; set; }

        [JsonProperty("14")]
        public OvkoDetailReport_14 _14 { get; set; }

        [JsonProperty("15")]
        public OvkoDetailReport_15 _15 { get; set; }

        [JsonProperty("16")]
        public OvkoDetailReport_16 _16 { get; set; }
    }

    public class OvkoDetailReportMoreInfo
    {
    }
}
