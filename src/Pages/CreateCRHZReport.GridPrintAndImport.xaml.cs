/*
 * Runs the grid-side actions of the report page. Double-tapping a row copies that row into the
 * edit form, and copy commands are reduced to the single cell under the cursor. Auto-suggest boxes
 * query farm codes through ApiHelper, and reorderBlood reorders the four race/blood pairs.
 * Printing builds report data and navigates to a report container page, rows can be removed from
 * the revert grid, animals can be imported from Excel, and the import template can be downloaded.
 * All handlers share page fields declared elsewhere in the partial class: recordForUpdate,
 * animalIdlist, dtActions, printReports, the decimal separators and the keep-on-save flags.
 */
using CommunityToolkit.WinUI.UI.Controls;
using ExcelDataReader;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Controls.Primitives;
using Microsoft.UI.Xaml.Documents;
using Microsoft.UI.Xaml.Input;
using Microsoft.UI.Xaml.Media;
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using Windows.Storage;
using Windows.Storage.Pickers;
using Windows.UI.Popups;
using WinRT.Interop;
using winreg.Helpers;
using winreg.Helpers.ApiModel;
using winreg.Helpers.DAO;
using winreg.Model;
using XAct;

namespace winreg.Pages
{
    /// <summary>
    /// Page where reports for registered animals in ARIS is generated
    /// </summary>
    public sealed partial class CreateCRHZReport : Page
    {
        /// <summary>
        /// Double-tap handler that switches the form into edit mode for the selected row. It does
        /// this only when animalIdlist.CrhzType is 0, 2 or 6. In every other case, or when nothing
        /// is selected, it clears recordForUpdate and collapses the edit panels.
        /// </summary>
        private void createdGrid_DoubleTapped(object sender, DoubleTappedRoutedEventArgs e)
        {
            try
            {
                // Set before any check, so the flag stays true even when the record is rejected or
                // an exception is caught below.
                bIsDoubleTapped = true;
                // SelectedItem is null when no row is selected, and the null check below then
                // sends control to the reset branch.
                recordForUpdate = (CRHZReport)createdGrid.SelectedItem;
                if (recordForUpdate != null && (animalIdlist.CrhzType == 0 || animalIdlist.CrhzType == 2 || animalIdlist.CrhzType == 6))
                {
                    fillConstants(recordForUpdate!.Typ);
                    gvInputsType.Visibility = Visibility.Visible;
                    // For codes 01 and 02 the type list stays usable, but only the items tagged 01
                    // or 02 are enabled, so the user can move between just those two. Any other
                    // code locks the list.
                    if (recordForUpdate.UDALOST == "01" || recordForUpdate.UDALOST == "02")
                    {
                        lstReportType.IsEnabled = true;
                        foreach (ComboBoxItem item in lstReportType.Items.OfType<ComboBoxItem>())
                        {
                            item.IsEnabled = (item.Tag.ToString() == "01" || item.Tag.ToString() == "02") ? true : false;
                        }
                    }
                    else
                    {
                        lstReportType.IsEnabled = false;
                    }
                    // FirstOrDefault yields null when no item's Tag equals UDALOST. The code
                    // treats the resulting -1 index as "no matching type", which discards the
                    // record in the else branch.
                    var item1 = lstReportType.Items.OfType<ComboBoxItem>().FirstOrDefault(x => x.Tag.ToString() == recordForUpdate.UDALOST);
                    int index = lstReportType.Items.IndexOf(item1);
                    if (index != -1)
                    {
                        btnSave.IsEnabled = true;
                        gvInputsAnimal.Visibility = btnSave.Visibility = Visibility.Visible;
                        btnSubmit.Content = "Uložiť a Odoslať";
                        // DATUM must be a two-digit day, a two-digit month and a four-digit year
                        // separated by dots. Any other shape throws FormatException, which is
                        // caught and logged, and the form is left partly filled.
                        dtpReportDate.Date = DateTime.ParseExact(recordForUpdate.DATUM, "dd.MM.yyyy", CultureInfo.InvariantCulture);
                        lstReportType.SelectedIndex = index;
                        txtAnimalCode.Text = recordForUpdate.REGCISLO;
                        txtAnimalCode.Text = recordForUpdate.REGCISLO;
                        txtAnimalCode.IsEnabled = false;
                        // When no color item's Tag equals SRST, the last item in the list is
                        // selected as a fallback.
                        var item2 = lstColor.Items.OfType<ComboBoxItem>().FirstOrDefault(x => x.Tag.ToString() == recordForUpdate.SRST);
                        int index2 = lstColor.Items.IndexOf(item2);
                        if (index2 != -1)
                        {
                            lstColor.SelectedIndex = index2;
                        }
                        else
                        {
                            lstColor.SelectedIndex = lstColor.Items.Count - 1;
                        }
                        // Each of the four race slots is looked up by code within the species. A
                        // slot whose lookup returns null keeps its previous text and enabled
                        // state. A found race is shown as "code - full name", together with that
                        // slot's blood share.
                        var animalRace = AnimalRacesDAO.SearchAnimalRaceByCode(recordForUpdate.PLEMENO1, animalIdlist.SpeciesCode.ToString());
                        if (animalRace != null)
                        {
                            lstRace1.IsEnabled = txtBlood1.IsEnabled = true;
                            lstRace1.Text = animalRace.raceCode + " - " + animalRace.fullName;
                            txtBlood1.Text = recordForUpdate.KRV1;
                        }
                        var animalRace2 = AnimalRacesDAO.SearchAnimalRaceByCode(recordForUpdate.PLEMENO2, animalIdlist.SpeciesCode.ToString());
                        if (animalRace2 != null)
                        {
                            lstRace2.IsEnabled = txtBlood2.IsEnabled = true;
                            lstRace2.Text = animalRace2.raceCode + " - " + animalRace2.fullName;
                            txtBlood2.Text = recordForUpdate.KRV2;
                        }
                        var animalRace3 = AnimalRacesDAO.SearchAnimalRaceByCode(recordForUpdate.PLEMENO3, animalIdlist.SpeciesCode.ToString());
                        if (animalRace3 != null)
                        {
                            lstRace3.IsEnabled = txtBlood3.IsEnabled = true;
                            lstRace3.Text = animalRace3.raceCode + " - " + animalRace3.fullName;
                            txtBlood3.Text = recordForUpdate.KRV3;
                        }
                        var animalRace4 = AnimalRacesDAO.SearchAnimalRaceByCode(recordForUpdate.PLEMENO4, animalIdlist.SpeciesCode.ToString());
                        if (animalRace4 != null)
                        {
                            lstRace4.IsEnabled = txtBlood4.IsEnabled = true;
                            lstRace4.Text = animalRace4.raceCode + " - " + animalRace4.fullName;
                            txtBlood4.Text = recordForUpdate.KRV4;
                        }
                        // The optional fields below are copied only when non-empty. An empty field
                        // leaves whatever the control already contained.
                        if (!String.IsNullOrEmpty(recordForUpdate.REGCISLOMATKA))
                        {
                            txtMotherCode.Text = recordForUpdate.REGCISLOMATKA;
                        }
                        if (!String.IsNullOrEmpty(recordForUpdate.SUCKLERCOW))
                        {
                            // The checkbox is only ever set to checked here, never cleared, so a
                            // checked state left by an earlier action carries over.
                            if (recordForUpdate.SUCKLERCOW == "1")
                            {
                                lstSucklerCow.IsChecked = true;
                            }
                        }
                        if (!String.IsNullOrEmpty(recordForUpdate.DAIRYCOW))
                        {
                            if (recordForUpdate.DAIRYCOW == "1")
                            {
                                lstDairyCow.IsChecked = true;
                            }
                        }
                        if (!String.IsNullOrEmpty(recordForUpdate.Otec))
                        {
                            txtOtec.Text = recordForUpdate.Otec;
                        }
                        if (!String.IsNullOrEmpty(recordForUpdate.BrookerFarm))
                        {
                            txtBrokerFarm.Text = recordForUpdate.BrookerFarm;
                        }
                        if (!String.IsNullOrEmpty(recordForUpdate.TransferFarm))
                        {
                            // The death-date panel is shown only for code "100" when the transfer
                            // farm starts with "K" or "VZP". It is not collapsed anywhere in this
                            // method.
                            if (recordForUpdate.UDALOST == "100")
                            {
                                if (recordForUpdate.TransferFarm.StartsWith("K") || recordForUpdate.TransferFarm.StartsWith("VZP"))
                                {
                                    gvInputsDatUhyn.Visibility = Visibility.Visible;
                                }
                            }
                            txtFarmId.Text = recordForUpdate.TransferFarm;
                        }
                        if (!String.IsNullOrEmpty(recordForUpdate.DATUMUHYNU))
                        {
                            dtpDatUhynu.Date = DateTime.ParseExact(recordForUpdate.DATUMUHYNU, "dd.MM.yyyy", CultureInfo.InvariantCulture);
                        }
                        if (!String.IsNullOrEmpty(recordForUpdate.TransferState))
                        {
                            lstStateId.Text = recordForUpdate.TransferState;
                        }
                        if (!String.IsNullOrEmpty(recordForUpdate.ExportFarm))
                        {
                            txtExportFarm.Text = recordForUpdate.ExportFarm;
                        }
                        if (!String.IsNullOrEmpty(recordForUpdate.Donorka))
                        {
                            txtDonorka.Text = recordForUpdate.Donorka;
                        }
                    }
                    else
                    {
                        // The record's code matches no item in the type list, so the form drops
                        // back to submit-only mode.
                        recordForUpdate = null;
                        gvInputsColor.Visibility = gvInputsType.Visibility = btnSave.Visibility = gvInputsAnimal.Visibility = Visibility.Collapsed;
                        btnSubmit.Content = "Odoslať";
                    }
                    // The birth date is filled after the branch and only when the record was kept.
                    // It uses the same day.month.year format as DATUM.
                    if (recordForUpdate != null && !String.IsNullOrEmpty(recordForUpdate.DATUMNAROD))
                    {
                        dtpDatNarod.Date = DateTime.ParseExact(recordForUpdate.DATUMNAROD, "dd.MM.yyyy", CultureInfo.InvariantCulture);
                    }
                }
                else
                {
                    // Reached when no row is selected or when CrhzType is not 0, 2 or 6.
                    recordForUpdate = null;
                    gvInputsColor.Visibility = gvInputsType.Visibility = btnSave.Visibility = gvInputsAnimal.Visibility = Visibility.Collapsed;
                    btnSubmit.Content = "Odoslať";
                }
            }
            catch (Exception eX)
            {
                // Errors are only logged, and any controls already filled before the failure keep
                // their values.
                LogMessage.Instance.SaveLogMessage("Error", $"CreateCRHZReport.createdGrid_DoubleTapped: {eX.ToString()}", eX.Message);
            }
        }

