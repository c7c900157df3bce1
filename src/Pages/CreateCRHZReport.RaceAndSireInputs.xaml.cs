/*
 * Handles the race and blood-share inputs, the parent and country lookups, and keyboard focus
 * movement for the report page. Four race AutoSuggestBoxes (lstRace1–4) are each paired with a
 * share TextBox (txtBlood1–4). The shared race handler queries races by raceUserInput, leaves out
 * codes already picked in the other boxes, and autofills a single match. When the change does not
 * come from typing, it checks the text against the race table. refillRacesCombo moves filled rows
 * up into empty slots and writes remainder shares toward 100. The other handlers fill suggestion
 * lists from MySQL through DbHelper, using LIKE parameters wrapped in '%'.
 */
#nullable disable
namespace winreg.Pages;

using Microsoft.UI.Dispatching;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Input;
using MySql.Data.MySqlClient;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading.Tasks;
using Windows.System;
using winreg.Helpers;
using winreg.Services;
using CommunityToolkit.WinUI.UI.Controls;
using winreg.Helpers.ApiModel;
using winreg.Helpers.DAO;
using XAct;

public sealed partial class CreateCRHZReport : Page
{

    #region Race

    List<AnimalRacesData> raceList;
    List<AnimalRacesData> raceList1;
    List<AnimalRacesData> raceList2;
    List<AnimalRacesData> raceList3;
    List<AnimalRacesData> raceList4;
    List<AnimalRacesData> query2List;
    AnimalRacesData CurrentRace;

