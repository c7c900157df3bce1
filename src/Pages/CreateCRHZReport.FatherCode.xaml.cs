/*
 * Resolves a typed sire code against the byci table whenever the father field changes, filling the
 * father name label and code, and pre-filling races from the mother's blood records when a mother
 * code is present. The code is split into LIN and REG by a space or a hyphen, then matched by
 * substring on the number or on LIN plus exact REG, taking the first row returned. If nothing
 * matches, a dialog asks whether to keep the code anyway. An accepted code is remembered in
 * _confirmedUnknownFather so the same entry is not asked about again. Failures are logged rather
 * than thrown.
 */
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using MySql.Data.MySqlClient;
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using winreg.Model;
using System.Data;
using Windows.Storage;
using Windows.Storage.Pickers;
using WinRT.Interop;
using System.Collections.Generic;
using winreg.Helpers.ApiModel;
using static winreg.Helpers.ApiModel.FarmerAnimalMovement;
using winreg.Helpers.DAO;
using winreg.Helpers;
using winreg.Helpers.PlisApiModel;

// To learn more about WinUI, the WinUI project structure,
// and more about our project templates, see: http://aka.ms/winui-project-info.

namespace winreg.Pages
{
    public sealed partial class CreateCRHZReport : Page
    {
        private static Windows.Storage.ApplicationDataContainer localSettings = Windows.Storage.ApplicationData.Current.LocalSettings;