        /// <summary>
        /// Event after making copy of spidified cell
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void createdGrid_CopyingRowClipboardContent(object sender, DataGridRowClipboardEventArgs e)
        {
            // Picks the cell at the current column's display position from the copied row. It then
            // replaces the row content with that cell, so Ctrl+C copies one value instead of the
            // whole row.
            var content = e.ClipboardRowContent[createdGrid.CurrentColumn.DisplayIndex];
            e.ClipboardRowContent.Clear();
            e.ClipboardRowContent.Add(content);
        }

        /// <summary>
        /// Event after making copy of spidified cell for AB pair
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DataGridABPair_CopyingRowClipboardContent(object sender, DataGridRowClipboardEventArgs e)
        {
            // Same single-cell copy as for createdGrid, applied to the AB pair grid.
            var content = e.ClipboardRowContent[DataGridABPair.CurrentColumn.DisplayIndex];
            e.ClipboardRowContent.Clear();
            e.ClipboardRowContent.Add(content);
        }

        /// <summary>
        /// Event for search for exported CHOV destination farm
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="args"></param>
        private void txtExportFarm_TextChanged(AutoSuggestBox sender, AutoSuggestBoxTextChangedEventArgs args)
        {
            try
            {
                // Only typing triggers a lookup. Programmatic Text changes, such as the double-tap
                // handler filling txtExportFarm, do not call the API.
                if (args.Reason == AutoSuggestionBoxTextChangeReason.UserInput)
                {
                    // Makes sure the query starts with E. Empty text becomes "E", "123" becomes
                    // "E123", and "e12" is kept unchanged because the check works on an
                    // upper-cased copy.
                    var farmId = string.IsNullOrEmpty(sender.Text) ? "E" : sender.Text.ToUpper().StartsWith('E') ? sender.Text : "E" + sender.Text;
                    ApiHelper apiHelper = new ApiHelper();
                    // Called synchronously on the UI thread for each keystroke. Suggestions are
                    // replaced only when results come back, so an empty result keeps the previous
                    // list.
                    OtherFarms farms = apiHelper.GetOtherFarmsByCode(farmId);
                    if (farms != null && farms.data != null && farms.data.Count > 0)
                    {
                        sender.ItemsSource = farms.data.Select(s => s.farmCode).ToList();
                    }
                }
            }
            catch (Exception eX)
            {
                LogMessage.Instance.SaveLogMessage("Error", $"CreateCRHZReport.txtExportFarm_TextChanged: {eX.ToString()}", eX.Message);
            }
        }

