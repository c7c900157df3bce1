/*
 * Checks rows of an imported table, one by one, for a cattle report and turns each valid row into
 * a report record. ValidateImport first calls ValidateImportSchema, which confirms the columns
 * exist. It then loads the country and breed code lists once and runs every row through field
 * checks. Valid rows are appended to the caller's grid list, which also serves as the duplicate
 * check for later rows. Every invalid row adds one message line to the returned text, so an empty
 * result means every row was accepted.
 */
using Microsoft.UI.Windowing;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using winreg.Helpers.DAO;

namespace winreg.Pages
{
    public sealed partial class CreateCRHZReport : Page
    {
        #region Private Methods

        /// <summary>
        /// Returns an empty string when every row passed, otherwise one message line per rejected
        /// row. gridData is both read, for the ear-number duplicate check, and extended with each
        /// accepted row. Accepted rows stay in the list even when other rows fail.
        /// </summary>
        private string ValidateImport(DataTable dtImport, ref List<Model.CRHZReport> gridData)
        {
            StringBuilder sb = new StringBuilder();

            // A missing column stops the whole import before any row is read, so gridData is left
            // untouched and only this single message is returned.
            if (!ValidateImportSchema(dtImport))
            {
                return "Nesprávny format dát";
            }

            // Codes are compared as exact strings, so a value with stray spaces such as " 91" is
            // rejected.
            string[] validEvents = new string[] { "91", "92", "93" };
            string[] validChanges = new string[] { "0", "1", "2", "3", "4" };


            // The code lists are built once per call, not once per row. If the DAO returns
            // nothing, the lists stay empty and every row fails the country checks.
            var countries = Helpers.DAO.CountriesDAO.getAllCountriesData();
            var races = Helpers.DAO.AnimalRacesDAO.getAllAnimalRacesData();
            List<string> stateList = new List<string>();
            List<string> raceList = new List<string>();

            if (countries.Count > 0)
            {
                stateList = countries.ToList().Select(c => c.countryCode).ToList();
            }
            if (races.Count > 0)
            {
                raceList = races.ToList().Select(c => c.raceCode).ToList();
            }

            for (int i = 0; i < dtImport.Rows.Count; i++)
            {
                Model.CRHZReport resReport = new Model.CRHZReport();

                bool isError = false;
                // Rows are reported as i + 2, so the first table row (i = 0) appears as row 2.
                // Each failed check appends its own phrase, so one line can list several problems
                // for the same row.
                string errorStr = string.Format("Chyba na riadku {0} - ", (i + 2).ToString());

                DateTime eventDate = new DateTime();
                if (!DateTime.TryParse(dtImport.Rows[i]["Dátum udalosti"].ToString(), out eventDate))
                {
                    errorStr = string.Format("{0} nevyplnený alebo nesprávny Dátum udalosti, ", errorStr);
                    isError = true;
                }
                string eventCode = dtImport.Rows[i]["Udalost"].ToString();
                if (String.IsNullOrEmpty(eventCode) || !validEvents.Contains(eventCode))
                {
                    errorStr = string.Format("{0} nesprávny Dátum udalosti, ", errorStr);
                    isError = true;
                }

                string animalError = "";
                // An empty result means the ear number could not be completed. Otherwise its first
                // two characters are treated as the country code and checked against stateList.
                string animalCode = Helpers.Utils.FullFillAnimalId(dtImport.Rows[i]["Ušné číslo"].ToString(), ref animalError);
                if (string.IsNullOrEmpty(animalCode))
                {
                    errorStr = string.Format("{0} nesprávne Ušné číslo, ", errorStr);
                    isError = true;
                }
                else if (!stateList.Contains(animalCode.Substring(0, 2)))
                {
                    errorStr = string.Format("{0} nesprávny štát v Ušnom čísle, ", errorStr);
                    isError = true;
                }
                else if (gridData.Any(a => a.REGCISLO == animalCode))
                {
                    errorStr = string.Format("{0} Ušné číslo sa v zoname nachádza viackrát, ", errorStr);
                    isError = true;
                }

                // The colour value is not trimmed, so it must be exactly one of "0" to "4".
                string colorCode = dtImport.Rows[i]["Farba"].ToString();
                if (String.IsNullOrEmpty(colorCode))
                {
                    errorStr = string.Format("{0} nevyplnená Farba, ", errorStr);
                    isError = true;
                }
                else if (!validChanges.Contains(colorCode))
                {
                    errorStr = string.Format("{0} nesprávna Farba, ", errorStr);
                    isError = true;
                }
                // Maps each breed code to its blood share. The equality checks on breeds 2 to 4
                // keep the keys unique, so the Add calls cannot hit a duplicate key.
                var yeldings = new Dictionary<string, decimal>();

                // Breed codes are trimmed and upper-cased before the lookup, so input written in
                // lower case can still match codes stored in upper case.
                string breed1 = dtImport.Rows[i]["Plemeno 1"].ToString().Trim().ToUpper();
                if (String.IsNullOrEmpty(breed1))
                {
                    errorStr = string.Format("{0} nevyplnené Plemeno 1, ", errorStr);
                    isError = true;
                }
                else if (!raceList.Contains(breed1))
                {
                    errorStr = string.Format("{0} nesprávne Plemeno 1, ", errorStr);
                    isError = true;
                }

                decimal blood1 = 0;
                if (String.IsNullOrEmpty(dtImport.Rows[i]["Krv 1"].ToString().Trim()))
                {
                    errorStr = string.Format("{0} nevyplnená Krv 1, ", errorStr);
                    isError = true;
                }
                else if (!Decimal.TryParse(dtImport.Rows[i]["Krv 1"].ToString().Trim(), out blood1))
                {
                    errorStr = string.Format("{0} nevyplnená Krv 1, ", errorStr);
                    isError = true;
                }
                else
                {
                    // Only here is breed 1 added. Every path that skips this Add also sets
                    // isError, so an accepted row always has at least one entry.
                    yeldings.Add(breed1, blood1);
                }

                decimal blood2 = 0;
                // For shares 2 to 4, blank or unparseable text leaves the value at 0 without an
                // error. The matching breed is then ignored.
                decimal.TryParse(dtImport.Rows[i]["Krv 2"].ToString().Trim(), out blood2);

                decimal blood3 = 0;
                decimal.TryParse(dtImport.Rows[i]["Krv 3"].ToString().Trim(), out blood3);

                decimal blood4 = 0;
                decimal.TryParse(dtImport.Rows[i]["Krv 4"].ToString().Trim(), out blood4);

                // The four shares must add up to exactly 100. For example, 50 + 30 + 20 + 0
                // passes, while 50 + 30 fails and the message shows 80.
                if (blood1 + blood2 + blood3 + blood4 != 100)
                {
                    errorStr = string.Format("{0} podiel krvi nieje 100% ale ({1}) , ", errorStr, (blood1 + blood2 + blood3 + blood4).ToString());
                    isError = true;
                }

                var breed2 = dtImport.Rows[i]["Plemeno 2"].ToString().Trim().ToUpper();
                // A breed column is only checked and stored when its share is above zero. It must
                // then be a known code that differs from the breeds before it.
                if (blood2 > 0)
                {
                    if (string.IsNullOrEmpty(breed2) || !raceList.Contains(breed2) || breed1 == breed2)
                    {
                        errorStr = string.Format("{0} nesprávne Plemeno 2, ", errorStr);
                        isError = true;
                    }
                    else { yeldings.Add(breed2, blood2); }
                }

                var breed3 = dtImport.Rows[i]["Plemeno 3"].ToString().Trim().ToUpper();
                if (blood3 > 0)
                {
                    // breed2 is compared even when blood2 was 0, so reusing that code here is
                    // still rejected.
                    if (string.IsNullOrEmpty(breed3) || !raceList.Contains(breed3) || breed1 == breed3 || breed2 == breed3)
                    {
                        errorStr = string.Format("{0} nesprávne Plemeno 3, ", errorStr);
                        isError = true;
                    }
                    else { yeldings.Add(breed3, blood3); }
                }

                var breed4 = dtImport.Rows[i]["Plemeno 4"].ToString().Trim().ToUpper();
                if (blood4 > 0)
                {
                    if (string.IsNullOrEmpty(breed4) || !raceList.Contains(breed4) || breed1 == breed4 || breed2 == breed4 || breed3 == breed4)
                    {
                        errorStr = string.Format("{0} nesprávne Plemeno 4, ", errorStr);
                        isError = true;
                    }
                    else { yeldings.Add(breed4, blood4); }
                }

                // The mother's ear number is optional. An empty result passes, and only its
                // country prefix is checked.
                string animalMotherCode = Helpers.Utils.FullFillAnimalId(dtImport.Rows[i]["Ušné číslo matky"].ToString(), ref animalError);
                if (!String.IsNullOrEmpty(animalMotherCode) && !stateList.Contains(animalMotherCode.Substring(0, 2)))
                {
                    errorStr = string.Format("{0} nesprávny štát v Ušnom čísle matky, ", errorStr);
                    isError = true;
                }

                string suckled = "0";
                string milked = "0";
                // Any text other than "Áno" counts as "0", so a misspelled yes is read as no.
                if (!String.IsNullOrEmpty(dtImport.Rows[i]["Dojčiaca"].ToString().Trim()))
                {
                    suckled = dtImport.Rows[i]["Dojčiaca"].ToString().Trim() == "Áno" ? "1" : "0";
                }
                if (!String.IsNullOrEmpty(dtImport.Rows[i]["Dojnica"].ToString().Trim()))
                {
                    milked = dtImport.Rows[i]["Dojnica"].ToString().Trim() == "Áno" ? "1" : "0";
                }
                // Event 93 needs exactly one of the two flags set: both off or both on is an
                // error. Other events ignore these columns.
                if (eventCode == "93")
                {
                    if (milked == "0" && suckled == "0")
                    {
                        errorStr = string.Format("{0} nevyplnená alebo nesprávná hodnota Dojčiaca/Dojnica, ", errorStr);
                        isError = true;
                    }
                    if (milked == "1" && suckled == "1")
                    {
                        errorStr = string.Format("{0} hodnota Dojčiaca/Dojnica nemôžu byť súčasne, ", errorStr);
                        isError = true;
                    }
                }

                DateTime birthDate = DateTime.MinValue;
                if (!DateTime.TryParse(dtImport.Rows[i]["Dátum narodenia"].ToString(), out birthDate))
                {
                    errorStr = string.Format("{0} nevyplnený alebo nesprávny Dátum narodenia, ", errorStr);
                    isError = true;
                }
                else if (eventCode == "93" && eventDate <= birthDate.AddMonths(18))
                {
                    errorStr = string.Format("{0} nesprávny Dátum narodenia (menej ako 18 mesiacov), ", errorStr);
                    isError = true;
                }

                string stateStr = dtImport.Rows[i]["Štát"].ToString().Trim().ToUpper();
                if (String.IsNullOrEmpty(stateStr) || !stateList.Contains(stateStr))
                {
                    errorStr = string.Format("{0} nesprávny alebo nevyplnený štát, ", errorStr);
                    isError = true;
                }

                if (!isError)
                {
                    var yeldingSorted = yeldings.ToList();
                    // The comparer swaps its arguments, so the list is sorted by share, highest
                    // first. Entered as breed 1 = 25 and breed 2 = 75, the record stores the 75
                    // breed as PLEMENO1 and the 25 breed as PLEMENO2.
                    yeldingSorted.Sort((pair2, pair1) => pair1.Value.CompareTo(pair2.Value));

                    resReport.DAIRYCOW = milked;
                    resReport.DATUM = eventDate.ToString("dd.MM.yyyy");
                    resReport.UDALOST = eventCode;
                    resReport.REGCISLO = animalCode;
                    resReport.SRST = colorCode;
                    resReport.PLEMENO1 = yeldingSorted[0].Key;
                    resReport.KRV1 = yeldingSorted[0].Value.ToString();
                    // Slots without a matching sorted entry get empty strings, so the breed and
                    // share fields are never left unset.
                    if (yeldingSorted.Count > 1 && !String.IsNullOrEmpty(yeldingSorted[1].Key))
                    {
                        if (yeldingSorted[1].Value > 0)
                        {
                            resReport.PLEMENO2 = yeldingSorted[1].Key;
                            resReport.KRV2 = yeldingSorted[1].Value.ToString();
                        }
                        else
                        {
                            resReport.PLEMENO2 = "";
                            resReport.KRV2 = "";
                        }
                    }
                    else
                    {
                        resReport.PLEMENO2 = "";
                        resReport.KRV2 = "";
                    }
                    if (yeldingSorted.Count > 2 && !String.IsNullOrEmpty(yeldingSorted[2].Key))
                    {
                        if (yeldingSorted[2].Value > 0)
                        {
                            resReport.PLEMENO3 = yeldingSorted[2].Key;
                            resReport.KRV3 = yeldingSorted[2].Value.ToString();
                        }
                        else
                        {
                            resReport.PLEMENO3 = "";
                            resReport.KRV3 = "";
                        }
                    }
                    else
                    {
                        resReport.PLEMENO3 = "";
                        resReport.KRV3 = "";
                    }
                    if (yeldingSorted.Count > 3 && !String.IsNullOrEmpty(yeldingSorted[3].Key))
                    {
                        if (yeldingSorted[3].Value > 0)
                        {
                            resReport.PLEMENO4 = yeldingSorted[3].Key;
                            resReport.KRV4 = yeldingSorted[3].Value.ToString();
                        }
                        else
                        {
                            resReport.PLEMENO4 = "";
                            resReport.KRV4 = "";
                        }
                    }
                    else
                    {
                        resReport.PLEMENO4 = "";
                        resReport.KRV4 = "";
                    }
                    resReport.REGCISLOMATKA = animalMotherCode;
                    // Only event 93 carries the suckler and dairy flags. For other events both are
                    // blanked, which replaces the DAIRYCOW value set above.
                    if (eventCode == "93")
                    {
                        resReport.SUCKLERCOW = suckled;
                        resReport.DAIRYCOW = milked;
                    }
                    else { resReport.SUCKLERCOW = resReport.DAIRYCOW = ""; }
                    // Reaching this point means the birth date parsed, so this normally holds. The
                    // date is written in day.month.year form, like DATUM.
                    if (birthDate != DateTime.MinValue)
                    {
                        resReport.DATUMNAROD = birthDate.ToString("dd.MM.yyyy");
                    }

                    resReport.TransferState = stateStr;
                    // The farm id comes from the shared application data, not from the imported
                    // file.
                    resReport.FarmId = AppDataDAO.Instance.farmId.ToString();
                    resReport.Typ = "P";

                    gridData.Add(resReport);
                }
                else
                {
                    sb.Append(errorStr + Environment.NewLine);
                }

            }

            return sb.ToString();
        }

        /// <summary>
        /// Returns true only when all 17 listed column names are present in the table. Extra
        /// columns are allowed and ignored. The first missing name ends the loop.
        /// </summary>
        private bool ValidateImportSchema(DataTable dtImport)
        {
            bool result = true;
            string[] importColumns = { "Dátum udalosti", "Udalost", "Ušné číslo", "Farba",
                "Plemeno 1", "Krv 1","Plemeno 2", "Krv 2", "Plemeno 3", "Krv 3", "Plemeno 4", "Krv 4",
                "Ušné číslo matky", "Dojčiaca", "Dojnica", "Dátum narodenia", "Štát"};
            foreach (string column in importColumns)
            {
                if (!dtImport.Columns.Contains(column))
                {
                    result = false;
                    break;
                }
            }

            return result;
        }

        #endregion
    }
}