    /// <summary>
    /// Shared TextChanged handler for all four race boxes. A UserInput change builds suggestions.
    /// Any other reason (text set in code or a suggestion chosen) goes to the validation branch at
    /// the end.
    /// </summary>
    private async void lstRace_TextChanged(AutoSuggestBox sender, AutoSuggestBoxTextChangedEventArgs args)
    {
        try
        {
            if (args.Reason == AutoSuggestionBoxTextChangeReason.UserInput)
            {
                // An emptied box resets raceUserInput to "", so the filter block below is skipped.
                // The query below uses raceUserInput, not sender.Text.
                if ((sender).Text == null || (sender).Text == "")
                {
                    raceUserInput = "";
                }
                // Holds the codes already chosen in the other three boxes, so the same race is
                // never offered twice.
                List<string> selectedRaces = new List<string>();

                // Box text has the form "code - name", and SearchAnimalRaceCodeByNameAndCode turns
                // it back into a code. The sender's own box is skipped by Name, so its current
                // race can still be offered. An empty lookup result is not added.
                if (!string.IsNullOrEmpty(lstRace1.Text) && (sender as FrameworkElement)!.Name != "lstRace1")
                {
                    string raceCode = AnimalRacesDAO.SearchAnimalRaceCodeByNameAndCode(lstRace1.Text, animalIdlist.SpeciesCode.ToString());
                    if (!string.IsNullOrEmpty(raceCode) && !selectedRaces.Contains(raceCode))
                    {
                        selectedRaces.Add(raceCode);
                    }
                }

                if (!string.IsNullOrEmpty(lstRace2.Text) && (sender as FrameworkElement)!.Name != "lstRace2")
                {
                    string raceCode = AnimalRacesDAO.SearchAnimalRaceCodeByNameAndCode(lstRace2.Text, animalIdlist.SpeciesCode.ToString());
                    if (!string.IsNullOrEmpty(raceCode) && !selectedRaces.Contains(raceCode))
                    {
                        selectedRaces.Add(raceCode);
                    }
                }

                if (!string.IsNullOrEmpty(lstRace3.Text) && (sender as FrameworkElement)!.Name != "lstRace3")
                {
                    string raceCode = AnimalRacesDAO.SearchAnimalRaceCodeByNameAndCode(lstRace3.Text, animalIdlist.SpeciesCode.ToString());
                    if (!string.IsNullOrEmpty(raceCode) && !selectedRaces.Contains(raceCode))
                    {
                        selectedRaces.Add(raceCode);
                    }
                }

                if (!string.IsNullOrEmpty(lstRace4.Text) && (sender as FrameworkElement)!.Name != "lstRace4")
                {
                    string raceCode = AnimalRacesDAO.SearchAnimalRaceCodeByNameAndCode(lstRace4.Text, animalIdlist.SpeciesCode.ToString());
                    if (!string.IsNullOrEmpty(raceCode) && !selectedRaces.Contains(raceCode))
                    {
                        selectedRaces.Add(raceCode);
                    }
                }

                // apply filter
                if (raceUserInput.Length > 0)
                {
                    // Races matching the typed code for the current species.
                    List<AnimalRacesData> data = AnimalRacesDAO.SearchAnimalRacesByCode(raceUserInput, animalIdlist.SpeciesCode.ToString());

                    if (data != null)
                    {

                        // Keeps rows whose code is not in selectedRaces, sorted by sortValue
                        // descending, and formats each as "code - fullName". For example, if
                        // lstRace2 holds race X and the query returns X and Y, only "Y - …" is
                        // offered.
                        List<string> raceData = data.Filter(f => !selectedRaces.Contains(f.raceCode)).OrderByDescending(o => o.sortValue)
                        .Select(s => s.raceCode + " - " + s.fullName).ToList();

                        // autofill if only one match
                        if (raceData.Count == 1)
                        {
                            // Setting Text in code raises TextChanged again with a non-UserInput
                            // reason, so the chosen value then passes through the validation
                            // branch below.
                            sender.Text = raceData[0];
                        }

                        else if ((sender as FrameworkElement)!.Name == "lstRace1" && !lstRace1_Back_Press || (sender as FrameworkElement)!.Name == "lstRace2" && !lstRace2_Back_Press || (sender as FrameworkElement)!.Name == "lstRace3" && !lstRace3_Back_Press || (sender as FrameworkElement)!.Name == "lstRace4" && !lstRace4_Back_Press)
                        {

                            // Reached only when the flag for the sending box is false. All four
                            // flags are then reset together, so the next change in any box can
                            // autofill again.
                            lstRace1_Back_Press = lstRace2_Back_Press = lstRace3_Back_Press = lstRace4_Back_Press = false;

                            // Case-insensitive exact code match after trimming. For example, typed
                            // "ab " matches code "AB".
                            AnimalRacesData row = data.Find(s => s.raceCode.ToUpper().Trim() == raceUserInput.ToUpper().Trim());
                            if (row != null && !selectedRaces.Contains(row.raceCode))
                            {
                                sender.Text = row.raceCode + " - " + row.fullName;
                            }
                            else if (data.Count() == 0 && !string.IsNullOrEmpty(sender.Text))
                            {
                                // The query returned no rows, so the handler retries with the
                                // first space-separated token of the box text. For example, "AB -
                                // Name" gives "AB".
                                string raceCode = sender.Text.Split(' ')[0];
                                List<AnimalRacesData> data1 = AnimalRacesDAO.SearchAnimalRacesByCode(raceCode, animalIdlist.SpeciesCode.ToString());

                                if (data1.Count > 0)
                                {
                                    List<AnimalRacesData> NewList = data1.Filter(e => !selectedRaces.Contains(e.raceCode)).ToList();

                                    if (NewList.Count > 0)
                                    {
                                        // Takes the first remaining row in the order the DAO
                                        // returned.
                                        sender.Text = NewList[0].raceCode + " - " + NewList[0].fullName;
                                    }
                                }
                            }
                        }
                        (sender as AutoSuggestBox)!.ItemsSource = raceData;
                    }
                }
            }
            else
            {
                // Non-typing change: non-empty text must resolve to a race code. If it does not, a
                // warning is shown, the box is cleared and focus goes back one element. Clearing
                // raises another change with empty text, which this check skips.
                if (sender.Text != null && sender.Text != "")
                {
                    string raceCode = AnimalRacesDAO.SearchAnimalRaceCodeByNameAndCode(sender.Text, animalIdlist.SpeciesCode.ToString());
                    if (string.IsNullOrEmpty(raceCode))
                    {
                        await ModalView.MessageDialogAsync(lblRace1, "Varovanie:", "Zadná hodnota neexistuje.", "OK");  // "Race value doesn't exist."
                        sender.Text = "";
                        var focusOptions = new FindNextElementOptions { SearchRoot = ((Grid)gvMain).XamlRoot.Content };
                        // The search root is the window content, so the previous focusable element
                        // is found across the whole page.
                        FocusManager.TryMoveFocus(FocusNavigationDirection.Previous, focusOptions);
                    }
                }
            }
        }
        catch (Exception ex)
        {
            // Exceptions, including database errors, are logged and not rethrown.
            LogMessage.Instance.SaveLogMessage("Error", "CreateCRHZReport.lstRace_TextChanged: " + ex.ToString(), ex.Message);
        }
    }

