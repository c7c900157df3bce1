/*
 * Builds XML-serializable CEHZ pig register reports from pig register rows and defines the element
 * tree they serialize to: a CEHZ root with report metadata, one HLAVICKA header and a RIADKY list
 * of RIADOK rows. toCEHZPigReportList splits the input rows by report type and then by move farm.
 * It calls toCEHZPigReport once per group and then offsets the KOD of every report after the
 * first. toCEHZPigReport takes the report code, the header and the choice of row shape from the
 * group's first row, and turns each row into one RIADOK. Many string fields are set to empty
 * strings so XmlSerializer still writes them as empty elements, while fields left null are omitted
 * from the output.
 */
using winreg.Helpers.DAO;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using XAct;

namespace winreg.Model
{
    /// <summary>
    /// One report row. The two constructors fill different fields: the movement constructor leaves
    /// UDALOST, KATEGORIA1, KATEGORIA2 and both farm fields null, and the herd constructor leaves
    /// KATEGORIA null, so each shape serializes only its own elements.
    /// </summary>
    [XmlRoot(ElementName = "RIADOK")]
    public class RIADOK
    {
        public RIADOK() { }
        /// <summary>
        /// Movement row. The registration number is split into a two-letter upper-cased country
        /// prefix and the rest, e.g. "sk1234" gives STAT "SK" and REGCISLO "1234". A null or empty
        /// number leaves both empty, and Cislo and pigAnimalId are stored unchanged, null included.
        /// </summary>
        public RIADOK(string lIST, string cISLORIADKU, string dATUM, string pOCET, string kATEGORIA, string rEGCISLO, string Cislo, string pigAnimalId)
        {
            this.LIST = string.IsNullOrEmpty(lIST) ? "" : lIST;
            this.CISLORIADKU = string.IsNullOrEmpty(cISLORIADKU) ? "" : cISLORIADKU;
            this.DATUM = string.IsNullOrEmpty(dATUM) ? "" : dATUM;
            this.POCET = string.IsNullOrEmpty(pOCET) ? "" : pOCET;
            this.KATEGORIA = string.IsNullOrEmpty(kATEGORIA) ? "" : kATEGORIA;
            this.STAT = string.IsNullOrEmpty(rEGCISLO) ? "" : rEGCISLO.Substring(0, 2).ToUpper();
            this.REGCISLO = string.IsNullOrEmpty(rEGCISLO) ? "" : rEGCISLO.Length > 1 ? rEGCISLO.Substring(2) : rEGCISLO;
            this.Cislo = Cislo;
            this.pigAnimalId = pigAnimalId;
        }
        /// <summary>
        /// Herd row, used for report type Z; it splits the registration number into STAT and
        /// REGCISLO the same way as the movement constructor. UDALOST is stored as given with no
        /// empty-string default, so a null event is left out of the XML.
        /// </summary>
        public RIADOK(string lIST, string cISLORIADKU, string dATUM, string UDALOST, string pOCET, string kATEGORIA1, string rEGCISLO, string STATCHOVU, string REGCISLOCHOVU, string Cislo, string pigAnimalId, string fromAnimalCategory)
        {
            this.LIST = string.IsNullOrEmpty(lIST) ? "" : lIST;
            this.CISLORIADKU = string.IsNullOrEmpty(cISLORIADKU) ? "" : cISLORIADKU;
            this.DATUM = string.IsNullOrEmpty(dATUM) ? "" : dATUM;
            this.UDALOST = UDALOST;
            this.POCET = string.IsNullOrEmpty(pOCET) ? "" : pOCET;
            // When a source category is given it goes to KATEGORIA1 and the category moves to
            // KATEGORIA2, e.g. source "A" with category "B" gives KATEGORIA1 "A" and KATEGORIA2
            // "B". Without a source category, KATEGORIA1 holds the category and KATEGORIA2 is
            // empty.
            this.KATEGORIA1 = !string.IsNullOrEmpty(fromAnimalCategory) ? fromAnimalCategory : string.IsNullOrEmpty(kATEGORIA1) ? "" : kATEGORIA1;
            this.KATEGORIA2 = !string.IsNullOrEmpty(fromAnimalCategory) ? string.IsNullOrEmpty(kATEGORIA1) ? "" : kATEGORIA1 : "";
            this.STAT = string.IsNullOrEmpty(rEGCISLO) ? "" : rEGCISLO.Substring(0, 2).ToUpper();
            this.REGCISLO = string.IsNullOrEmpty(rEGCISLO) ? "" : rEGCISLO.Length > 1 ? rEGCISLO.Substring(2) : rEGCISLO;
            // Unlike the row's own STAT, the farm country is kept whole and only upper-cased.
            this.STATCHOVU = string.IsNullOrEmpty(STATCHOVU) ? "" : STATCHOVU.ToUpper();
            this.REGCISLOCHOVU = string.IsNullOrEmpty(REGCISLOCHOVU) ? "" : REGCISLOCHOVU;
            this.Cislo = Cislo;
            this.pigAnimalId = pigAnimalId;
        }

