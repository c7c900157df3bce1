/*
 * Plain property classes describing a list of animal movements. AnimalMove wraps a list of
 * AnimalMoveData records together with untyped info, count and filter values and a hasNext flag.
 * Each record nests its operation, its species and its source, destination and agent farms as
 * small objects. No type here holds logic; values are only set and read through the properties.
 * Members typed object accept any value, so callers must check the runtime type before using them.
 */
using System;
using System.Collections.Generic;
using winreg.Helpers;
using winreg.Helpers.DAO;

namespace winreg.Helpers.ApiModel
{
    class AnimalMove
    {
        public object info { get; set; }
        public object count { get; set; }
        /// <summary>
        /// hasNext marks that more records follow the ones in moveData; nothing in these classes
        /// acts on it.
        /// </summary>
        public bool hasNext { get; set; }
        public object filterValues { get; set; }
        public List<AnimalMoveData> moveData { get; set; }
    }

    public class AnimalMoveSpecies
    {
        public int id { get; set; }
        public object codeLong { get; set; }
        public int codeInt { get; set; }
        public object codeStr { get; set; }
        public string shortName { get; set; }
        public string fullName { get; set; }
    }

    public class AnimalMoveOp
    {
        public int id { get; set; }
        public int codeLong { get; set; }
        public object codeInt { get; set; }
        public object codeStr { get; set; }
        public string shortName { get; set; }
        public string fullName { get; set; }
    }

    public class AnimalMoveFarmTo
    {
        public int id { get; set; }
        public string farmCode { get; set; }
        public string farmName { get; set; }
    }

    public class AnimalMoveFarmFrom
    {
        public int id { get; set; }
        public string farmCode { get; set; }
        public string farmName { get; set; }
    }

    public class AnimalMoveFarmAgent
    {
        /// <summary>
        /// Unlike AnimalMoveFarmFrom and AnimalMoveFarmTo, every member here is object, so id, code
        /// and name may each hold any type or null.
        /// </summary>
        public object id { get; set; }
        public object farmCode { get; set; }
        public object farmName { get; set; }
    }

    public class AnimalMoveData
    {
        public int id { get; set; }
        public object address { get; set; }
        public object carrierCode { get; set; }
        public object companyName { get; set; }
        public string countryCode { get; set; }
        public DateTime dateMove { get; set; }
        public AnimalMoveFarmAgent farmAgent { get; set; }
        public AnimalMoveFarmFrom farmFrom { get; set; }
        public AnimalMoveFarmTo farmTo { get; set; }
        public int moveCode { get; set; }
        public AnimalMoveOp moveOp { get; set; }
        public AnimalMoveSpecies species { get; set; }
        public object subjectName { get; set; }
        public int animalMovementsCount { get; set; }
    }
}
