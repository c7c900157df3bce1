/*
 * Validates the report form before a report is saved. checkInputs checks each visible input group
 * in turn, paints field labels red or black, and collects user-facing text in the ref string sMsg.
 * It reads shared page state: the selected report type in lstReportType, the dtActions table of
 * operation codes, animalIdlist for farm and species, and the decimal separators used to parse
 * percentages. Animal numbers are normalised with Utils.FullFillAnimalId and checked for
 * duplicates with DbHelper queries, and farm and state groups are checked by validateFarmId and
 * validateState. Some notes are kept in locals and appended only after the try/catch, so they
 * still reach sMsg when an exception stops the checks part way.
 */
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Controls.Primitives;
using Microsoft.UI.Xaml.Input;
using Microsoft.UI.Xaml.Media;
using Microsoft.UI.Xaml.Navigation;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using winreg.Helpers;
using winreg.Helpers.DAO;

// To learn more about WinUI, the WinUI project structure,
// and more about our project templates, see: http://aka.ms/winui-project-info.

namespace winreg.Pages;

public sealed partial class CreateCRHZReport : Page
{
    /// <summary>
    /// Returns true when any check fails; sMsg collects the user-facing text. Each field label is
    /// reset to black on a pass and set red on a fail, so repeated calls clear earlier highlights.
    /// Exceptions are logged and count as a failed check, so the method then returns true.
    /// </summary>
    private bool checkInputs(ref string sMsg, bool bFromSubmit)
    {
        // sValidateMessage is the generic required-fields text. It is also the final fallback when
        // a check fails without adding any text. The other messages are appended only when their
        // matching flag is set.
        string sValidateMessage = "Vyplňte všetky povinné údaje, zvýraznené červeno.";
        string sValidateRaceMsrg = "Plemenná skladba nie je 100%.";
        string sValidateMsg = "Plemenná skladba musí byť minimálne 2%.";
        string sValidateRegCislo = "Ušné číslo je už zaradené.";

        string sMotherAnimalIdDatum = "Nesprávny dátum.";

        // Extra notes found during the checks. They are appended after the try/catch, following
        // the wrong-date message.
        string sAddInfoUdalost100FromDatum = "";
        string sAddInfoDonorka = "";

        // bValidate is the overall result. bValidateMin2 and bValidateRegCislo record specific
        // failures whose messages are added later. bValidateMotherAnimalIdOk starts true and
        // decides whether the mother's number must be a full 14-character id.
        bool bValidate = false;
        bool bValidateMin2 = false;
        bool bValidateRegCislo = false;
        bool bValidateMotherAnimalIdOk = true;

        // Set when the death or birth date is later than the report date. Its message is appended
        // after the catch.
        bool bMotherAnimalIdDatum = false;
        // dr stays null when no report type is selected.
        DataRow[] dr = null;
        try
        {
            string sOperationCode = "";
            // The selected item's Tag holds the operation code. That code filters dtActions down
            // to the matching action row.
            if (lstReportType.SelectedIndex > -1)
            {
                sOperationCode = ((ComboBoxItem)lstReportType.SelectedItem).Tag.ToString();
                dr = dtActions.Select(string.Format("operationCode = '{0}'", sOperationCode));
            }

            // Every condition must hold before column 5 of the action row is compared to "1". When
            // it matches, the mother-number length rule below is skipped and its label is reset to
            // black. With no selection the rule stays on.
            if (lstReportType.SelectedValue != null &&
                lstReportType.SelectedItem != null &&
                lstReportType.SelectedIndex > (-1) &&
                dtActions != null &&
                dtActions.Rows.Count > 0 &&
                dr != null &&
                dr.Length > 0 &&
                dr[0].ItemArray[5].ToString() == "1" )  // hideInput = '1'
            {
                bValidateMotherAnimalIdOk = false; // neni treba kontrola ciselne rady
            }

            // report date
            if (!dtpReportDate.Date.HasValue)
            {
                // The report date is always required. Its value is also compared later against the
                // death and birth dates.
                bValidate = true;
                lblReportDate.Foreground = new SolidColorBrush() { Color = Windows.UI.Color.FromArgb(255, 204, 0, 0) };
            }
            else
            {
                lblReportDate.Foreground = new SolidColorBrush(Microsoft.UI.Colors.Black);
            }

            // farm owner
            if (bFromSubmit && gvInputsFarm.Visibility == Visibility.Visible)
            {
                if (String.IsNullOrEmpty(txtFarmId.Text))
                {
                    bValidate = true;
                    // Here the text box itself is coloured, not a label.
                    txtFarmId.Foreground = new SolidColorBrush() { Color = Windows.UI.Color.FromArgb(255, 204, 0, 0) };
                }
                else
                {
                    txtFarmId.Foreground = new SolidColorBrush(Microsoft.UI.Colors.Black);
                }
            }
            // animal code
            if (gvInputsAnimal.Visibility == Visibility.Visible && txtAnimalCode.IsEnabled)
            {
                if (lstColor.Visibility == Visibility.Visible)
                {
                    // SelectedIndex below 1 means no selection or the first entry. That counts as
                    // a failure only when column 8 of the action row is "0".
                    if (lstColor.SelectedIndex < 1 && 
                        dr[0].ItemArray[8].ToString() == "0" ) // hideUshColor
                    {
                        bValidate = true;
                        lblColor.Foreground = new SolidColorBrush() { Color = Windows.UI.Color.FromArgb(255, 204, 0, 0) };
                    }
                    else
                    {
                        lblColor.Foreground = new SolidColorBrush(Microsoft.UI.Colors.Black);
                    }
                }

                string sWarningMsg = "";
                // The normalised number is written back to the box, so the user sees the
                // filled-out form. A valid number must then be exactly 14 characters. The warning
                // text from this call is not used.
                string sOut = Utils.FullFillAnimalId(txtAnimalCode.Text, ref sWarningMsg);
                txtAnimalCode.Text = sOut;

                if (String.IsNullOrEmpty(txtAnimalCode.Text) || txtAnimalCode.Text.Length != 14)
                {
                    bValidate = true;
                    lblAnimalCode.Foreground = new SolidColorBrush() { Color = Windows.UI.Color.FromArgb(255, 204, 0, 0) };                    
                }
                else if (dr != null)
                {
                    // Both queries below bind the same two parameters: the farm id from
                    // animalIdlist and the normalised animal code.
                    DbHelper dbh = new DbHelper();
                    List<MySql.Data.MySqlClient.MySqlParameter> param = new List<MySql.Data.MySqlClient.MySqlParameter>()
                                                        { new MySql.Data.MySqlClient.MySqlParameter("@farmId", animalIdlist.FarmId),
                                                        new MySql.Data.MySqlClient.MySqlParameter("@animalCode", txtAnimalCode.Text) };

                    // Column 8 of the action row chooses the duplicate check. "0" counts existing
                    // records of the number. Anything else looks for an earlier report whose event
                    // type has hideInput '1'.
                    if (dr[0].ItemArray[8].ToString() == "0")  // hideUshColor
                    {
                        // Adds the matches in farmanimals and crhzreport for species 1. For
                        // example, one animal row plus one report row gives 2, and any total other
                        // than 0 marks the number as already registered.
                        string sQry = @"select sum(s.pocet) from (
								        select count(id) as pocet from farmanimals where farmId = @farmId and speciesCode = 1 and animalCode = @animalCode
								        union all
								        select count(id) as pocet from crhzreport where farmId = @farmId and speciesCode = 1 and REG_CISLO = @animalCode
							        ) s;";
                        // The count is compared as text, so only the exact string "0" passes.
                        string iCount = dbh.ExecuteScalar(sQry, CommandType.Text, param.ToArray()).ToString();
                        if (iCount != "0")
                        {
                            bValidate = true;
                            lblAnimalCode.Foreground = new SolidColorBrush() { Color = Windows.UI.Color.FromArgb(255, 204, 0, 0) };
                            bValidateRegCislo = true;
                        }
                        else
                        {
                            lblAnimalCode.Foreground = new SolidColorBrush(Microsoft.UI.Colors.Black);
                        }
                    }
                    else
                    {
                        // is isset an event ?
                        string sQry = @"select m.operationName 
                                                    from crhzreport r
                                                    join messagecodes m on m.operationCode = r.UDALOST and m.hideInput = '1'
                                                    where r.farmId = @farmId and r.speciesCode = 1 and  r.REG_CISLO = @animalCode
                                                    ;";
                        // ExecuteScalar returns the first operationName found. When no row matches
                        // it is null, which becomes an empty string and passes.
                        object oWasSale = dbh.ExecuteScalar(sQry, CommandType.Text, param.ToArray());
                        string sWasSale = (oWasSale == null ? "" : oWasSale.ToString()); 
                        if (!String.IsNullOrEmpty(sWasSale))
                        {
                            // The note names the existing event and is appended to sMsg after the
                            // catch.
                            sAddInfoUdalost100FromDatum = String.Format("Pre dané číslo už existuje udalosť {0}", sWasSale);

                            bValidate = true;
                            lblAnimalCode.Foreground = new SolidColorBrush() { Color = Windows.UI.Color.FromArgb(255, 204, 0, 0) };
                        }
                        else
                        {
                            sAddInfoUdalost100FromDatum = "";
                            lblAnimalCode.Foreground = new SolidColorBrush(Microsoft.UI.Colors.Black);
                        }
                    }
                }
                else
                {
                    // Reached only when dr is null, so with no report type selected a 14-character
                    // number is accepted without a database check.
                    lblAnimalCode.Foreground = new SolidColorBrush(Microsoft.UI.Colors.Black);
                }
            }

            //buble validacia
            if (gvInputs.Visibility == Visibility.Visible)
            {
                // Sums the four breed percentages. Each share and the running total are rounded to
                // 2 decimals, so 33.33 + 33.33 + 33.34 ends at exactly 100 and floating-point
                // drift does not trip the != 100 test below.
                double totalValue = 0;
                
                // The first breed is always required, and its name must resolve to a race code for
                // the animal's species.
                if (String.IsNullOrEmpty(lstRace1.Text))
                {
                    bValidate = true;
                    lblRace1.Foreground = new SolidColorBrush() { Color = Windows.UI.Color.FromArgb(255, 204, 0, 0) };
                }
                else
                {
                    String sRasa = AnimalRacesDAO.SearchAnimalRaceCodeByNameAndCode(
                        lstRace1.Text, animalIdlist.SpeciesCode.ToString());

                    if (String.IsNullOrEmpty(sRasa))
                    {
                        bValidate = true;
                        lblRace1.Foreground = new SolidColorBrush() { Color = Windows.UI.Color.FromArgb(255, 204, 0, 0) };
                    }
                    else
                    {
                        lblRace1.Foreground = new SolidColorBrush(Microsoft.UI.Colors.Black);
                    }
                }
                double dBlood1 = 0;
                // Separators are swapped before parsing. Text that does not parse leaves 0. The
                // first share has no 2% minimum.
                double.TryParse(txtBlood1.Text.Replace(fromDecimalSeparator, toDecimalSeparator), out dBlood1);
                dBlood1 = Math.Round(dBlood1, 2);
                totalValue += dBlood1;
                totalValue = Math.Round(totalValue, 2);

                double dBlood2 = 0;
                double.TryParse(txtBlood2.Text.Replace(fromDecimalSeparator, toDecimalSeparator), out dBlood2);
                dBlood2 = Math.Round(dBlood2, 2);
                // A zero share clears the breed name. If the box holds "0", the text is not empty,
                // so the check below runs and finds the breed now empty.
                if (dBlood2 == 0) // nuluj plemeno
                {
                    lstRace2.Text = "";
                }
                // A non-empty percentage box requires a breed. A share under 2 sets bValidateMin2
                // instead of bValidate, so 1.5 yields the 2% minimum message rather than the
                // generic one.
                if (dBlood2 > 0 || !String.IsNullOrEmpty(txtBlood2.Text))
                {
                    if (String.IsNullOrEmpty(lstRace2.Text))
                    {
                        bValidate = true;
                        lblRace2.Foreground = new SolidColorBrush() { Color = Windows.UI.Color.FromArgb(255, 204, 0, 0) };
                    }
                    else
                    {
                        String sRasa = AnimalRacesDAO.SearchAnimalRaceCodeByNameAndCode(
                            lstRace2.Text, animalIdlist.SpeciesCode.ToString());

                        if (String.IsNullOrEmpty(sRasa) || dBlood2 < 2)
                        {
                            if (dBlood2 < 2)
                            {
                                bValidateMin2 = true;
                            }
                            else
                            {
                                bValidate = true;
                            }

                            lblRace2.Foreground = new SolidColorBrush() { Color = Windows.UI.Color.FromArgb(255, 204, 0, 0) };

                        }
                        else
                        {
                            lblRace2.Foreground = new SolidColorBrush(Microsoft.UI.Colors.Black);
                        }
                    }
                }

                totalValue = totalValue + dBlood2;
                totalValue = Math.Round(totalValue, 2);

                double dBlood3 = 0;
                double.TryParse(txtBlood3.Text.Replace(fromDecimalSeparator, toDecimalSeparator), out dBlood3);
                dBlood3 = Math.Round(dBlood3, 2);
                if (dBlood3 == 0) // nuluj plemeno
                {
                    lstRace3.Text = "";
                }
                if (dBlood3 > 0 || !String.IsNullOrEmpty(txtBlood3.Text))
                {
                    // Unlike breed 2, the 2% minimum is tested here before the breed lookup. A
                    // share under 2 is reported even when the breed is empty, and only a share of
                    // 2 or more reaches the lookup.
                    if (String.IsNullOrEmpty(lstRace3.Text) || dBlood3 < 2)
                    {
                        if (dBlood3 < 2)
                        {
                            bValidateMin2 = true;
                        }
                        else
                        {
                            bValidate = true;
                        }

                        lblRace3.Foreground = new SolidColorBrush() { Color = Windows.UI.Color.FromArgb(255, 204, 0, 0) };
                    }
                    else
                    {
                        String sRasa = AnimalRacesDAO.SearchAnimalRaceCodeByNameAndCode(
                            lstRace3.Text, animalIdlist.SpeciesCode.ToString());

                        if (String.IsNullOrEmpty(sRasa))
                        {
                            bValidate = true;
                            lblRace3.Foreground = new SolidColorBrush() { Color = Windows.UI.Color.FromArgb(255, 204, 0, 0) };
                        }
                        else
                        {
                            lblRace3.Foreground = new SolidColorBrush(Microsoft.UI.Colors.Black);
                        }
                    }
                }

                totalValue = totalValue + dBlood3;
                totalValue = Math.Round(totalValue, 2);

                double dBlood4 = 0;
                double.TryParse(txtBlood4.Text.Replace(fromDecimalSeparator, toDecimalSeparator), out dBlood4);
                dBlood4 = Math.Round(dBlood4, 2);
                if (dBlood4 == 0) // nuluj plemeno
                {
                    lstRace4.Text = "";
                }
                if (dBlood4 > 0 || !String.IsNullOrEmpty(txtBlood4.Text))
                {
                    // Same order as breed 3: the minimum is tested first, then the breed lookup.
                    if (String.IsNullOrEmpty(lstRace4.Text) || dBlood4 < 2)
                    {
                        if (dBlood4 < 2)
                        {
                            bValidateMin2 = true;
                        }
                        else
                        {
                            bValidate = true;
                        }
                        lblRace4.Foreground = new SolidColorBrush() { Color = Windows.UI.Color.FromArgb(255, 204, 0, 0) };
                    }
                    else
                    {
                        String sRasa = AnimalRacesDAO.SearchAnimalRaceCodeByNameAndCode(
                            lstRace4.Text, animalIdlist.SpeciesCode.ToString());

                        if (String.IsNullOrEmpty(sRasa))
                        {
                            bValidate = true;
                            lblRace4.Foreground = new SolidColorBrush() { Color = Windows.UI.Color.FromArgb(255, 204, 0, 0) };
                        }
                        else
                        {
                            lblRace4.Foreground = new SolidColorBrush(Microsoft.UI.Colors.Black);
                        }
                    }
                }

                totalValue = totalValue + dBlood4;
                totalValue = Math.Round(totalValue, 2);

                // When the rounded total is not 100, the actual total is added to the message; for
                // example, 60 + 30 gives the 100% text followed by 90. The generic required-fields
                // line goes in front only if an earlier check has already failed. Any text the
                // caller passed in sMsg is kept and appended to.
                if (totalValue != 100)
                {
                    sValidateRaceMsrg = String.Format("{0} Hodnota je {1}.", sValidateRaceMsrg, totalValue.ToString());
                    if (String.IsNullOrEmpty(sMsg))
                    {
                        sMsg = bValidate == true ? String.Format("{0}{1}{2}", sValidateMessage, Environment.NewLine, sValidateRaceMsrg) : sValidateRaceMsrg;
                    }
                    else
                    {
                        sMsg = sMsg + Environment.NewLine +
                            (bValidate == true ? String.Format("{0}{1}{2}", sValidateMessage, Environment.NewLine, sValidateRaceMsrg) : sValidateRaceMsrg);
                    }
                    bValidate = true;
                }
                // The 2% message is added once, however many breeds fall below 2.
                if (bValidateMin2)
                {
                    if (String.IsNullOrEmpty(sMsg))
                    {
                        sMsg = sValidateMsg;
                    }
                    else
                    {
                        sMsg = sMsg + Environment.NewLine + sValidateMsg;
                    }

                    bValidate = true;
                }

                // The mother's number is normalised but not written back to txtMotherCode. Its
                // warning is added to sMsg even when the mother check is off, and the warning
                // alone does not fail validation.
                string sWarningMsg = "";

                string sOut = Utils.FullFillAnimalId(txtMotherCode.Text, ref sWarningMsg);

                if (!String.IsNullOrEmpty(sWarningMsg))
                {
                    if (String.IsNullOrEmpty(sMsg))
                    {
                        sMsg = sWarningMsg;
                    }
                    else
                    {
                        sMsg = sMsg + Environment.NewLine + sWarningMsg;
                    }
                }

                // The 14-character rule applies only while bValidateMotherAnimalIdOk is still
                // true, i.e. when the action row did not set hideInput.
                if (bValidateMotherAnimalIdOk)
                {
                    if (String.IsNullOrEmpty(sOut) || sOut.Length != 14)
                    {
                        bValidate = true;
                        lblMotherCode.Foreground = new SolidColorBrush() { Color = Windows.UI.Color.FromArgb(255, 204, 0, 0) };
                    }
                    else
                    {
                        lblMotherCode.Foreground = new SolidColorBrush(Microsoft.UI.Colors.Black);
                    }
                }
                else
                {
                    lblMotherCode.Foreground = new SolidColorBrush(Microsoft.UI.Colors.Black);
                }
            }

            // At least one of the suckler or dairy options must be checked. Otherwise both labels
            // share one red brush.
            if (panelSucklerDairy.Visibility == Visibility.Visible)
            {
                if (lstSucklerCow.IsChecked == true || lstDairyCow.IsChecked == true)
                {
                    lblSucklerCow.Foreground = new SolidColorBrush(Microsoft.UI.Colors.Black);
                    lblDairyCow.Foreground = new SolidColorBrush(Microsoft.UI.Colors.Black);
                }
                else
                {
                    bValidate = true;
                    lblSucklerCow.Foreground = lblDairyCow.Foreground = new SolidColorBrush() 
                    { Color = Windows.UI.Color.FromArgb(255, 204, 0, 0) };
                }
            }

            if (gvInputsFarm.Visibility == Visibility.Visible)
            {
                // validateFarmId returns error text, or an empty string when the farm id passes.
                String sMsgInner = validateFarmId(null, txtFarmId, lblFarmId, lblFarmName, txtFarmId.Text, true, false);

                // For operation code "100", a farm id starting with K or VZP also fails when the
                // death-date group is hidden or its date is empty. That case adds the death-date
                // message. Only a validateFarmId error clears the farm box.
                if (!String.IsNullOrEmpty(sMsgInner) ||
                    (sOperationCode == "100" &&
                    (txtFarmId.Text.StartsWith("K") || txtFarmId.Text.StartsWith("VZP")) &&
                    (gvInputsDatUhyn.Visibility == Visibility.Collapsed || !dtpDatUhynu.Date.HasValue)
                    ))
                {
                    bValidate = true;
                    string sMsg2 = String.IsNullOrEmpty(sMsgInner) ? "Skontrolujte dátum úhynu": sMsgInner; 
                    if (!String.IsNullOrEmpty(sMsgInner))
                    {
                        txtFarmId.Text = string.Empty;
                    }
                    if (String.IsNullOrEmpty(sMsg))
                    {
                        sMsg = String.Format("{0}{1}{2}", sMsg, Environment.NewLine, sMsg2);
                    }
                    else
                    {
                        sMsg = sMsg + Environment.NewLine + sMsg2;
                    }
                }
            }
            if (gvInputsBrokerFarm.Visibility == Visibility.Visible)
            {
                // The broker farm is optional and is validated only when something has been typed.
                if (!String.IsNullOrEmpty(txtBrokerFarm.Text))
                {
                    String sMsgInner = validateFarmId(txtBrokerFarm, null, lblBrokerFarm, lblBrokerFarmName, txtBrokerFarm.Text, false, false);
                    if (!String.IsNullOrEmpty(sMsgInner))
                    {
                        bValidate = true;
                        if (String.IsNullOrEmpty(sMsg))
                        {
                            sMsg = String.Format("{0}{1}{2}", sMsg, Environment.NewLine, sMsgInner);
                        }
                        else
                        {
                            sMsg = sMsg + Environment.NewLine + sMsgInner;
                        }
                    }
                }
            }

            if (gvInputsState.Visibility == Visibility.Visible)
            {
                // validateState returns error text. Any non-empty result fails the form.
                String sMsgInner = validateState();

                if (!String.IsNullOrEmpty(sMsgInner))
                {
                    bValidate = true;
                    if (String.IsNullOrEmpty(sMsg))
                    {
                        sMsg = String.Format("{0}{1}{2}", sMsg, Environment.NewLine, sMsgInner);
                    }
                    else
                    {
                        sMsg = sMsg + Environment.NewLine + sMsgInner;
                    }
                }
            }

            if (gvInputsExportFarm.Visibility == Visibility.Visible)
            {
                string msg = "";

                // The export farm is validated whenever its group is visible. On an error its box
                // is cleared.
                msg = validateFarmId(txtExportFarm, null, lblExportFarm, lblExportFarmName, txtExportFarm.Text, false, true);

                if (!String.IsNullOrEmpty(msg))
                {
                    bValidate = true;
                    txtExportFarm.Text = string.Empty;
                    if (String.IsNullOrEmpty(sMsg))
                    {
                        sMsg = String.Format("{0}{1}{2}", sMsg, Environment.NewLine, msg);
                    }
                    else
                    {
                        sMsg = sMsg + Environment.NewLine + msg;
                    }
                }
            }

            if (gvInputsDatUhyn.Visibility == Visibility.Visible)
            {
                if (!dtpDatUhynu.Date.HasValue)
                {
                    bValidate = true;
                    lblDatUhynu.Foreground = new SolidColorBrush() { Color = Windows.UI.Color.FromArgb(255, 204, 0, 0) };
                }
                else if (dtpDatUhynu.Date.Value > dtpReportDate.Date.Value)
                {
                    // A death date after the report date fails and sets bMotherAnimalIdDatum,
                    // which adds the wrong-date message after the catch. Equal dates pass.
                    bValidate = bMotherAnimalIdDatum = true;
                    lblDatUhynu.Foreground = new SolidColorBrush() { Color = Windows.UI.Color.FromArgb(255, 204, 0, 0) };
                }
                else
                {
                    lblDatUhynu.Foreground = new SolidColorBrush(Microsoft.UI.Colors.Black);
                }
            }

            if (gvInputsDatNarod.Visibility == Visibility.Visible)
            {
                if (!dtpDatNarod.Date.HasValue)
                {
                    bValidate = true;
                    lblDatNarod.Foreground = new SolidColorBrush() { Color = Windows.UI.Color.FromArgb(255, 204, 0, 0) };
                }
                else if (dtpDatNarod.Date.Value > dtpReportDate.Date.Value)
                {
                    // The birth date follows the same rule as the death date and shares the same
                    // wrong-date flag.
                    bValidate = bMotherAnimalIdDatum = true;
                    lblDatNarod.Foreground = new SolidColorBrush() { Color = Windows.UI.Color.FromArgb(255, 204, 0, 0) };
                }
                else
                {
                    lblDatNarod.Foreground = new SolidColorBrush(Microsoft.UI.Colors.Black);
                }
            }

            if (gvInputsDonor.Visibility == Visibility.Visible)
            {
                string sWarningMsg = "";
                // The donor number is normalised and written back. Its warning is prefixed and
                // appended after the catch, and the warning alone does not fail validation.
                string sOut = Utils.FullFillAnimalId(txtDonorka.Text, ref sWarningMsg);
                if (!String.IsNullOrEmpty(sWarningMsg))
                {
                    sAddInfoDonorka = "Donorka: " + sWarningMsg;
                }
                txtDonorka.Text = sOut;

                // As with the animal code, the donor is valid only as a normalised 14-character
                // number.
                if (String.IsNullOrEmpty(txtDonorka.Text) || txtDonorka.Text.Length != 14)
                {
                    bValidate = true;
                    lblDonor.Foreground = new SolidColorBrush() { Color = Windows.UI.Color.FromArgb(255, 204, 0, 0) };
                }
                else
                {
                    lblDonor.Foreground = new SolidColorBrush(Microsoft.UI.Colors.Black);
                }


            }

            // The duplicate-number message is added last inside the try, after all group messages.
            if (bValidateRegCislo)
            {
                if (String.IsNullOrEmpty(sMsg))
                {
                    sMsg = String.Format("{0}{1}{2}", sMsg, String.IsNullOrEmpty(sMsg) ? "" : Environment.NewLine, sValidateRegCislo);
                }
                else
                {
                    sMsg = sMsg + Environment.NewLine + sValidateRegCislo;
                }
            }
        }
        catch (Exception ex)
        {
            // The exception is logged and counted as a failed check. Messages gathered before the
            // throw are kept.
            LogMessage.Instance.SaveLogMessage("Error", "CreateCRHZReport.checkInputs: " + ex.ToString(), ex.Message);
            bValidate = true;
        }
        // These three notes are appended after the catch in a fixed order: wrong date, existing
        // event, donor warning.
        if (bMotherAnimalIdDatum)
        {
            if (String.IsNullOrEmpty(sMsg))
            {
                sMsg = sMotherAnimalIdDatum;
            }
            else
            {
                sMsg = sMsg + Environment.NewLine + sMotherAnimalIdDatum;
            }
        }
        if (!String.IsNullOrEmpty(sAddInfoUdalost100FromDatum))
        {
            if (String.IsNullOrEmpty(sMsg))
            {
                sMsg = sAddInfoUdalost100FromDatum;
            }
            else
            {
                sMsg = sMsg + Environment.NewLine + sAddInfoUdalost100FromDatum;
            }
        }
        if (!String.IsNullOrEmpty(sAddInfoDonorka))
        {
            if (String.IsNullOrEmpty(sMsg))
            {
                sMsg = sAddInfoDonorka;
            }
            else
            {
                sMsg = sMsg + Environment.NewLine + sAddInfoDonorka;
            }
        }
        // Guarantees that a failing call never leaves sMsg empty.
        if (bValidate && String.IsNullOrEmpty(sMsg)) { sMsg = sValidateMessage; }
        return bValidate;
    }
}