        [XmlElement(ElementName = "LIST")]
        public string LIST { get; set; }
        [XmlElement(ElementName = "CISLO_RIADKU")]
        public string CISLORIADKU { get; set; }
        [XmlElement(ElementName = "DATUM")]
        public string DATUM { get; set; }
        [XmlElement(ElementName = "UDALOST")]
        public string UDALOST { get; set; }
        [XmlElement(ElementName = "POCET")]
        public string POCET { get; set; }
        [XmlElement(ElementName = "KATEGORIA")]
        public string KATEGORIA { get; set; }
        [XmlElement(ElementName = "KATEGORIA1")]
        public string KATEGORIA1 { get; set; }
        [XmlElement(ElementName = "KATEGORIA2")]
        public string KATEGORIA2 { get; set; }
        [XmlElement(ElementName = "STAT")]
        public string STAT { get; set; }
        [XmlElement(ElementName = "REG_CISLO")]
        public string REGCISLO { get; set; }
        /// <summary>
        /// Written as the cislo attribute of RIADOK; toCEHZPigReport sets it to "r" plus the row
        /// number, e.g. "r3".
        /// </summary>
        [XmlAttribute(AttributeName = "cislo")]
        public string Cislo { get; set; }
        [XmlText]
        public string Text { get; set; }
        [XmlElement(ElementName = "REG_CISLO_CHOVU")]
        public string REGCISLOCHOVU { get; set; }
        [XmlElement(ElementName = "STAT_CHOVU")]
        public string STATCHOVU { get; set; }

        /// <summary>
        /// Kept only in memory: toCEHZPigReport puts the local page, row and move code here, joined
        /// by underscores, which links the row to its register entry without appearing in the XML.
        /// </summary>
        [XmlIgnore]
        public string pigAnimalId { get; set; }
    }

    /// <summary>
    /// Header of a pig report: the farm alone, or source, target and trader farms with the cancel
    /// flag. Registration numbers are trimmed and upper-cased; null becomes an empty string.
    /// </summary>
    [XmlRoot(ElementName = "HLAVICKA")]
    public class HLAVICKA
    {
        [XmlElement(ElementName = "ZDROJ_REG_CISLO")]
        public string ZDROJREGCISLO { get; set; }

        [XmlElement(ElementName = "ZDROJ_NAZOV")]
        public string ZDROJNAZOV { get; set; }

        [XmlElement(ElementName = "CIEL_REG_CISLO")]
        public string CIELREGCISLO { get; set; }

        [XmlElement(ElementName = "CIEL_NAZOV")]
        public string CIELNAZOV { get; set; }

        [XmlElement(ElementName = "OBCH_REG_CISLO")]
        public string OBCHREGCISLO { get; set; }

