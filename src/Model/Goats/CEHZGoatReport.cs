/*
 * Builds the XML report messages for goat events from GoatAnimal records; XmlSerializer writes
 * them under a root element named CEHZ. toCEHZGoatReportList splits the input by report type and
 * then by transfer farm, and calls toCEHZGoatReport once per group. It then shifts the report
 * codes so each report in the batch gets its own number. toCEHZGoatReport takes every header value
 * from the first goat of its group, fills HLAVICKA from farm and message-code lookups, and adds
 * one or two RIADOK rows per goat, depending on the report type and the event's message code.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using XAct;
using winreg.Helpers.DAO;
using winreg.Model.Goats;
using static System.Net.Mime.MediaTypeNames;

namespace winreg.Model.Goats
{
    /// <summary>
    /// Root of one report: header values as child elements, the HLAVICKA block and the RIADKY rows,
    /// plus two XmlIgnore values that are kept in memory only.
    /// </summary>
    [XmlRoot(ElementName = "CEHZ")]
    public class CEHZGoatReport
    {

        [XmlElement(ElementName = "DRUH")]
        public string DRUH { get; set; }
        [XmlElement(ElementName = "TYP")]
        public string TYP { get; set; }
        [XmlElement(ElementName = "DATUM")]
        public string DATUM { get; set; }

        /// <summary>
        /// Built in toCEHZGoatReport, then offset by toCEHZGoatReportList for every report except
        /// the first in a batch.
        /// </summary>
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
        /// Copied from the first goat of the group so that callers can tell which type a built
        /// report has.
        /// </summary>
        [XmlIgnore]
        public string crhzreporttype { get; set; }

        [XmlIgnore]
        public string joinedLocalPageRowMoveCode { get; set; }

        public CEHZGoatReport()
        {

        }

        /// <summary>
        /// Returns null, not an empty list, for null or empty input. Otherwise it returns one
        /// report per pair of report type and transfer farm. Example: type "PA" goats on farms X, X
        /// and Y, plus one goat with no farm, give three reports: X with two goats, Y with one, and
        /// the goat with no farm. bSkipMissing is passed unchanged to every row.
        /// </summary>
        public static List<CEHZGoatReport> toCEHZGoatReportList(List<GoatAnimal> goatsData, bool bSkipMissing)
        {
            if (goatsData == null || goatsData.Count == 0)
            {
                return null;
            }

            List<CEHZGoatReport> goatReports = new List<CEHZGoatReport>();

            // Distinct keeps each type once, null included, so every goat falls into exactly one
            // type group.
            string[] crhzReportTypes = goatsData.Select(p => p.crhzreporttype).Distinct().ToArray();
            if (crhzReportTypes != null && crhzReportTypes.Length > 0)
            {
                foreach (var item in crhzReportTypes)
                {
                    List<GoatAnimal> goats = goatsData.Filter(c => c.crhzreporttype == item).ToList();
                    // Goats with an empty transfer farm are left out of the split. When the type
                    // has some goats with a farm and some without, the goats without a farm are
                    // put together in one further report.
                    string[] arrMoveFarms = goats.Where(w => !string.IsNullOrEmpty(w.transferFarm)).Select(f => f.transferFarm).Distinct().ToArray();

                    if (arrMoveFarms != null && arrMoveFarms.Length > 0)
                    {
                        foreach (var mFarm in arrMoveFarms)
                        {
                            List<GoatAnimal> goats2 = goats.Filter(c => c.transferFarm == mFarm).ToList();

                            // Each group here holds at least one goat, so toCEHZGoatReport never
                            // takes its null return path for it.
                            CEHZGoatReport goatReport2 = toCEHZGoatReport(goats2, bSkipMissing);
                            goatReports.Add(goatReport2);
                        }

                        List<GoatAnimal> goatsNoFarm = goats.Where(w => string.IsNullOrEmpty(w.transferFarm)).ToList();
                        if (goatsNoFarm.Count > 0)
                        {
                            CEHZGoatReport goatReport3 = toCEHZGoatReport(goatsNoFarm, bSkipMissing);
                            goatReports.Add(goatReport3);
                        }
                    }
                    else
                    {
                        // No goat of this type has a transfer farm, so the whole type group
                        // becomes a single report.
                        CEHZGoatReport goatReport = toCEHZGoatReport(goats, bSkipMissing);
                        goatReports.Add(goatReport);
                    }
                }
            }

            // Each further report of the batch takes the next serial number.
            for (int i = 1; i < goatReports.Count; i++)
            {
                // Example: with three reports, the first keeps its code, and the second and third
                // are passed offsets 1 and 2.
                goatReports[i].KOD = Helpers.Utils.OffsetReportCode(goatReports[i].KOD, i);
            }
            return goatReports;
        }


        /// <summary>
        /// Builds one report from goats the caller has already grouped, and returns null for null
        /// or empty input. Every header value (report type, event, farm, transfer farm, carrier)
        /// comes from the first goat after duplicates are removed. Goats with other values in those
        /// fields are therefore sent under the first goat's values.
        /// </summary>
        public static CEHZGoatReport toCEHZGoatReport(List<GoatAnimal> sheepsDataInput, bool bSkipMissing)
        {
            CEHZGoatReport c = new CEHZGoatReport();

            if (sheepsDataInput == null || sheepsDataInput.Count == 0)
            {
                return null;
            }

            // Drops repeated animal codes and keeps the first occurrence in input order; row
            // numbers below count only the goats that remain.
            var sheepsData = sheepsDataInput.GroupBy(d => d.animalCode).Select(g => g.First()).ToList();

            if (sheepsData == null || sheepsData.Count == 0)
            {
                return null;
            }

            c.crhzreporttype = sheepsData[0].crhzreporttype;

            // The sequence number is one more than the count of reports already sent today;
            // toCEHZGoatReportList numbers the further reports of a batch on from it.
            string actualDay = (PigAnimalsDAO.sendedReportCountForActDay() + 1).ToString();
            string farmCode = sheepsData[0].farmCode;
            // For events "100" and "101" in a "PA" report, the code starts with the farm code and
            // the transfer farm, both trimmed, upper-cased and joined by a space; Trim requires
            // both to be non-null.
            if (sheepsData[0].udalost == "100" || sheepsData[0].udalost == "101")
            {
                if (sheepsData[0].crhzreporttype == "PA")
                {
                    farmCode = sheepsData[0].farmCode.Trim().ToUpper() + " " + sheepsData[0].transferFarm.Trim().ToUpper();
                }
            }
            // Example: farm code "A1" with four reports already counted today gives "A1 ", then
            // today's date as yyyy.MM.dd, then "/KY/5".
            string actualDayWithSuffix = String.Format("{0} {1}/{2}/{3}", farmCode, DateTime.Now.ToString("yyyy.MM.dd"), "KY", actualDay);

            // Both lookups use spec 3 and the first goat's event: the first matches the event's
            // code, the second its reverse code.
            var messageCode = Helpers.DAO.MessageCodesDAO.getMessageCodeBySpecAndCode(3, sheepsData[0].udalost);
            var messageCode2 = Helpers.DAO.MessageCodesDAO.getMessageCodeBySpecAndRevertCode(3, sheepsData[0].udalost);

            // Gives "Z" when the lookup finds nothing, returns an empty type or returns "Z", and
            // "P" for any other type. The row layout below follows the goats' own report type, not
            // TYP.
            c.TYP = ((messageCode == null) || string.IsNullOrEmpty(messageCode.crhzreporttype) || messageCode.crhzreporttype == "Z") ? "Z" : "P";

            c.DRUH = "OV";
            c.DATUM = DateTime.Now.ToString("dd.MM.yyyy");
            c.KOD = actualDayWithSuffix;
            // XmlSerializer omits elements for null strings, so these empty values make the
            // elements appear, empty, in the message.
            c.REPORTID = "";
            c.UZIVATEL = "";
            c.POCETRIADKOV = "";
            c.POCETZNAKOV = "";
            c.DATUMSTART = "";
            c.DATUMKONIEC = "";
            c.DOBAZADAVANIA = "";
            c.UZIVATEL2 = "";
            c.POCETRIADKOV2 = "";
            c.POCETZNAKOV2 = "";
            c.DATUMSTART2 = "";
            c.DATUMKONIEC2 = "";
            c.DOBAZADAVANIA2 = "";

            if (sheepsData[0].crhzreporttype == "Z")
            {
                var localOperation = Helpers.DAO.FarmDAO.getFarmByCode(sheepsData[0].farmCode);
                // An event that has no reverse message code is treated like an empty operation
                // code.
                c.HLAVICKA = new HLAVICKA(sheepsData[0].farmCode, localOperation == null ? "" : localOperation.farmName,
                    messageCode2 == null || String.IsNullOrEmpty(messageCode2.operationCode) ? "0" : "1");
            }
            else
            {
                // For events "100" and "101" in a "PB" report, the transfer farm takes the first
                // farm position and the own farm the third, the reverse of the branch below.
                if ((sheepsData[0].udalost == "100" || sheepsData[0].udalost == "101") && sheepsData[0].crhzreporttype == "PB")
                {
                    c.HLAVICKA = new HLAVICKA(sheepsData[0].transferFarm, "", sheepsData[0].farmCode, "", "", "",
                        messageCode2 == null || String.IsNullOrEmpty(messageCode2.operationCode) ? "0" : "1", sheepsData[0].cisloDopravcu, 
                        sheepsData[0].nazovDopravcu, sheepsData[0].znackaVozidla);
                }
                else
                {
                    c.HLAVICKA = new HLAVICKA(sheepsData[0].farmCode, "", sheepsData[0].transferFarm, "", "", "",
                        messageCode2 == null || String.IsNullOrEmpty(messageCode2.operationCode) ? "0" : "1", sheepsData[0].cisloDopravcu, 
                        sheepsData[0].nazovDopravcu, sheepsData[0].znackaVozidla);
                }
            }

            c.RIADKY = new RIADKY();
            c.RIADKY.RIADOK = new List<RIADOK>();

           
            // Increases once per row added, so a goat that produces two rows uses two numbers.
            int i = 1;

            var operations39Count = sheepsData.Filter(f => f.udalost == "39").ToList().Count;

            foreach (var sheep in sheepsData)
            {
                string sheepDatumUdalosti = sheep.datumUdalosti == null ? "" : sheep.datumUdalosti.Value.ToDateTime(TimeOnly.MinValue).ToString("ddMMyy");

                // When two or more goats have event "39", their event dates are sent empty; a
                // single goat with "39" keeps its date. Example: events 39, 39, 10 leave the first
                // two dates empty.
                if (operations39Count > 1 && sheep.udalost == "39")
                {
                    sheepDatumUdalosti = "";
                }

                if (sheepsData[0].crhzreporttype == "Z")
                {
                    // Each goat gives two rows here. The first holds the event, animal, state and
                    // father; the second holds the birth date, mother, breeds and blood. Example:
                    // two goats give rows 1 to 4.
                    if (messageCode != null && messageCode.localoperationCode == "1")
                    {
                        RIADOK r = new RIADOK(
                        "1",
                        i,
                        sheepDatumUdalosti,
                        sheep.udalost,
                        "",
                        sheep.animalCode,
                        sheep.exportStat,
                        "",
                        "",
                        sheep.fatherCode,
                        "",
                        "",
                        "",
                        "",
                        "",
                        sheep.zameranie,
                        bSkipMissing,
                        sheep.brookerFarm);

                        c.RIADKY.RIADOK.Add(r);

                        i++;

                        RIADOK r2 = new RIADOK(
                        "1",
                        i,
                        sheep.bornDate == null ? "" : sheep.bornDate.Value.ToString("ddMMyy"),
                        "",
                        "",
                        "",
                        sheep.exportStat,
                        sheep.motherCode,
                        "",
                        sheep.fatherCode,
                        sheep.plemeno1,
                        sheep.plemeno2,
                        sheep.plemeno3,
                        sheep.plemeno4,
                        sheep.krv,
                        sheep.zameranie,
                        bSkipMissing,
                        "");
                        c.RIADKY.RIADOK.Add(r2);

                    }
                    else
                    {
                        RIADOK r = new RIADOK(
                        "1",
                        i,
                        sheepDatumUdalosti,
                        sheep.udalost,
                        "",
                        sheep.animalCode,
                        sheep.exportStat,
                        sheep.motherCode,
                        "",
                        sheep.fatherCode,
                        sheep.plemeno1,
                        sheep.plemeno2,
                        sheep.plemeno3,
                        sheep.plemeno4,
                        sheep.krv,
                        sheep.zameranie,
                        bSkipMissing,
                        sheep.brookerFarm);

                        c.RIADKY.RIADOK.Add(r);
                    }

                }
                else
                {
                    // Report types other than "Z" use the short row: animal code, event date, and
                    // death date as ddMMyy.
                    RIADOK r = new RIADOK(
                        "1",
                        i,
                        sheepDatumUdalosti,
                        sheep.animalCode,
                       "",
                        sheep.deadDate  == null ? "" : sheep.deadDate.Value.ToString("ddMMyy"));
                    

                    c.RIADKY.RIADOK.Add(r);
                }

                i++;
            }



            return c;

        }
    }
}