        private async Task fatherCodeChanged(string fatherCode)
        {
            try
            {
                // Clearing the remembered code here means re-entering a previously accepted
                // unknown code later runs the lookup and the dialog again.
                if (string.IsNullOrWhiteSpace(fatherCode))
                {
                    lblOtecName.Text = "";
                    _confirmedUnknownFather = null;
                    return;
                }

                string fatherCodeTrimmed = fatherCode.Trim();

                // Ak sme medzitým už potvrdili že byk "nie je v databáze" s týmto kódom, nerobíme nič
                if (string.Equals(fatherCodeTrimmed, _confirmedUnknownFather, StringComparison.OrdinalIgnoreCase))
                    return;

                // Parsovanie kódu - tolerancia rôznych oddelovačov (medzera, pomlčka)
                string zaho = fatherCodeTrimmed;
                // The input is non-blank after the check above, so this split yields at least one
                // element and parts[0] is safe. For example, "001 0200" gives lin "001" and reg
                // "0200".
                string[] parts = zaho.Split(' ', StringSplitOptions.RemoveEmptyEntries);
                string lin = parts[0].Trim().ToUpper();
                string reg = "";

                if (parts.Length > 1)
                {
                    reg = parts[1].Trim().ToUpper();
                }
                else
                {
                    // Pokus o split podľa pomlčky (napr. "001-0200")
                    parts = zaho.Split('-');
                    // "001-0200" has no space, so the first split kept it whole; the hyphen split
                    // gives lin "001" and reg "0200". With neither separator, reg stays empty, so
                    // the LIN branch of the query needs a REG equal to the empty string.
                    if (parts.Length > 1)
                    {
                        lin = parts[0].Trim().ToUpper();
                        reg = parts[1].Trim().ToUpper();
                    }
                }

                DbHelper dbh = new DbHelper();
                // The % wrapping makes @byk a substring match, so "001" also matches any USCISLO
                // or LIN containing "001" anywhere.
                List<MySqlParameter> args = new List<MySqlParameter>
                {
                    new MySqlParameter("@byk", "%" + lin + "%"),
                    new MySqlParameter("@reg", reg)
                };

                DataSet ds = dbh.ExecuteQuery(@"SELECT
                      USCISLO,
                      CONCAT(LIN, '-', REG, ' ', MENO) AS MENO,
                      LIN,
                      REG
                  FROM byci
                  WHERE USCISLO LIKE @byk
                     OR (LIN LIKE @byk AND REG = @reg)",
                        commandType: CommandType.Text, parameters: args.ToArray());

                if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                {
                    var currentRow = ds.Tables[0].Rows[0];

                    // Race pre-filling runs only with a mother code, because the races are read
                    // from the mother's blood records.
                    if (!string.IsNullOrEmpty(txtMotherCode.Text))
                    {
                        // A REG value that is not numeric makes Convert.ToInt32 throw, which ends
                        // up in the catch below.
                        Byk? byk = ByciDAO.getByka(Convert.ToString(currentRow["LIN"]), Convert.ToInt32(currentRow["REG"]));
                        if (byk != null)
                        {
                            List<BloodRace> races = BloodRacesDAO.getBloodRaces(txtMotherCode.Text);

                            if (!(lstKeepFatherOnSave.IsChecked ?? false) || string.IsNullOrEmpty(txtOtec.Text))
                            {
                                txtOtec.Text = byk.USCISLO;
                            }

                            // Ak je na rase dvojklik, neoverujeme že je rasa prázdna - potlačíme rasu
                            if (races != null && races.Count > 0 && !bIsDoubleTapped)
                            {
                                // Existing races are overwritten only when keep-race is unchecked
                                // or the first race field is empty.
                                if (!(lstKeepRaceOnSave.IsChecked ?? false) || string.IsNullOrEmpty(lstRace1.Text))
                                {
                                    fullfillRaces(races, byk);
                                }
                            }
                            else
                            {
                                // Resetting the double-tap flag means it suppresses race filling
                                // for just one lookup.
                                bIsDoubleTapped = false;
                            }
                        }
                    }

                    // MENO comes from the CONCAT, so the label reads like "LIN-REG name".
                    lblOtecName.Text = Convert.ToString(currentRow["MENO"]);
                    txtOtec.Text = Convert.ToString(currentRow["USCISLO"]);
                    _confirmedUnknownFather = null;
                    return;
                }

                // Nenásiel sa v tabuľke byci - spýtame sa používateľa, či akceptuje
                // kód ako u nás narodeného, ktorý sa do databázy ešte nedostal.
                ContentDialog dialog = new ContentDialog
                {
                    Title = "Býk nebol nájdený",
                    Content = $"Býk s označením '{fatherCodeTrimmed}' sa nenachádza v databáze býkov.\n\n" +
                              $"Chcete napriek tomu použiť zadané označenie?",
                    PrimaryButtonText = "Áno, použiť",
                    CloseButtonText = "Nie",
                    DefaultButton = ContentDialogButton.Close,
                    XamlRoot = this.XamlRoot
                };

                // DefaultButton is Close, so pressing Enter declines rather than accepts the
                // unknown code.
                ContentDialogResult result = await dialog.ShowAsync();

                if (result == ContentDialogResult.Primary)
                {
                    // Používateľ potvrdil - uložíme kód tak ako je
                    _confirmedUnknownFather = fatherCodeTrimmed;
                    // The trimmed input is stored as typed, without the upper-casing applied to
                    // lin and reg.
                    txtOtec.Text = fatherCodeTrimmed;
                    lblOtecName.Text = "Býk nie je v databáze";
                    // Neresetujeme riadok ani plemeno - používateľ mohol niečo doplniť
                }
                else
                {
                    // Používateľ zamietol - vyčistíme pole otca
                    _confirmedUnknownFather = null;
                    txtOtec.Text = "";
                    lblOtecName.Text = "";
                }
            }
            catch (Exception exc)
            {
                // Database errors and conversion errors are swallowed here, leaving the fields as
                // they stood when the exception occurred.
                LogMessage.Instance.SaveLogMessage("Error", "CreateCRHZReport.fatherCodeChanged: " + exc, exc.Message);
            }
        }

        /// <summary>
        /// Groups a race code and name with its blood share and a priority value.
        /// </summary>
        struct BloodStruct
        {
            public string raceCode;
            public string raceName;
            public double blood;
            public int priority;
        }
    }
}