    private void lstRace_LostFocus(object sender, RoutedEventArgs e)
    {
        try
        {
            // Clears the search term so a term typed in one race box is not applied to the next
            // one.
            raceUserInput = "";
        }
        catch (Exception ex)
        {
            LogMessage.Instance.SaveLogMessage("Error", "CreateCRHZReport.lstRace_TextChanged: " + ex.ToString(), ex.Message);
        }
    }

    private void lstRace_GotFocus(object sender, RoutedEventArgs e)
    {
        if (!string.IsNullOrEmpty(((AutoSuggestBox)sender).Text))
        {
            // Takes the code part of the text: "AB - Name" becomes "AB". The literal text "Shift"
            // is removed first.
            raceUserInput = ((AutoSuggestBox)sender).Text.Replace("Shift", "").Split(' ')[0];
        }
        else
        {
            raceUserInput = "";
        }
    }

    /// <summary>
    /// Runs only when an item was added. Each share is parsed after fromDecimalSeparator is
    /// replaced by toDecimalSeparator and then rounded to 2 decimals. Text that fails to parse
    /// gives 0, because TryParse sets its out value to 0.
    /// </summary>
    private void lstRace_SelectionChanged(object sender, SelectionChangedEventArgs e)
    {
        try
        {
            if (e.AddedItems != null && e.AddedItems.Count > 0)
            {
                List<string> selectedRace = new List<string>();
                double bloodSum = 0;

                double blood1 = 0, blood2 = 0, blood3 = 0, blood4 = 0;
                double.TryParse(txtBlood1.Text.Replace(fromDecimalSeparator, toDecimalSeparator), out blood1);
                blood1 = Math.Round(blood1, 2);

                double.TryParse(txtBlood2.Text.Replace(fromDecimalSeparator, toDecimalSeparator), out blood2);
                blood2 = Math.Round(blood2, 2);

                double.TryParse(txtBlood3.Text.Replace(fromDecimalSeparator, toDecimalSeparator), out blood3);
                blood3 = Math.Round(blood3, 2);

                double.TryParse(txtBlood4.Text.Replace(fromDecimalSeparator, toDecimalSeparator), out blood4);
                blood4 = Math.Round(blood4, 2);

                double bloodTmp = Math.Round(blood1 + blood2 + blood3 + blood4, 2);

            }
        }
        catch (Exception ex)
        {
            LogMessage.Instance.SaveLogMessage("Error", "CreateCRHZReport.lstRace_SelectionChanged: " + ex.ToString(), ex.Message);
        }
    }