        /// <summary>
        /// Moves larger blood shares toward slot 1, swapping each race text together with its blood
        /// text. Unparsable blood text counts as 0 and every value is rounded to two decimals.
        /// Three passes follow: slot 4, then slot 3, then slot 2 is compared against the slots
        /// before it. Example: 10, 20, 30, 40 first becomes 40, 20, 30, 10, then 40, 30, 20, 10,
        /// and the last pass makes no change.
        /// </summary>
        private void reorderBlood()
        {
            #region zoradenie krvy A > B > C > D
            double blood1 = 0, blood2 = 0, blood3 = 0, blood4 = 0;
            // The separator is swapped before parsing so that double.TryParse can read the text.
            // On failure TryParse sets the out value to 0.
            double.TryParse(txtBlood1.Text.Replace(fromDecimalSeparator, toDecimalSeparator), out blood1);
            blood1 = Math.Round(blood1, 2);
            double.TryParse(txtBlood2.Text.Replace(fromDecimalSeparator, toDecimalSeparator), out blood2);
            blood2 = Math.Round(blood2, 2);
            double.TryParse(txtBlood3.Text.Replace(fromDecimalSeparator, toDecimalSeparator), out blood3);
            blood3 = Math.Round(blood3, 2);
            double.TryParse(txtBlood4.Text.Replace(fromDecimalSeparator, toDecimalSeparator), out blood4);
            blood4 = Math.Round(blood4, 2);

            //D je najvacsie
            if (blood4 > blood3 || blood4 > blood2 || blood4 > blood1)
            {
                if (blood4 > blood1)
                {
                    var race1 = lstRace1.Text;
                    var kbv1 = txtBlood1.Text.Replace(fromDecimalSeparator, toDecimalSeparator);
                    txtBlood1.Text = txtBlood4.Text.Replace(fromDecimalSeparator, toDecimalSeparator);
                    lstRace1.Text = lstRace4.Text;
                    txtBlood4.Text = kbv1;
                    lstRace4.Text = race1;
                    (blood1, blood4) = (blood4, blood1);
                }
                else if (blood4 > blood2)
                {
                    var race2 = lstRace2.Text;
                    var kbv2 = txtBlood2.Text.Replace(fromDecimalSeparator, toDecimalSeparator);
                    txtBlood2.Text = txtBlood4.Text.Replace(fromDecimalSeparator, toDecimalSeparator);
                    lstRace2.Text = lstRace4.Text;
                    txtBlood4.Text = kbv2;
                    lstRace4.Text = race2;
                    (blood2, blood4) = (blood4, blood2);
                }
                else if (blood4 > blood3)
                {
                    var race3 = lstRace3.Text;
                    var kbv3 = txtBlood3.Text.Replace(fromDecimalSeparator, toDecimalSeparator);
                    txtBlood3.Text = txtBlood4.Text.Replace(fromDecimalSeparator, toDecimalSeparator);
                    lstRace3.Text = lstRace4.Text;
                    txtBlood4.Text = kbv3;
                    lstRace4.Text = race3;
                    (blood3, blood4) = (blood4, blood3);
                }
            }

            //C je najvacsie
            if (blood3 > blood2 || blood3 > blood1)
            {
                if (blood3 > blood1)
                {
                    var race1 = lstRace1.Text;
                    var kbv1 = txtBlood1.Text.Replace(fromDecimalSeparator, toDecimalSeparator);
                    txtBlood1.Text = txtBlood3.Text.Replace(fromDecimalSeparator, toDecimalSeparator);
                    lstRace1.Text = lstRace3.Text;
                    txtBlood3.Text = kbv1;
                    lstRace3.Text = race1;
                    (blood1, blood3) = (blood3, blood1);
                }
                else if (blood3 > blood2)
                {
                    var race2 = lstRace2.Text;
                    var kbv2 = txtBlood2.Text.Replace(fromDecimalSeparator, toDecimalSeparator);
                    txtBlood2.Text = txtBlood3.Text.Replace(fromDecimalSeparator, toDecimalSeparator);
                    lstRace2.Text = lstRace3.Text;
                    txtBlood3.Text = kbv2;
                    lstRace3.Text = race2;
                    (blood2, blood3) = (blood3, blood2);
                }
            }

            //B je najvacsie
            if (blood2 > blood1)
            {
                var race1 = lstRace1.Text;
                var kbv1 = txtBlood1.Text.Replace(fromDecimalSeparator, toDecimalSeparator);
                txtBlood1.Text = txtBlood2.Text.Replace(fromDecimalSeparator, toDecimalSeparator);
                lstRace1.Text = lstRace2.Text;
                txtBlood2.Text = kbv1;
                lstRace2.Text = race1;
            }
            #endregion
        }

