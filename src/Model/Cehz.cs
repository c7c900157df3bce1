/*
 * Describes the XML shape of the cattle report for XmlSerializer. Cehz is the root and holds the
 * flat report fields, one Hlavicka header and a Riadky wrapper. The wrapper's list writes one
 * RIADOK element per CRHZReport row. Every value is a string, so dates and counts have to be
 * formatted before serializing. Element names come from the XmlElement attributes, not from the
 * property names.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace winreg.Model
{
    /// <summary>
    /// The cattle (HD) report uploaded to CRHZ: the report data, the header and the rows, which are
    /// the form's CRHZReport rows. Fields set to "" are written as empty elements; null ones are
    /// left out.
    /// </summary>
    [XmlRoot(ElementName = "CEHZ")]
    public class Cehz
    {
        /// <summary>
        /// XmlSerializer writes elements in declaration order, so moving a property here moves its
        /// element in the output.
        /// </summary>
        [XmlElement(ElementName = "DRUH")]
        public string Druh { get; set; }
        [XmlElement(ElementName = "TYP")]
        public string Typ { get; set; }
        [XmlElement(ElementName = "DATUM")]
        public string Datum { get; set; }
        [XmlElement(ElementName = "KOD")]
        public string Kod { get; set; }
        [XmlElement(ElementName = "REPORT_ID")]
        public string ReportId { get; set; }
        [XmlElement(ElementName = "UZIVATEL")]
        public string Uzivatel { get; set; }
        [XmlElement(ElementName = "POCET_RIADKOV")]
        public string PocetRiadkov { get; set; }
        [XmlElement(ElementName = "POCET_ZNAKOV")]
        public string PocetZnakov { get; set; }
        [XmlElement(ElementName = "DATUM_START")]
        public string DatumStart { get; set; }
        [XmlElement(ElementName = "DATUM_KONIEC")]
        public string DatumKoniec { get; set; }
        [XmlElement(ElementName = "DOBA_ZADAVANIA")]
        public string DobaZadavania { get; set; }
        /// <summary>
        /// The _2 fields are separate elements written after the first set; the serializer does not
        /// link them to their unsuffixed pairs.
        /// </summary>
        [XmlElement(ElementName = "UZIVATEL_2")]
        public string Uzivatel2 { get; set; }
        [XmlElement(ElementName = "POCET_RIADKOV_2")]
        public string PocetRiadkov2 { get; set; }
        [XmlElement(ElementName = "POCET_ZNAKOV_2")]
        public string PocetZnakov2 { get; set; }
        [XmlElement(ElementName = "DATUM_START_2")]
        public string DatumStart2 { get; set; }
        [XmlElement(ElementName = "DATUM_KONIEC_2")]
        public string DatumKoniec2 { get; set; }
        [XmlElement(ElementName = "DOBA_ZADAVANIA_2")]
        public string DobaZadavania2 { get; set; }
        /// <summary>
        /// A null header or row wrapper leaves its element out of the document.
        /// </summary>
        [XmlElement(ElementName = "HLAVICKA")]
        public Hlavicka Hlavicka { get; set; }
        [XmlElement(ElementName = "RIADKY")]
        public Riadky Riadky { get; set; }
    }

    /// <summary>
    /// Header of a cattle report: the farm alone (REG_CISLO, NAZOV, ICO), or for a movement
    /// document the source, target and trader farms with the cancel flag.
    /// </summary>
    [XmlRoot(ElementName = "HLAVICKA")]
    public class Hlavicka
    {
        /// <summary>
        /// Whichever of the source, target and trader fields are set are written in that order,
        /// ahead of RUSENIE and the plain farm fields.
        /// </summary>
        [XmlElement(ElementName = "ZDROJ_REG_CISLO")]
        public string ZDROJREGCISLO { get; set; }
        [XmlElement(ElementName = "ZDROJ_NAZOV")]
        public string ZDROJNAZOV { get; set; }
        [XmlElement(ElementName = "ZDROJ_DATUM")]
        public string ZDROJDATUM { get; set; }
        [XmlElement(ElementName = "CIEL_REG_CISLO")]
        public string CIELREGCISLO { get; set; }
        [XmlElement(ElementName = "CIEL_NAZOV")]
        public string CIELNAZOV { get; set; }
        [XmlElement(ElementName = "CIEL_DATUM")]
        public string CIELDATUM { get; set; }
        [XmlElement(ElementName = "CIEL_ICO")]
        public string CIELICO { get; set; }
        [XmlElement(ElementName = "OBCH_REG_CISLO")]
        public string OBCHREGCISLO { get; set; }
        [XmlElement(ElementName = "OBCH_NAZOV")]
        public string OBCHNAZOV { get; set; }
        [XmlElement(ElementName = "OBCH_DATUM")]
        public string OBCHDATUM { get; set; }
        [XmlElement(ElementName = "RUSENIE")]
        public string RUSENIE { get; set; }
        [XmlElement(ElementName = "REG_CISLO")]
        public string RegCislo { get; set; }
        [XmlElement(ElementName = "NAZOV")]
        public string Nazov { get; set; }
        [XmlElement(ElementName = "ICO")]
        public string Ico { get; set; }
    }

    /// <summary>
    /// This is its own type so that the RIADKY element wraps the rows.
    /// </summary>
    [XmlRoot(ElementName = "RIADKY")]
    public class Riadky
    {
        /// <summary>
        /// XmlElement on a list makes each item a RIADOK element directly inside RIADKY, with no
        /// extra list element. A null or empty list writes an empty RIADKY.
        /// </summary>
        [XmlElement(ElementName = "RIADOK")]
        public List<CRHZReport> Riadok { get; set; }
    }
}
