/*
 * Represents one report line that XmlSerializer can write as a RIADOK element, with element names
 * set by XmlElement and Cislo written as the cislo attribute. Properties marked XmlIgnore carry
 * data for the application but stay out of the XML. Public properties with no attribute are
 * written under their own property names. Instances come from several positional constructors,
 * each filling a larger set of fields. They also come from static converters that read DataRow
 * columns by name, and from an instance method that maps a WinregHDPohyb record with fixed species
 * values. CRHZReportVisibleFields stores one bool flag per report field.
 */
using System;
using System.Text.Json;
using System.Data;
using MySql.Data.MySqlClient;
using System.Xml.Serialization;
using System.Collections.Generic;
using winreg.Helpers;
using winreg.Helpers.DAO;

namespace winreg.Model
{
    [XmlRoot(ElementName = "RIADOK")]
    public class CRHZReport
    {
        /// <summary>
        /// XmlSerializer needs a public parameterless constructor to read a RIADOK element back.
        /// Every field starts as null, 0 or false.
        /// </summary>
        public CRHZReport() { }
        /// <summary>
        /// Sets only the registration number. The ints stay 0 and the other strings stay null.
        /// </summary>
        public CRHZReport(string rEGCISLO)
        {
            this.REGCISLO = rEGCISLO;
        }

        /// <summary>
        /// Fills the fields that place an animal on a numbered line: the species code, the Cislo
        /// attribute, the farm, the transfer farm, CisloRiadku and the two dates. The arguments are
        /// strings except _CisloRiadku, so their order must match exactly.
        /// </summary>
        public CRHZReport(string _speciesCode, string _Cislo, string _FarmId, string _TransferFarm, int _CisloRiadku, string _REGCISLO, string _DATUM, string _DATUMUHYNU)
        {
            this.speciesCode = _speciesCode;
            this.FarmId = _FarmId;
            this.Cislo = _Cislo;
            this.TransferFarm = _TransferFarm;
            this.CisloRiadku = _CisloRiadku;
            this.REGCISLO = _REGCISLO;
            this.DATUM = _DATUM;
            this.DATUMUHYNU = _DATUMUHYNU;
        }

        /// <summary>
        /// Takes the identity, event, mother, four breed and blood pairs, the flag columns and
        /// Otec. Otec is XmlIgnore, so it is kept in memory but never written to XML.
        /// </summary>
        public CRHZReport(string Stat, string rEGCISLO, string uDALOST, string dATUM, string sTATMATKA, string rEGCISLOMATKA, string pLEMENO1, string kRV1, string pLEMENO2, string kRV2, string pLEMENO3, string kRV3, string pLEMENO4, string kRV4, string sRST, string sUCKLERCOW, string dAIRYCOW, string Otec)
        {
            this.Stat = Stat;
            this.REGCISLO = rEGCISLO;
            this.UDALOST = uDALOST;
            this.DATUM = dATUM;
            this.STATMATKA = sTATMATKA;
            this.REGCISLOMATKA = rEGCISLOMATKA;
            this.PLEMENO1 = pLEMENO1;
            this.KRV1 = kRV1;
            this.PLEMENO2 = pLEMENO2;
            this.KRV2 = kRV2;
            this.PLEMENO3 = pLEMENO3;
            this.KRV3 = kRV3;
            this.PLEMENO4 = pLEMENO4;
            this.KRV4 = kRV4;
            this.SRST = sRST;
            this.SUCKLERCOW = sUCKLERCOW;
            this.DAIRYCOW = dAIRYCOW;
            this.Otec = Otec;
        }