        /// <summary>
        /// Event when popup is close and user can not make anymore changes
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtMotherCode_GotFocus(object sender, RoutedEventArgs e)
        {
            // Runs only when a type is selected and dtActions has rows. It finds the actions whose
            // operationCode equals the selected type's Tag and looks at the first one. If the
            // mother panel is visible and that row's column 5 is not "1", saving is disabled.
            // Nothing here enables it again.
            if (lstReportType.SelectedItem != null && lstReportType.SelectedIndex > -1 && dtActions != null && dtActions.Rows.Count > 0)
            {
                var operation = (lstReportType.SelectedItem as ComboBoxItem).Tag.ToString();
                DataRow[] actionRow = dtActions.Select(string.Format("operationCode = '{0}'", operation));
                if (actionRow != null && actionRow.Length > 0)
                {
                    if ((gvInputsMatka.Visibility == Visibility.Visible) && actionRow[0].ItemArray[5].ToString() != "1")
                    {
                        btnSave.IsEnabled = false;
                        return;
                    }
                }
            }
        }

        private void btnPrint_Click(object sender, RoutedEventArgs e)
        {
            // If ItemsSource is not a List of CRHZReport, the cast yields null and printReport
            // does nothing.
            var gridData = createdGrid.ItemsSource as List<CRHZReport>;
            printReport(gridData);
        }