        [XmlElement(ElementName = "OBCH_NAZOV")]
        public string OBCHNAZOV { get; set; }

        [XmlElement(ElementName = "RUSENIE")]
        public string RUSENIE { get; set; }

        [XmlElement(ElementName = "REG_CISLO")]
        public string REGCISLO { get; set; }

        public HLAVICKA() { }

        /// <summary>
        /// Farm-only header for herd reports; the move fields stay null and are therefore not
        /// written.
        /// </summary>
        public HLAVICKA(string REGCISLO)
        {
            this.REGCISLO = string.IsNullOrEmpty(REGCISLO) ? "" : REGCISLO.Trim().ToUpper();
        }

        /// <summary>
        /// Movement header. Farm names are only defaulted to empty, not trimmed or upper-cased, and
        /// REGCISLO stays null, so the farm-only element is omitted.
        /// </summary>
        public HLAVICKA(string zDROJREGCISLO, string zDROJNAZOV, string cIELREGCISLO, string cIELNAZOV,
                        string oBCHREGCISLO, string oBCHNAZOV, string rUSENIE)
        {
            ZDROJREGCISLO = string.IsNullOrEmpty(zDROJREGCISLO) ? "" : zDROJREGCISLO.Trim().ToUpper();
            ZDROJNAZOV = string.IsNullOrEmpty(zDROJNAZOV) ? "" : zDROJNAZOV;
            CIELREGCISLO = string.IsNullOrEmpty(cIELREGCISLO) ? "" : cIELREGCISLO.Trim().ToUpper();
            CIELNAZOV = string.IsNullOrEmpty(cIELNAZOV) ? "" : cIELNAZOV;
            OBCHREGCISLO = string.IsNullOrEmpty(oBCHREGCISLO) ? "" : oBCHREGCISLO.Trim().ToUpper();
            OBCHNAZOV = string.IsNullOrEmpty(oBCHNAZOV) ? "" : oBCHNAZOV;
            RUSENIE = string.IsNullOrEmpty(rUSENIE) ? "" : rUSENIE;
        }
    }

    [XmlRoot(ElementName = "RIADKY")]
    public class RIADKY
    {
        /// <summary>
        /// The list is marked XmlElement rather than XmlArray, so each RIADOK is written directly
        /// under RIADKY with no extra wrapper element.
        /// </summary>
        [XmlElement(ElementName = "RIADOK")]
        public List<RIADOK> RIADOK { get; set; }
    }

    [XmlRoot(ElementName = "CEHZ")]
    public class CEHZPigReport
    {
        public CEHZPigReport() { }

