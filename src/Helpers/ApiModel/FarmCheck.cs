/*
 * Describes farm check results. FarmCheck wraps a list of FarmCheckDetail records, each with its
 * period from datecheckfrom to datecheckto, a description, a code, flags, notes, people, species,
 * region and a list of Farmcheckwhat items. Each item pairs what was checked with its result and
 * species. CheckWhat and FarmCheckCheckresult share one shape of id, codes and short and full
 * names, while FarmCheckSpecies types every member as object. No class holds logic.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;

namespace winreg.Helpers.ApiModel
{
    class FarmCheck 
    {
        public object info { get; set; }
        public object count { get; set; }
        public bool hasNext { get; set; }
        public object filterValues { get; set; }
        public List<FarmCheckDetail> data { get; set; }
    }


    public class FarmCheckCheckresult
    {
        public int id { get; set; }
        public object codeLong { get; set; }
        public int codeInt { get; set; }
        public object codeStr { get; set; }
        public string shortName { get; set; }
        public string fullName { get; set; }
    }

    public class CheckWhat
    {
        public int id { get; set; }
        public object codeLong { get; set; }
        public int codeInt { get; set; }
        public object codeStr { get; set; }
        public string shortName { get; set; }
        public string fullName { get; set; }
    }

    public class FarmCheckDetail
    {
        public int id { get; set; }
        /// <summary>
        /// Both ends of the check period are non-nullable DateTime, so an unset value stays at
        /// DateTime.MinValue.
        /// </summary>
        public DateTime datecheckfrom { get; set; }
        public DateTime datecheckto { get; set; }
        public string description { get; set; }
        public string farmcheckcode { get; set; }
        public bool isOpatrenia { get; set; }
        public bool isSankcie { get; set; }
        public object orgcode { get; set; }
        public string osText { get; set; }
        /// <summary>
        /// The zk members are object, so their runtime type depends on what was assigned.
        /// </summary>
        public object zkAnimalctrnr { get; set; }
        public object zkAnimalincehz { get; set; }
        public object zkControldate { get; set; }
        public object zkNonregistanimnr { get; set; }
        public string zkNote { get; set; }
        public string companyName { get; set; }
        public string person1name { get; set; }
        public string person2Name { get; set; }
        public FarmCheckSpecies species { get; set; }
        public string vetRegionName { get; set; }
        public List<Farmcheckwhat> farmcheckwhats { get; set; }
    }

    public class Farmcheckwhat
    {
        public int id { get; set; }
        public object addinfo { get; set; }
        public CheckWhat checkWhat { get; set; }
        public FarmCheckCheckresult checkresult { get; set; }
        /// <summary>
        /// Each checked item has a species of its own, separate from the species on the whole
        /// check.
        /// </summary>
        public FarmCheckSpecies species { get; set; }
    }

    public class FarmCheckSpecies
    {
        public object id { get; set; }
        public object codeLong { get; set; }
        public object codeInt { get; set; }
        public object codeStr { get; set; }
        public object shortName { get; set; }
        public object fullName { get; set; }
    }
}