        private void printReport(List<CRHZReport> gridData)
        {
            // Chooses which report container to open from the rows. If every row has code "100"
            // and shares the first row's transfer farm, it opens the transfer document. If every
            // row has code "100" but the farms differ, it stops without navigating. Otherwise it
            // opens the change report.
            if (gridData != null && gridData.Count > 0)
            {
                var uiType = "winreg.Reports.FarmAnimals.ContainerFarmAnimals";
                // Codes shorter than 13 characters get the row's Stat prefixed. For example, Stat
                // "XX" and a 12-character code give a 14-character code, while codes of 13 or more
                // characters are used as they are.
                var animalCodeList = gridData.Select(c => c.REGCISLO.Length < 13 ? c.Stat + c.REGCISLO : c.REGCISLO).ToList();
                var crhzReport = CRHZReportDAO.getCRHZReportByAnimalsForXtraReport(animalCodeList);
                var transfers = gridData.FindAll(f => f.UDALOST == "100").ToList();
                // FindAll returns the matching rows, so equal counts mean every row has code
                // "100".
                if (transfers.Count == gridData.Count)
                {
                    var sameLocation = gridData.FindAll(f => f.TransferFarm == gridData[0].TransferFarm).ToList();
                    if (sameLocation.Count == gridData.Count)
                    {
                        // The data is fetched again filtered by the shared farm, replacing the
                        // list loaded above. Only the first returned item gets Cislo, which is
                        // "HD_A" when its Typ is "O" and "HD_B" otherwise.
                        crhzReport = CRHZReportDAO.getCRHZReportByAnimalsFarmForXtraReport(animalCodeList, gridData[0].TransferFarm);
                        if (crhzReport != null && crhzReport.Count > 0)
                        {
                            crhzReport[0].Cislo = crhzReport[0].Typ == "O" ? "HD_A" : "HD_B";
                        }
                        uiType = "winreg.Reports.DokladOPremiestneni.ContainerDokladOPremiestneni";
                    }
                    else
                    {
                        return;
                    }
                }
                else
                {
                    // Changes the fetched items in place. For code "80" the transfer state is
                    // copied into the mother's state, and a non-empty ExportFarm shorter than 12
                    // characters is left-padded with spaces to 12. For example, "ABC" becomes nine
                    // spaces followed by "ABC". Empty values and values of 12 or more characters
                    // are kept unchanged.
                    crhzReport.Where(d => d.UDALOST == "80").ForEach(f =>
                    {
                        f.STATMATKA = f.TransferState;
                        f.REGCISLOMATKA = f.ExportFarm.Length > 0 && f.ExportFarm.Length < 12 ? f.ExportFarm.PadLeft(12) : f.ExportFarm;
                    });
                    uiType = "winreg.Reports.HlasenieZmien.ContainerHlasenieZmien";
                }
                // The page type is resolved from its full name and receives the report list as the
                // navigation parameter.
                Frame.Navigate(Type.GetType(uiType), crhzReport);
            }
        }

