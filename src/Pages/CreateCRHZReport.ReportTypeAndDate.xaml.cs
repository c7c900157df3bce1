/*
 * Handles three kinds of input on the report form: choosing a report type, changing the report
 * date, and editing the four blood-share boxes. A report-type selection looks up the matching row
 * in dtActions by operation code and uses fixed columns of that row to show or hide input groups,
 * loads recent reports into prevGrid, and may show a warning dialog. A date change warns about old
 * dates and shows or hides btnSubmit. Leaving a blood box fills in the remainder up to 100, moves
 * larger shares toward the first slot together with their race names, and then calls
 * refillRacesCombo(false). Every handler catches and logs its exceptions instead of rethrowing.
 */
using winreg.Helpers;
using winreg.Helpers.DAO;
using winreg.Services;

using System;
using System.Data;

using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;

namespace winreg.Pages
{
    public sealed partial class CreateCRHZReport : Page
    {
        #region Set report
        /// <summary>
        /// Runs in three stages: reset some groups, decide whether the inputs must be cleared, and
        /// then lay out the form from the selected type's dtActions row. On the configured path it
        /// returns early. Otherwise it falls through and collapses gvInputs, gvInputsFarm and
        /// gvInputsMatka. Because the method is async void, the try block is what catches errors
        /// thrown after the awaited dialog.
        /// </summary>
        private async void lstReportType_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Any exception is logged and swallowed, so visibility changes made before the failure
            // stay in place.
            try
            {
                // Collapses these seven groups first, so that only the ones switched on again
                // below end up visible. gvInputs, gvInputsFarm, gvInputsMatka, gvInputsBrokerFarm,
                // gvInputsExportFarm and gvInputsDonor are not reset here; they are set later,
                // depending on the path taken.
                gvInputsColor.Visibility = gvInputsDatUhyn.Visibility = gvInputsAnimal.Visibility = panelSucklerDairy.Visibility = gvInputsDatNarod.Visibility = gvInputsState.Visibility = gvInputsOtec.Visibility = Visibility.Collapsed;

                bool clear = true;

                // The Excel-import group is shown only when CrhzType is 0 and no item with
                // non-empty content is being selected. Any non-zero type, or any real selection,
                // hides it.
                if (animalIdlist.CrhzType != 0 || (e.AddedItems.Count > 0 && !string.IsNullOrEmpty(((ComboBoxItem)e.AddedItems[0]).Content.ToString())))
                {
                    gvInportExcel.Visibility = Visibility.Collapsed;
                }
                else
                {
                    DownloadTemplate.Content = "Stiahnuť predlohu importu";
                    gvInportExcel.Visibility = Visibility.Visible;
                }

                // The inputs are kept only when the new item's text starts with "01" or "02" and
                // the old item's text contains "01" or "02". For example, moving from "01 …" to
                // "02 …" keeps the entered values, while moving from "05 …" to "01 …" clears them.
                if (e.AddedItems != null && e.AddedItems.Count > 0 && !string.IsNullOrEmpty(((ComboBoxItem)e.AddedItems[0]).Content.ToString()))
                {

                    if (((ComboBoxItem)e.AddedItems[0]).Content.ToString().ToLower().StartsWith("01") || ((ComboBoxItem)e.AddedItems[0]).Content.ToString().ToLower().StartsWith("02"))
                    {
                        if (e.RemovedItems != null && e.RemovedItems.Count > 0 && !string.IsNullOrEmpty(((ComboBoxItem)e.RemovedItems[0]).Content.ToString()))
                        {
                            if (((ComboBoxItem)e.RemovedItems[0]).Content.ToString().ToLower().Contains("01") || ((ComboBoxItem)e.RemovedItems[0]).Content.ToString().ToLower().Contains("02"))
                            {
                                clear = false;
                            }
                        }
                    }
                }

                // clear is still true in every other case: no new item, no old item, or a type
                // outside the 01/02 pair.
                if (clear)
                {
                    clearInputs(false);
                }

                // The type-driven layout runs only when a new item exists and dtActions has been
                // loaded with at least one row. If not, control drops to the fallback collapse at
                // the end of the method.
                if (e.AddedItems != null && e.AddedItems.Count > 0 && dtActions != null && dtActions.Rows.Count > 0)
                {
                    // The item's Tag is placed between single quotes in the DataTable filter
                    // expression. Only the first matching row is used by the checks below.
                    DataRow[] row = dtActions.Select(string.Format("operationCode = '{0}'", ((ComboBoxItem)e.AddedItems[0]).Tag));
                    if (row != null && row.Length > 0)
                    {
                        // Fills prevGrid with the last 5 created reports for this farm and
                        // operation code. This happens before the warning dialog, so the grid is
                        // already updated while the dialog is open.
                        prevGrid.ItemsSource = CRHZAnimalsDAO.getLastCreated(5, animalIdlist.FarmId, ((ComboBoxItem)e.AddedItems[0]).Tag.ToString());
                        // A non-empty column 6 is shown as a warning. The remaining visibility
                        // changes run only after the awaited dialog call returns.
                        if (!string.IsNullOrEmpty(row[0].ItemArray[6].ToString()))
                        {
                            await ModalView.MessageDialogAsync(lblAnimalCode, "Varovanie:", row[0].ItemArray[6].ToString(), "OK");
                        }

                        // Column 7 equal to "1" hides panelSucklerDairy; any other value,
                        // including empty, shows it.
                        if (!string.IsNullOrEmpty(row[0].ItemArray[7].ToString()) && row[0].ItemArray[7].ToString() == "1")
                        {
                            panelSucklerDairy.Visibility = Visibility.Collapsed;
                        }
                        else
                        {
                            panelSucklerDairy.Visibility = Visibility.Visible;
                        }

                        // The four groups are shown only when column 2 is "Z", column 3 is "P",
                        // and column 8 is empty or "0". The CrhzType check further down can still
                        // override gvInputsMatka.
                        if (row[0].ItemArray[2].ToString() == "Z" && row[0].ItemArray[3].ToString() == "P" && (string.IsNullOrEmpty(row[0].ItemArray[8].ToString()) || row[0].ItemArray[8].ToString() == "0"))
                        {
                            gvInputs.Visibility = lstColor.Visibility = gvInputsColor.Visibility = gvInputsMatka.Visibility = Visibility.Visible;
                        }
                        else
                        {
                            gvInputs.Visibility = lstColor.Visibility = gvInputsColor.Visibility = gvInputsMatka.Visibility = Visibility.Collapsed;
                        }

                        // The comparison is case-insensitive because the text is lowered first.
                        // The gvInputsOtec group needs both the "narodenie" substring in column 1
                        // and column 8 being empty or "0".
                        if (row[0].ItemArray[1].ToString().ToLower().Contains("narodenie"))
                        {
                            if (string.IsNullOrEmpty(row[0].ItemArray[8].ToString()) || row[0].ItemArray[8].ToString() == "0")
                            {
                                gvInputsOtec.Visibility = Visibility.Visible;
                            }
                            else
                            {
                                gvInputsOtec.Visibility = Visibility.Collapsed;
                            }
                        }
                        else
                        {
                            gvInputsOtec.Visibility = Visibility.Collapsed;
                        }

                        // The farm and broker-farm groups appear only for exact column 2 values
                        // "PA" or "PB".
                        if (row[0].ItemArray[2].ToString() == "PA" || row[0].ItemArray[2].ToString() == "PB")
                        {
                            gvInputsFarm.Visibility = gvInputsBrokerFarm.Visibility = Visibility.Visible;
                        }
                        else
                        {
                            gvInputsFarm.Visibility = gvInputsBrokerFarm.Visibility = Visibility.Collapsed;
                        }

                        // Column 5 equal to "1" shows the state group. The same flag also exempts
                        // the form from the save lock further down.
                        if (row[0].ItemArray[5].ToString() == "1")
                        {
                            gvInputsState.Visibility = Visibility.Visible;
                        }
                        else
                        {
                            gvInputsState.Visibility = Visibility.Collapsed;
                        }

                        // Column 10 equal to "1" shows the export-farm group.
                        if (row[0].ItemArray[10].ToString() == "1")
                        {
                            gvInputsExportFarm.Visibility = Visibility.Visible;
                        }
                        else
                        {
                            gvInputsExportFarm.Visibility = Visibility.Collapsed;
                        }

                        // Column 11 equal to "1" shows the date group and seeds it from the report
                        // date. If dtpReportDate has no date, .Value throws and the exception is
                        // logged, leaving the remaining groups unconfigured.
                        if (row[0].ItemArray[11].ToString() == "1")
                        {
                            gvInputsDatNarod.Visibility = Visibility.Visible;
                            dtpDatNarod.Date = dtpReportDate.Date.Value;
                        }
                        else
                        {
                            gvInputsDatNarod.Visibility = Visibility.Collapsed;
                        }

                        // When CrhzType is non-zero, gvInputsAnimal keeps the collapsed state set
                        // at the top. When it is 0, column 8 equal to "1" together with column 9
                        // equal to "0" swaps the animal group for the mother group. This overrides
                        // the gvInputsMatka choice made above.
                        if (animalIdlist.CrhzType == 0)
                        {
                            if (row[0].ItemArray[8].ToString() == "1" && row[0].ItemArray[9].ToString() == "0")
                            {
                                gvInputsAnimal.Visibility = Visibility.Collapsed;
                                gvInputsMatka.Visibility = Visibility.Visible;
                            }
                            else
                            {
                                gvInputsAnimal.Visibility = Visibility.Visible;
                            }
                        }

                        // Column 12 equal to "1" shows the donor group.
                        if (row[0].ItemArray[12].ToString() == "1")
                        {
                            gvInputsDonor.Visibility = Visibility.Visible;
                        }
                        else
                        {
                            gvInputsDonor.Visibility = Visibility.Collapsed;
                        }

                        // Save is locked while the mother group is visible, the state flag (column
                        // 5) is not "1", and no mother code has been typed. Nothing in this method
                        // turns btnSave back on.
                        if (gvInputsMatka.Visibility == Visibility.Visible && row[0].ItemArray[5].ToString() != "1" && string.IsNullOrEmpty(txtMotherCode.Text))
                        {
                            btnSave.IsEnabled = false;
                        }
                        // Returning here skips the fallback collapse below, so the groups
                        // configured above stay as set.
                        return;
                    }
                }
                // Reached when there is no non-empty selection, dtActions is null or empty, or no
                // row matches the Tag.
                gvInputs.Visibility = gvInputsFarm.Visibility = gvInputsMatka.Visibility = Visibility.Collapsed;

            }
            catch (Exception ex)
            {
                LogMessage.Instance.SaveLogMessage("Error", "CreateCRHZReport.lstReportType_SelectionChanged: " + ex.ToString(), ex.Message);
            }
        }