        /// <summary>
        /// Same as the constructor above, but without Otec. It adds the death date, transfer farm
        /// and state, species code, DatumOdsunu, Typ and ExportFarm. Every parameter is a string,
        /// so swapping two arguments still compiles.
        /// </summary>
        public CRHZReport(string Stat, string rEGCISLO, string uDALOST, string dATUM, string sTATMATKA, string rEGCISLOMATKA, string pLEMENO1, string kRV1, string pLEMENO2, string kRV2, string pLEMENO3, string kRV3, string pLEMENO4, string kRV4, string sRST, string sUCKLERCOW, string dAIRYCOW, string DATUMUHYNU, string TransferFarm, string TransferState, string speciesCode, string datumOdsunu, string Typ, string ExportFarm)
        {
            this.Stat = Stat;
            this.REGCISLO = rEGCISLO;
            this.UDALOST = uDALOST;
            this.DATUM = dATUM;
            this.STATMATKA = sTATMATKA;
            this.REGCISLOMATKA = rEGCISLOMATKA;
            this.PLEMENO1 = pLEMENO1;
            this.KRV1 = kRV1;
            this.PLEMENO2 = pLEMENO2;
            this.KRV2 = kRV2;
            this.PLEMENO3 = pLEMENO3;
            this.KRV3 = kRV3;
            this.PLEMENO4 = pLEMENO4;
            this.KRV4 = kRV4;
            this.SRST = sRST;
            this.SUCKLERCOW = sUCKLERCOW;
            this.DAIRYCOW = dAIRYCOW;
            this.DATUMUHYNU = DATUMUHYNU;
            this.TransferFarm = TransferFarm;
            this.TransferState = TransferState;
            this.speciesCode = speciesCode;
            this.DatumOdsunu = datumOdsunu;
            this.Typ = Typ;
            this.ExportFarm = ExportFarm;
        }

        /// <summary>
        /// Extends the previous field set with Id and CrhzReportId. Id comes before ExportFarm in
        /// the parameter order, and the two are easy to swap because both are strings.
        /// </summary>
        public CRHZReport(string Stat, string rEGCISLO, string uDALOST, string dATUM, string sTATMATKA, string rEGCISLOMATKA, string pLEMENO1, string kRV1,
                          string pLEMENO2, string kRV2, string pLEMENO3, string kRV3, string pLEMENO4, string kRV4, string sRST, string sUCKLERCOW,
                          string dAIRYCOW, string DATUMUHYNU, string TransferFarm, string TransferState, string speciesCode, string datumOdsunu,
                          string Typ, string Id, string ExportFarm, string CrhzReportId)
        {
            this.Stat = Stat;
            this.REGCISLO = rEGCISLO;
            this.UDALOST = uDALOST;
            this.DATUM = dATUM;
            this.STATMATKA = sTATMATKA;
            this.REGCISLOMATKA = rEGCISLOMATKA;
            this.PLEMENO1 = pLEMENO1;
            this.KRV1 = kRV1;
            this.PLEMENO2 = pLEMENO2;
            this.KRV2 = kRV2;
            this.PLEMENO3 = pLEMENO3;
            this.KRV3 = kRV3;
            this.PLEMENO4 = pLEMENO4;
            this.KRV4 = kRV4;
            this.SRST = sRST;
            this.SUCKLERCOW = sUCKLERCOW;
            this.DAIRYCOW = dAIRYCOW;
            this.DATUMUHYNU = DATUMUHYNU;
            this.TransferFarm = TransferFarm;
            this.TransferState = TransferState;
            this.speciesCode = speciesCode;
            this.DatumOdsunu = datumOdsunu;
            this.Typ = Typ;
            this.Id = Id;
            this.ExportFarm = ExportFarm;
            this.CrhzReportId = CrhzReportId;
        }
        /// <summary>
        /// Full constructor. It assigns every property except BrookerFarm and Rusenie, which keep
        /// null and false. Only list, cisloRiadku and pohlavie are not strings, so the order of the
        /// other thirty-three arguments is checked by nothing but position.
        /// </summary>
        public CRHZReport(int list, int cisloRiadku, string stat, string rEGCISLO, string uDALOST, string dATUM, string sTATMATKA, string rEGCISLOMATKA, 
                          string pLEMENO1, string kRV1, string pLEMENO2, string kRV2, string pLEMENO3, string kRV3, string pLEMENO4, string kRV4, string sRST, 
                          string sUCKLERCOW, string dAIRYCOW, string cislo, string dATUMUHYNU, string transferFarm, string transferState, string speciesCode, 
                          string datumOdsunu, int? pohlavie, string typ, string id, string farmId, string speciesShortName, string otec, string exportFarm, 
                          string crhzReportId, string dATUMNAROD, string stav, string Donorka)
        {
            List = list;
            CisloRiadku = cisloRiadku;
            Stat = stat;
            REGCISLO = rEGCISLO;
            UDALOST = uDALOST;
            DATUM = dATUM;
            STATMATKA = sTATMATKA;
            REGCISLOMATKA = rEGCISLOMATKA;
            PLEMENO1 = pLEMENO1;
            KRV1 = kRV1;
            PLEMENO2 = pLEMENO2;
            KRV2 = kRV2;
            PLEMENO3 = pLEMENO3;
            KRV3 = kRV3;
            PLEMENO4 = pLEMENO4;
            KRV4 = kRV4;
            SRST = sRST;
            SUCKLERCOW = sUCKLERCOW;
            DAIRYCOW = dAIRYCOW;
            Cislo = cislo;
            DATUMUHYNU = dATUMUHYNU;
            TransferFarm = transferFarm;
            TransferState = transferState;
            this.speciesCode = speciesCode;
            DatumOdsunu = datumOdsunu;
            this.pohlavie = pohlavie;
            Typ = typ;
            Id = id;
            FarmId = farmId;
            SpeciesShortName = speciesShortName;
            Otec = otec;
            ExportFarm = exportFarm;
            CrhzReportId = crhzReportId;
            DATUMNAROD = dATUMNAROD;
            Stav = stav;
            this.Donorka = Donorka;
        }