        private void txtAnimalCode_TextChanged(object sender, TextChangedEventArgs e)
        {
        }

        /// <summary>
        /// These four checkbox handlers only copy each checkbox state into bKeepRaceOnSave or
        /// bKeepFatherOnSave.
        /// </summary>
        private void lstKeepRaceOnSave_Checked(object sender, RoutedEventArgs e)
        {
            bKeepRaceOnSave = true;
        }

        private void lstKeepRaceOnSave_Unchecked(object sender, RoutedEventArgs e)
        {
            bKeepRaceOnSave = false;
        }

        private void lstKeepFatherOnSave_Unchecked(object sender, RoutedEventArgs e)
        {
            bKeepFatherOnSave = false;
        }

        private void lstKeepFatherOnSave_Checked(object sender, RoutedEventArgs e)
        {
            bKeepFatherOnSave = true;
        }

        private void txtMotherCode_KeyDown(object sender, KeyRoutedEventArgs e)
        {

        }

        /// <summary>
        /// Same lookup as for the export farm, but the typed text is sent unchanged, with no prefix
        /// added. Empty text is sent as an empty query.
        /// </summary>
        private void txtBrokerFarm_TextChanged(AutoSuggestBox sender, AutoSuggestBoxTextChangedEventArgs args)
        {
            try
            {
                if (args.Reason == AutoSuggestionBoxTextChangeReason.UserInput)
                {
                    var farmId = sender.Text;
                    ApiHelper apiHelper = new ApiHelper();
                    OtherFarms farms = apiHelper.GetOtherFarmsByCode(farmId);
                    if (farms != null && farms.data != null && farms.data.Count > 0)
                    {
                        sender.ItemsSource = farms.data.Select(s => s.farmCode).ToList();
                    }
                }
            }
            catch (Exception eX)
            {
                LogMessage.Instance.SaveLogMessage("Error", $"CreateCRHZReport.txtBrokerFarm_TextChanged: {eX.ToString()}", eX.Message);
            }
        }

        private void btnDelete_Click(object sender, RoutedEventArgs e)
        {
            // The delete button carries the row's REGCISLO as its CommandParameter. Every revert
            // row with that code is removed, not just one.
            var sParam = ((Button)e.OriginalSource).CommandParameter.ToString();
            if (!string.IsNullOrEmpty(sParam))
            {
                var currentRevertList = revertGrid.ItemsSource as List<CRHZReport>;
                var newRevertList = currentRevertList.Filter(f => f.REGCISLO != sParam).ToList();
                // A plain List raises no change notifications, so the grid is given a new filtered
                // list instead of having items removed in place.
                revertGrid.ItemsSource = newRevertList;
            }
        }

        private void lstReports_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Menu item tags are expected to look like "report2". The word "report" is stripped
            // and the rest is used as an index into printReports. Non-numeric or out-of-range tags
            // are ignored.
            if (e.AddedItems != null && e.AddedItems.Count > 0 && (e.AddedItems[0] as ComboBoxItem).Tag != null)
            {
                var tag = (e.AddedItems[0] as ComboBoxItem).Tag.ToString();
                if (!string.IsNullOrEmpty(tag))
                {
                    var lastTag = tag.Replace("report", "");
                    if (!string.IsNullOrEmpty(lastTag))
                    {
                        int reportIndex = 0;
                        if (int.TryParse(lastTag, out reportIndex))
                        {
                            if (reportIndex >= 0 && printReports.Count > reportIndex)
                            {
                                printReport(printReports[reportIndex]);
                            }
                        }
                    }
                }
            }
        }

