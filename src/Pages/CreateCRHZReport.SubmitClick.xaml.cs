/*
 * Sends CRHZ report rows from the submit button, choosing a path by animalIdlist.CrhzType.
 * Depending on the type, the rows come from the form controls, from createdGrid or revertGrid, or
 * from the A+B pair details that getRowsForABPair loads. They go out through submitAllReportTypes,
 * or through submitReport for type 5. The handler shares page state with the rest of the class:
 * animalIdlist, recordForUpdate, the dtActions table and the List<CRHZReport> behind createdGrid,
 * which some branches change in place. On success the submit button is disabled and the grids are
 * cleared or rebound; every exception is only logged.
 */
using Microsoft.VisualBasic;
using Microsoft.UI;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Media;
using MySqlX.XDevAPI.Relational;
using System.Collections.ObjectModel;
using Windows.Web.Http;
using winreg.Helpers;
using winreg.Helpers.DAO;
using winreg.Model;
using winreg.Services;
using winreg.ViewModel;
using MenuFlyoutSeparator = Microsoft.UI.Xaml.Controls.MenuFlyoutSeparator;
using MenuFlyoutSubItem = Microsoft.UI.Xaml.Controls.MenuFlyoutSubItem;
using System.Data;
using Windows.UI;
using Microsoft.UI.Xaml.Input;
using Microsoft.UI.Xaml;

namespace winreg.Pages
{
    /// <summary>
    /// Hlásenie do CRHZ  
    /// </summary>
    public sealed partial class CreateCRHZReport : Page
    {

