/*
 * Describes the reply to an upload. Besides the usual info, count, filter and hasNext values, it
 * carries one optional report record rather than a list, a correctGrid flag and an optional list
 * of messages. CRHZUploadResponseData holds the report's codes, farms, species, date, state and
 * type, along with an error flag.
 */
using System;
using System.Collections.Generic;
using winreg.Helpers;
using winreg.Helpers.DAO;

namespace winreg.Helpers.ApiModel
{
    class CRHZUploadResponse 
    {
         
        public object info { get; set; }
        public object count { get; set; }
        public bool hasNext { get; set; }
        public object filterValues { get; set; }
        /// <summary>
        /// data and messages are nullable, so a reply may arrive without a report or without any
        /// message text.
        /// </summary>
        public CRHZUploadResponseData? data { get; set; }
        public bool correctGrid { get; set; }
        public List<string>? messages { get; set; }
    }

    public class CRHZUploadResponseData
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