        /// <summary>
        /// Prevod Registra ošípaných z OS na Cehz Report
        /// </summary>
        /// <param name="pigsData"></param>
        /// <returns></returns>
        public static List<CEHZPigReport>? toCEHZPigReportList(List<ViewModel.PigRegisterDetail> pigsData)
        {
            // Null or empty input yields null rather than an empty list, so callers must check for
            // null.
            if (pigsData == null || pigsData.Count == 0) return null;
            List<CEHZPigReport> rCEHZPigReportList = new List<CEHZPigReport>();
            // Every distinct report type becomes at least one report. Distinct keeps the order in
            // which types first appear, and that order fixes the order of the output list.
            string[] dataTypeArray = pigsData.Select(p => p.crhzreporttype).Distinct().ToArray();
            if (dataTypeArray != null && dataTypeArray.Length > 0)
            {
                foreach (var item in dataTypeArray)
                {
                    //rozdelime data podla reporttype
                    List<ViewModel.PigRegisterDetail> tempPigsData = pigsData.Filter(c => c.crhzreporttype == item).ToList();
                    //pokial je niektora z hodnot reg. cislo farmy != "" tak rozdelime data podla tohto regfarm a pre kazde vytvorime jeden report do pola
                    string[] mFarmArray = tempPigsData.Where(w => !string.IsNullOrEmpty(w.regNrMoveFarm)).Select(f => f.regNrMoveFarm).Distinct().ToArray();

                    // Within one type, rows with a move farm get one report per distinct farm, and
                    // the rows without a farm, if any, share one extra report; e.g. farms F1, F1,
                    // F2 and one blank row give three reports. If no row has a move farm, the
                    // whole type becomes a single report.
                    if (mFarmArray != null && mFarmArray.Length > 0)
                    {
                        foreach (var mFarm in mFarmArray)
                        {
                            List<ViewModel.PigRegisterDetail> tempPigMsData = tempPigsData.Filter(c => c.regNrMoveFarm == mFarm).ToList();
                            // Each group here is non-empty by construction, so toCEHZPigReport
                            // does not return null.
                            CEHZPigReport cpr = CEHZPigReport.toCEHZPigReport(tempPigMsData);
                            rCEHZPigReportList.Add(cpr);
                        }

                        List<ViewModel.PigRegisterDetail> tempPigNoMsData = tempPigsData.Where(w => string.IsNullOrEmpty(w.regNrMoveFarm)).ToList();
                        if (tempPigNoMsData.Count > 0)
                        {
                            CEHZPigReport cpr = CEHZPigReport.toCEHZPigReport(tempPigNoMsData);
                            rCEHZPigReportList.Add(cpr);
                        }
                    }
                    else
                    {
                        CEHZPigReport cpr = CEHZPigReport.toCEHZPigReport(tempPigsData);
                        rCEHZPigReportList.Add(cpr);
                    }
                }
            }
            // Each further report of the batch takes the next serial number.
            for (int i = 1; i < rCEHZPigReportList.Count; i++)
            {
                // OffsetReportCode receives the list index, so in a batch of three reports the
                // second and third pass offsets 1 and 2.
                rCEHZPigReportList[i].KOD = Helpers.Utils.OffsetReportCode(rCEHZPigReportList[i].KOD, i);
            }
            return rCEHZPigReportList;
        }