    /// <summary>
    /// Normalises the four race rows. A filled row with an empty slot above it is moved up, and the
    /// method then re-runs on the new layout. Otherwise a remainder share toward 100 is written for
    /// the highest filled row. Each move empties a higher slot, so there are at most three nested
    /// calls.
    /// </summary>
    private void refillRacesCombo(bool bSetRace)
    {
        try
        {
            double bloodSum = 0, blood1 = 0, blood2 = 0, blood3 = 0, blood4 = 0;
            double.TryParse(txtBlood1.Text.Replace(fromDecimalSeparator, toDecimalSeparator), out blood1);
            // Negative shares count as 0, and each share is rounded to 2 decimals before summing.
            if (blood1 < 0) blood1 = 0;
            blood1 = Math.Round(blood1, 2);

            double.TryParse(txtBlood2.Text.Replace(fromDecimalSeparator, toDecimalSeparator), out blood2);
            if (blood2 < 0) blood2 = 0;
            blood2 = Math.Round(blood2, 2);

            double.TryParse(txtBlood3.Text.Replace(fromDecimalSeparator, toDecimalSeparator), out blood3);
            if (blood3 < 0) blood3 = 0;
            blood3 = Math.Round(blood3, 2);

            double.TryParse(txtBlood4.Text.Replace(fromDecimalSeparator, toDecimalSeparator), out blood4);
            if (blood4 < 0) blood4 = 0;
            blood4 = Math.Round(blood4, 2);

            double bloodTmp = Math.Round(blood1 + blood2 + blood3 + blood4, 2);

            // Branches are ordered from the highest filled race box down. Only the first matching
            // branch runs.
            if (!string.IsNullOrEmpty(lstRace4.Text))
            {
                if (string.IsNullOrEmpty(lstRace3.Text))
                {
                    // Row 4 moves into empty row 3, and row 4 is cleared and disabled. The return
                    // stops this pass from using sums taken before the move; the recursive call
                    // recomputes them.
                    lstRace3.Text = lstRace4.Text;
                    txtBlood3.Text = txtBlood4.Text.Replace(fromDecimalSeparator, toDecimalSeparator);

                    lstRace4.Text = txtBlood4.Text = "";
                    lstRace4.IsEnabled = txtBlood4.IsEnabled = false;
                    lstRace3.IsEnabled = txtBlood3.IsEnabled = true;
                    refillRacesCombo(true);
                    return;
                }
                else if (bloodTmp != 100)
                {

                    // Sets share 4 so the four shares total 100, whether the sum was over or
                    // under. For example, 50, 20, 10 and 5 sum to 85, so txtBlood4 becomes 100 -
                    // (85 - 5) = 20.
                    txtBlood4.Text = Math.Round(100 - (bloodTmp - blood4), 2).ToString();
                }
            }
            else if (!string.IsNullOrEmpty(lstRace3.Text))
            {
                if (string.IsNullOrEmpty(lstRace2.Text))
                {
                    // Same shift one level down: row 3 moves into empty row 2.
                    lstRace2.Text = lstRace3.Text;
                    txtBlood2.Text = txtBlood3.Text.Replace(fromDecimalSeparator, toDecimalSeparator);

                    lstRace3.Text = txtBlood3.Text = "";
                    lstRace3.IsEnabled = txtBlood3.IsEnabled = false;
                    lstRace2.IsEnabled = txtBlood2.IsEnabled = true;

                    refillRacesCombo(true);
                    return;
                }
                else if (bloodTmp < 100)
                {
                    // Row 3 is the highest filled row and the sum is below 100. The remainder is
                    // written into txtBlood4. For example, 50 + 30 + 10 = 90 gives 10.
                    txtBlood4.Text = Math.Round(100 - bloodTmp, 2).ToString();
                }
            }
            else if (!string.IsNullOrEmpty(lstRace2.Text))
            {
                if (string.IsNullOrEmpty(lstRace1.Text))
                {
                    // Row 2 moves into empty row 1.
                    lstRace1.Text = lstRace2.Text;
                    txtBlood1.Text = txtBlood2.Text.Replace(fromDecimalSeparator, toDecimalSeparator);
                    lstRace2.Text = txtBlood2.Text = "";
                    lstRace2.IsEnabled = txtBlood2.IsEnabled = false;
                    lstRace1.IsEnabled = txtBlood1.IsEnabled = true;

                    refillRacesCombo(true);
                    return;
                }
                else if (bloodTmp < 100 && !string.IsNullOrEmpty(txtBlood3.Text))
                {
                    // Runs only if txtBlood3 already has text. The new value is 100 minus the full
                    // sum including share 3. For example, 60, 20 and 5 give 100 - 85 = 15.
                    txtBlood3.Text = Math.Round(100 - bloodTmp, 2).ToString();
                }
            }
            else if (string.IsNullOrEmpty(lstRace1.Text))
            {
                if (bloodTmp < 100)
                {
                    // No race is chosen in any row. Share 1 becomes 100 minus the other shares;
                    // with all shares empty that is 100.
                    txtBlood1.Text = Math.Round(100 - (bloodTmp - blood1), 2).ToString();
                }
            }
            else if (bloodTmp < 100 && !string.IsNullOrEmpty(txtBlood2.Text))
            {
                // Only race 1 is chosen and txtBlood2 has text. txtBlood2 becomes 100 minus the
                // sum of all four shares.
                txtBlood2.Text = Math.Round(100 - bloodTmp, 2).ToString();
            }
        }
        catch (Exception ex)
        {
            LogMessage.Instance.SaveLogMessage("Error", "CreateCRHZReport.refillRacesCombo: " + ex.ToString(), ex.Message);
        }
    }
    #endregion