        /// <summary>
        /// List and CisloRiadku are value types, so XmlSerializer always writes them, as 0 when
        /// unset. String properties left null are omitted from the output.
        /// </summary>
        [XmlElement(ElementName = "LIST")]
        public int List { get; set; }

        [XmlElement(ElementName = "CISLO_RIADKU")]
        public int CisloRiadku { get; set; }
        
        [XmlElement(ElementName = "STAT")]
        public string Stat { get; set; }
        
        [XmlElement(ElementName = "REG_CISLO")]
        public string REGCISLO { get; set; }
        
        [XmlElement(ElementName = "UDALOST")]
        public string UDALOST { get; set; }
        
        [XmlElement(ElementName = "DATUM")]
        public string DATUM { get; set; }
        
        [XmlElement(ElementName = "STAT_MATKA")]
        public string STATMATKA { get; set; }
        
        [XmlElement(ElementName = "REG_CISLO_MATKA")]
        public string REGCISLOMATKA { get; set; }
        
        [XmlElement(ElementName = "PLEMENO_1")]
        public string PLEMENO1 { get; set; }
        
        [XmlElement(ElementName = "KRV_1")]
        public string KRV1 { get; set; }
        
        [XmlElement(ElementName = "PLEMENO_2")]
        public string PLEMENO2 { get; set; }
        
        [XmlElement(ElementName = "KRV_2")]
        public string KRV2 { get; set; }
        
        [XmlElement(ElementName = "PLEMENO_3")]
        public string PLEMENO3 { get; set; }
        
        [XmlElement(ElementName = "KRV_3")]
        public string KRV3 { get; set; }
        
        [XmlElement(ElementName = "PLEMENO_4")]
        public string PLEMENO4 { get; set; }
        
        [XmlElement(ElementName = "KRV_4")]
        public string KRV4 { get; set; }
        
        [XmlElement(ElementName = "SRST")]
        public string SRST { get; set; }
        
        [XmlElement(ElementName = "SUCKLER_COW")]
        public string SUCKLERCOW { get; set; }
        
        [XmlElement(ElementName = "DAIRY_COW")]
        public string DAIRYCOW { get; set; }
        
        /// <summary>
        /// Cislo is written as an attribute on RIADOK, not as a child element.
        /// </summary>
        [XmlAttribute(AttributeName = "cislo")]
        public string Cislo { get; set; }

        [XmlElement(ElementName = "DATUM_UHYNU")]
        public string DATUMUHYNU { get; set; }

        /// <summary>
        /// These four have no XML attribute, so XmlSerializer writes them as elements named exactly
        /// like the properties, for example TransferFarm and speciesCode.
        /// </summary>
        public string TransferFarm { get; set; }
        public string TransferState { get; set; }
        public string speciesCode { get; set; }
        public string DatumOdsunu { get; set; }