        /// <summary>
        /// Runs at most one branch that builds and sends rows, depending on CrhzType. Types 0 and
        /// 1, and type 2 while a record is being edited, build rows from the form and return or
        /// stop inside the first block. Type 2 with no edited record, and types 4, 7 and 5, are
        /// handled by the later blocks. Any other value passes through every check and sends
        /// nothing.
        /// </summary>
        private async void btnSubmit_Click(object sender, RoutedEventArgs e)
        {
            // The double-tap flag is cleared at the start of every submit attempt.
            bIsDoubleTapped = false;
            List<CRHZReport> dataList;
            List<CRHZReport> gridData;
            try
            {
                // The shared print selection on the AppDataDAO singleton is reset before any rows
                // are built.
                AppDataDAO.Instance.printAnimals = null;
                // Defaults kept when no dtActions row matches the chosen operation;
                // prevZReportType is passed into every report built from the form.
                string defaultReportType = "Z"; 
                string prevZReportType = "P";
                // Type 3 is refused with a dialog, before any input is read.
                if (animalIdlist.CrhzType == 3)
                {
                    await ModalView.MessageDialogAsync(lblAnimalCode, "Chyba:", "Nepodporovaný typ", "OK");
                    return;
                }

                // Form-driven path: new reports (0), one report per listed animal (1), or editing
                // an existing grid row (2 with recordForUpdate set).
                if (animalIdlist.CrhzType == 0 || animalIdlist.CrhzType == 1 || (animalIdlist.CrhzType == 2 && recordForUpdate != null))
                {
                    string message = "";
                    DataRow[] records = null;
                    // Looks up the selected operation in dtActions only when an item is chosen and
                    // the table has rows; otherwise records stays null, and every later check on
                    // records skips its column rules.
                    if (lstReportType.SelectedItem != null && lstReportType.SelectedIndex > -1 && dtActions != null && dtActions.Rows.Count > 0)
                    {
                        var tagVal = ((ComboBoxItem)lstReportType.SelectedItem).Tag.ToString();
                        // The filter matches operationCode against the selected item's Tag; when
                        // several rows match, only the first is used.
                        records = dtActions.Select(string.Format("operationCode = '{0}'", tagVal));
                        if (records != null && records.Length > 0)
                        {
                            // Column 2 of the action row replaces the default report type and
                            // column 3 replaces the previous-Z type; for example a row with "Z"
                            // and "O" gives those two values.
                            defaultReportType = records[0].ItemArray[2].ToString(); 
                            prevZReportType = records[0].ItemArray[3].ToString();
                        }
                    }
                   
                    // A true result from checkInputs ends the click. The filled-in message is
                    // shown, except in the case below, where the rows already in the grid are sent
                    // as they are.
                    if (checkInputs(ref message, true))
                    {
                        // For type 0, the grid is sent as it is when the first report type is
                        // selected or the button still reads "Odoslať".
                        if ((animalIdlist.CrhzType == 2 && recordForUpdate == null) || (animalIdlist.CrhzType == 0 && (lstReportType.SelectedIndex == 0 || ((btnSubmit.Content).ToString() == "Odoslať"))))
                        {
                            gridData = createdGrid.ItemsSource as List<CRHZReport>;
                            if (gridData != null && gridData.Count > 0)
                            {
                                // gridData was read before the clear handler runs, and its rows
                                // are copied into a separate list, so submitAllReportTypes gets a
                                // list of its own rather than the grid's.
                                btnClear_Click(this, new RoutedEventArgs());
                                btnPrint.Visibility = Microsoft.UI.Xaml.Visibility.Visible;
                                List<CRHZReport> tmpData = new List<CRHZReport>();
                                tmpData.AddRange(gridData);
                                await submitAllReportTypes(tmpData);
                                // After this, the button text no longer equals "Odoslať", so on a
                                // later click only the selected index can lead to this grid send.
                                btnSubmit.Content = "Uložiť a Odoslať";
                                btnSubmit.IsEnabled = false;
                                return;
                            }
                        }

                        // The message comes from checkInputs, which fills it through the ref
                        // parameter.
                        await ModalView.MessageDialogAsync(lblAnimalCode, "Chyba:", message, "OK");
                        return;
                    }
                    // Exactly one of the two cow flags becomes "1": suckler when the checkbox is
                    // checked, dairy otherwise, including when it is unchecked or indeterminate.
                    string dairyCow = "0";
                    string sucklerCow = "0";
                    if (lstSucklerCow.IsChecked == true)
                    {
                        sucklerCow = "1";
                    }
                    else
                    {
                        dairyCow = "1";
                    }

                    // Type 0, or type 2 with an edited record: this path builds at most one new
                    // row, merges the existing grid rows and always returns.
                    if (animalIdlist.CrhzType == 0 || animalIdlist.CrhzType == 2 && recordForUpdate != null)
                    {
                        string reportType = txtAnimalCode.Text;
                        string motherCode = txtMotherCode.Text;

                        // When action columns 8 and 9 are "1" and "0", the mother-code box holds
                        // the animal's own number, so it is used as the animal code and no mother
                        // is sent.
                        if (records != null && records.Length > 0 && records[0].ItemArray[8].ToString() == "1" && records[0].ItemArray[9].ToString() == "0")
                        {
                            reportType = txtMotherCode.Text;
                            motherCode = "";
                        }
                        CRHZReport objInput = null;
                        // With index 0 selected no new row is built, and only the grid rows are
                        // merged and sent.
                        if (lstReportType.SelectedIndex > 0)
                        {
                            // The code must be at least 14 characters: 2 for the state and 12 for
                            // the number, for example "SK123456789012" gives "SK" and
                            // "123456789012". A shorter text makes Substring throw, and the outer
                            // catch only logs it.
                            string statCode = reportType.Substring(0, 2);
                            string regElementCode = reportType.Substring(2, 12);

                            string tmpReportType = lstReportType.SelectedIndex > -1 ? ((ComboBoxItem)lstReportType.SelectedItem).Tag.ToString() : "";
                            // Date.Value throws when no date is picked; the exception ends the
                            // click in the catch block.
                            string datum = dtpReportDate.Date.Value.ToString("dd.MM.yyyy");
                            string statMatka = string.IsNullOrEmpty(motherCode) ? "" : motherCode.Substring(0, 2);
                            string cisloMatka = string.IsNullOrEmpty(motherCode) ? "" : motherCode.Substring(2, 12);
                            string msrst1 = AnimalRacesDAO.SearchAnimalRaceCodeByNameAndCode(lstRace1.Text, animalIdlist.SpeciesCode.ToString());
                            // Blood shares are typed with one decimal separator and stored with
                            // the other, by replacing the fromDecimalSeparator characters in the
                            // text.
                            string mkrv1 = txtBlood1.Text.Replace(fromDecimalSeparator, toDecimalSeparator);
                            string msrst2 = AnimalRacesDAO.SearchAnimalRaceCodeByNameAndCode(lstRace2.Text, animalIdlist.SpeciesCode.ToString());
                            string mkrv2 = txtBlood2.Text.Replace(fromDecimalSeparator, toDecimalSeparator);
                            string msrst3 = AnimalRacesDAO.SearchAnimalRaceCodeByNameAndCode(lstRace3.Text, animalIdlist.SpeciesCode.ToString());
                            string mkrv3 = txtBlood3.Text.Replace(fromDecimalSeparator, toDecimalSeparator);
                            string msrst4 = AnimalRacesDAO.SearchAnimalRaceCodeByNameAndCode(lstRace4.Text, animalIdlist.SpeciesCode.ToString());
                            string mkrv4 = txtBlood4.Text.Replace(fromDecimalSeparator, toDecimalSeparator);

                            string farbaSrstiKod = lstColor.SelectedIndex > -1 ? ((ComboBoxItem)lstColor.SelectedItem).Tag.ToString() : "";
                            string statProduction = txtFarmId.Text;
                            // Only the first two characters of the state selection are used; text
                            // shorter than two characters gives an empty state code.
                            string stateCode = !string.IsNullOrEmpty(lstStateId.Text) && lstStateId.Text.Length >= 2 ? lstStateId.Text.Substring(0, 2) : "";
                            string brokerFarm = "";
                            string typ = "";
                            string toFarm = txtExportFarm.Text;

                            // The arguments follow the same order as the rebuild in the
                            // generated-report branch; the date-of-death position is left empty
                            // here and filled below when its input is shown.
                            objInput = new CRHZReport(statCode,
                                                        regElementCode,
                                                        tmpReportType,
                                                        datum,
                                                        statMatka,
                                                        cisloMatka,
                                                        msrst1,
                                                        mkrv1,
                                                        msrst2,
                                                        mkrv2,
                                                        msrst3,
                                                        mkrv3,
                                                        msrst4,
                                                        mkrv4,
                                                        farbaSrstiKod,
                                                        sucklerCow,
                                                        dairyCow,
                                                        "",
                                                        statProduction,
                                                        stateCode,
                                                        brokerFarm,
                                                        typ,
                                                        prevZReportType,
                                                        toFarm
                                                       );
                            // Carrying the edited record's Id lets the new row take its place; the
                            // merge below skips the grid row with that Id.
                            if (animalIdlist.CrhzType == 2 && recordForUpdate != null)
                            {
                                objInput.Id = recordForUpdate.Id;
                            }

                            // Optional fields are copied only when their input panels are visible,
                            // so hidden inputs never leak stale values into the report.
                            if (gvInputsDatUhyn.Visibility == Microsoft.UI.Xaml.Visibility.Visible)
                            {
                                objInput.DATUMUHYNU = dtpDatUhynu.Date.Value.ToString("dd.MM.yyyy");
                            }
                            if (gvInputsDatNarod.Visibility == Microsoft.UI.Xaml.Visibility.Visible)
                            {
                                 objInput.DATUMNAROD = dtpDatNarod.Date.Value.ToString("dd.MM.yyyy");
                            }
                            if (gvInputsDonor.Visibility == Microsoft.UI.Xaml.Visibility.Visible)
                            {
                                objInput.Donorka = txtDonorka.Text;
                            }
                            if (gvInputsBrokerFarm.Visibility == Microsoft.UI.Xaml.Visibility.Visible)
                            {
                                if (!string.IsNullOrEmpty(txtBrokerFarm.Text))
                                {
                                    objInput.BrookerFarm = txtBrokerFarm.Text;
                                }
                            }
                            // For operation "09", all four breed codes and blood shares are
                            // blanked, whatever the form holds.
                            if (objInput.UDALOST == "09")
                            {
                                objInput.KRV1 = objInput.KRV2 = objInput.KRV3 = objInput.KRV4 = "";
                                objInput.PLEMENO1 = objInput.PLEMENO2 = objInput.PLEMENO3 = objInput.PLEMENO4 = "";
                            }

                            // The matched action row adds more fields: a type of "O" sets the
                            // removal date to today, any other type clears it.
                            if (records != null && records.Length > 0)
                            {
                                if (records[0].ItemArray[3].ToString() == "O")
                                {
                                    objInput.DatumOdsunu = DateTime.Now.ToString("dd.MM.yyyy");
                                }
                                else
                                {
                                    objInput.DatumOdsunu = null;
                                }
                                // Column 3 of the action row becomes the report's Typ, replacing
                                // what the constructor set.
                                objInput.Typ = records[0].ItemArray[3].ToString();
                                // The sex code from column 4 is applied only when it parses as an
                                // integer; otherwise the constructor's value stays.
                                if (!string.IsNullOrEmpty(records[0].ItemArray[4].ToString()))
                                {
                                    int pohlavie = 2;
                                    if (int.TryParse(records[0].ItemArray[4].ToString(), out pohlavie))
                                    {
                                        objInput.pohlavie = pohlavie;
                                    }
                                }
                                // Column 7 equal to "1" turns off both cow flags, overriding the
                                // checkbox.
                                if (!string.IsNullOrEmpty(records[0].ItemArray[7].ToString()) && records[0].ItemArray[7].ToString() == "1")
                                {
                                    objInput.DAIRYCOW = objInput.SUCKLERCOW = "0";
                                }
                            }

                        }

                        // The grid's current list is reread so that its rows can be merged behind
                        // the new row.
                        gridData = createdGrid.ItemsSource as List<CRHZReport>;

                        if (objInput != null)
                        {
                            dataList = new List<CRHZReport>() { objInput };
                        }
                        else
                        {
                            dataList = new List<CRHZReport>();
                        }
                        // Grid rows are changed in place. Any REGCISLO or REGCISLOMATKA longer
                        // than 12 characters is split into a 2-character state and the rest; for
                        // example "SK123456789012" becomes Stat "SK" and REGCISLO "123456789012".
                        if (gridData != null && gridData.Count > 0)
                        {
                            gridData.ForEach(i =>
                            {
                                if (i.REGCISLO.Length > 12)
                                {
                                    i.Stat = i.REGCISLO.Substring(0, 2);
                                    i.REGCISLO = i.REGCISLO.Substring(2);
                                }
                                if (i.REGCISLOMATKA.Length > 12)
                                {
                                    i.STATMATKA = i.REGCISLOMATKA.Substring(0, 2);
                                    i.REGCISLOMATKA = i.REGCISLOMATKA.Substring(2);
                                }

                                // For type 0 every grid row is a candidate; when editing, the row
                                // being replaced is left out by its Id.
                                if (animalIdlist.CrhzType == 0 || (animalIdlist.CrhzType == 2 && recordForUpdate != null && i.Id != recordForUpdate.Id))
                                {
                                    // A row whose REGCISLO is already in the list is skipped, so
                                    // the first row for each number is kept and the new form row
                                    // comes first.
                                    if (!dataList.Any(a=> a.REGCISLO == i.REGCISLO ))
                                    {
                                        dataList.Add(i);
                                    }
                                }
                            });
                        }
                        // The grid source is set after the clear handler runs, so the grid shows
                        // the merged list being sent.
                        btnClear_Click(this, new RoutedEventArgs());
                        createdGrid.ItemsSource = dataList;
                        btnPrint.Visibility = Microsoft.UI.Xaml.Visibility.Visible;
                        // The send result is not checked here; the button is disabled either way.
                        await submitAllReportTypes(dataList);
                        btnSubmit.IsEnabled = false;
                        return;
                    }
                    // Type 1 builds one report per listed animal id, all sharing the same form
                    // values.
                    if ((animalIdlist.CrhzType == 1) && (animalIdlist.AnimalIds != null && animalIdlist.AnimalIds.Count > 0))
                    {
                        //zoznam elementov
                        List<CRHZReport> dataList1 = new List<CRHZReport>();

                        // Each id must be at least 14 characters, split into a 2-character state
                        // and a 12-character number; a shorter id throws, and no rows from this
                        // loop are sent.
                        foreach (string item in animalIdlist.AnimalIds)
                        {
                            // No mother is set for these rows, and the animal code comes from the
                            // id list rather than the text box.
                            string statCode = item.Substring(0, 2);
                            string regElementCode = item.Substring(2, 12);
                            string tmpReportType = lstReportType.SelectedIndex > -1 ? ((ComboBoxItem)lstReportType.SelectedItem).Tag.ToString() : "";
                            string datum = dtpReportDate.Date.Value.ToString("dd.MM.yyyy");
                            string statMatka = "";
                            string cisloMatka = "";
                            string msrst1 = AnimalRacesDAO.SearchAnimalRaceCodeByNameAndCode(lstRace1.Text, animalIdlist.SpeciesCode.ToString());
                            string mkrv1 = txtBlood1.Text.Replace(fromDecimalSeparator, toDecimalSeparator);
                            string msrst2 = AnimalRacesDAO.SearchAnimalRaceCodeByNameAndCode(lstRace2.Text, animalIdlist.SpeciesCode.ToString());
                            string mkrv2 = txtBlood2.Text.Replace(fromDecimalSeparator, toDecimalSeparator);
                            string msrst3 = AnimalRacesDAO.SearchAnimalRaceCodeByNameAndCode(lstRace3.Text, animalIdlist.SpeciesCode.ToString());
                            string mkrv3 = txtBlood3.Text.Replace(fromDecimalSeparator, toDecimalSeparator);
                            string msrst4 = AnimalRacesDAO.SearchAnimalRaceCodeByNameAndCode(lstRace4.Text, animalIdlist.SpeciesCode.ToString());
                            string mkrv4 = txtBlood4.Text.Replace(fromDecimalSeparator, toDecimalSeparator);

                            string farbaSrstiKod = lstColor.SelectedIndex > -1 ? ((ComboBoxItem)lstColor.SelectedItem).Tag.ToString() : "";
                            string statProduction = txtFarmId.Text;
                            string stateCode = !string.IsNullOrEmpty(lstStateId.Text) && lstStateId.Text.Length >=2 ? lstStateId.Text.Substring(0, 2) : "";
                            string brokerFarm = "";
                            string typ = "";
                            string toFarm = txtExportFarm.Text;
                            // The dairy flag is passed as the literal "0", so only the suckler
                            // flag follows the checkbox in this branch.
                            CRHZReport objInput = new CRHZReport(statCode,
                                                        regElementCode,
                                                        tmpReportType,
                                                        datum,
                                                        statMatka,
                                                        cisloMatka,
                                                        msrst1,
                                                        mkrv1,
                                                        msrst2,
                                                        mkrv2,
                                                        msrst3,
                                                        mkrv3,
                                                        msrst4,
                                                        mkrv4,
                                                        farbaSrstiKod,
                                                        sucklerCow,
                                                        "0",
                                                        "",
                                                        statProduction,
                                                        stateCode,
                                                        brokerFarm,
                                                        typ,
                                                        prevZReportType,
                                                        toFarm
                                                       );
                            // Only the date-of-death and donor inputs are copied here; birth date
                            // and broker farm are not used for type 1.
                            if (gvInputsDatUhyn.Visibility == Microsoft.UI.Xaml.Visibility.Visible)
                            {
                                objInput.DATUMUHYNU = dtpDatUhynu.Date.Value.ToString("dd.MM.yyyy");
                            }
                            
                            if (gvInputsDonor.Visibility == Microsoft.UI.Xaml.Visibility.Visible)
                            {
                                objInput.Donorka = txtDonorka.Text;
                            }
                            dataList1.Add(objInput);
                        }
                        // The handler continues past this point, but the later blocks only act on
                        // types 2, 4, 7 and 5.
                        await submitAllReportTypes(dataList1);
                        btnSubmit.IsEnabled = false;
                    }
                }  //endif 02

                // Type 2 reaches here only when no record is being edited, since the edit case
                // returned earlier; it resends every row in createdGrid.
                if (animalIdlist.CrhzType==2)
                {
                    // The cast assumes the grid holds a List<CRHZReport>; a null source throws and
                    // is logged.
                    if (((List<CRHZReport>)createdGrid.ItemsSource).Count > 0)
                    {
                        //Generovaný report
                        DbHelper db = new DbHelper();
                        // The query is keyed by the first grid row's operation code and Typ, bound
                        // as parameters, with species code 1.
                        List<MySql.Data.MySqlClient.MySqlParameter> paramAction = new List<MySql.Data.MySqlClient.MySqlParameter>()
                        {
                            new MySql.Data.MySqlClient.MySqlParameter("@operationCode", ((List<CRHZReport>)createdGrid.ItemsSource)[0].UDALOST),
                            new MySql.Data.MySqlClient.MySqlParameter("@Typ", ((List<CRHZReport>)createdGrid.ItemsSource)[0].Typ)
                        };
                        DataSet ds2 = db.ExecuteQuery(@"
                                                        select 
                                                            c.operationCode, concat(c.operationCode, '-', c.operationName) as operationName,
                                                            c.crhzreporttype, c.Typ, c.Pohlavie, showstate
                                                        from messagecodes c
                                                        where c.speciescode = 1 and c.operationCode = @operationCode and c.Typ = @Typ
                                                        ",
                                                     System.Data.CommandType.Text, paramAction.ToArray());
                        // The crhzreporttype of the first matching messagecodes row replaces the
                        // default report type; with no match the earlier value stays.
                        if (ds2 != null )
                        {
                            if (ds2.Tables != null && ds2.Tables.Count == 1 && ds2.Tables[0].Rows.Count > 0)
                            {
                                defaultReportType = ds2.Tables[0].Rows[0].ItemArray[2].ToString(); 
                            }
                        }
                        // tmpData receives fresh copies of the grid rows, which are what is
                        // actually sent.
                        List<CRHZReport> tmpData = new List<CRHZReport>();
                        gridData = createdGrid.ItemsSource as List<CRHZReport>;
                        // The copy is sorted by UDALOST, so reports go out grouped by operation
                        // code. Each item is removed from gridData as it is rebuilt, and all rows
                        // are put back, sorted, before the send.
                        List<CRHZReport> gridData1 = gridData.OrderBy(o=>o.UDALOST).ToList();
                        foreach (CRHZReport item in gridData1)
                        {
                            gridData.Remove(item);
                            // REGCISLO must be at least 14 characters here; the mother number is
                            // split only when present. The Typ of the row fills the same position
                            // as prevZReportType in the form branches.
                            CRHZReport objInput = new CRHZReport(item.REGCISLO.Substring(0, 2),
                                                   item.REGCISLO.Substring(2, 12),
                                                   item.UDALOST,
                                                   item.DATUM,
                                                   string.IsNullOrEmpty(item.REGCISLOMATKA) ? "" : item.REGCISLOMATKA.Substring(0, 2),
                                                   string.IsNullOrEmpty(item.REGCISLOMATKA) ? "" : item.REGCISLOMATKA.Substring(2, 12),
                                                   item.PLEMENO1,
                                                   item.KRV1,
                                                   item.PLEMENO2,
                                                   item.KRV2,
                                                   item.PLEMENO3,
                                                   item.KRV3,
                                                   item.PLEMENO4,
                                                   item.KRV4,
                                                   item.SRST,
                                                   item.SUCKLERCOW,
                                                   item.DAIRYCOW,
                                                   item.DATUMUHYNU,
                                                   item.TransferFarm,
                                                   item.TransferState,
                                                   "",
                                                   "",
                                                    item.Typ,
                                                    item.ExportFarm
                                                   );
                            // Birth date, donor and broker farm are copied only when set on the
                            // grid row.
                            if (!string.IsNullOrEmpty(item.DATUMNAROD))
                            {
                                objInput.DATUMNAROD = item.DATUMNAROD;
                            }
                            if (!string.IsNullOrEmpty(item.Donorka))
                            {
                                objInput.Donorka = item.Donorka;
                            }
                            if (!string.IsNullOrEmpty(item.BrookerFarm))
                            {
                                objInput.BrookerFarm = item.BrookerFarm;
                            }

                            // The Id is kept so the sent copy still refers to its grid row.
                            objInput.Id = item.Id;
                            tmpData.Add(objInput);
                        }                        
                        // gridData1 already holds every row in UDALOST order, so after this the
                        // grid's list is the same set of rows, reordered.
                        gridData.AddRange(gridData1);
                        // The grid is rebuilt only when the send succeeds; on failure it keeps the
                        // reordered list.
                        bool isOk = await submitAllReportTypes(tmpData);
                        if (isOk)
                        {
                            // Setting the source to null before assigning the same list again
                            // makes the control see a new source and redraw the rows.
                            createdGrid.ItemsSource = null;
                            // Rows whose numbers are not exactly 14 characters get their state
                            // prefix back; for example Stat "SK" with "123456789012" gives
                            // "SK123456789012".
                            gridData.ForEach(f =>
                            {
                                if (f.REGCISLO.Length != 14)
                                {
                                    f.REGCISLO = f.Stat + f.REGCISLO;
                                }
                                if (f.REGCISLOMATKA.Length != 14)
                                {
                                        f.REGCISLOMATKA = f.STATMATKA + f.REGCISLOMATKA;
                                }
                            });
                            createdGrid.ItemsSource = gridData;
                        }
                    }

                }
                // Type 4 sends the pair at the head of DataGridABPair and shows the remaining
                // entries afterwards.
                if (animalIdlist.CrhzType == 4) //A + B
                {
                    var abData = DataGridABPair.ItemsSource as ObservableCollection<Helpers.ApiModel.ViewFarmerXmlReportDetail>;
                    string reportType = "PA";
                    // reportType is filled by getRowsForABPair but not read again here; the id of
                    // the first entry picks the detail rows.
                    gridData = getRowsForABPair(abData[0].id, ref reportType);
                    // The head is removed before the send and put back if the send fails.
                    var abHead = abData[0];
                    abData.Remove(abData[0]);
                    if (abData.Count > 0)
                    {
                        // After the head is removed, the dialog names the entry now first, which
                        // is the one after the pair being sent.
                        await ModalView.MessageDialogAsync(lblAnimalCode, "Informácia", "Odoslanie reportu " + abData[0].reportCode, "OK");
                    }
                    // An empty abData makes abData[0] throw before this point, and the catch only
                    // logs it.
                    bool isOk = await submitAllReportTypes(gridData);
                    if (isOk)
                    {
                        btnSubmit.IsEnabled = false;
                        createdGrid.ItemsSource = null;
                        // The remaining pair entries are shown in createdGrid after a successful
                        // send.
                        createdGrid.ItemsSource = abData;
                    }
                    else
                    {
                        abData.Insert(0, abHead);
                    }
                }
                // Type 7 sends the cancellation rows held in revertGrid.
                if (animalIdlist.CrhzType == 7) //revert
                {
                    gridData = revertGrid.ItemsSource as List<CRHZReport>;
                    // A null revertGrid source throws here; an empty one skips the dialog and
                    // still calls the send.
                    if (gridData.Count > 0)
                    {
                        await ModalView.MessageDialogAsync(lblAnimalCode, "Informácia", "Odoslanie rušenia reportu", "OK"); 
                    }
                    // The revert grid is cleared only when the send reports success, so a failed
                    // send can be retried.
                    bool isOk = await submitAllReportTypes(gridData);
                    if (isOk)
                    {
                        btnSubmit.IsEnabled = false;
                        revertGrid.ItemsSource = null;
                    }
                }
                // Type 5 sends only the suckler or dairy flag for each animal already in
                // createdGrid.
                if (animalIdlist.CrhzType == 5)
                { //suckler cow/ diary cow
                    gridData = createdGrid.ItemsSource as List<CRHZReport>;
                    List<CRHZReport> dataList1 = new List<CRHZReport>();
                    string sucklerCow = "";
                    string dairyCow = "";

                    // As in the form path, exactly one flag is "1", chosen by the checkbox.
                    if (lstSucklerCow.IsChecked == true)
                    {
                        sucklerCow = "1";
                        dairyCow = "0";
                    }
                    else
                    {
                        sucklerCow = "0";
                        dairyCow = "1";
                    }
                    // Each grid row becomes a new report: breed, blood, colour, mother and
                    // operation code are empty, Typ is "N" and the date comes from the picker.
                    foreach (CRHZReport item in gridData)
                    {
                        var obj = new CRHZReport();

                        obj.Typ = "N";
                        // Stat takes the first two characters, while REGCISLO keeps the whole
                        // number including the prefix, unlike the split in the other branches.
                        obj.Stat = item.REGCISLO.Substring(0, 2);
                        obj.REGCISLO = item.REGCISLO.ToString();
                        obj.STATMATKA = "";
                        obj.REGCISLOMATKA = "";
                        obj.DATUM = dtpReportDate.Date.Value.ToString("dd.MM.yyyy");
                        obj.SUCKLERCOW = sucklerCow;
                        obj.DAIRYCOW = dairyCow;
                        obj.UDALOST = "";
                        obj.PLEMENO1 = "";
                        obj.PLEMENO2 = "";
                        obj.PLEMENO3 = "";
                        obj.PLEMENO4 = "";
                        obj.KRV1 = "";
                        obj.KRV2 = "";
                        obj.KRV3 = "";
                        obj.KRV4 = "";
                        obj.SRST = "";
                        dataList1.Add(obj);
                    }
                    // This branch calls submitReport directly with "Z" and true instead of
                    // submitAllReportTypes.
                    bool isOk = await submitReport(dataList1, "Z", true);
                    if (isOk)
                    {
                        btnSubmit.IsEnabled = false;
                        createdGrid.ItemsSource = null;
                    }
                }

            }
            catch (Exception ex)
            {
                // Any failure in any branch is logged with the handler's name and no dialog is
                // shown, so controls stay as they were when the exception was thrown.
                LogMessage.Instance.SaveLogMessage("Error", "CreateCRHZReport.btnSubmit_Click: " + ex.ToString(), ex.Message);
            }
        }

