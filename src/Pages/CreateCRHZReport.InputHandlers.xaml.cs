/*
 * Input handlers for a report-entry page. Four blood-share fields are parsed, summed and used to
 * enable the next race/blood pair in cascade. A farm code is looked up locally and, on focus loss,
 * validated and fetched from the server when it is not known locally. Combo boxes jump to items by
 * typed key, race boxes are capped at two typed characters, and two checkboxes stay mutually
 * exclusive. Buttons navigate to picker pages or back, and a details grid shows or hides columns
 * by report type. Shared page state includes oldFarmId, recordForUpdate, raceUserInput and the
 * decimal separator pair.
 */
using CommunityToolkit.WinUI.UI.Controls;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Input;
using Microsoft.UI.Xaml.Media;
using Microsoft.UI.Xaml.Navigation;
using Microsoft.UI.Xaml.Media.Imaging;
using System;
using System.Linq;
using Windows.Foundation;
using Windows.Foundation.Collections;
using Windows.Graphics.Imaging;
using Windows.Storage;
using Windows.Storage.Pickers;
using System.Collections.ObjectModel;
using System.Text.Json;
using winreg.Helpers;
using winreg.Helpers.ApiModel;
using winreg.Helpers.DAO;
using winreg.Model;
using winreg.Services;
using winreg.ViewModel;
using XAct;
using Windows.ApplicationModel.DataTransfer;
using Microsoft.UI.Xaml.Input;

namespace winreg.Pages
{
    public sealed partial class CreateCRHZReport : Page
    {
        /// <summary>
        /// Runs on every key release and re-reads all four fields, so the enabled state always
        /// follows the current text rather than the edited field alone.
        /// </summary>
        private void txtBlood_KeyUp(object sender, KeyRoutedEventArgs e)
        {
            try
            {
                var doubleNull = 0.0d;

                double krv1 = doubleNull;
                double krv2 = doubleNull;
                double krv3 = doubleNull;
                double krv4 = doubleNull;

                // The separator is swapped before parsing so the text parses with the separator
                // the parser expects. Empty or unparseable text leaves the value at 0 because
                // TryParse writes 0 on failure, so such a field adds nothing to the sum.
                double.TryParse(txtBlood1.Text.Replace(fromDecimalSeparator, toDecimalSeparator), out krv1);
                krv1 = Math.Round(krv1, 2);
                double.TryParse(txtBlood2.Text.Replace(fromDecimalSeparator, toDecimalSeparator), out krv2);
                krv2 = Math.Round(krv2, 2);
                double.TryParse(txtBlood3.Text.Replace(fromDecimalSeparator, toDecimalSeparator), out krv3);
                krv3 = Math.Round(krv3, 2);
                double.TryParse(txtBlood4.Text.Replace(fromDecimalSeparator, toDecimalSeparator), out krv4);
                krv4 = Math.Round(krv4, 2);

                // Each share is rounded before summing and the sum is rounded again. Example: 60.5
                // in field 1 and 39.5 in field 2 give 100, which is not below 100, so pair 3 stays
                // disabled unless txtBlood3 already holds text.
                double sumKrv = Math.Round((krv1 + krv2 + krv3 + krv4), 2);

                //povoli 2. krv
                if (!string.IsNullOrEmpty(lstRace1.Text) && !string.IsNullOrEmpty(txtBlood1.Text)
                    && (sumKrv < 100 || !string.IsNullOrEmpty(txtBlood2.Text)))
                {
                    // Pair 2 opens when pair 1 has both race and value and either the shares still
                    // total under 100 or txtBlood2 already holds text, so a field that already has
                    // a value is not locked.
                    lstRace2.IsEnabled = txtBlood2.IsEnabled = true;
                }
                else
                {
                    // Disabling does not clear the text, so a value left in a disabled field still
                    // counts toward sumKrv.
                    lstRace2.IsEnabled = txtBlood2.IsEnabled = false;
                }

                //povoli 3. krv
                if (!string.IsNullOrEmpty(lstRace2.Text) && !string.IsNullOrEmpty(txtBlood2.Text)
                    && (sumKrv < 100 || !string.IsNullOrEmpty(txtBlood3.Text)))
                {
                    lstRace3.IsEnabled = txtBlood3.IsEnabled = true;
                }
                else
                {
                    lstRace3.IsEnabled = txtBlood3.IsEnabled = false;
                }

                //povoli 4. krv
                if (!string.IsNullOrEmpty(lstRace3.Text) && !string.IsNullOrEmpty(txtBlood3.Text)
                    && (sumKrv < 100 || !string.IsNullOrEmpty(txtBlood4.Text)))
                {
                    lstRace4.IsEnabled = txtBlood4.IsEnabled = true;
                }
                else
                {
                    lstRace4.IsEnabled = txtBlood4.IsEnabled = false;
                }

                // Enter acts like Tab: focus moves to the next focusable element within the page
                // content. The null checks cover a grid that is not yet attached to a XamlRoot.
                if (e.Key == Windows.System.VirtualKey.Enter && gvMain != null && gvMain.XamlRoot != null && gvMain.XamlRoot.Content != null)
                {
                    FindNextElementOptions options = new() { SearchRoot = gvMain.XamlRoot.Content };
                    FocusManager.TryMoveFocus(FocusNavigationDirection.Next, options);
                }

            }
            catch (Exception ex)
            {
                // Errors are logged and not rethrown, so a parse or layout failure never reaches
                // the UI thread as an exception.
                LogMessage.Instance.SaveLogMessage("Error", "CreateCRHZReport.txtBlood_KeyUp: " + ex.ToString(), ex.Message);
            }
        }

