/*
 * Describes ear mark orders. EarMarkOrd wraps a list of EarMarkOrdDetail records, each carrying
 * counts, colour, creation and print dates, and state. Each record also holds the breed region,
 * species, type, ordering person, delivery and address lines, farm, and a nested list of
 * EarMarkDetail lines. The classes hold no logic and only pass values through their properties.
 */
using System;
using System.Collections.Generic;
using winreg.Helpers;
using winreg.Helpers.DAO;

namespace winreg.Helpers.ApiModel
{
    class EarMarkOrd 
    {
        public object info { get; set; }
        public object count { get; set; }
        public bool hasNext { get; set; }
        public object filterValues { get; set; }
        public List<EarMarkOrdDetail> data { get; set; }
    }

    public class EarMarkOrdDetail
    {
        public int id { get; set; }
        public int cnt { get; set; }
        public string color { get; set; }
        public DateTime createDate { get; set; }
        public DateTime printDate { get; set; }
        public string state { get; set; }
        public string stateString { get; set; }
        public int breedRegionId { get; set; }
        public string breedRegionName { get; set; }
        public string speciesName { get; set; }
        public string speciesShortName { get; set; }
        public string typeName { get; set; }
        public int typeCode { get; set; }
        public string personName { get; set; }
        /// <summary>
        /// detailCnt and correctCnt are separate counters next to cnt; nothing here keeps them in
        /// step with each other or with earMarkDetails.
        /// </summary>
        public int detailCnt { get; set; }
        public int correctCnt { get; set; }
        public object deliveryName { get; set; }
        public object deliveryCompany { get; set; }
        public object deliveryAddress { get; set; }
        public string name { get; set; }
        public string name2 { get; set; }
        public string street { get; set; }
        public string zipcodeVillage { get; set; }
        public List<EarMarkDetail> earMarkDetails { get; set; }
        public int farmId { get; set; }
        public string farmCode { get; set; }
        public string farmName { get; set; }
    }

    public class EarMarkDetail
    {
        public int id { get; set; }
        public int cnt { get; set; }
        public string earMarkCode { get; set; }
        /// <summary>
        /// errMsg is object, so a line may carry a message of any type or null.
        /// </summary>
        public object errMsg { get; set; }
        public int lineId { get; set; }
    }

}
