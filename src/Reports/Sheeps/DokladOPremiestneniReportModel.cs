/*
 * Turns animal movement data into two-column rows for a movement document report. Each public
 * toReport overload first maps its source, either view-model rows or a CEHZSheepReport with a
 * header and rows, to one flat record per animal with dates as dd.MM.yyyy text. The private
 * toReport then cuts that list into chunks of 34 with Splice, and splicedToReport folds each chunk
 * into up to 17 rows. The A side of a row holds a record from the first half of the chunk and the
 * B side one from the second half, and row numbers run on across chunks.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using winreg.Helpers;
using winreg.ViewModel;

namespace winreg.Reports.Sheeps
{
    public class DokladOpremiestneniReportModel
    {
       
        /// <summary>
        /// Rows per block; each block takes twice this many records, 17 for the A side and 17 for
        /// the B side.
        /// </summary>
        private static int pocetRiadkovReportu = 17;

        /// <summary>
        /// Source and target farm codes shared by both sides of a row; for a row with a B side,
        /// splicedToReport leaves the B record's values here.
        /// </summary>
        public string? farmaOdkial { get; set; }
        public string? farmaKam { get; set; }
        public string? sprostredkovatel { get; set; }
        public string? dopravca { get; set; }

        #region zviera A
        /// <summary>
        /// Printed sequence numbers of the A and B animals, kept as text.
        /// </summary>
        public string? riadokA { get; set; }
        public string? riadokB { get; set; }
        public string? zvieraA { get; set; }
        public string? datumA { get; set; }
        public string? datumuhynuA { get; set; }
        #endregion


        #region zviera B
        public string? zvieraB { get; set; }
        public string? datumB { get; set; }
        public string? datumuhynuB { get; set; }
        #endregion

        public DokladOpremiestneniReportModel()
        {

        }
        public DokladOpremiestneniReportModel(string farmaOdkial,  string farmaKam,  string sprostredkovatel,  string dopravca,  string riadokA,  string riadokB,  string zvieraA,  string datumA,  string datumuhynuA,  string zvieraB,  string datumB,  string datumuhynuB)
        {
            this.farmaOdkial = farmaOdkial;
            this.farmaKam = farmaKam;
            this.sprostredkovatel = sprostredkovatel;
            this.dopravca = dopravca;            
            this.riadokA = riadokA;
            this.riadokB = riadokB;
            this.zvieraA = zvieraA;
            this.datumA = datumA;
            this.datumuhynuA = datumuhynuA;
            this.zvieraB = zvieraB;
            this.datumB = datumB;
            this.datumuhynuB = datumuhynuB;
        }



        /// <summary>
        /// Maps the view-model rows and folds them into report rows; null or empty input gives an
        /// empty list.
        /// </summary>
        public static List<DokladOpremiestneniReportModel> toReport(ObservableCollection<ReportOvDetailViewModel> data)
        {
            List<DokladOpremiestneniReportModel> reports = new List<DokladOpremiestneniReportModel>();
            if(data != null && data.Count > 0)
            {
                List<DokladOpremiestneniReportModel> toReports = toDokladOpremiestneniReportModel(data);
                return toReport(toReports);
            }
            return reports;
        }

        /// <summary>
        /// Only a report with a header, a non-empty row list and both source and target
        /// registration numbers is mapped; any other input gives an empty list.
        /// </summary>
        public static List<DokladOpremiestneniReportModel> toReport(Model.Sheeps.CEHZSheepReport data)
        {
            List<DokladOpremiestneniReportModel> reports = new List<DokladOpremiestneniReportModel>();
            if (data != null && data.HLAVICKA != null && data.RIADKY != null && data.RIADKY.RIADOK.Count > 0 && !String.IsNullOrEmpty(data.HLAVICKA.ZDROJREGCISLO) && !String.IsNullOrEmpty(data.HLAVICKA.CIELREGCISLO))
            {
                List<DokladOpremiestneniReportModel> toReports = toDokladOpremiestneniReportModel(data);
                return toReport(toReports);
            }
            return reports;
        }

        /// <summary>
        /// Consumes its input: each pass removes up to 34 records from the front of data, so the
        /// loop ends once the list is empty. For 40 records, the first pass yields 17 rows with A
        /// numbers 1 to 17 and B numbers 18 to 34, and the second yields 6 rows numbered 35 to 40
        /// with no B side.
        /// </summary>
        private static List<DokladOpremiestneniReportModel> toReport(List<DokladOpremiestneniReportModel> data)
        {
            List<DokladOpremiestneniReportModel> reports = new List<DokladOpremiestneniReportModel>();
            try
            {
                if (data != null && data.Count > 0)
                {
                    int startPos = 0;
                    while (data.Count > 0)
                    {
                        // Splice both returns and removes the chunk, and startPos then moves by
                        // the same 34 so numbering continues in the next chunk.
                        List<DokladOpremiestneniReportModel> spliced = data.Splice(0, pocetRiadkovReportu * 2);
                        splicedToReport(startPos, spliced, ref reports);
                        startPos += pocetRiadkovReportu * 2;
                    }
                }
            }
            catch(Exception e)
            {
                // An exception is logged and the rows built so far are returned instead of being
                // thrown.
                Helpers.LogMessage.Instance.SaveLogMessage("Error", "DokladOpremiestneniReportModel.toReport ", e.Message.ToString());
            }

            return reports;
        }

       /// <summary>
       /// Appends rows to the caller's reports list. Row i pairs chunk record i on the A side with
       /// record i+17 on the B side when the chunk has that many. A chunk of 20 therefore gives 17
       /// rows, and only the first 3 of them have a B side.
       /// </summary>
       private static void splicedToReport(int startPos, List<DokladOpremiestneniReportModel> data, ref List<DokladOpremiestneniReportModel> reports)
        {
            try
            {
                if (data != null && data.Count > 0)
                {
                    int i = 0;
                    while (i < pocetRiadkovReportu && i < data.Count)
                    {
                        DokladOpremiestneniReportModel item = new DokladOpremiestneniReportModel();
                        // Numbers are 1-based and offset by startPos: with startPos 34, i = 0
                        // gives A number 35 and B number 52.
                        item.riadokA = i + startPos + 1 + "";
                        item.farmaOdkial = data[i].farmaOdkial;
                        item.farmaKam = data[i].farmaKam;
                        item.zvieraA = data[i].zvieraA;
                        item.datumA = data[i].datumA;
                        item.datumuhynuA = data[i].datumuhynuA;

                        if (i + pocetRiadkovReportu < data.Count)
                        {
                            int num2 = i + pocetRiadkovReportu;
                            item.riadokB = num2 + startPos + 1 + "";
                            // The B record's farm codes overwrite those just copied from the A
                            // record.
                            item.farmaOdkial = data[num2].farmaOdkial;
                            item.farmaKam = data[num2].farmaKam;
                            item.zvieraB = data[num2].zvieraA;
                            item.datumB = data[num2].datumA;
                            item.datumuhynuB = data[num2].datumuhynuA;
                        }

                        reports.Add(item);
                        i++;
                    }
                }
            }
            catch(Exception e)
            {
                // A failure here is logged and swallowed; rows already added stay in reports, and
                // the caller goes on to the next chunk.
                Helpers.LogMessage.Instance.SaveLogMessage("Error", "DokladOpremiestneniReportModel.splicedToReport ", e.Message.ToString());
            }
        }


       /// <summary>
       /// Builds one record per view-model row, numbered from 1 in input order, with only the A
       /// fields filled.
       /// </summary>
       private static List<DokladOpremiestneniReportModel> toDokladOpremiestneniReportModel(ObservableCollection<ReportOvDetailViewModel> data)
        {
            List<DokladOpremiestneniReportModel> dokladOpModel = new List<DokladOpremiestneniReportModel>();
           
            if (data != null && data.Count > 0)
            {

                for (int i = 0; i < data.Count; i++)
                {
                    DokladOpremiestneniReportModel opModel = new DokladOpremiestneniReportModel();

                    opModel.riadokA = (i+1) + "";
                    opModel.farmaOdkial = data[i].farmCode;                    
                    opModel.farmaKam = data[i].farmToCode;
                    opModel.zvieraA = data[i].cisloZviera;
           
                    // A missing event date becomes an empty string, as the death date below.
                    opModel.datumA = data[i].datumUdalosti.HasValue ? ((DateTime)data[i].datumUdalosti).ToString("dd.MM.yyyy") : "";
                    opModel.datumuhynuA = data[i].datumUhynu.HasValue ? ((DateTime)(data[i].datumUhynu)).ToString("dd.MM.yyyy") : "";
                    dokladOpModel.Add(opModel);
                }


            }

            return dokladOpModel;
        }

        /// <summary>
        /// Applies the same mapping to a CEHZSheepReport: every row gets the header's source and
        /// target registration numbers, and the animal id is STAT joined directly to REGCISLO.
        /// </summary>
        private static List<DokladOpremiestneniReportModel> toDokladOpremiestneniReportModel(Model.Sheeps.CEHZSheepReport data)
        {
            List<DokladOpremiestneniReportModel> dokladOpModel = new List<DokladOpremiestneniReportModel>();
            try
            {
                if (data != null && data.HLAVICKA != null && data.RIADKY != null && data.RIADKY.RIADOK.Count > 0 && !String.IsNullOrEmpty(data.HLAVICKA.ZDROJREGCISLO) && !String.IsNullOrEmpty(data.HLAVICKA.CIELREGCISLO))
                {
                    for (int i = 0; i < data.RIADKY.RIADOK.Count; i++)
                    {
                        DokladOpremiestneniReportModel opModel = new DokladOpremiestneniReportModel();

                        opModel.riadokA = (i + 1) + "";
                        opModel.farmaOdkial = data.HLAVICKA.ZDROJREGCISLO;
                        opModel.farmaKam = data.HLAVICKA.CIELREGCISLO;
                        opModel.zvieraA = data.RIADKY.RIADOK[i].STAT + data.RIADKY.RIADOK[i].REGCISLO;

                        // DATUM is cut into its first two characters, the next two, and the rest,
                        // with the current year's first two digits put before the rest. For
                        // "150324" in a year 20xx this gives "15.03.2024". A DATUM shorter than
                        // four characters throws, which the catch below logs and rethrows.
                        opModel.datumA = data.RIADKY.RIADOK[i].DATUM.Substring(0, 2) + "."
                            + data.RIADKY.RIADOK[i].DATUM.Substring(2, 2) + "."
                            + DateTime.Now.Year.ToString().Substring(0,2) + data.RIADKY.RIADOK[i].DATUM.Substring(4);
                        // A null or empty DATUMUHYNU gives an empty string; otherwise it is
                        // rebuilt the same way as DATUM.
                        opModel.datumuhynuA = String.IsNullOrEmpty(data.RIADKY.RIADOK[i].DATUMUHYNU) ? ""
                            : data.RIADKY.RIADOK[i].DATUMUHYNU.Substring(0, 2) + "."
                            + data.RIADKY.RIADOK[i].DATUMUHYNU.Substring(2, 2) + "."
                            + DateTime.Now.Year.ToString().Substring(0, 2) + data.RIADKY.RIADOK[i].DATUMUHYNU.Substring(4); 

                        dokladOpModel.Add(opModel);
                    }
                }
            }
            catch(Exception e)
            {
                Helpers.LogMessage.Instance.SaveLogMessage("Error", "DokladOpremiestneniReportModel.toDokladOpremiestneniReportModel ", e.Message.ToString());
                // Unlike the other steps, a mapping failure is rethrown after logging, so it
                // propagates out of the public toReport overload.
                throw;
            }

            return dokladOpModel;
        }


    }
}