        /// <summary>
        /// Fires on every keystroke. A code starting with K or VZP, in any case, shows the
        /// death-date inputs.
        /// </summary>
        private void txtFarmId_TextChanged(object sender, TextChangedEventArgs e)
        {
            try
            {
                if (((TextBox)sender).Text.ToUpper().StartsWith("K") || ((TextBox)sender).Text.ToUpper().StartsWith("VZP"))
                {
                    gvInputsDatUhyn.Visibility = Visibility.Visible;
                    // The death date is prefilled from the report date only for a new record
                    // (recordForUpdate null), so editing an existing record keeps its stored date.
                    if (recordForUpdate == null)
                        dtpDatUhynu.Date = (DateTimeOffset)dtpReportDate.Date;
                }
                else
                {
                    // The prefix test here uses the untrimmed text, so a leading space hides the
                    // group until the code is trimmed on focus loss.
                    gvInputsDatUhyn.Visibility = Visibility.Collapsed;
                }

                // Only the local data is queried here; the server lookup happens on focus loss.
                var dbData = FarmySRDAO.getFarmByCode(((TextBox)sender).Text.ToUpper().Trim());
                if (dbData != null && !String.IsNullOrEmpty(dbData.farmName))
                {
                    lblFarmName.Text = dbData.farmName;
                }
                else if (!String.IsNullOrEmpty(lblFarmName.Text) && lblFarmName.Text != "")
                {
                    lblFarmName.Text = "";
                    if (dbData != null && !String.IsNullOrEmpty(dbData.farmName))
                        lblFarmName.Text = dbData.farmName;
                }
            }
            catch (Exception ex)
            {
                LogMessage.Instance.SaveLogMessage("Error", "CreateCRHZReport.txtFarmId_TextChanged: " + ex.ToString(), ex.Message);
            }
        }
        /// <summary>
        /// Normalises the code to trimmed upper case before anything else, so the comparison,
        /// validation and lookups all see the same form.
        /// </summary>
        private async void txtFarmId_LosingFocus(UIElement sender, Microsoft.UI.Xaml.Input.LosingFocusEventArgs args)
        {
            try
            {
                txtFarmId.Text = txtFarmId.Text.Trim().ToUpper();

                // oldFarmId makes validation and lookup run only when the code differs from the
                // last one handled, so tabbing through an unchanged field repeats no dialog or
                // server call.
                if (oldFarmId != txtFarmId.Text)
                {
                    // Stored before validation, so after an error dialog, leaving the field again
                    // without editing it does not show the dialog again.
                    oldFarmId = txtFarmId.Text;
                    // An empty or null result means the code passed; any other text is the message
                    // shown to the user.
                    string retVal = validateFarmId(null, txtFarmId, lblFarmId, lblFarmName, txtFarmId.Text, true, false);
                    if (!String.IsNullOrEmpty(retVal))
                    {
                        await ModalView.MessageDialogAsync(lblAnimalCode, "Chyba:", retVal, "OK");
                        return;
                    }
                    // Unlike the TextChanged handler, this path only shows the death-date group
                    // and never collapses it.
                    if (txtFarmId.Text.ToUpper().StartsWith("K") || txtFarmId.Text.ToUpper().StartsWith("VZP"))
                    {
                        gvInputsDatUhyn.Visibility = Visibility.Visible;
                        if (recordForUpdate == null)
                            dtpDatUhynu.Date = (DateTimeOffset)dtpReportDate.Date;
                    }

                    var dbData = FarmySRDAO.getFarmByCode(txtFarmId.Text.ToUpper().Trim());
                    // A farm with no code in the local data is requested from the server. Every
                    // returned farm is saved locally, so later lookups of that code resolve
                    // without the server, and the first farm's name is shown.
                    if ((dbData == null || String.IsNullOrEmpty(dbData.farmCode)))
                    {
                        ApiHelper apiHelper = new();
                        OtherFarms rData = apiHelper.GetOtherFarmsByCode(txtFarmId.Text.ToUpper().Trim());

                        if (rData != null && rData.data != null && rData.data.Count > 0)
                        {
                            SyncHelper syncHelper = new();
                            syncHelper.saveFarmToDb(rData.data);
                            lblFarmName.Text = rData.data[0].farmName;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage.Instance.SaveLogMessage("Error", "CreateCRHZReport.txtFarmId_LosingFocus: " + ex.ToString(), ex.Message);
            }
        }


        /// <summary>
        /// Any key except Enter selects an item in lstReportType or lstColor; other senders get no
        /// selection. The key name is upper-cased and "NUMBERPAD" is removed, so NumberPad5 becomes
        /// "5" and the A key becomes "A".
        /// </summary>
        private void lstReportType_KeyDown(object sender, KeyRoutedEventArgs e)
        {
            object oSender = sender;
            try
            {
                if (!XAct.ObjectExtensions.IsNull(e.Key))
                {
                    if (e.Key != Windows.System.VirtualKey.Enter)
                    {
                        ComboBox selComboBox = null;
                        switch (((ComboBox)sender).Name)
                        {
                            case "lstReportType":
                                selComboBox = lstReportType;
                                break;
                            case "lstColor":
                                selComboBox = lstColor;
                                break;
                        }
                        if (selComboBox != null)
                        {
                            var pressedKey = e.Key.ToString().ToUpper().Replace("NUMBERPAD", "");
                            setComboboxForKey(selComboBox, pressedKey);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage.Instance.SaveLogMessage("Error", "CreateCRHZReport.lstReportType_KeyDown ", ex.Message.ToString());
            }
        }

        /// <summary>
        /// Scans the items in order for an enabled item whose first three content characters,
        /// upper-cased, contain the key text. Content shorter than three characters makes Substring
        /// throw, which ends the scan in the catch.
        /// </summary>
        private void setComboboxForKey(ComboBox selComboBox, string pressedKey)
        {
            try
            {
                var i = 0;
                bool isEnabled = false;
                bool fnd = false;

                foreach (ComboBoxItem item in selComboBox.Items)
                {
                    if (item.IsEnabled && !String.IsNullOrEmpty(item.Content.ToString()) && item.Content.ToString().ToUpper().Substring(0, 3).Contains(pressedKey))
                    {
                        // Records that at least one enabled item matches, which is what allows the
                        // wrap-around retry below.
                        isEnabled = true;

                        // An item is taken when nothing or the first item is selected, when the
                        // current selection also matches and lies before this item (so repeated
                        // presses move forward through the matches), or when the current selection
                        // does not match at all.
                        if (selComboBox.SelectedIndex < 1 || ((selComboBox.SelectedIndex > -1) && !String.IsNullOrEmpty((((ComboBoxItem)selComboBox.SelectedValue).Content.ToString())) && ((ComboBoxItem)selComboBox.SelectedValue).Content.ToString().ToUpper().Substring(0, 3).Contains(pressedKey) && selComboBox.SelectedIndex < i || !((ComboBoxItem)selComboBox.SelectedValue).Content.ToString().ToUpper().Substring(0, 3).Contains(pressedKey)))
                        {
                            selComboBox.SelectedValue = item;
                            fnd = true;
                            break;
                        }
                    }
                    i++;
                }
                // No later match was found but one exists, so the selection resets to index 0 and
                // the scan repeats. The index < 1 branch then takes the first match, so the
                // recursion ends after one level. Example: items ABC, ABD, XYZ with ABD selected
                // and key A: no item qualifies, so the reset selects ABC.
                if (!fnd && isEnabled)
                {
                    selComboBox.SelectedIndex = 0;
                    setComboboxForKey(selComboBox, pressedKey);
                }
            }
            catch (Exception ex)
            {
                LogMessage.Instance.SaveLogMessage("Error", "CreateCRHZReport.setComboboxForKey: " + ex.ToString(), ex.Message);
            }
        }

        /// <summary>
        /// Passes this page's class name as the navigation parameter to the farm list.
        /// </summary>
        private void Button_Click_SelectFarm(object sender, RoutedEventArgs e)
        {
            try
            {
                string sourcePageTag = this.GetType().Name;
                Frame.Navigate(typeof(winreg.Pages.Ciselniky.FarmySR), sourcePageTag);
            }
            catch (Exception ex)
            {
                LogMessage.Instance.SaveLogMessage("Error", "CreateCRHZReport.Button_Click_SelectFarm: " + ex.ToString(), ex.Message);
            }
        }

        private void btnSelectOtec_Click(object sender, Microsoft.UI.Xaml.RoutedEventArgs e)
        {
            try
            {
                string sourcePageTag = this.GetType().Name;
                // Caching is enabled before leaving, so Frame can reuse this page instance with
                // its entered values when the user comes back from the selection page.
                this.NavigationCacheMode = NavigationCacheMode.Enabled;
                Frame.Navigate(typeof(winreg.Pages.Ciselniky.Byci), sourcePageTag);
            }
            catch (Exception ex)
            {
                LogMessage.Instance.SaveLogMessage("Error", "CreateCRHZReport.btnSelectOtec_Click: " + ex.ToString(), ex.Message);
            }
        }

        private void btnClose_Click(object sender, Microsoft.UI.Xaml.RoutedEventArgs e)
        {
            try
            {
                // Does nothing without a back stack. Caching is switched off first, so a later
                // navigation to this page builds a fresh instance instead of the cached one.
                if (Frame.CanGoBack)
                {
                    this.NavigationCacheMode = NavigationCacheMode.Disabled;
                    Frame.GoBack();
                }
            }
            catch (Exception ex)
            {
                LogMessage.Instance.SaveLogMessage("Error", "CreateCRHZReport.btnClose_Click: " + ex.ToString(), ex.Message);
            }
        }

        /// <summary>
        /// Loads the details of a row.
        /// </summary>
        private void DataGrid_LoadingRowDetails(object sender, DataGridRowDetailsEventArgs e)
        {
            try
            {
                DataGridRow dRow = e.Row;
                ViewFarmerXmlReportDetail vFRD = (ViewFarmerXmlReportDetail)e.Row.DataContext;

                int rowId = vFRD.id;
                // The details template's first panel child must be the partner DataGrid. Each
                // column is found by its Tag, so a missing tag makes First throw and a column with
                // a null Tag fails on ToString; both end in the catch.
                DataGrid gridPartner = (DataGrid)((Panel)e.DetailsElement).Children[0];

                DataGridColumn dgcRiadok = gridPartner.Columns.Where(c => ((string)c.Tag).ToString() == "riadok").First();
                DataGridColumn dgcCisloZivieraE = gridPartner.Columns.Where(c => ((string)c.Tag).ToString() == "cisloZviera").First();
                DataGridColumn dgcStrana = gridPartner.Columns.Where(c => ((string)c.Tag).ToString() == "strana").First();
                DataGridColumn dgcDojciaca = gridPartner.Columns.Where(c => ((string)c.Tag).ToString() == "dojciaca").First();
                DataGridColumn dgcDojnica = gridPartner.Columns.Where(c => ((string)c.Tag).ToString() == "dojnica").First();
                DataGridColumn dgcRace1 = gridPartner.Columns.Where(c => ((string)c.Tag).ToString() == "race1Text").First();
                DataGridColumn dgcRace1Rate = gridPartner.Columns.Where(c => ((string)c.Tag).ToString() == "race1Rate").First();
                DataGridColumn dgcRace2 = gridPartner.Columns.Where(c => ((string)c.Tag).ToString() == "race2Text").First();
                DataGridColumn dgcRace2Rate = gridPartner.Columns.Where(c => ((string)c.Tag).ToString() == "race2Rate").First();
                DataGridColumn dgcRace3 = gridPartner.Columns.Where(c => ((string)c.Tag).ToString() == "race3Text").First();
                DataGridColumn dgcRace3Rate = gridPartner.Columns.Where(c => ((string)c.Tag).ToString() == "race3Rate").First();
                DataGridColumn dgcRace4 = gridPartner.Columns.Where(c => ((string)c.Tag).ToString() == "race4Text").First();
                DataGridColumn dgcRace4Rate = gridPartner.Columns.Where(c => ((string)c.Tag).ToString() == "race4Rate").First();
                DataGridColumn dgcFarbaSrsti = gridPartner.Columns.Where(c => ((string)c.Tag).ToString() == "farbaSrsti").First();
                DataGridColumn dgcErr = gridPartner.Columns.Where(c => ((string)c.Tag).ToString() == "errText").First();
                DataGridColumn dgcDate = gridPartner.Columns.Where(c => ((string)c.Tag).ToString() == "date").First();
                DataGridColumn dgcFarmToCode = gridPartner.Columns.Where(c => ((string)c.Tag).ToString() == "farmToCode").First();
                DataGridColumn dgcFarmToName = gridPartner.Columns.Where(c => ((string)c.Tag).ToString() == "farmToName").First();

                // For this report type the row, side, race, rate, colour, error and dojnica
                // columns are hidden and the date and target-farm columns stay. Every other type
                // hides only the date and target-farm columns.
                if (vFRD.reportType == "Doklad o premiestnení")
                {
                    dgcRiadok.Visibility = Visibility.Collapsed;
                    dgcStrana.Visibility = Visibility.Collapsed;
                    dgcRace1.Visibility = Visibility.Collapsed;
                    dgcRace2.Visibility = Visibility.Collapsed;
                    dgcFarbaSrsti.Visibility = Visibility.Collapsed;
                    dgcErr.Visibility = Visibility.Collapsed;
                    dgcDojnica.Visibility = Visibility.Collapsed;
                    dgcRace1Rate.Visibility = Visibility.Collapsed;
                    dgcRace2Rate.Visibility = Visibility.Collapsed;
                    dgcRace3Rate.Visibility = Visibility.Collapsed;
                    dgcRace4Rate.Visibility = Visibility.Collapsed;
                    dgcRace3.Visibility = Visibility.Collapsed;
                    dgcRace4.Visibility = Visibility.Collapsed;

                }
                else
                {
                    dgcDate.Visibility = Visibility.Collapsed;
                    dgcFarmToCode.Visibility = Visibility.Collapsed;
                    dgcFarmToName.Visibility = Visibility.Collapsed;
                }

                // Rows are fetched for the outer row's id together with the page's animal list,
                // and bound as the inner grid's source.
                ObservableCollection<ReportDetailViewModel> rdSource = _ReportDetailSource.GetCRHZReportRowsABPair(rowId, animalIdlist.CreateABReportAnimals);

                gridPartner.ItemsSource = rdSource;

            }
            catch (Exception ex)
            {
                LogMessage.Instance.SaveLogMessage("Error", "CreateCRHZReport.DataGrid_LoadingRowDetails: " + ex.ToString(), ex.Message);
            }
        }

        /// <summary>
        /// The two checkboxes form an exclusive pair. Checking one unchecks the other, whose
        /// Unchecked handler then re-checks the first, which is already checked, so the chain stops
        /// there.
        /// </summary>
        private void lstSucklerCow_Checked(object sender, RoutedEventArgs e)
        {
            lstDairyCow.IsChecked = false;
        }

        /// <summary>
        /// Unchecking one checks the other, so once either has been toggled, exactly one of the two
        /// stays checked.
        /// </summary>
        private void lstSucklerCow_Unchecked(object sender, RoutedEventArgs e)
        {
            lstDairyCow.IsChecked = true;
        }

        private void lstDairyCow_Checked(object sender, RoutedEventArgs e)
        {
            lstSucklerCow.IsChecked = false;
        }

        private void lstDairyCow_Unchecked(object sender, RoutedEventArgs e)
        {
            lstSucklerCow.IsChecked = true;
        }

        /// <summary>
        /// Repeats the key selection in the preview phase, then marks every key except Tab as
        /// handled. This keeps the ComboBox's own key handling from acting on it while Tab still
        /// moves focus on. Enter is marked handled here too.
        /// </summary>
        private void lstReportType_PreviewKeyDown(object sender, Microsoft.UI.Xaml.Input.KeyRoutedEventArgs e)
        {
            try
            {
                object oSender = sender;
                try
                {
                    if (!XAct.ObjectExtensions.IsNull(e.Key))
                    {
                        if (e.Key != Windows.System.VirtualKey.Enter)
                        {
                            ComboBox selComboBox = null;
                            switch (((ComboBox)sender).Name)
                            {
                                case "lstReportType":
                                    selComboBox = lstReportType;
                                    break;
                                case "lstColor":
                                    selComboBox = lstColor;
                                    break;
                            }
                            if (selComboBox != null)
                            {
                                var pressedKey = e.Key.ToString().ToUpper().Replace("NUMBERPAD", "");
                                setComboboxForKey(selComboBox, pressedKey);
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // The inner catch lets a failed selection still reach the Handled step below.
                    LogMessage.Instance.SaveLogMessage("Error", "CreateCRHZReport.lstReportType_KeyDown ", ex.Message.ToString());
                }

                // For an enum key this reduces to e.Key != Tab.
                if (XAct.ObjectExtensions.IsNull(e.Key) || (!XAct.ObjectExtensions.IsNull(e.Key) && e.Key != Windows.System.VirtualKey.Tab))
                {
                    e.Handled = true;
                }
            }
            catch (Exception ex)
            {
                LogMessage.Instance.SaveLogMessage("Error", "CreateCRHZReport.lstReportType_PreviewKeyDown: " + ex.ToString(), ex.Message);
            }
        }


        /// <summary>
        /// Tracks typed race text in raceUserInput, which is shared by every race box using this
        /// handler, and caps it at two keys.
        /// </summary>
        private void lstRace_KeyDown(object sender, Microsoft.UI.Xaml.Input.KeyRoutedEventArgs e)
        {
            // Backspace trims the tracked text only when it is as long as the box text (ignoring
            // "Shift"). Example: tracked "AB" and box "AB" give "A". On a length mismatch the
            // tracked text is left unchanged.
            if (e.Key == Windows.System.VirtualKey.Back)
            {
                if(((AutoSuggestBox)sender).Text.Replace("Shift", "").Length == raceUserInput.Length && raceUserInput.Length > 0)
                {
                    raceUserInput = ((AutoSuggestBox)sender).Text.Replace("Shift", "").Substring(0, ((AutoSuggestBox)sender).Text.Replace("Shift", "").Length - 1);
                }
            }
            else if(raceUserInput.Length == 2)
            {
                e.Handled = true;
            }
            else if(e.Key != Windows.System.VirtualKey.Shift)
            {
                // Appends the key's enum name; for a letter key that is the letter itself.
                raceUserInput += e.Key;
            }
        }
    }
}