        /// <summary>
        /// No constructor or converter in this class sets BrookerFarm. It is still serialized as a
        /// BrookerFarm element whenever a caller fills it.
        /// </summary>
        public string BrookerFarm { get; set; }

        /// <summary>
        /// From here on, every property is XmlIgnore: it travels with the object in the application
        /// but is never read from or written to XML.
        /// </summary>
        [XmlIgnore]
        public int? pohlavie { get; set; }
        [XmlIgnore]
        public string Typ { get; set; }
        [XmlIgnore]
        public string Id { get; set; }
        [XmlIgnore]
        public string FarmId { get; set; }
        [XmlIgnore]
        public string SpeciesShortName { get; set; }

        [XmlIgnore]
        public string Otec { get; set; }

        [XmlIgnore]
        public string ExportFarm { get; set; }

        [XmlIgnore]
        public string CrhzReportId { get; set; }

        [XmlIgnore]
        public string DATUMNAROD { get; set; }
        
        [XmlIgnore]
        public string Stav { get; set; }

        [XmlIgnore]
        public string Donorka { get; set; }

        /// <summary>
        /// Only toCRHZTReport fills Rusenie, and only when the row has a Rusenie column. It is
        /// false otherwise.
        /// </summary>
        [XmlIgnore]
        public bool Rusenie { get; set; }

        /// <summary>
        /// Builds a new report from a WinregHDPohyb record. It uses no state of the instance it is
        /// called on. The species is fixed to code "1" and short name "HD", the same pair
        /// CRHZCreateReportData maps. Fields the record does not supply, such as the flag columns
        /// and DATUMUHYNU, stay null.
        /// </summary>
        public CRHZReport oldPohybToCRHZReport(WinregHDPohyb winregHDPohyb)
        {
            // The farm id is looked up from the record's farm code through FarmDAO, not copied
            // from the record.
            FarmDAO farmDAO = new FarmDAO();

            CRHZReport crhzReport = new CRHZReport();

            crhzReport.FarmId = farmDAO.getFarmIdByCode(winregHDPohyb.CisFarmy);
            crhzReport.speciesCode = "1";
            crhzReport.SpeciesShortName = "HD";
            crhzReport.Stat = winregHDPohyb.StatZviera;
            crhzReport.REGCISLO = winregHDPohyb.CisZviera;
            crhzReport.UDALOST = winregHDPohyb.Udalost;
            // ToShortDateString follows the current culture's short date pattern, so the stored
            // text differs between machines with different regional settings.
            crhzReport.DATUM = winregHDPohyb.Datum.ToShortDateString();
            crhzReport.STATMATKA = winregHDPohyb.StatMatky;
            crhzReport.REGCISLOMATKA = winregHDPohyb.CisloMatky;
            crhzReport.PLEMENO1 = winregHDPohyb.Plemeno_1;
            crhzReport.PLEMENO2 = winregHDPohyb.Plemeno_2;
            crhzReport.PLEMENO3 = winregHDPohyb.Plemeno_3;
            crhzReport.PLEMENO4 = winregHDPohyb.Plemeno_4;
            crhzReport.KRV1 = winregHDPohyb.Krv_1;
            crhzReport.KRV2 = winregHDPohyb.Krv_2;
            crhzReport.KRV3 = winregHDPohyb.Krv_3;
            crhzReport.KRV4 = winregHDPohyb.Krv_4;
            // SRST is filled from the record's farba value.
            crhzReport.SRST = winregHDPohyb.farba;
            crhzReport.Typ = winregHDPohyb.Typ;

            return crhzReport;
        }
        
        /// <summary>
        /// Returns an empty list, never null, when the DataSet is null, has no tables or has an
        /// empty first table. Only the first table is read.
        /// </summary>
        public static List<CRHZReport> toCRHZTAnimals(DataSet ds)
        {
            List<CRHZReport> obList = new List<CRHZReport>();

            if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
            {
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    obList.Add(toCRHZTAnimal(dr));
                }
            }

            return obList;
        }