        /// <summary>
        /// Shared key-up handler used by TextBox and AutoSuggestBox controls. The sender.GetType()
        /// checks compare exact types, so controls derived from those types take none of the
        /// type-specific branches.
        /// </summary>
        private void lstReportType_KeyUp(object sender, Microsoft.UI.Xaml.Input.KeyRoutedEventArgs e)
        {
            try
            {
                // Clears every Backspace flag on each key-up, so a flag stays true only until the
                // next key is released anywhere this handler is attached.
                lstRace1_Back_Press = lstRace2_Back_Press = lstRace3_Back_Press = lstRace4_Back_Press = false;
                // Enter acts like Tab: it moves focus to the next focusable element found under
                // the window's root content.
                if (e.Key == Windows.System.VirtualKey.Enter)
                {
                    var options = new Microsoft.UI.Xaml.Input.FindNextElementOptions
                    {
                        SearchRoot = gvMain.XamlRoot.Content
                    };
                    Microsoft.UI.Xaml.Input.FocusManager.TryMoveFocus(Microsoft.UI.Xaml.Input.FocusNavigationDirection.Next, options);
                    if (sender.GetType() == typeof(TextBox))
                    {
                        // For txtFarmId, focus is moved a second time, so Enter skips over the
                        // element that directly follows it.
                        if (((TextBox)sender).Name == "txtFarmId")
                        {
                            var options2 = new Microsoft.UI.Xaml.Input.FindNextElementOptions
                            {
                                SearchRoot = gvMain.XamlRoot.Content
                            };
                            Microsoft.UI.Xaml.Input.FocusManager.TryMoveFocus(Microsoft.UI.Xaml.Input.FocusNavigationDirection.Next, options2);
                        }
                    }
                }
                else if (e.Key == Windows.System.VirtualKey.Delete && sender.GetType() == typeof(AutoSuggestBox))
                {
                    raceUserInput = "";
                    switch (((AutoSuggestBox)sender).Name)
                    {
                        case "lstRace1":
                            btnRemoveRace1_Click(sender, new RoutedEventArgs());
                            break;
                        case "lstRace2":
                            btnRemoveRace2_Click(sender, new RoutedEventArgs());
                            break;
                        case "lstRace3":
                            btnRemoveRace3_Click(sender, new RoutedEventArgs());
                            break;
                        case "lstRace4":
                            btnRemoveRace4_Click(sender, new RoutedEventArgs());
                            break;
                    }
                }
                else if (e.Key == Windows.System.VirtualKey.Back && sender.GetType() == typeof(AutoSuggestBox))
                {
                    switch (((AutoSuggestBox)sender).Name)
                    {
                        case "lstRace1":
                            lstRace1_Back_Press = true;
                            break;
                        case "lstRace2":
                            lstRace2_Back_Press = true;
                            break;
                        case "lstRace3":
                            lstRace3_Back_Press = true;
                            break;
                        case "lstRace4":
                            lstRace4_Back_Press = true;
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage.Instance.SaveLogMessage("Error", "CreateCRHZReport.lstReportType_KeyUp: " + ex.ToString(), ex.Message);
            }
        }

        /// <summary>
        /// Runs on every date change, including a change to no date. The focus move at the end runs
        /// even when the date is null.
        /// </summary>
        private async void dtpReportDate_DateChanged(CalendarDatePicker sender, CalendarDatePickerDateChangedEventArgs args)
        {
            try
            {
                if (dtpReportDate.Date != null)
                {
                    // Compares only calendar days. A date eight days before today triggers the
                    // notice, while one seven days back does not.
                    if (dtpReportDate.Date.Value.Date < DateTime.Now.AddDays(-7).Date)
                    {
                        await ModalView.MessageDialogAsync(lblAnimalCode, "Info:", "Hlásenie je staršie ako 7 dni.", "OK");
                    }
                    // The selected date at midnight is compared with the current time, so today is
                    // never "greater". Only tomorrow or later hides btnSubmit.
                    if (dtpReportDate.Date.Value.Date > DateTime.Now)
                    {
                        btnSubmit.Visibility = Visibility.Collapsed;
                    }
                    else
                    {
                        // btnSubmit is shown only when online, the licence is valid, and CrhzType
                        // is not 6 (a null CrhzType counts as 0). If any of these fails, its
                        // visibility is left as it was.
                        if (!AppDataDAO.Instance.offlineMode && !AppDataDAO.Instance.licenceExpired)
                        {
                            if (animalIdlist.CrhzType.GetValueOrDefault() != 6)
                            {
                                btnSubmit.Visibility = Visibility.Visible;
                            }
                        }
                    }
                }

                // Each link is null-checked before focus is moved; if any is missing, the focus
                // move is skipped without an exception.
                if (gvMain != null && gvMain.XamlRoot != null && gvMain.XamlRoot.Content != null)
                {
                    var options = new Microsoft.UI.Xaml.Input.FindNextElementOptions
                    {
                        SearchRoot = gvMain.XamlRoot.Content
                    };
                    Microsoft.UI.Xaml.Input.FocusManager.TryMoveFocus(Microsoft.UI.Xaml.Input.FocusNavigationDirection.Next, options);
                }
            }
            catch (Exception ex)
            {
                LogMessage.Instance.SaveLogMessage("Error", "CreateCRHZReport.dtpReportDate_DateChanged: " + ex.ToString(), ex.Message);
            }
        }

        /// <summary>
        /// Rounds each blood share to two decimals and clamps negatives to 0. If the box losing
        /// focus is empty, it fills it with what is left up to 100. It then moves that box's value
        /// and race name up toward slot 1 when it is larger than a value above it, or down when a
        /// lower slot is larger. Text that cannot be parsed counts as 0 in the sum. Later
        /// double.Parse calls throw on such text, which ends in the catch.
        /// </summary>
        private void txtBlood_LostFocus(object sender, RoutedEventArgs e)
        {
            try
            {
                double txtBlood1_value = 0, txtBlood2_value = 0, txtBlood3_value = 0, txtBlood4_value = 0;
                // Before parsing, fromDecimalSeparator is replaced with toDecimalSeparator.
                // double.TryParse then uses the current culture and leaves 0 when parsing fails.
                double.TryParse(txtBlood1.Text.Replace(fromDecimalSeparator, toDecimalSeparator), out txtBlood1_value);
                if (txtBlood1_value < 0)
                {
                    txtBlood1_value = 0;
                }
                txtBlood1_value = Math.Round(txtBlood1_value, 2);
                double.TryParse(txtBlood2.Text.Replace(fromDecimalSeparator, toDecimalSeparator), out txtBlood2_value);
                if (txtBlood2_value < 0)
                {
                    txtBlood2_value = 0;
                }
                txtBlood2_value = Math.Round(txtBlood2_value, 2);
                double.TryParse(txtBlood3.Text.Replace(fromDecimalSeparator, toDecimalSeparator), out txtBlood3_value);
                if (txtBlood3_value < 0)
                {
                    txtBlood3_value = 0;
                }
                txtBlood3_value = Math.Round(txtBlood3_value, 2);
                double.TryParse(txtBlood4.Text.Replace(fromDecimalSeparator, toDecimalSeparator), out txtBlood4_value);
                if (txtBlood4_value < 0)
                {
                    txtBlood4_value = 0;
                }
                txtBlood4_value = Math.Round(txtBlood4_value, 2);

                // The sum is rounded again to avoid floating-point residue, for example from 33.33
                // + 33.33 + 33.34.
                double sum = Math.Round(txtBlood1_value + txtBlood2_value + txtBlood3_value + txtBlood4_value, 2);
                double txt_value = -1;
                // Example: with boxes 1 and 2 holding 50 and 30 and box 3 empty, leaving box 3
                // writes "20" into it. If the sum is 100 or more, the empty box stays empty.
                if (string.IsNullOrEmpty(((TextBox)e.OriginalSource).Text) && sum < 100)
                {
                    ((TextBox)e.OriginalSource).Text = Math.Round((100 - sum), 2).ToString();
                }
                // A failed parse sets txt_value to 0, not -1, so an unreadable or empty box still
                // enters the reordering. Only a parsed value of -1 or below skips it.
                double.TryParse(((TextBox)e.OriginalSource).Text.Replace(fromDecimalSeparator, toDecimalSeparator), out txt_value);
                txt_value = Math.Round(txt_value, 2);

                if (txt_value > -1)
                {
                    // Each case performs at most one move. A swap exchanges both the number text
                    // and the race text, so each race keeps its share.
                    switch (((TextBox)e.OriginalSource).Name)
                    {
                        // Looks at slots 4, 3 and 2 in that order, skipping empty ones, and swaps
                        // slot 1 with the first one holding a larger value. Example: slot 1 = 20,
                        // slot 3 = 50, slot 4 empty, slot 2 = 30 gives slot 1 = 50 and slot 3 =
                        // 20, with slot 2 unchanged.
                        case "txtBlood1":
                            if (!string.IsNullOrEmpty(txtBlood4.Text))
                            {
                                if (double.Parse(txtBlood4.Text.Replace(fromDecimalSeparator, toDecimalSeparator)) > txt_value)
                                {
                                    string value_comboRace = lstRace4.Text;
                                    string value_textBlood = txtBlood4.Text.Replace(fromDecimalSeparator, toDecimalSeparator);
                                    txtBlood4.Text = txtBlood1.Text.Replace(fromDecimalSeparator, toDecimalSeparator);
                                    txtBlood1.Text = value_textBlood;
                                    lstRace4.Text = lstRace1.Text;
                                    lstRace1.Text = value_comboRace;
                                }
                                else if (!string.IsNullOrEmpty(txtBlood3.Text))
                                {
                                    if (double.Parse(txtBlood3.Text.Replace(fromDecimalSeparator, toDecimalSeparator)) > txt_value)
                                    {
                                        string value_comboRace = lstRace3.Text;
                                        string value_textBlood = txtBlood3.Text.Replace(fromDecimalSeparator, toDecimalSeparator);
                                        txtBlood3.Text = txtBlood1.Text.Replace(fromDecimalSeparator, toDecimalSeparator);
                                        txtBlood1.Text = value_textBlood;
                                        lstRace3.Text = lstRace1.Text;
                                        lstRace1.Text = value_comboRace;
                                    }
                                    else if (!string.IsNullOrEmpty(txtBlood2.Text))
                                    {
                                        if (double.Parse(txtBlood2.Text.Replace(fromDecimalSeparator, toDecimalSeparator)) > txt_value)
                                        {
                                            string value_comboRace = lstRace2.Text;
                                            string value_textBlood = txtBlood2.Text.Replace(fromDecimalSeparator, toDecimalSeparator);
                                            txtBlood2.Text = txtBlood1.Text.Replace(fromDecimalSeparator, toDecimalSeparator);
                                            txtBlood1.Text = value_textBlood;
                                            lstRace2.Text = lstRace1.Text;
                                            lstRace1.Text = value_comboRace;
                                        }
                                    }
                                }
                                else if (!string.IsNullOrEmpty(txtBlood2.Text))
                                {
                                    if (double.Parse(txtBlood2.Text.Replace(fromDecimalSeparator, toDecimalSeparator)) > txt_value)
                                    {
                                        string value_comboRace = lstRace2.Text;
                                        string value_textBlood = txtBlood2.Text.Replace(fromDecimalSeparator, toDecimalSeparator);
                                        txtBlood2.Text = txtBlood1.Text.Replace(fromDecimalSeparator, toDecimalSeparator);
                                        txtBlood1.Text = value_textBlood;
                                        lstRace2.Text = lstRace1.Text;
                                        lstRace1.Text = value_comboRace;
                                    }
                                }
                            }
                            else if (!string.IsNullOrEmpty(txtBlood3.Text))
                            {
                                if (double.Parse(txtBlood3.Text.Replace(fromDecimalSeparator, toDecimalSeparator)) > txt_value)
                                {
                                    string value_comboRace = lstRace3.Text;
                                    string value_textBlood = txtBlood3.Text.Replace(fromDecimalSeparator, toDecimalSeparator);
                                    txtBlood3.Text = txtBlood1.Text.Replace(fromDecimalSeparator, toDecimalSeparator);
                                    txtBlood1.Text = value_textBlood;
                                    lstRace3.Text = lstRace1.Text;
                                    lstRace1.Text = value_comboRace;
                                }
                                else if (!string.IsNullOrEmpty(txtBlood2.Text))
                                {
                                    if (double.Parse(txtBlood2.Text.Replace(fromDecimalSeparator, toDecimalSeparator)) > txt_value)
                                    {
                                        string value_comboRace = lstRace2.Text;
                                        string value_textBlood = txtBlood2.Text.Replace(fromDecimalSeparator, toDecimalSeparator);
                                        txtBlood2.Text = txtBlood1.Text.Replace(fromDecimalSeparator, toDecimalSeparator);
                                        txtBlood1.Text = value_textBlood;
                                        lstRace2.Text = lstRace1.Text;
                                        lstRace1.Text = value_comboRace;
                                    }
                                }
                            }
                            else if (!string.IsNullOrEmpty(txtBlood2.Text))
                            {
                                if (double.Parse(txtBlood2.Text.Replace(fromDecimalSeparator, toDecimalSeparator)) > txt_value)
                                {
                                    string value_comboRace = lstRace2.Text;
                                    string value_textBlood = txtBlood2.Text.Replace(fromDecimalSeparator, toDecimalSeparator);
                                    txtBlood2.Text = txtBlood1.Text.Replace(fromDecimalSeparator, toDecimalSeparator);
                                    txtBlood1.Text = value_textBlood;
                                    lstRace2.Text = lstRace1.Text;
                                    lstRace1.Text = value_comboRace;
                                }
                            }
                            break;
                        // Runs only when slot 2 has a race name. Slot 2 goes to slot 1 if slot 1
                        // is empty or smaller; otherwise it is swapped with slot 4 or slot 3,
                        // whichever is checked first and holds a larger value.
                        case "txtBlood2":
                            if (!string.IsNullOrEmpty(lstRace2.Text))
                            {
                                if (string.IsNullOrEmpty(txtBlood1.Text) || double.Parse(txtBlood1.Text.Replace(fromDecimalSeparator, toDecimalSeparator)) < txt_value)
                                {
                                    string value_comboRace = lstRace1.Text;
                                    string value_textBlood = txtBlood1.Text.Replace(fromDecimalSeparator, toDecimalSeparator);
                                    txtBlood1.Text = txtBlood2.Text.Replace(fromDecimalSeparator, toDecimalSeparator);
                                    txtBlood2.Text = value_textBlood;
                                    lstRace1.Text = lstRace2.Text;
                                    lstRace2.Text = value_comboRace;
                                }
                                else if (!string.IsNullOrEmpty(txtBlood4.Text) && double.Parse(txtBlood4.Text.Replace(fromDecimalSeparator, toDecimalSeparator)) > txt_value)
                                {
                                    string value_comboRace = lstRace4.Text;
                                    string value_textBlood = txtBlood4.Text;
                                    txtBlood4.Text = txtBlood2.Text;
                                    txtBlood2.Text = value_textBlood;
                                    lstRace4.Text = lstRace2.Text;
                                    lstRace2.Text = value_comboRace;
                                }
                                else if (!string.IsNullOrEmpty(txtBlood3.Text) && double.Parse(txtBlood3.Text.Replace(fromDecimalSeparator, toDecimalSeparator)) > txt_value)
                                {
                                    string value_comboRace = lstRace3.Text;
                                    string value_textBlood = txtBlood3.Text;
                                    txtBlood3.Text = txtBlood2.Text;
                                    txtBlood2.Text = value_textBlood;
                                    lstRace3.Text = lstRace2.Text;
                                    lstRace2.Text = value_comboRace;
                                }
                            }
                            break;
                        // Runs only when slot 3 has a race name. If slot 1 is empty or smaller,
                        // slot 3's entry is inserted at slot 1 and slots 1 and 2 shift down.
                        // Example: 20, 30, 50 becomes 50, 20, 30. Failing that, it swaps with slot
                        // 2 if slot 2 is empty or smaller, or with slot 4 if slot 4 is larger.
                        case "txtBlood3":
                            if (!string.IsNullOrEmpty(lstRace3.Text))
                            {
                                if (string.IsNullOrEmpty(txtBlood1.Text) || double.Parse(txtBlood1.Text.Replace(fromDecimalSeparator, toDecimalSeparator)) < txt_value)
                                {
                                    string value_comboRace = lstRace1.Text;
                                    string value_comboRace1 = lstRace2.Text;
                                    string value_textBlood = txtBlood1.Text.Replace(fromDecimalSeparator, toDecimalSeparator);
                                    string value_textBlood1 = txtBlood2.Text.Replace(fromDecimalSeparator, toDecimalSeparator);
                                    txtBlood1.Text = txtBlood3.Text.Replace(fromDecimalSeparator, toDecimalSeparator);
                                    txtBlood2.Text = value_textBlood;
                                    txtBlood3.Text = value_textBlood1;
                                    lstRace1.Text = lstRace3.Text;
                                    lstRace2.Text = value_comboRace;
                                    lstRace3.Text = value_comboRace1;
                                }
                                else if (string.IsNullOrEmpty(txtBlood2.Text) || double.Parse(txtBlood2.Text.Replace(fromDecimalSeparator, toDecimalSeparator)) < txt_value)
                                {
                                    string value_comboRace = lstRace2.Text;
                                    string value_textBlood = txtBlood2.Text;
                                    txtBlood2.Text = txtBlood3.Text;
                                    txtBlood3.Text = value_textBlood;
                                    lstRace2.Text = lstRace3.Text;
                                    lstRace3.Text = value_comboRace;
                                }
                                else if (!string.IsNullOrEmpty(txtBlood4.Text))
                                {
                                    if (double.Parse(txtBlood4.Text.Replace(fromDecimalSeparator, toDecimalSeparator)) > txt_value)
                                    {
                                        string value_comboRace = lstRace4.Text;
                                        string value_textBlood = txtBlood4.Text;
                                        txtBlood4.Text = txtBlood3.Text;
                                        txtBlood3.Text = value_textBlood;
                                        lstRace4.Text = lstRace3.Text;
                                        lstRace3.Text = value_comboRace;
                                    }
                                }
                            }
                            break;
                        // Runs only when slot 4 has a race name. Slot 4's entry is inserted at the
                        // first of slots 1 to 3 that is empty or smaller, and the slots below
                        // shift down by one. Example: 40, 20, 15, 25 becomes 40, 25, 20, 15.
                        case "txtBlood4":
                            if (!string.IsNullOrEmpty(lstRace4.Text))
                            {
                                if (string.IsNullOrEmpty(txtBlood1.Text) || double.Parse(txtBlood1.Text.Replace(fromDecimalSeparator, toDecimalSeparator)) < txt_value)
                                {
                                    string value_comboRace = lstRace1.Text;
                                    string value_comboRace1 = lstRace2.Text;
                                    string value_comboRace2 = lstRace3.Text;
                                    string value_textBlood = txtBlood1.Text.Replace(fromDecimalSeparator, toDecimalSeparator);
                                    string value_textBlood1 = txtBlood2.Text.Replace(fromDecimalSeparator, toDecimalSeparator);
                                    string value_textBlood2 = txtBlood3.Text.Replace(fromDecimalSeparator, toDecimalSeparator);
                                    txtBlood1.Text = txtBlood4.Text.Replace(fromDecimalSeparator, toDecimalSeparator);
                                    txtBlood2.Text = value_textBlood;
                                    txtBlood3.Text = value_textBlood1;
                                    txtBlood4.Text = value_textBlood2;
                                    lstRace1.Text = lstRace4.Text;
                                    lstRace2.Text = value_comboRace;
                                    lstRace3.Text = value_comboRace1;
                                    lstRace4.Text = value_comboRace2;
                                }
                                else if (string.IsNullOrEmpty(txtBlood2.Text) || double.Parse(txtBlood2.Text.Replace(fromDecimalSeparator, toDecimalSeparator)) < txt_value)
                                {
                                    string value_comboRace = lstRace2.Text;
                                    string value_comboRace1 = lstRace3.Text;
                                    string value_textBlood = txtBlood2.Text.Replace(fromDecimalSeparator, toDecimalSeparator);
                                    string value_textBlood1 = txtBlood3.Text.Replace(fromDecimalSeparator, toDecimalSeparator);
                                    txtBlood2.Text = txtBlood4.Text.Replace(fromDecimalSeparator, toDecimalSeparator);
                                    txtBlood3.Text = value_textBlood;
                                    txtBlood4.Text = value_textBlood1;
                                    lstRace2.Text = lstRace4.Text;
                                    lstRace3.Text = value_comboRace;
                                    lstRace4.Text = value_comboRace1;
                                }
                                else if (string.IsNullOrEmpty(txtBlood3.Text) || double.Parse(txtBlood3.Text.Replace(fromDecimalSeparator, toDecimalSeparator)) < txt_value)
                                {
                                    string value_comboRace = lstRace3.Text;
                                    string value_textBlood = txtBlood3.Text.Replace(fromDecimalSeparator, toDecimalSeparator);
                                    txtBlood3.Text = txtBlood4.Text.Replace(fromDecimalSeparator, toDecimalSeparator);
                                    txtBlood4.Text = value_textBlood;
                                    lstRace3.Text = lstRace4.Text;
                                    lstRace4.Text = value_comboRace;
                                }
                            }
                            break;
                        default:
                            break;
                    }

                }

                // Called whether or not any entries moved, so the race lists are refreshed after
                // every blood box loses focus.
                refillRacesCombo(false);
            }
            catch (Exception ex)
            {
                LogMessage.Instance.SaveLogMessage("Error", "CreateCRHZReport.txtBlood_LostFocus: " + ex.ToString(), ex.Message);
            }
        }
        #endregion
    }
}
