/*
 * Builds XML-serializable sheep reports from SheepAnimal records. toCEHZSheepReportList groups the
 * records by report type, and within a type by transfer farm. It hands each group to
 * toCEHZSheepReport, then offsets the code of every report after the first by its position in the
 * batch. toCEHZSheepReport drops repeated animal codes and takes the report code, type and header
 * from the first remaining animal and its event code. It then writes one or two RIADOK rows per
 * animal.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using winreg.Helpers.DAO;
using XAct;

namespace winreg.Model.Sheeps
{
    [XmlRoot(ElementName = "CEHZ")]
    public class CEHZSheepReport
    {
        [XmlElement(ElementName = "DRUH")]
        public string DRUH { get; set; }

        [XmlElement(ElementName = "TYP")]
        public string TYP { get; set; }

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

        [XmlAttribute(AttributeName = "xmlns")]
        public string Xmlns { get; set; }

        [XmlText]
        public string Text { get; set; }
        /// <summary>
        /// Marked XmlIgnore, so the report type stays on the object after toCEHZSheepReport sets it
        /// from the first animal, but it is not written to the XML.
        /// </summary>
        [XmlIgnore]
        public string crhzreporttype { get; set; }
        [XmlIgnore]
        public string joinedLocalPageRowMoveCode { get; set; }

        /// <summary>
        /// One report per distinct crhzreporttype, split again per distinct non-empty transferFarm.
        /// Returns null on null or empty input. When a type has any animal with a transfer farm,
        /// animals of that type with no transfer farm are put together in one further report.
        /// </summary>
        public static List<CEHZSheepReport> toCEHZSheepReportList(List<SheepAnimal> sheepsData, bool bSkipMissing)
        {
            if (sheepsData == null || sheepsData.Count == 0)
            {
                return null;
            }
            List<CEHZSheepReport> output = new List<CEHZSheepReport>();

            // Distinct keeps the order in which types are first seen, which fixes the order of
            // reports in the output and so which report keeps its code unchanged.
            var sheepReportTypesArray = sheepsData.Select(p => p.crhzreporttype).Distinct().ToArray();

            if (sheepReportTypesArray != null && sheepReportTypesArray.Length > 0)
            {
                foreach (var item in sheepReportTypesArray)
                {
                    var sheepsDataSplitedByReportType = sheepsData.Filter(c => c.crhzreporttype == item).ToList();
                    // Null and empty transfer farms are left out here, so those animals go into
                    // the separate no-transfer-farm report instead of forming a group of their
                    // own.
                    var transferFarms = sheepsDataSplitedByReportType.Where(w => !string.IsNullOrEmpty(w.transferFarm)).Select(f => f.transferFarm).Distinct().ToArray();

                    if (transferFarms != null && transferFarms.Length > 0)
                    {
                        foreach (var mFarm in transferFarms)
                        {
                            var sheepsDataSpliteByTransferFarm = sheepsDataSplitedByReportType.Filter(c => c.transferFarm == mFarm).ToList();

                            output.Add(toCEHZSheepReport(sheepsDataSpliteByTransferFarm, bSkipMissing));
                        }

                        var sheepsDataWithoutTransferFarm = sheepsDataSplitedByReportType.Where(w => string.IsNullOrEmpty(w.transferFarm)).ToList();
                        if (sheepsDataWithoutTransferFarm.Count > 0)
                        {
                            output.Add(toCEHZSheepReport(sheepsDataWithoutTransferFarm, bSkipMissing));
                        }
                    }
                    else
                    {
                        output.Add(toCEHZSheepReport(sheepsDataSplitedByReportType, bSkipMissing));
                    }
                }
            }

            // Each further report of the batch takes the next serial number.
            for (int i = 1; i < output.Count; i++)
            {
                // Groups passed to toCEHZSheepReport are never empty, so no null report reaches
                // this loop. Report 0 keeps its code and report i is offset by i; for example, the
                // third report is offset by 2.
                output[i].KOD = Helpers.Utils.OffsetReportCode(output[i].KOD, i);
            }
            return output;
        }

        public static CEHZSheepReport toCEHZSheepReport(List<SheepAnimal> sheepsDataInput, bool bSkipMissing)
        {
            CEHZSheepReport output = new CEHZSheepReport();

            if (sheepsDataInput == null || sheepsDataInput.Count == 0)
            {
                return null;
            }

            // Only the first record of each animal code is kept, in order of first appearance, so
            // a repeated animal yields rows only once.
            var sheepsData = sheepsDataInput.GroupBy(d => d.animalCode)
                .Select(g => g.First()).ToList();

            if (sheepsData == null  || sheepsData.Count == 0)
            {
                return null;
            }

            output.crhzreporttype = sheepsData[0].crhzreporttype;

            // Serial number is today's sent-report count plus one; toCEHZSheepReportList numbers
            // the further reports of a batch on from it.
            var serialNumber = (Helpers.DAO.PigAnimalsDAO.sendedReportCountForActDay() + 1).ToString();
            // For events 100 and 101 in a PA report, the code starts with the farm and the
            // transfer farm, both trimmed and upper-cased, so "ab1" and "cd2" give "AB1 CD2". That
            // path needs a non-null transferFarm, since it is trimmed directly. Otherwise the farm
            // code is used as stored.
            var tmpFarm = sheepsData[0].farmCode;
            if (sheepsData[0].udalost == "100" || sheepsData[0].udalost == "101")
            {
                if(sheepsData[0].crhzreporttype == "PA")
                    tmpFarm = sheepsData[0].farmCode.Trim().ToUpper() + " " +  sheepsData[0].transferFarm.Trim().ToUpper();
            }

            // Gives "<farm> yyyy.MM.dd/OV/<serial>"; farm AB1 with serial 3 yields "AB1
            // <today>/OV/3".
            string KOD = string.Format("{0} {1}/{2}/{3}", tmpFarm, DateTime.Now.ToString("yyyy.MM.dd"), "OV", serialNumber);

            // The event code is looked up twice with spec 3. The match as a code sets TYP and the
            // row layout. A match as a revert code with a non-empty operation code sets the
            // header's cancellation flag.
            var messageCode = Helpers.DAO.MessageCodesDAO.getMessageCodeBySpecAndCode(3, sheepsData[0].udalost);
            var messageRevertCode = Helpers.DAO.MessageCodesDAO.getMessageCodeBySpecAndRevertCode(3, sheepsData[0].udalost);
            // TYP is "Z" when no message code is found, or when its report type is empty or "Z";
            // any other report type gives "P".
            output.TYP = messageCode == null || string.IsNullOrEmpty(messageCode.crhzreporttype) || messageCode.crhzreporttype == "Z" ? "Z" : "P";
            output.DRUH = "OV";
            // DATUM is day-first (dd.MM.yyyy), while the code above uses yyyy.MM.dd.
            output.DATUM = DateTime.Now.ToString("dd.MM.yyyy");
            output.KOD = KOD;

            // XmlSerializer leaves out null string members, so these are set to "" to write each
            // element, empty.
            output.REPORTID = "";
            output.UZIVATEL = "";
            output.POCETRIADKOV = "";
            output.POCETZNAKOV = "";
            output.DATUMSTART = "";
            output.DATUMKONIEC = "";
            output.DOBAZADAVANIA = "";

            output.UZIVATEL2 = "";
            output.POCETRIADKOV2 = "";
            output.POCETZNAKOV2 = "";
            output.DATUMSTART2 = "";
            output.DATUMKONIEC2 = "";
            output.DOBAZADAVANIA2 = "";

            // Report type Z uses the short header with only registration number and farm name; a
            // farm that is not found gives an empty name.
            if (sheepsData[0].crhzreporttype == "Z")
            {
                var farm = FarmDAO.getFarmByCode(sheepsData[0].farmCode);
                // A missing revert code here and in the branches below gives "0".
                output.HLAVICKA = new HLAVICKA(sheepsData[0].farmCode,farm == null ? "" : farm.farmName, messageRevertCode == null || string.IsNullOrEmpty(messageRevertCode.operationCode) ? "0" : "1");
            }
            else
            {
                if(sheepsData[0].udalost == "100" || sheepsData[0].udalost == "101")
                {
                    //odoslanie pre importný dodací list je v hlavičke posielaný kôd hospodárstva ako príjemcu (CIEL) a pre exportný dodací list ako adresáta (ODOSIELATEL)
                    if (sheepsData[0].crhzreporttype == "PB")
                    {
                        // For PB the transfer farm is the source and the own farm the target; the
                        // other branches reverse the two.
                        output.HLAVICKA = new HLAVICKA(sheepsData[0].transferFarm, "", sheepsData[0].farmCode, "","","", 
                            messageRevertCode == null || string.IsNullOrEmpty(messageRevertCode.operationCode) ? "0" : "1", sheepsData[0].cisloDopravcu, sheepsData[0].nazovDopravcu, sheepsData[0].znackaVozidla);
                    }
                    else
                    {
                        output.HLAVICKA = new HLAVICKA(sheepsData[0].farmCode, "", sheepsData[0].transferFarm, "", "", "",
                            messageRevertCode == null || string.IsNullOrEmpty(messageRevertCode.operationCode) ? "0" : "1", sheepsData[0].cisloDopravcu, sheepsData[0].nazovDopravcu, sheepsData[0].znackaVozidla);

                    }
                }
                else
                    output.HLAVICKA = new HLAVICKA(sheepsData[0].farmCode, "", sheepsData[0].transferFarm, "", "", "",
                        messageRevertCode == null || string.IsNullOrEmpty(messageRevertCode.operationCode) ? "0" : "1", sheepsData[0].cisloDopravcu, sheepsData[0].nazovDopravcu, sheepsData[0].znackaVozidla);
            }


            output.RIADKY = new RIADKY();
            output.RIADKY.RIADOK = new List<RIADOK>();

            // row_count is the running CISLO_RIADKU; RIADOK also derives the cislo attribute from
            // it as "r" plus row_count minus one.
            var row_count = 1;

            //if more than one animal has event code 39, the event date is left out for them
            var pcAnimalCount = sheepsData.Filter(f => f.udalost == "39").ToList().Count;

            foreach (var item in sheepsData)
            {
                // The date is taken at midnight and written as ddMMyy; a missing date gives an
                // empty string.
                var datumUdalosti = item.datumUdalosti.HasValue ? item.datumUdalosti.Value.ToDateTime(new TimeOnly()).ToString("ddMMyy") : "";

                if (pcAnimalCount > 1 && item.udalost == "39")
                    datumUdalosti = "";

                if (sheepsData[0].crhzreporttype == "Z")
                {
                    // With local operation code "1", each animal takes two rows. The first holds
                    // the event, animal code, father, production focus and brooker farm. The
                    // second holds birth date, mother, breeds and blood, but no animal code or
                    // event. row_count rises between them and again at the end of the loop, so two
                    // animals give rows 1, 2, 3, 4.
                    if (messageCode != null && messageCode.localoperationCode == "1")
                    {
                    
                        RIADOK tmpRIADOKclean = new RIADOK("1", row_count, datumUdalosti, item.udalost ,"",
                            item.animalCode, item.exportStat,
                            "", "", item.fatherCode, "", "", "", "", "",
                            item.zameranie, bSkipMissing, item.brookerFarm);
                        output.RIADKY.RIADOK.Add(tmpRIADOKclean);
                    
                        row_count++;
                    
                        RIADOK tmpRIADOK = new RIADOK("1", row_count, item.bornDate == null ? "" : item.bornDate.Value.ToString("ddMMyy"), "", "",
                            "", item.exportStat, item.motherCode,
                            "", item.fatherCode, item.plemeno1, item.plemeno2, item.plemeno3,
                            item.plemeno4, item.krv, item.zameranie, bSkipMissing, "");
                        output.RIADKY.RIADOK.Add(tmpRIADOK);
                    }
                    else 
                    { 
                        // Otherwise each animal gives one full row, with the mother and breed
                        // fields on the same row as the event.
                        RIADOK tmpRIADOK = new RIADOK("1", row_count, datumUdalosti, item.udalost, "",
                            item.animalCode, item.exportStat,
                            item.motherCode, "", item.fatherCode, item.plemeno1, item.plemeno2, item.plemeno3,
                            item.plemeno4, item.krv, item.zameranie, bSkipMissing, item.brookerFarm);
                        output.RIADKY.RIADOK.Add(tmpRIADOK);
                    }
                }
                else
                {
                    // Non-Z reports use the short row form: date, animal code, and death date as
                    // ddMMyy. The country starts empty and is passed to SplitAnimalForReport by
                    // reference.
                    RIADOK tmpRIADOK = new RIADOK("1", row_count, datumUdalosti,
                        item.animalCode, "", item.deadDate == null ? "" : item.deadDate.Value.ToString("ddMMyy"));
                    
                    output.RIADKY.RIADOK.Add(tmpRIADOK);
                }

                row_count++;
            }

            return output;

        }
    }



}
