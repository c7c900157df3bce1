/*
 * Wraps a JSON list of moved animals, read from the key movedAnimalsData rather than data. Each
 * animal has its code, birth date, age in months and a nested species object.
 */
using System;
using System.Collections.Generic;


namespace winreg.Helpers.ApiModel
{
    class MovedAnimals
    {
        public Object info { get; set; }
        public Object count { get; set; }
        public bool hasNext { get; set; }
        public Object filterValues { get; set; }
        public List<MovedAnimalsData> movedAnimalsData { get; set; }
    }
    public class Species
    {
        public int id { get; set; }
        public Object codeLong { get; set; }
        public int codeInt { get; set; }
        public Object codeStr { get; set; }
        public string shortName { get; set; }
        public string fullName { get; set; }
    }

    public class MovedAnimalsData
    {
        public int id { get; set; }
        public string animalCode { get; set; }
        public DateTime bornDate { get; set; }
        /// <summary>
        /// deadDate is Object, so it stays null or a raw token, while bornDate must be a real date.
        /// </summary>
        public Object deadDate { get; set; }
        public Species species { get; set; }
        public int ageInMonths { get; set; }
    }
}
