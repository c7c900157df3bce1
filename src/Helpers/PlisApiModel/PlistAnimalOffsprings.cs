/*
 * PlistAnimalOffsprings wraps a data list of PlistAnimalOffspring records. These are flat holders
 * of offspring values with no conversion or checks of their own.
 */
using System;
using System.Collections.Generic;

namespace winreg.Helpers.PlisApiModel
{
    public class PlistAnimalOffsprings
    {
        public List<PlistAnimalOffspring> data { get; set; }
    }

    public class PlistAnimalOffspring
    {
        public string   CISTELATA   { get; set; }
        public string   Oteclin     { get; set; }
        public string   OUC         { get; set; }
        public string   plemenaOtec { get; set; }
        public string   TypPlem     { get; set; }
        /// <summary>
        /// DATNAR and DATVYR are non-nullable, so a record that never sets them holds
        /// DateTime.MinValue rather than an empty value.
        /// </summary>
        public DateTime DATNAR      { get; set; }
        public double   HMOTNAR     { get; set; }
        public string   plemena     { get; set; }
        public string   TypPlem1    { get; set; }
        public string   Farba       { get; set; }
        /// <summary>
        /// PORLAK, HMOTNAR and DOBANOS likewise default to zero when unset, which reads the same as
        /// a stored zero.
        /// </summary>
        public int      PORLAK      { get; set; }
        public string   POHLAVIE    { get; set; }
        public string   ZNAKET      { get; set; }
        public string   PREUKAZ     { get; set; }
        public double   DOBANOS     { get; set; }
        public string   CHOVATEL    { get; set; }
        public string   PRIZNAKKU   { get; set; }
        public string   DOVVYR      { get; set; }
        public DateTime DATVYR      { get; set; }
        public string   PRIEBPOR    { get; set; }
    }

}