        /// <summary>
        /// pomocna funkcia na vytvorenie hlaviceky
        /// </summary>
        /// <param name="pigsData"></param>
        /// <returns></returns>
        public static CEHZPigReport toCEHZPigReport(List<ViewModel.PigRegisterDetail> pigsData)
        {
            CEHZPigReport rCEHZPigReport = new CEHZPigReport();
            // All header, code and row-shape choices below read only pigsData[0], so the list must
            // already be grouped by report type and move farm, as toCEHZPigReportList does.
            if (pigsData == null || pigsData.Count == 0) return null;

            rCEHZPigReport.crhzreporttype = pigsData[0].crhzreporttype;
            //VYTVORENIE KODU REPORTU
            string sendedReportCountForActDay = (PigAnimalsDAO.sendedReportCountForActDay() + 1).ToString();
            string mFarmCode = pigsData[0].farmCode;
            // For move codes 100 and 101, the move farm is appended to the farm code in both
            // report-type branches; other codes use the farm code alone.
            if (pigsData[0].moveCode == "100" || pigsData[0].moveCode == "101")
            {
                if (pigsData[0].crhzreporttype == "PB")
                    mFarmCode = pigsData[0].farmCode + " " + pigsData[0].regNrMoveFarm;
                else
                {
                    mFarmCode = pigsData[0].farmCode + " " + pigsData[0].regNrMoveFarm;
                }

            }
            // Example: farm code "F1", move farm "F2", move code "100" and sequence 5 give "F1 F2
            // yyyy.MM.dd/OS/5", with today's date in place of yyyy.MM.dd.
            string kodReportu = String.Format("{0} {1}/{2}/{3}", mFarmCode, DateTime.Now.ToString("yyyy.MM.dd"), "OS", sendedReportCountForActDay);


            Helpers.ApiModel.MessageCodesData? mcd = MessageCodesDAO.getMessageCodeBySpecAndCode(2, pigsData[0].moveCode);
            rCEHZPigReport.DRUH = "OS";
            // TYP is "Z" when no message code is found for spec 2 and this move code, or when its
            // report type is empty or "Z"; any other value gives "P".
            rCEHZPigReport.TYP = mcd == null || string.IsNullOrEmpty(mcd.crhzreporttype) || mcd.crhzreporttype == "Z" ? "Z" : "P";
            rCEHZPigReport.VERSION = "2";
            rCEHZPigReport.DATUM = DateTime.Now.ToString("dd.MM.yyyy");
            rCEHZPigReport.KOD = kodReportu;
            // The remaining metadata fields are set to empty strings so they are still written as
            // empty elements.
            rCEHZPigReport.REPORTID = "";
            rCEHZPigReport.UZIVATEL = "";
            rCEHZPigReport.POCETRIADKOV = "";
            rCEHZPigReport.POCETZNAKOV = "";
            rCEHZPigReport.DATUMSTART = "";
            rCEHZPigReport.DATUMKONIEC = "";
            rCEHZPigReport.DOBAZADAVANIA = "";
            rCEHZPigReport.UZIVATEL2 = "";
            rCEHZPigReport.POCETRIADKOV2 = "";
            rCEHZPigReport.POCETZNAKOV2 = "";
            rCEHZPigReport.DATUMSTART2 = "";
            rCEHZPigReport.DATUMKONIEC2 = "";
            rCEHZPigReport.DOBAZADAVANIA2 = "";

            // Type Z gets a header with the farm alone. For move codes 100 and 101 under type PB,
            // the move farm is the source and the own farm the target. In every other case the own
            // farm is the source and the move farm the target, with regNrBrooker as trader.
            if (pigsData[0].crhzreporttype == "Z")
                rCEHZPigReport.HLAVICKA = new HLAVICKA(pigsData[0].farmCode);
            else if (pigsData[0].moveCode == "100" || pigsData[0].moveCode == "101")
            {
                if (pigsData[0].crhzreporttype == "PB")
                {
                    // RUSENIE is "0" when no message code exists or its revertCode is set to
                    // anything but "-1", and "1" otherwise; e.g. revertCode "-1" or empty gives
                    // "1", and revertCode "7" gives "0".
                    rCEHZPigReport.HLAVICKA = new HLAVICKA(pigsData[0].regNrMoveFarm, "", pigsData[0].farmCode, "", pigsData[0].regNrBrooker, "", mcd == null || (!string.IsNullOrEmpty(mcd.revertCode) && mcd.revertCode != "-1") ? "0" : "1");
                }
                else
                {
                    rCEHZPigReport.HLAVICKA = new HLAVICKA(pigsData[0].farmCode, "", pigsData[0].regNrMoveFarm, "", pigsData[0].regNrBrooker, "", mcd == null || (!string.IsNullOrEmpty(mcd.revertCode) && mcd.revertCode != "-1") ? "0" : "1");
                }
            }
            else
                rCEHZPigReport.HLAVICKA = new HLAVICKA(pigsData[0].farmCode, "", pigsData[0].regNrMoveFarm, "", pigsData[0].regNrBrooker, "", mcd == null || (!string.IsNullOrEmpty(mcd.revertCode) && mcd.revertCode != "-1") ? "0" : "1");

            rCEHZPigReport.RIADKY = new RIADKY();
            rCEHZPigReport.RIADKY.RIADOK = new List<RIADOK>();

            // Row numbers start at 1 and feed both CISLO_RIADKU and the cislo attribute, so the
            // two match, e.g. "2" and "r2". LIST is always "1", and the event date is written as
            // ddMMyy in both row shapes.
            int rowCnt = 1;
            foreach (ViewModel.PigRegisterDetail pd in pigsData)
            {
                string sANCT = pd.animalCategory;
                //chovy
                if (pigsData[0].crhzreporttype == "Z")
                {
                    // Herd row: the move code becomes UDALOST, krajina becomes the farm country,
                    // and the farm number stays empty. pigAnimalId joins page, row and move code,
                    // e.g. page 3, row 7 and code "100" give "3_7_100".
                    RIADOK rel = new RIADOK("1", rowCnt.ToString(), pd.eventDate.ToString("ddMMyy"), pd.moveCode, Convert.ToString(pd.nrAnimals), sANCT, pd.regNr, pd.krajina, "", "r" + rowCnt.ToString(), pd.registerPage.ToString() + "_" + pd.registerRow.ToString() + "_" + pd.moveCode, pd.fromAnimalCategory);
                    rCEHZPigReport.RIADKY.RIADOK.Add(rel);
                }
                else //Pohyby
                {
                    // Movement row, with the animal category in KATEGORIA.
                    RIADOK rel = new RIADOK("1", rowCnt.ToString(), pd.eventDate.ToString("ddMMyy"), Convert.ToString(pd.nrAnimals), sANCT, pd.regNr, "r" + rowCnt.ToString(), pd.registerPage.ToString() + "_" + pd.registerRow.ToString() + "_" + pd.moveCode);
                    rCEHZPigReport.RIADKY.RIADOK.Add(rel);
                }
                rowCnt++;
            }
            return rCEHZPigReport;
        }