        /// <summary>
        /// Reads a smaller column set than toCRHZTReport. Each named column must exist, or the
        /// DataRow indexer throws. A database null becomes "" through ToString. Stat, STATMATKA,
        /// Id, FarmId and the transfer fields are not read and stay null.
        /// </summary>
        public static CRHZReport toCRHZTAnimal(DataRow dr)
        {
            CRHZReport item = new CRHZReport();

            item.REGCISLO = dr["REG_CISLO"].ToString();
            item.UDALOST = dr["UDALOST"].ToString();
            item.DATUM = dr["DATUM"].ToString();
            item.REGCISLOMATKA = dr["REG_CISLO_MATKA"].ToString();
            item.PLEMENO1 = dr["PLEMENO_1"].ToString();
            item.KRV1 = dr["KRV_1"].ToString();
            item.PLEMENO2 = dr["PLEMENO_2"].ToString();
            item.KRV2 = dr["KRV_2"].ToString();
            item.PLEMENO3 = dr["PLEMENO_3"].ToString();
            item.KRV3 = dr["KRV_3"].ToString();
            item.PLEMENO4 = dr["PLEMENO_4"].ToString();
            item.KRV4 = dr["KRV_4"].ToString();
            item.SRST = dr["SRST"].ToString();
            item.SUCKLERCOW = dr["SUCKLER_COW"].ToString();
            item.DAIRYCOW = dr["DAIRY_COW"].ToString();
            item.DATUMUHYNU = dr["DATUMUHYNU"].ToString();

            item.ExportFarm = dr["ExportFarm"].ToString();
            item.CrhzReportId = dr["CrhzReportId"].ToString();

            item.Donorka = dr["Donorka"].ToString();

            return item;
        }

        /// <summary>
        /// Line numbers start at 1 and follow table order, so three rows get CisloRiadku 1, 2 and
        /// 3. The numbering never comes from the data itself.
        /// </summary>
        public static List<CRHZReport> toCRHZTReports(DataSet ds)
        {
            List<CRHZReport> obList = new List<CRHZReport>();

            if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
            {
                int rowId = 1;
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    obList.Add(toCRHZTReport(dr, rowId));
                    rowId++;
                }
            }

