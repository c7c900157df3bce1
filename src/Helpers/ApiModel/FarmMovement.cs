/*
 * Describes a page of movement records, with FarmMovement wrapping a nullable count and hasNext
 * around FarmMovementData rows. The nested types give each movement its date, source, target and
 * agent farms, its move operation and its species. All of these types are declared inside
 * FarmMovement, so outside code refers to them through it, as in FarmMovement.Species.
 */
using System;
using System.Collections.Generic;

namespace winreg.Helpers.ApiModel
{
    internal class FarmMovement
    {
        public object info { get; set; }
        public int? count { get; set; }
        public bool hasNext { get; set; }
        public object filterValues { get; set; }
        public List<FarmMovementData> data { get; set; }

        public class FarmMovementData
        {
            public int id { get; set; }
            public object address { get; set; }
            public object carrierCode { get; set; }
            public object companyName { get; set; }
            public string countryCode { get; set; }
            public DateTime dateMove { get; set; }
            public FarmAgent farmAgent { get; set; }
            /// <summary>
            /// FarmFrom and FarmTo have the same fields but are separate types, so a value of one
            /// cannot be assigned to the other.
            /// </summary>
            public FarmFrom farmFrom { get; set; }
            public FarmTo farmTo { get; set; }
            public int? moveCode { get; set; }
            public MoveOp moveOp { get; set; }
            public Species species { get; set; }
            public object subjectName { get; set; }
            public int? animalMovementsCount { get; set; }
        }
        /// <summary>
        /// Every FarmAgent field is object, unlike FarmFrom and FarmTo, where id is int? and the
        /// codes are strings.
        /// </summary>
        public class FarmAgent
        {
            public object id { get; set; }
            public object farmCode { get; set; }
            public object farmName { get; set; }
        }
        public class FarmFrom
        {
            public int? id { get; set; }
            public string farmCode { get; set; }
            public string farmName { get; set; }
        }
        public class FarmTo
        {
            public int? id { get; set; }
            public string farmCode { get; set; }
            public string farmName { get; set; }
        }
        public class MoveOp
        {
            public int? id { get; set; }
            /// <summary>
            /// MoveOp types codeLong as int?, while Species types codeInt as int?; the remaining
            /// code fields of each stay object.
            /// </summary>
            public int? codeLong { get; set; }
            public object codeInt { get; set; }
            public object codeStr { get; set; }
            public string shortName { get; set; }
            public string fullName { get; set; }
        }
        public class Species
        {
            public int? id { get; set; }
            public object codeLong { get; set; }
            public int? codeInt { get; set; }
            public object codeStr { get; set; }
            public string shortName { get; set; }
            public string fullName { get; set; }
        }
    }
}