    #region Otec, mat, buyer
    private async void txtOtec_LosingFocus(UIElement sender, LosingFocusEventArgs args)
    {
        try
        {
            // Waits 300 ms, then passes the box text at that moment to fatherCodeChanged.
            // Exceptions from either call are logged.
            await Task.Delay(300);
            await fatherCodeChanged(txtOtec.Text);
        }
        catch (Exception ex)
        {
            LogMessage.Instance.SaveLogMessage("Error", "CreateCRHZReport.txtOtec_LosingFocus: " + ex?.ToString(), ex.Message);
        }
    }

    #endregion

    #region Buttons
    private void btnRemoveRace1_Click(object sender, RoutedEventArgs e)
    {
        // Row 1 is only cleared. Rows 2–4 are also disabled when removed.
        lstRace1.Text = txtBlood1.Text = "";
    }

    private void btnRemoveRace2_Click(object sender, RoutedEventArgs e)
    {
        lstRace2.Text = txtBlood2.Text = "";
        lstRace2.IsEnabled = txtBlood2.IsEnabled = false;
    }

    private void btnRemoveRace3_Click(object sender, RoutedEventArgs e)
    {
        lstRace3.Text = txtBlood3.Text = "";
        lstRace3.IsEnabled = txtBlood3.IsEnabled = false;
    }

    private void btnRemoveRace4_Click(object sender, RoutedEventArgs e)
    {
        lstRace4.Text = txtBlood4.Text = "";
        lstRace4.IsEnabled = txtBlood4.IsEnabled = false;
    }

    private void btnClear_Click(object sender, RoutedEventArgs e)
    {
        // Passes true to clearInputs.
        clearInputs(true);
    }

    #endregion

    #region Search BoxT
    private void SearchBox_TextChanged(AutoSuggestBox sender, AutoSuggestBoxTextChangedEventArgs args)
    {
        // bSerachMotherStart stays true while this handler runs. It is reset after the try block,
        // so it is cleared even when an exception is caught and logged.
        bSerachMotherStart = true;
        LogMessage.Instance.SaveLogMessage("Info", "CreateCRHZReport.SearchBox_TextChanged: start");
        try
        {
            // Lookups are skipped for report types whose item text contains "Import". A null
            // SelectedItem throws here, and the exception is caught below.
            if (!((ComboBoxItem)lstReportType.SelectedItem).Content.ToString()!.Contains("Import"))
            {
                lblMotherRace.Text = "";

                if (args.Reason == AutoSuggestionBoxTextChangeReason.UserInput)
                {
                    List<string> motherList = new List<string>();
                    DbHelper dbHelper = new DbHelper();

                    List<MySqlParameter> queryInput = new List<MySqlParameter>()
                    {
                        new MySqlParameter("@farmId", animalIdlist.FarmId),
                        new MySqlParameter("@animalCode", "%" + sender.Text + "%"),
                    };

                    // Female animals of species code 1 on the current farm whose code contains the
                    // typed text. The '%' wrapping makes this a substring match. With no rows, the
                    // previous suggestions stay in place.
                    DataSet dt = dbHelper.ExecuteQuery("SELECT animalCode from farmanimals where farmId = @farmId and speciesCode = 1 and sex = 'samica' and animalCode like @animalCode", CommandType.Text, queryInput.ToArray());

                    if (dt != null && dt.Tables.Count > 0 && dt.Tables[0].Rows.Count > 0)
                    {
                        var motherData = (from dr in dt.Tables[0].Rows.OfType<DataRow>()
                                          select dr.Field<string>("animalCode")).ToList();

                        sender.ItemsSource = motherData;

                    }
                }
                else
                {
                    LogMessage.Instance.SaveLogMessage("Info", "CreateCRHZReport.SearchBox_TextChanged: " + sender.Text);
                    // A chosen suggestion or text set in code runs motherCodeChanged with true.
                    motherCodeChanged(true, txtMotherCode.Text);
                }
            }
        }
        catch (Exception ex)
        {
            LogMessage.Instance.SaveLogMessage("Error", "CreateCRHZReport.SearchBox_TextChanged: " + ex.ToString(), ex.Message);
        }
        bSerachMotherStart = false;
    }

