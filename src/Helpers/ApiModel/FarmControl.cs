/*
 * Describes farm controls. FarmControl wraps a list of FarmControlDetail records, each with a
 * code, control date, species, subject name, control type, disease and disease state. Each record
 * also holds an animal number, an optional test result date and a list of FarmControlAction
 * follow-ups. The code-and-name classes are typed differently: FarmControlSpecies and
 * FarmControlDisease use int ids, while FarmControlControlType and DiseaseState type every member
 * as object.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;

namespace winreg.Helpers.ApiModel
{
    class FarmControl 
    {
        public object info { get; set; }
        public object count { get; set; }
        public bool hasNext { get; set; }
        public object filterValues { get; set; }
        public List<FarmControlDetail> data { get; set; }
    }

    public class FarmControlControlType
    {
        public object id { get; set; }
        public object codeLong { get; set; }
        public object codeInt { get; set; }
        public object codeStr { get; set; }
        public object shortName { get; set; }
        public object fullName { get; set; }
    }
    public class FarmControlDetail
    {
        public int id { get; set; }
        public string farmControlCode { get; set; }
        public DateTime controlDate { get; set; }
        public FarmControlSpecies species { get; set; }
        public string subjectName { get; set; }
        public FarmControlControlType controlType { get; set; }

        public FarmControlDisease disease { get; set; }
        public DiseaseState diseaseState { get; set; }

        public string animNr { get; set; }
        /// <summary>
        /// testResultDate is nullable, so a control may lack a result date. controlDate is not, so
        /// it defaults to DateTime.MinValue when unset.
        /// </summary>
        public DateTime? testResultDate { get; set; }

        public List<FarmControlAction> farmControlActions { get; set; }
    }


    public class FarmControlDisease
    {
        public int id { get; set; }
        public object codeLong { get; set; }
        public object codeInt { get; set; }
        public object codeStr { get; set; }
        public string shortName { get; set; }
        public string fullName { get; set; }
    }
    public class DiseaseState
    {
        public object id { get; set; }
        public object codeLong { get; set; }
        public object codeInt { get; set; }
        public object codeStr { get; set; }
        public object shortName { get; set; }
        public object fullName { get; set; }
    }

    public class FarmControlAction
    {
        public int id { get; set; }
        /// <summary>
        /// Each action carries its own control date and flattens its control type into a code and
        /// names, rather than nesting a type object as FarmControlDetail does.
        /// </summary>
        public DateTime controlDate { get; set; }
        public int controlTypeCode { get; set; }
        public string controlTypeFullname { get; set; }
        public string controlTypeShortname { get; set; }
    }



    public class FarmControlSpecies
    {
        public int id { get; set; }
        public object codeLong { get; set; }
        public int codeInt { get; set; }
        public object codeStr { get; set; }
        public string shortName { get; set; }
        public string fullName { get; set; }
    }
}