            return obList;
        }

        /// <summary>
        /// Maps one query row into a full report. Stat, STATMATKA and Rusenie are optional: a
        /// missing column gives "" or false. Every other named column must be present, or the
        /// indexer throws. List and Cislo are never set here.
        /// </summary>
        public static CRHZReport toCRHZTReport(DataRow dr, int rowId)
        {
            CRHZReport item = new CRHZReport();

            // CisloRiadku takes the caller's counter, not a database value.
            item.CisloRiadku = rowId;
            item.Id = dr["id"].ToString();
            item.FarmId = dr["farmId"].ToString();
            item.CrhzReportId = dr["crhzreportid"].ToString();
            item.speciesCode = dr["speciesCode"].ToString();
            item.SpeciesShortName = dr["speciesShortName"].ToString();

            item.REGCISLO = dr["REG_CISLO"].ToString();
            item.Stat = dr.Table.Columns.Contains("Stat") ? dr["Stat"].ToString() : "";
            item.UDALOST = dr["UDALOST"].ToString();
            item.DATUM = dr["DATUM"].ToString();
            item.REGCISLOMATKA = dr["REG_CISLO_MATKA"].ToString();
            item.STATMATKA = dr.Table.Columns.Contains("STATMATKA") ? dr["STATMATKA"].ToString() : "";
            item.PLEMENO1 = dr["PLEMENO_1"].ToString();
            item.KRV1 = dr["KRV_1"].ToString();
            item.PLEMENO2 = dr["PLEMENO_2"].ToString();
            item.KRV2 = dr["KRV_2"].ToString();
            item.PLEMENO3 = dr["PLEMENO_3"].ToString();
            item.KRV3 = dr["KRV_3"].ToString();
            item.PLEMENO4 = dr["PLEMENO_4"].ToString();
            item.KRV4 = dr["KRV_4"].ToString();
            item.SRST = dr["SRST"].ToString();
            item.SUCKLERCOW = dr["SUCKLER_COW"].ToString();
            item.DAIRYCOW = dr["DAIRY_COW"].ToString();
            item.DATUMUHYNU = dr["DATUMUHYNU"].ToString();

            // pohlavie is the only nullable int, so it goes through Utils.setDbNullToInt instead
            // of ToString.
            item.pohlavie = Utils.setDbNullToInt(dr["pohlavie"]);
            item.TransferFarm = dr["TransferFarm"].ToString();
            item.TransferState = dr["TransferState"].ToString();
            item.DatumOdsunu = dr["DatumOdsunu"].ToString();
            item.Typ = dr["Typ"].ToString();

            item.ExportFarm = dr["ExportFarm"].ToString();

            item.DATUMNAROD = dr["DATUMNAROD"].ToString();
            item.Otec = dr["otec"].ToString();
            item.Stav = dr["Stav"].ToString();
            item.Donorka = dr["Donorka"].ToString();
            // The Contains check lets result sets without a Rusenie column load, leaving the flag
            // false.
            item.Rusenie = dr.Table.Columns.Contains("Rusenie") ? Utils.setDbNullToBool(dr["Rusenie"]) : false;

            return item;
        }
    }

    /// <summary>
    /// One bool per report field, used as a visibility setting. A single PLEMENO flag stands for
    /// the four breed columns. There are no flags for KRV, List, CisloRiadku, Cislo, DATUMNAROD's
    /// neighbours or Donorka. The class only stores the flags.
    /// </summary>
    public class CRHZReportVisibleFields
    {
        /// <summary>
        /// Leaves every flag false.
        /// </summary>
        public CRHZReportVisibleFields() { }

        /// <summary>
        /// All twenty-five parameters are bools, so a caller that swaps two of them still compiles
        /// and silently shows the wrong columns. The order matches neither the property order of
        /// CRHZReport nor that of this class.
        /// </summary>
        public CRHZReportVisibleFields(bool crhzReportId, bool dAIRYCOW, bool dATUM, bool dATUMNAROD, bool datumOdsunu, bool dATUMUHYNU, bool exportFarm, bool farmId, bool id,
                      bool otec, bool pLEMENO, bool pohlavie, bool rEGCISLO, bool rEGCISLOMATKA, bool speciesCode, bool speciesShortName, bool sRST, bool stat,
                      bool sTATMATKA, bool sUCKLERCOW, bool transferFarm, bool transferState, bool typ, bool uDALOST, bool stav)
        {
            this.CrhzReportId = crhzReportId;
            this.DAIRYCOW = dAIRYCOW;
            this.DATUM = dATUM;
            this.DATUMNAROD = dATUMNAROD;
            this.DatumOdsunu = datumOdsunu;
            this.DATUMUHYNU = dATUMUHYNU;
            this.ExportFarm = exportFarm;
            this.FarmId = farmId;
            this.Id = id;
            this.Otec = otec;
            this.PLEMENO = pLEMENO;
            this.pohlavie = pohlavie;
            this.REGCISLO = rEGCISLO;
            this.REGCISLOMATKA = rEGCISLOMATKA;
            this.speciesCode = speciesCode;
            this.SpeciesShortName = speciesShortName;
            this.SRST = sRST;
            this.Stat = stat;
            this.STATMATKA = sTATMATKA;
            this.SUCKLERCOW = sUCKLERCOW;
            this.TransferFarm = transferFarm;
            this.TransferState = transferState;
            this.Typ = typ;
            this.UDALOST = uDALOST;
            this.Stav = stav;
        }

        public bool CrhzReportId { get; set; }
        public bool DAIRYCOW { get; set; }
        public bool DATUM { get; set; }
        public bool DATUMNAROD { get; set; }
        public bool DatumOdsunu { get; set; }
        public bool DATUMUHYNU { get; set; }
        public bool ExportFarm { get; set; }
        public bool FarmId { get; set; }
        public bool Id { get; set; }
        public bool Otec { get; set; }
        public bool PLEMENO { get; set; }
        public bool pohlavie { get; set; }
        public bool REGCISLO { get; set; }
        public bool REGCISLOMATKA { get; set; }
        public bool speciesCode { get; set; }
        public bool SpeciesShortName { get; set; }
        public bool SRST { get; set; }
        public bool Stat { get; set; }
        public bool STATMATKA { get; set; }
        public bool SUCKLERCOW { get; set; }
        public bool TransferFarm { get; set; }
        public bool TransferState { get; set; }
        public bool Typ { get; set; }
        public bool UDALOST { get; set; }
        public bool Stav { get; set; }
    }
}