    private void SearchBoxBull_TextChanged(AutoSuggestBox sender, AutoSuggestBoxTextChangedEventArgs args)
    {
        try
        {
            // Only typed text queries the bull table. Any other change returns at once.
            if (args.Reason != AutoSuggestionBoxTextChangeReason.UserInput)
            {
                return;
            }

            if (string.IsNullOrWhiteSpace(sender.Text))
            {
                // Blank input clears the suggestion list instead of matching every row.
                sender.ItemsSource = null;
                return;
            }

            DbHelper dbHelper = new DbHelper();

            List<MySqlParameter> queryInput = new List<MySqlParameter>()
    {
        new MySqlParameter("@USCISLO", "%" + sender.Text + "%"),
    };

            // One parameter serves all four LIKE clauses. CONCAT(LIN, REG) lets input typed
            // without a separator match; LIN "AB" with REG "12" matches "AB12". Each result is
            // shown as "USCISLO LIN-REG MENO".
            DataSet dt = dbHelper.ExecuteQuery(
                @"SELECT CONCAT(USCISLO, ' ', LIN, '-', REG, ' ', MENO) AS USCISLO
              FROM byci
              WHERE USCISLO LIKE @USCISLO
                 OR LIN LIKE @USCISLO
                 OR CONCAT(LIN, REG) LIKE @USCISLO
                 OR MENO LIKE @USCISLO",
                CommandType.Text,
                queryInput.ToArray());

            // Without a result table the list is replaced by an empty one. Zero rows also give an
            // empty list.
            sender.ItemsSource = (dt != null && dt.Tables.Count > 0)
                ? (from dr in dt.Tables[0].Rows.OfType<DataRow>()
                   select dr.Field<string>("USCISLO")).ToList()
                : new List<string>();
        }
        catch (Exception ex)
        {
            LogMessage.Instance.SaveLogMessage("Error", "CreateCRHZReport.SearchBoxBull_TextChanged: " + ex?.ToString(), ex.Message);
        }
    }

    private void otecCodeDisp()
    {
        // Queues motherCodeChanged(false, …) on the page's DispatcherQueue, so it runs on the UI
        // thread. txtMotherCode.Text is read when the callback runs, not when it is queued.
        DispatcherQueue.TryEnqueue(() =>
        {
            motherCodeChanged(false, txtMotherCode.Text);

        });
    }

    private void StateBox_TextChanged(AutoSuggestBox sender, AutoSuggestBoxTextChangedEventArgs args)
    {

        try
        {
            if (args.Reason == AutoSuggestionBoxTextChangeReason.UserInput)
            {
                List<MySqlParameter> input = new List<MySqlParameter>()
                {
                    new MySqlParameter("@countryName", "%" + sender.Text + "%")
                };

                List<string> states = new List<string>();

                DbHelper dbHelper = new DbHelper();

                // Matches on country code or name and shows "code - name" entries.
                DataSet dt = dbHelper.ExecuteQuery("select concat(countryCode, ' - ', countryName) as countryName, countryCode \r\n                                                            from countries where countryCode like @countryName or countryName like @countryName", CommandType.Text, input.ToArray());

                if (dt != null && dt.Tables.Count > 0 && dt.Tables[0].Rows.Count > 0)
                {
                    var queryData = (from dr in dt.Tables[0].Rows.OfType<DataRow>()
                                     select dr.Field<string>("countryName")).ToList();
                    sender.ItemsSource = queryData;

                }

            }
        }
        catch (Exception ex)
        {
            LogMessage.Instance.SaveLogMessage("Error", "CreateCRHZReport.StateBox_TextChanged: " + ex.ToString(), ex.Message);
        }
    }