        [XmlElement(ElementName = "DRUH")]
        public string DRUH { get; set; }
        [XmlElement(ElementName = "TYP")]
        public string TYP { get; set; }
        [XmlElement(ElementName = "VERSION")]
        public string VERSION { get; set; }
        [XmlElement(ElementName = "DATUM")]
        public string DATUM { get; set; }
        [XmlElement(ElementName = "KOD")]
        public string KOD { get; set; }
        [XmlElement(ElementName = "REPORT_ID")]
        public string REPORTID { get; set; }
        [XmlElement(ElementName = "UZIVATEL")]
        public string UZIVATEL { get; set; }
        [XmlElement(ElementName = "POCET_RIADKOV")]
        public string POCETRIADKOV { get; set; }
        [XmlElement(ElementName = "POCET_ZNAKOV")]
        public string POCETZNAKOV { get; set; }
        [XmlElement(ElementName = "DATUM_START")]
        public string DATUMSTART { get; set; }
        [XmlElement(ElementName = "DATUM_KONIEC")]
        public string DATUMKONIEC { get; set; }
        [XmlElement(ElementName = "DOBA_ZADAVANIA")]
        public string DOBAZADAVANIA { get; set; }
        [XmlElement(ElementName = "UZIVATEL_2")]
        public string UZIVATEL2 { get; set; }
        [XmlElement(ElementName = "POCET_RIADKOV_2")]
        public string POCETRIADKOV2 { get; set; }
        [XmlElement(ElementName = "POCET_ZNAKOV_2")]
        public string POCETZNAKOV2 { get; set; }
        [XmlElement(ElementName = "DATUM_START_2")]
        public string DATUMSTART2 { get; set; }
        [XmlElement(ElementName = "DATUM_KONIEC_2")]
        public string DATUMKONIEC2 { get; set; }
        [XmlElement(ElementName = "DOBA_ZADAVANIA_2")]
        public string DOBAZADAVANIA2 { get; set; }
        [XmlElement(ElementName = "HLAVICKA")]
        public HLAVICKA HLAVICKA { get; set; }
        [XmlElement(ElementName = "RIADKY")]
        public RIADKY RIADKY { get; set; }
        /// <summary>
        /// Not set by these builders; a null value writes no attribute.
        /// </summary>
        [XmlAttribute(AttributeName = "xmlns")]
        public string Xmlns { get; set; }
        [XmlText]
        public string Text { get; set; }

        /// <summary>
        /// Not serialized; holds the first row's report type for the caller.
        /// </summary>
        [XmlIgnore]
        public string crhzreporttype { get; set; }
        [XmlIgnore]
        public string joinedLocalPageRowMoveCode { get; set; }
    }



}