        /// <summary>
        /// Builds the report rows for one A+B pair from its detail records and returns through
        /// reportType "PB" when the first detail is an HD_A report, or "PA" otherwise. The detail
        /// records come from _ReportDetailSource, keyed by the pair id and the animals listed for
        /// the A+B report. Each detail becomes one row with operation "100" and the detail's own
        /// date, breeds, colour and death date. If the lookup or a conversion throws, the error is
        /// logged and the rows built so far are returned; a null detail list yields an empty list.
        /// </summary>
        private List<CRHZReport> getRowsForABPair(int id, ref string reportType)
        {
            List<CRHZReport> retVal = new List<CRHZReport>();
            try
            {
                // "P" is kept unless the first detail's code contains "HD_B", which makes it "O".
                string typAB = "P";
                // details can be null; the checks below then skip, and the foreach throws into the
                // catch, so an empty list is returned.
                var details = _ReportDetailSource.GetCRHZReportRowsABPair(id, animalIdlist.CreateABReportAnimals);
                if (details != null && details.Count > 0)
                {
                    // Only the first detail decides the returned type and typAB; for example a
                    // first code containing "HD_B" gives "PA" and "O".
                    reportType = details[0].reportCode.Contains("HD_A") ? "PB" : "PA";
                    if (details[0].reportCode.Contains("HD_B"))
                    {
                        typAB = "O";
                    }
                }
                
                // Each detail must have a number of at least 14 characters and a date, or the loop
                // throws and stops with the rows already added.
                foreach (var item in details)
                {
                    // The cow flags are "1" only when the detail text is exactly "Áno". The farm
                    // is farmCode for an HD_A row and farmToCode otherwise, judged by each row's
                    // own code, and typAB fills the same position as prevZReportType in the form
                    // branches.
                    retVal.Add(new CRHZReport(
                                item.cisloZviera.Substring(0, 2),
                                item.cisloZviera.Substring(2, 12),
                                "100",
                                item.datum.Value.ToString("dd.MM.yyyy"),
                                string.IsNullOrEmpty(item.statM) ? "" : item.statM,
                                string.IsNullOrEmpty(item.cisloM) ? "" : item.cisloM,
                                item.race1Code,
                                item.race1Rate,
                                item.race2Code,
                                item.race2Rate,
                                item.race3Code,
                                item.race3Rate,
                                item.race4Code,
                                item.race4Rate,
                                item.farbaSrstiKod,
                                string.IsNullOrEmpty(item.dojciacaKrava) || item.dojciacaKrava!="Áno" ? "0" : "1",
                                string.IsNullOrEmpty(item.dojnica) || item.dojnica != "Áno" ? "0" : "1",
                                item.dateOfDeath.HasValue ? item.dateOfDeath.Value.ToString("dd.MM.yyyy") : "",
                                item.reportCode.Contains("HD_A") ? item.farmCode : item.farmToCode, 
                                "", 
                                "", 
                                "",
                                typAB,
                                ""
                        ));
                }

                
            }
            catch (Exception ex)
            {
                // The exception is logged, and the method still returns the list as far as it was
                // built.
                LogMessage.Instance.SaveLogMessage("Error", "CreateCRHZReport.getRowsForABPair: " + ex.ToString(), ex.Message);
            }

            // The caller sends whatever rows are returned, even an empty list.
            return retVal;
        }
    }
}