    private void txtMotherCode_KeyUp(object sender, KeyRoutedEventArgs e)
    {
        try
        {
            // Enter moves focus forward: one step always, plus one step each for the placeholder
            // match below and for the txtOtec sender. That is up to three steps.
            if (e.Key == VirtualKey.Enter )
            {
                var focusOptions = new FindNextElementOptions { SearchRoot = ((Grid)gvMain).XamlRoot.Content };
                // The focused element is read before any move, so the placeholder check applies to
                // the box where Enter was pressed.
                var focusedElement = FocusManager.GetFocusedElement(gvInputsOtec.XamlRoot);

                if (focusedElement != null && focusedElement.GetType() == typeof(TextBox) && ((TextBox)focusedElement).PlaceholderText == "Zadajte ušné číslo alebo líniu, register")
                    FocusManager.TryMoveFocus(FocusNavigationDirection.Next, focusOptions);

                FocusManager.TryMoveFocus(FocusNavigationDirection.Next, focusOptions);

                if (sender.GetType() == typeof(AutoSuggestBox) && ((AutoSuggestBox)sender!).Name == "txtOtec")
                {
                    focusOptions = new FindNextElementOptions { SearchRoot = ((Grid)gvMain).XamlRoot.Content };
                    FocusManager.TryMoveFocus(FocusNavigationDirection.Next, focusOptions);
                }
            }
        }
        catch (Exception ex)
        {
            LogMessage.Instance.SaveLogMessage("Error", "CreateCRHZReport.txtMotherCode_KeyUp: " + ex.ToString(), ex.Message);
        }
    }
    #endregion

    #region Move focus between inputs by key TAB

    /// <summary>
    /// Moves focus forward once. If the newly focused element is collapsed, it calls itself again.
    /// The type checks use GetType() equality, so subclasses of the listed control types are not
    /// detected as collapsed.
    /// </summary>
    private void moveTovisibleElement(int curLoop)
    {
        try
        {
            // The search root is the page's XAML root content, so the search covers every input on
            // the page.
            var focusOptions = new FindNextElementOptions { SearchRoot = gvMain.XamlRoot.Content };

            FocusManager.TryMoveFocus(FocusNavigationDirection.Next, focusOptions);

            object focusedElement = FocusManager.GetFocusedElement(gvMain.XamlRoot);
            if (curLoop < 35)
            {
                if (focusedElement != null)
                {
                    if (focusedElement.GetType() == typeof(DataGrid) && ((DataGrid)focusedElement).Visibility == Visibility.Collapsed)
                    {
                        moveTovisibleElement(curLoop++);
                    }
                    if (focusedElement.GetType() == typeof(Grid) && ((Grid)focusedElement).Visibility == Visibility.Collapsed)
                    {
                        moveTovisibleElement(curLoop++);
                    }
                    if (focusedElement.GetType() == typeof(TextBox) && ((TextBox)focusedElement).Visibility == Visibility.Collapsed)
                    {
                        moveTovisibleElement(curLoop++);
                    }
                    if (focusedElement.GetType() == typeof(Button) && ((Button)focusedElement).Visibility == Visibility.Collapsed)
                    {
                        moveTovisibleElement(curLoop++);
                    }
                    if (focusedElement.GetType() == typeof(CalendarDatePicker) && ((CalendarDatePicker)focusedElement).Visibility == Visibility.Collapsed)
                    {
                        moveTovisibleElement(curLoop++);
                    }
                    if (focusedElement.GetType() == typeof(CalendarDatePicker) && ((CalendarDatePicker)focusedElement).Visibility == Visibility.Collapsed)
                    {
                        moveTovisibleElement(curLoop++);
                    }
                    if (focusedElement.GetType() == typeof(CheckBox) && ((CheckBox)focusedElement).Visibility == Visibility.Collapsed)
                    {
                        moveTovisibleElement(curLoop++);
                    }
                }
            }
        }
        catch (Exception ex)
        {
            LogMessage.Instance.SaveLogMessage("Error", "CreateCRHZReport.moveTovisibleElement: " + ex.ToString(), ex.Message);
        }
    }

    #endregion
}