        private void DeleteKeyboardAccelerator_Invoked(KeyboardAccelerator sender, KeyboardAcceleratorInvokedEventArgs args)
        {
            // Removes every selected row from the revert grid. Handled is set only when something
            // was removed, so the key press passes through when nothing is selected.
            var selected = revertGrid.SelectedItems?.OfType<CRHZReport>()?.ToList();
            if (selected != null && selected.Count > 0)
            {
                var currentRevertList = revertGrid.ItemsSource as List<CRHZReport>;
                var newRevertList = currentRevertList.Filter(f => !selected.Contains(f)).ToList();
                revertGrid.ItemsSource = newRevertList;
                args.Handled = true;
            }
        }

        /// <summary>
        /// Read excel file for imported animals
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private async void PickSingleFileButton_Click(object sender, RoutedEventArgs e)
        {
            // The button is disabled while picking and importing and is enabled again at the end.
            // Cancelling the picker gives a null file and skips straight to that step.
            Button? button = sender as Button;
            if (button == null) return;

            button.IsEnabled = false;
            FileOpenPicker openPicker = new FileOpenPicker();

            var window = App.m_window;
            var hwnd = WindowNative.GetWindowHandle(window);
            // In a desktop WinUI app the picker must be tied to the window handle before
            // PickSingleFileAsync can show it.
            InitializeWithWindow.Initialize(openPicker, hwnd);

            openPicker.FileTypeFilter.Add(".xlsx");
            openPicker.FileTypeFilter.Add(".xls");
            openPicker.CommitButtonText = "Vyber súbor";

            StorageFile file = await openPicker.PickSingleFileAsync();
            if (file != null) { 
                DataTable dataTable = Utils.ExcelToDataTable(file);
                string resultTable = $"Počet riadkov: {dataTable.Rows.Count}";






                List<CRHZReport> crhzList = new List<CRHZReport>();
                // ValidateImport fills crhzList through ref and returns error text. An empty
                // string means the import passed validation.
                string validationResult = ValidateImport(dataTable, ref crhzList);

                if (!string.IsNullOrEmpty(validationResult)) resultTable = validationResult;


                ContentDialog dialog = new ContentDialog
                {
                    Title = "Súbor importu nahraný",
                    Content = resultTable,
                    CloseButtonText = "OK",
                    XamlRoot = this.Content.XamlRoot
                };
                // The dialog shows either the row count or the validation errors. The grid is
                // replaced only after the dialog closes, and only when validation passed.
                await dialog.ShowAsync();

                if (String.IsNullOrEmpty(validationResult)) createdGrid.ItemsSource = crhzList;
            }

            button.IsEnabled = true;
        }

        /// <summary>
        /// Download excel template file for importing animals
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private async void DownloadTemplate_Click(object sender, RoutedEventArgs e)
        {
            Button? button = sender as Button;
            if (button == null) return;

            button.IsEnabled = false;
            try
            {
                // The template is read from the app package through an ms-appx URI and copied to a
                // location the user chooses, with the Desktop suggested.
                StorageFile templateImportFile = await StorageFile.GetFileFromApplicationUriAsync(new Uri("ms-appx:///Assets/Templates/Import.xlsx"));

                var picker = new FileSavePicker();

                var window = App.m_window;
                var hwnd = WindowNative.GetWindowHandle(window);
                InitializeWithWindow.Initialize(picker, hwnd);

                picker.SuggestedStartLocation = PickerLocationId.Desktop;
                picker.SuggestedFileName = "Import";
                picker.FileTypeChoices.Add("Excel file", new List<string> { ".xlsx" });

                StorageFile file = await picker.PickSaveFileAsync();

                if (file != null)
                {
                    using Stream sourceStream = await templateImportFile.OpenStreamForReadAsync();
                    using Stream destinationStream = await file.OpenStreamForWriteAsync();

                    // Truncating first means that overwriting a larger existing file leaves none
                    // of its old bytes after the copied template.
                    destinationStream.SetLength(0);
                    await sourceStream.CopyToAsync(destinationStream);
                }
            }
            catch (Exception ex)
            {
                // Failures, including a missing template, are only written to debug output. The
                // finally block still enables the button again.
                Debug.WriteLine("An unexpected error occurred: " + ex.Message);
            }
            finally
            {
                button.IsEnabled = true;
            }
        }
    }
}
