/*
 * Splits a batch of CRHZReport rows into separate XML reports, uploads each one and records the
 * results on the page. submitAllReportTypes groups the rows by event code and type, maps them to
 * report types through a message-code lookup, then splits each type by transfer farm and calls
 * submitReport once per group. submitReport removes duplicate and already reported animals, builds
 * a Cehz header with numbered rows and serializes it. It then asks the user for a grid-card code,
 * uploads the XML and, on success, saves the report id, adds the report to the print list and
 * syncs it. The page's progress ring, printReports, lstReports and
 * AppDataDAO.Instance.printAnimals are shared across these calls, and setSettingsVariable bumps a
 * per-login counter before every upload.
 */
using System.Globalization;
using System.Xml.Serialization;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Navigation;
using MySql.Data.MySqlClient;
using winreg.Helpers.ApiModel;
using winreg.Helpers.DAO;
using winreg.Helpers;
using winreg.Model;
using winreg.Services;
using Microsoft.UI;
using XAct;

namespace winreg.Pages;

public sealed partial class CreateCRHZReport : Page
{
    /// <summary>
    /// Sets its result to true as soon as the loop reaches a report type from the lookup; apart
    /// from the early Z path, it does not use the return values of submitReport.
    /// </summary>
    private async Task<bool> submitAllReportTypes(List<CRHZReport> inputData)
    {
        bool bSuccess = false;
        try
        {
            progressRingElement.Visibility = Visibility.Visible;

            // Builds keys of the form UDALOST + "_" + Typ, with duplicates removed; rows with
            // UDALOST "10" and Typ "X" all give the key "10_X". An empty list gives no keys, and
            // the method then returns false.
            string[] eventMoves = inputData.Select(p => p.UDALOST + "_" + p.Typ).Distinct().ToArray();

            if (eventMoves  != null && eventMoves.Length > 0)
            {
                // When every row shares one key and the first row has no event code, a row marked
                // as a suckler or dairy cow sends the whole batch as one direct Z report and skips
                // the lookup. Otherwise the code falls through to the lookup.
                if (eventMoves.Length == 1 && string.IsNullOrEmpty(inputData[0].UDALOST))
                {
                    if (inputData[0].SUCKLERCOW == "1" || inputData[0].DAIRYCOW == "1")
                    {
                        return await submitReport(inputData, "Z", true);
                    }
                }

                // Maps the keys to message codes, passing the fixed first argument 1; a null or
                // empty result means nothing is submitted.
                List<MessageCodesData> messageCodes = MessageCodesDAO.getMessageCodeBySpecAndCodes(1, eventMoves);

                if (messageCodes != null && messageCodes.Count > 0)
                {
                    string[] reportTypes = messageCodes.Select(t => t.crhzreporttype).Distinct().ToArray();

                    if (reportTypes != null && reportTypes.Length > 0)
                    {
                        foreach (var item in reportTypes)
                        {
                            bSuccess = true;

                            // Takes the operation codes that belong to this report type. Rows are
                            // then selected by UDALOST alone, so Typ plays no part at this step.
                            string[] messageCodesFiltered = messageCodes.Filter(c => c.crhzreporttype == item)
                                .Select(m => m.operationCode).ToArray();

                            List<CRHZReport> filteredData = inputData.Filter(c => messageCodesFiltered.Contains(c.UDALOST)).ToList();

                            // Each distinct transfer farm gets its own report. Rows without a
                            // transfer farm are collected separately so they never mix with farm
                            // batches.
                            var moveFarmList = filteredData.Where(w => !string.IsNullOrEmpty(w.TransferFarm)).Select(f => f.TransferFarm).Distinct().ToArray();
                            List<CRHZReport> noFarmData = filteredData.Where(w => string.IsNullOrEmpty(w.TransferFarm)).ToList();

                            if (moveFarmList != null && moveFarmList.Length > 0)
                            {
                                foreach (var mFarm in moveFarmList)
                                {
                                    List<CRHZReport> data = filteredData.Filter(c => c.TransferFarm == mFarm).ToList();

                                    // Marks the report as direct only when this call is the sole
                                    // submission: one report type, one farm and no farmless rows.
                                    // For example, with two farms both calls pass false.
                                    await submitReport(data, item, reportTypes.Length == 1 && moveFarmList.Length == 1 && noFarmData.Count == 0);
                                }

                                if (noFarmData.Count > 0)
                                {
                                    // Farmless rows go out after the farm batches and are never
                                    // direct, because other reports were already sent in the same
                                    // run.
                                    await submitReport(noFarmData, item, false);
                                }
                            }
                            else
                            {
                                // With no transfer farms, the group is direct only when the lookup
                                // produced a single report type.
                                await submitReport(filteredData, item, reportTypes.Length == 1 ? true : false);
                            }
                        }
                    }
                }
            }
        }
        catch (Exception objException)
        {
            // Any exception is logged and the method returns the flag as it stood. The finally
            // block hides the progress ring in every case.
            LogMessage.Instance.SaveLogMessage("Error", "CreateCRHZReport.prepareSubmitReport: " + objException.ToString(), objException.Message);
        }
        finally
        {
            progressRingElement.Visibility = Visibility.Collapsed;
        }

        return bSuccess;
    }

    /// <summary>
    /// Returns true only when the upload returns report data. Every other outcome, including a
    /// cancelled grid prompt, returns false.
    /// </summary>
    private async Task<bool> submitReport(List<CRHZReport> inputData, string reportType, bool directreport)
    {
        bool bSucess = false;

        try
        {
            // Drops rows that already carry a CRHZ report id, then keeps the first row for each
            // REGCISLO. Three rows for one animal, one of them already reported, leave a single
            // row.
            List<CRHZReport> data = inputData.Filter(f => string.IsNullOrEmpty(f.CrhzReportId))
                .GroupBy(d => d.REGCISLO)
                .Select(g => g.First())
                .ToList();

            if (data != null && data.Count > 0)
            {
                // DATUM must have the format dd.MM.yyyy, and a parse failure goes to the catch
                // below. One row dated in the future aborts the whole batch after a warning.
                if (data.Any(a => DateTime.ParseExact(a.DATUM, "dd.MM.yyyy", CultureInfo.InvariantCulture)
                    > DateTime.Now))
                {
                    await ModalView.MessageDialogAsync(lblColor, "Varovanie:", "Nieje možné odslať hlásenie s búducim dátumom.", "OK");

                    return false;
                }

                var dbHelper = new DbHelper();
                // get farmCode from scource list
                string sendFarmCode = dbHelper.ExecuteScalar("select farmCode from farmlist where id = @farmId", System.Data.CommandType.Text, new MySql.Data.MySqlClient.MySqlParameter("@farmId", animalIdlist.FarmId)).ToString();

                int mnt = 1;
                // Produces names of the form "<type> <farmCode><year>.<month>.<day>_<species>_1".
                // The year sits directly after the farm code, month and day have no leading zeros,
                // and mnt is always 1.
                string fileName = string.Format("{0} {1}{2}.{3}.{4}_{5}_{6}", reportType, sendFarmCode, DateTime.Now.Year.ToString(), DateTime.Now.Month.ToString(), DateTime.Now.Day.ToString(), animalIdlist.SpeciesShortName, mnt.ToString());

                // Header fields that carry no data are set to empty strings rather than left null.
                var hd = new Model.Cehz();
                hd.Druh = animalIdlist.SpeciesShortName;
                hd.Typ = reportType;
                hd.Datum = DateTime.Now.ToString("dd.MM.yyyy");
                hd.Kod = fileName;
                hd.ReportId = "";
                hd.Uzivatel = "";
                hd.PocetRiadkov = "";
                hd.PocetZnakov = "";
                hd.DatumStart = "";
                hd.DatumKoniec = "";
                hd.DobaZadavania = "";
                hd.Uzivatel2 = "";
                hd.PocetRiadkov2 = "";
                hd.PocetZnakov2 = "";
                hd.DatumStart2 = "";
                hd.DatumKoniec2 = "";
                hd.DobaZadavania2 = "";

                hd.Hlavicka = new Model.Hlavicka();
                // The first row alone decides the header layout. PA or PB with a transfer farm
                // gets a source/destination header; every other case gets a single RegCislo header
                // with the sending farm.
                if (!string.IsNullOrEmpty(data[0].TransferFarm))
                {
                    if (reportType == "PA" || reportType == "PB")
                    {
                        if (reportType == "PA")
                        {
                            // For PA the sending farm is the source and the transfer farm is the
                            // destination.
                            hd.Hlavicka.ZDROJREGCISLO = sendFarmCode.ToUpper(); // reg c
                            hd.Hlavicka.ZDROJNAZOV = "";
                            hd.Hlavicka.ZDROJDATUM = "";
                            hd.Hlavicka.CIELREGCISLO = data[0].TransferFarm.Trim().ToUpper(); // reg c
                            hd.Hlavicka.CIELNAZOV = "";
                            hd.Hlavicka.CIELDATUM = "";
                            hd.Hlavicka.CIELICO = "";

                            // OBCHody                        
                            hd.Hlavicka.OBCHREGCISLO = string.IsNullOrEmpty(data[0].BrookerFarm)? "" : data[0].BrookerFarm.ToUpper(); // reg c
                            hd.Hlavicka.OBCHNAZOV = "";
                            hd.Hlavicka.OBCHDATUM = "";

                            // The cancellation flag of the first row applies to the whole report,
                            // written as "1" or "0".
                            hd.Hlavicka.RUSENIE = data[0].Rusenie ? "1" : "0";
                        }
                        else
                        {
                            // PB rusenie
                            hd.Hlavicka.ZDROJREGCISLO = data[0].Rusenie ? data[0].FarmId.Trim().ToUpper() : data[0].TransferFarm.Trim().ToUpper(); // reg c
                            hd.Hlavicka.ZDROJNAZOV = "";
                            hd.Hlavicka.ZDROJDATUM = "";
                            // For PB the sending farm is the destination. The source set above is
                            // the transfer farm, or the row's own FarmId when Rusenie is set.
                            hd.Hlavicka.CIELREGCISLO = sendFarmCode.ToUpper(); // reg c
                            hd.Hlavicka.CIELNAZOV = "";
                            hd.Hlavicka.CIELDATUM = "";
                            hd.Hlavicka.CIELICO = "";

                            // OBCHody                        
                            hd.Hlavicka.OBCHREGCISLO = string.IsNullOrEmpty(data[0].BrookerFarm) ? "" : data[0].BrookerFarm.ToUpper(); // reg c
                            hd.Hlavicka.OBCHNAZOV = "";
                            hd.Hlavicka.OBCHDATUM = "";

                            hd.Hlavicka.RUSENIE = data[0].Rusenie ? "1" : "0";
                        }
                    }
                    else
                    {
                        hd.Hlavicka.RegCislo = sendFarmCode.ToUpper(); // reg c
                        hd.Hlavicka.Nazov = "";
                        hd.Hlavicka.Ico = "";
                    }
                }
                else
                {
                    hd.Hlavicka.RegCislo = sendFarmCode.ToUpper(); // reg c
                    hd.Hlavicka.Nazov = "";
                    hd.Hlavicka.Ico = "";
                }

                // Numbers every row that is written, extra rows included, starting at 1. Two
                // animals where the first has a birth date become r1, r2 for its birth row, then
                // r3.
                int lastCislo = 1;
                hd.Riadky = new Model.Riadky();
                hd.Riadky.Riadok = new List<CRHZReport>();
                for (var i = 1; i <= data.Count; i++)
                {
                    CRHZReport rd = new CRHZReport();

                    rd.CisloRiadku = lastCislo;
                    rd.List = 1;
                    rd.Cislo = "r" + rd.CisloRiadku.ToString();

                    // Converts dd.MM.yyyy to ddMMyy, which drops the century digits.
                    rd.DATUM = DateTime.ParseExact(data[i - 1].DATUM, "dd.MM.yyyy", CultureInfo.InvariantCulture).ToString("ddMMyy");
                    // If no country is given, a 14-character number supplies its first two
                    // characters and any other length defaults to "SK". The next line strips those
                    // two characters, so "AB123456789012" gives Stat "AB" and REGCISLO
                    // "123456789012".
                    rd.Stat = string.IsNullOrEmpty(data[i - 1].Stat) ? data[i - 1].REGCISLO.Length == 14 ? data[i - 1].REGCISLO.Substring(0, 2) : "SK" : data[i - 1].Stat;
                    rd.REGCISLO = data[i - 1].REGCISLO.Length == 14 ? data[i - 1].REGCISLO.Substring(2) : data[i - 1].REGCISLO;

                    // check empty values 
                    if (string.IsNullOrEmpty(data[i - 1].KRV2) || string.IsNullOrEmpty(data[i - 1].PLEMENO2))
                    {
                        // Breed and blood-share values for slots 2 to 4 are kept only as complete
                        // pairs. The source row itself is changed, so the birth-date row below
                        // also sees the cleared values.
                        data[i - 1].PLEMENO2 = data[i - 1].KRV2 = "";
                    }

                    if (string.IsNullOrEmpty(data[i - 1].KRV3) || string.IsNullOrEmpty(data[i - 1].PLEMENO3))
                    {
                        data[i - 1].PLEMENO3 = data[i - 1].KRV3 = "";
                    }

                    if (string.IsNullOrEmpty(data[i - 1].KRV4) || string.IsNullOrEmpty(data[i - 1].PLEMENO4))
                    {
                        data[i - 1].PLEMENO4 = data[i - 1].KRV4 = "";
                    }

                    // The check uses the first row's transfer farm, so it applies to every row. PA
                    // and PB transfer rows carry only the date and the animal number, with no
                    // event or parent data.
                    if ((reportType == "PA" || reportType == "PB") && !string.IsNullOrEmpty(data[0].TransferFarm))
                    {
                        rd.DATUMUHYNU = "";

                        // if presun to brook when PA
                        if (reportType == "PA" && (data[0].TransferFarm.ToUpper().StartsWith("K") || data[0].TransferFarm.ToUpper().StartsWith("VZP")))
                        {
                            // A PA transfer to a farm code starting with K or VZP needs DATUMUHYNU
                            // in dd.MM.yyyy. An empty or malformed value ends the submission
                            // through the catch.
                            rd.DATUMUHYNU = DateTime.ParseExact(data[i - 1].DATUMUHYNU, "dd.MM.yyyy", CultureInfo.InvariantCulture).ToString("ddMMyy");
                        }
                    }
                    else
                    {
                        rd.UDALOST = data[i - 1].UDALOST;
                        // When TransferState is set, it replaces the mother's country, and the
                        // next lines clear the breed, blood and SRST values.
                        rd.STATMATKA = !string.IsNullOrEmpty(data[i - 1].TransferState) ? data[i - 1].TransferState : data[i - 1].STATMATKA;
                        rd.PLEMENO1 = !string.IsNullOrEmpty(data[i - 1].TransferState) ? "" : data[i - 1].PLEMENO1;
                        rd.KRV1 = !string.IsNullOrEmpty(data[i - 1].TransferState) ? "" : data[i - 1].KRV1;
                        rd.PLEMENO2 = !string.IsNullOrEmpty(data[i - 1].TransferState) ? "" : data[i - 1].PLEMENO2;
                        rd.KRV2 = !string.IsNullOrEmpty(data[i - 1].TransferState) ? "" : data[i - 1].KRV2;
                        rd.PLEMENO3 = !string.IsNullOrEmpty(data[i - 1].TransferState) ? "" : data[i - 1].PLEMENO3;
                        rd.KRV3 = !string.IsNullOrEmpty(data[i - 1].TransferState) ? "" : data[i - 1].KRV3;
                        rd.PLEMENO4 = !string.IsNullOrEmpty(data[i - 1].TransferState) ? "" : data[i - 1].PLEMENO4;
                        rd.KRV4 = !string.IsNullOrEmpty(data[i - 1].TransferState) ? "" : data[i - 1].KRV4;
                        // Chooses the value in this order: empty when TransferState is set and the
                        // event is not "80"; otherwise ExportFarm if present; otherwise empty for
                        // event "80"; otherwise the mother's number, with its country prefix
                        // removed when it has 14 characters.
                        rd.REGCISLOMATKA = (!string.IsNullOrEmpty(data[i - 1].TransferState) && data[i - 1].UDALOST != "80") ? "" : !string.IsNullOrEmpty(data[i - 1].ExportFarm) ? data[i - 1].ExportFarm :
                            (data[i - 1].UDALOST == "80" ? "" : data[i - 1].REGCISLOMATKA.Length == 14 ? data[i - 1].REGCISLOMATKA.Substring(2) : data[i - 1].REGCISLOMATKA);
                        rd.SRST = !string.IsNullOrEmpty(data[i - 1].TransferState) ? "" : data[i - 1].SRST;
                        // Makes the two cow flags exclusive. Both flags are read from the source
                        // row, so a row with both set to "1" ends up with both as "0".
                        rd.SUCKLERCOW = data[i - 1].DAIRYCOW == "1" ? "0" : data[i - 1].SUCKLERCOW;
                        rd.DAIRYCOW = data[i - 1].SUCKLERCOW == "1" ? "0" : data[i - 1].DAIRYCOW;
                    }

                    hd.Riadky.Riadok.Add(rd);
                    lastCislo++;

                    // Pridanie riadku DATUM NAROZENIA
                    if (!string.IsNullOrEmpty(data[i - 1].DATUMNAROD))
                    {
                        // A birth-date row comes right after the animal's main row. It takes the
                        // next number, uses the birth date as DATUM and copies the parent data
                        // without the TransferState filtering, even for PA/PB transfers.
                        CRHZReport rdDate = new CRHZReport();

                        rdDate.CisloRiadku = lastCislo;
                        rdDate.List = 1;
                        rdDate.Cislo = "r" + rdDate.CisloRiadku.ToString();
                        rdDate.DATUM = DateTime.ParseExact(data[i - 1].DATUMNAROD, "dd.MM.yyyy", CultureInfo.InvariantCulture).ToString("ddMMyy");
                        rdDate.Stat = "";
                        rdDate.REGCISLO = "";
                        rdDate.UDALOST = ""; // neposiela sa hodnota
                        rdDate.STATMATKA = data[i - 1].STATMATKA;
                        rdDate.PLEMENO1 = data[i - 1].PLEMENO1;
                        rdDate.KRV1 = data[i - 1].KRV1;
                        rdDate.PLEMENO2 = data[i - 1].PLEMENO2;
                        rdDate.KRV2 = data[i - 1].KRV2;
                        rdDate.PLEMENO3 = data[i - 1].PLEMENO3;
                        rdDate.KRV3 = data[i - 1].KRV3;
                        rdDate.PLEMENO4 = data[i - 1].PLEMENO4;
                        rdDate.KRV4 = data[i - 1].KRV4;
                        rdDate.REGCISLOMATKA = !string.IsNullOrEmpty(data[i - 1].ExportFarm) ? data[i - 1].ExportFarm :
                        (data[i - 1].UDALOST == "80" ? "" : data[i - 1].REGCISLOMATKA.Length == 14 ? data[i - 1].REGCISLOMATKA.Substring(2) : data[i - 1].REGCISLOMATKA);
                        rdDate.SRST = data[i - 1].SRST;
                        rdDate.SUCKLERCOW = data[i - 1].DAIRYCOW == "1" ? "0" : data[i - 1].SUCKLERCOW;
                        rdDate.DAIRYCOW = data[i - 1].SUCKLERCOW == "1" ? "0" : data[i - 1].DAIRYCOW;

                        hd.Riadky.Riadok.Add(rdDate);
                        lastCislo++;
                    }
                    else if (!string.IsNullOrEmpty(data[i - 1].Donorka))
                    {
                        // A donor row is added only when there is no birth date. Donorka is split
                        // into a two-character country and the remaining number, so it needs at
                        // least two characters.
                        CRHZReport rdDate = new CRHZReport();

                        rdDate.CisloRiadku = lastCislo;
                        rdDate.List = 1;
                        rdDate.Cislo = "r" + rdDate.CisloRiadku.ToString();
                        rdDate.DATUM = "";
                        rdDate.Stat = "";
                        rdDate.REGCISLO = "";
                        rdDate.UDALOST = ""; // neposiela sa hodnota
                        rdDate.STATMATKA = data[i - 1].Donorka.Substring(0, 2);
                        rdDate.REGCISLOMATKA = data[i - 1].Donorka.Substring(2);
                        rdDate.PLEMENO1 = "";
                        rdDate.KRV1 = "";
                        rdDate.PLEMENO2 = "";
                        rdDate.KRV2 = "";
                        rdDate.PLEMENO3 = "";
                        rdDate.KRV3 = "";
                        rdDate.PLEMENO4 = "";
                        rdDate.KRV4 = "";
                        rdDate.SRST = "";
                        rdDate.SUCKLERCOW = "";
                        rdDate.DAIRYCOW = "";

                        hd.Riadky.Riadok.Add(rdDate);
                        lastCislo++;
                    }
                }

                string xmlTest = "";
                // Z reports are serialized under the root name "hd-z"; every other type uses
                // "hd-p".
                xmlTest = string.Format("{0}{1}", "", Helpers.Utils.Serialize<Cehz>(hd, reportType == "Z" ? "hd-z" : "hd-p"));

                // Removes the xsi/xsd namespace declarations, but only when they appear exactly in
                // this order and with this spacing.
                xmlTest = xmlTest.Replace("xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\"", "");

                string crhzReportId = "";
                if (xmlTest != null && !string.IsNullOrEmpty(xmlTest))
                {
                    var apiHelper = new ApiHelper();
                    var hb = ApiHelper.GetFarmerGrid();

                    // The ring is hidden while the user types the grid code and shown again once a
                    // code is entered.
                    progressRingElement.Visibility = Visibility.Collapsed;
                    string farmerStatement = await ModalView.InputTextDialogAsync(lblAnimalCode, string.Format("Zadajte kód {0} na grid karte",
                        hb.position, reportType == "Z" ? inputData[0].UDALOST : "presun"));

                    // Empty or cancelled input skips the upload with no message and leaves the
                    // result false.
                    if (!string.IsNullOrEmpty(farmerStatement))
                    {
                        progressRingElement.Visibility = Visibility.Visible;

                        // The per-login counter goes up before the upload, whatever its outcome.
                        setSettingsVariable();

                        CRHZUploadResponse apiResp = apiHelper.ApiReportUpload(Helpers.Utils.FormatXml(xmlTest), fileName + ".xml", farmerStatement);
                        // A null response, a wrong grid code and a response without data each show
                        // their own error. Only the wrong-grid case re-enables the submit button.
                        if (apiResp == null)
                        {
                            await ModalView.MessageDialogAsync(lblAnimalCode, "Chyba:", "Odoslanie sa nepodarilo.", "OK");
                        }
                        else
                        {
                            if (!apiResp.correctGrid)
                            {
                                btnSubmit.IsEnabled = true;
                                await ModalView.MessageDialogAsync(lblAnimalCode, "Chyba:", "Nesprávna hodnota grid karty.", "OK");
                            }
                            else
                            {
                                if (apiResp.data == null)
                                {
                                    await ModalView.MessageDialogAsync(lblAnimalCode, "Chyba:", string.Join(' ', apiResp.messages), "OK");
                                }
                                else                                
                                {
                                    // On success, the deduplicated rows are saved with the
                                    // returned report id and the print list is made visible.
                                    bSucess = true;
                                    btnSave.IsEnabled = false;

                                    crhzReportId = apiResp.data.id.ToString();

                                    saveRequest(data, crhzReportId, false, true);

                                    LogMessage.Instance.SaveLogMessage("Info", "CreateCRHZReport.submitReport crhzReportId=" + crhzReportId, null);

                                    lstReports.Visibility = Visibility.Visible;
                                    btnPrint.Visibility = Visibility.Collapsed;

                                    // Each entry is keyed by its position and holds the full,
                                    // non-deduplicated input. The combobox tag "report{index}"
                                    // links an item to its entry, so the first success stores key
                                    // 0 with the tag "report0".
                                    printReports.Add(new Dictionary<int, List<CRHZReport>>() { { printReports.Count, inputData } });

                                    // On the first success of the session, the print dictionary is
                                    // created and the combobox is reset with an empty first item.
                                    if (AppDataDAO.Instance.printAnimals == null)
                                    {
                                        AppDataDAO.Instance.printAnimals = new();
                                        lstReports.Items.Clear();
                                        lstReports.Items.Add("");
                                    }

                                    // Numbers shorter than 13 characters get their country
                                    // prefixed; longer numbers are used as they are.
                                    List<string> regCislo = inputData.Select(c => c.REGCISLO.Length < 13 ? c.Stat + c.REGCISLO : c.REGCISLO).ToList();

                                    AppDataDAO.Instance.printAnimals.Add(string.Format("Hlásenie udalosť {0}", data[0].UDALOST), regCislo.ToArray());
                                    lstReports.Items.Add(new ComboBoxItem() { Content = string.Format("Hlásenie udalosť {0}", data[0].UDALOST), Tag = string.Format("report{0}", (printReports.Count - 1).ToString()) });

                                    // Only direct reports offer to print. Other reports show the
                                    // same server messages, record count and date without the
                                    // prompt.
                                    if (directreport)
                                    {
                                        if (await ModalView.PromptAnoNieDialogAsync(lblAnimalCode, "Oznam:", string.Format("{0}. Počet vložených záznamov {1}, dňa {2}. Vytlačiť report ?", 
                                            string.Join(' ', apiResp.messages), data.Count.ToString(), DateTime.Now.ToString("dd.MM.yyyy"))))
                                        {
                                            printReport(inputData);
                                        }
                                    }
                                    else
                                    {
                                        await ModalView.MessageDialogAsync(lblAnimalCode, "Oznam:", string.Format("{0}. Počet vložených záznamov {1}, dňa {2}", 
                                            string.Join(' ', apiResp.messages), data.Count.ToString(), DateTime.Now.ToString("dd.MM.yyyy")), "OK");
                                    }
                                }
                            }
                        }
                    }
                }

                // Nastavenie hlaseni do sync zoznamu synchronizacie
                if (bSucess)
                {
                    // After a successful upload the report is synced by its new id, using the same
                    // DbHelper that read the farm code.
                    btnSave.IsEnabled = false;

                    SyncHelper objSyncHelper = new SyncHelper();
                    ApiHelper objApiHelper = new ApiHelper();

                    objSyncHelper.SyncHDHlaseniaPodlaHlasenieId(dbHelper, objApiHelper, crhzReportId);
                }
            }
        }
        catch (Exception objException)
        {
            // Errors are logged, and the method returns the flag as it stood when the error
            // occurred.
            LogMessage.Instance.SaveLogMessage("Error", "CreateCRHZReport.submitReport: " + objException.ToString(), objException.Message);
        }
        finally
        {
            progressRingElement.Visibility = Visibility.Collapsed;
        }

        return bSucess;
    }

    /// <summary>
    /// Counts uploads per login under the key loginName + "CRHZReports": a missing value becomes
    /// "1" and "4" becomes "5". Non-numeric values are left unchanged, and nothing happens without
    /// a login name.
    /// </summary>
    private void setSettingsVariable()
    {
        try
        {
            if (!string.IsNullOrEmpty(AppDataDAO.Instance.loginName))
            {
                string sloginName = AppDataDAO.Instance.loginName + "CRHZReports";
                string savedAnimals = Utils.getLocalSettingsValue(sloginName);
                if (string.IsNullOrEmpty(savedAnimals))
                {
                    Utils.AddOrUpdateAppSettings(sloginName, "1");
                }
                else
                {
                    int count = 0;
                    if (int.TryParse(savedAnimals, out count))
                    {
                        count += 1;
                        Utils.AddOrUpdateAppSettings(sloginName, count.ToString());
                    }
                }
            }
        }
        catch (Exception objException)
        {
            LogMessage.Instance.SaveLogMessage("Error", "CreateCRHZReport.setSettingsVariable: " + objException.ToString(), objException.Message);
        }
    }
}
