// Code of another version of the cattle report form, kept out of the build (see README): the sire lookup
// of CreateCRHZReport.RaceAndSireInputs (uses BullsByMatkaDAO, FarmInfoDAO, WinregEnums and sire controls this page does not
// have; the build uses CreateCRHZReport.FatherCode's fatherCodeChanged) and the Excel import and template download of
// CreateCRHZReport.GridPrintAndImport (use GlobalVariables, App._window, StateInitialDAO, UserFarm, validateExcelTable; the
// build runs the current version's Import_Click/btnSave_Click bodies under these handler names).
namespace winreg.Pages
{
    public sealed partial class CreateCRHZReport
    {
        /// <summary>
        /// Fills the father inputs from the code typed in. A blank code clears them. A known bull
        /// fills them after checks on its status and chip data, and any other code clears them. For
        /// a non-blank code, every path except a declined Storno prompt ends with isBullValid,
        /// which decides whether the code is rejected.
        /// </summary>
        private async Task fatherCodeChanged(string fatherCode)
        {
            if (!string.IsNullOrWhiteSpace(fatherCode))
            {
                // The lookup is scoped to the farm of the current animal list as well as to the
                // code.
                BullsByMatkaData bull = BullsByMatkaDAO.GetBullList(animalIdlist.FarmId, fatherCode);

                // A bull with an empty vlastnik is treated like a missing one and goes to the
                // clearing branch further down.
                if (bull != null && bull.vlastnik != string.Empty)
                {
                    scOwner.SelectedItem = bull.predadca;
                    List<FarmInfoData> farmInfo = winreg.Helpers.DAO.FarmInfoDAO.ListCheckWithFilter(animalIdlist.FarmId, "15");
                    // The chip number is shown only for a female that has one; a male, or a female
                    // without a chip, leaves the box empty.
                    txtOtecChipNumber.Text = bull.pohlavie == "samica" && bull.cislo_cipu != null ? bull.cislo_cipu : "";
                    // The chip box is editable only when the bull has a uscislo.
                    txtOtecChipNumber.IsEnabled = !(bull.uscislo == null || bull.uscislo.Length == 0);
                    // Only AnimalStatus "1" goes on to the chip checks. Any other status clears
                    // the chip box, opens it for typing and awaits a message.
                    if (bull.AnimalStatus == "1")
                    {
                        // With farm info rows present, a male without cislo_dat is stopped before
                        // the chip check, so at most one message shows; without them, only the
                        // chip is checked. None of these messages ends the method, so the fields
                        // below are still filled.
                        if (farmInfo != null && farmInfo.Count > 0)
                        {
                            if (!bull.cislo_dat.HasValue && bull.pohlavie == "samec")
                            {
                                txtOtecChipNumber.Text = "";
                                txtOtecChipNumber.IsEnabled = true;
                                await ModalView.MessageDialogAsync(gvMain, "Informácia", "Zvieraťu chýba dátum zostrihu, nie je možné vydať CRHZ");

                            }
                            else if (bull.cislo_cipu == null || bull.cislo_cipu == "")
                            {
                                txtOtecChipNumber.Text = "";
                                txtOtecChipNumber.IsEnabled = true;
                                await ModalView.MessageDialogAsync(gvMain, "Informácia", "Zvieraťu chýba číslo čipu, nie je možné vydať CRHZ");
                            }
                        }
                        else
                        {
                            if (bull.cislo_cipu == null || bull.cislo_cipu == "")
                            {
                                txtOtecChipNumber.Text = "";
                                txtOtecChipNumber.IsEnabled = true;
                                await ModalView.MessageDialogAsync(gvMain, "Informácia", "Zvieraťu chýba číslo čipu, nie je možné vydať CRHZ");
                            }
                        }
                    }
                    else
                    {
                        txtOtecChipNumber.Text = "";
                        txtOtecChipNumber.IsEnabled = true;
                        await ModalView.MessageDialogAsync(gvMain, "Informácia", "Zviera nemá status ID zvieraťa stálé - nie je možné vydať CRHZ");
                    }

                    txtOtec.Text = bull.uscislo;
                    // The second and third space-separated parts of uscislo go to the register and
                    // name boxes; for "AB 12 CD" they get "12" and "CD".
                    txtOtecLinReg.Text = bull.uscislo.Length > 0 ? bull.uscislo.Split(' ')[1] : "";
                    txtOtecName.Text = string.IsNullOrEmpty(bull.uscislo) ? "" : bull.uscislo.Split(' ')[2];

                    txtOtecRace.Text = bull.plemeno;
                    txtOtecExposition.Text = bull.vystavy;
                    txtOtecControl.Text = bull.kontroly;
                    txtOtecOwner.Text = bull.vlastnik;

                    txtOtecSex.Text = bull.pohlavie == null ? "" : bull.pohlavie;
                    txtOtecRemark.Text = bull.pozn_pozitie;

                    // check if female has remark "Storno", if so - show info message
                    if (bull.pohlavie == WinregEnums.Female.GetEnumDescription() && bull.pozn_pozitie == WinregEnums.Storno.GetEnumDescription())
                    {
                        // Any answer other than accept hides the loading state, clears every input
                        // and returns before the validity check below.
                        var result = await ModalView.MessageDialogAsync(gvMain, "Info", $"{WinregEnums.StornoMessage.GetEnumDescription()}", labelDecline: "Nie", labelAccept: "Áno");
                        if (result != MirotoMessageDialogButton.Accept)
                        {
                            await ShowLoading(false);
                            clearInputs(true);
                            return;
                        }
                    }

                }
                else
                {
                    clearOtecInputs(false, true);
                }

                // This runs after both the filled and the cleared branch. A failed check warns,
                // resets the owner choice to "17" and clears the father inputs. After a 300 ms
                // pause it puts focus back in the father code box.
                if (!isBullValid())
                {
                    var result = await ModalView.MessageDialogAsync(grOtec, "Varovanie:", "Zadaný otec neexistuje.", "OK");
                    scOwner.SelectedItem = "17";
                    clearOtecInputs(true, true);
                    await Task.Delay(300);
                    txtOtec.Focus(FocusState.Programmatic);
                }
            }
            else
            {
                clearOtecInputs(true, true);
            }
        }

        /// <summary>
        /// Read excel file for imported animals
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private async void PickSingleFileButton_Click(object sender, RoutedEventArgs e)
        {
            // The import right is read from entry 2 of the logged user's menu list. The check runs
            // only when that list exists and is not empty, and enableImport must equal 1.
            if (GlobalVariables.LoggedUser != null && GlobalVariables.LoggedUser.permission != null &&
                       GlobalVariables.LoggedUser.permission.usersMenu != null && GlobalVariables.LoggedUser.permission.usersMenu.Count > 0)
            {
                var usersMenu = GlobalVariables.LoggedUser.permission.usersMenu[2];
                if (!usersMenu.enableImport.Equals(1))
                {
                    _ = new MessageDialog("Nemáte povolenie importovať zvieratá.", "Import neúspešný").ShowAsync();
                    return;
                }
            }
            // Race data for the list's species and the state data are loaded before the picker
            // opens; both later go to validateExcelTable.
            var animalRace = AnimalRacesDAO.getAnimalRaceBySpeciesCode(animalIdlist.SpeciesCode.ToString());
            var stateInitial = StateInitialDAO.getStateInitialDataByCodes();
            // Create a file picker
            var openPicker = new FileOpenPicker();
            // Retrieve the window handle
            var window = App._window;
            // In a desktop WinUI app, the picker must be given the window's handle before it can
            // be shown.
            var hWnd = WinRT.Interop.WindowNative.GetWindowHandle(window);

            // Initialize the file picker with the window handle
            WinRT.Interop.InitializeWithWindow.Initialize(openPicker, hWnd);
            // Set options for your file picker
            openPicker.ViewMode = PickerViewMode.Thumbnail;
            openPicker.SuggestedStartLocation = PickerLocationId.DocumentsLibrary;
            openPicker.FileTypeFilter.Add(".xlsx");
            // Open the picker for the user to pick a file
            var file = await openPicker.PickSingleFileAsync();
            // A cancelled picker returns null, and the handler ends without touching the button.
            if (file != null)
            {
                ((Button)sender).IsEnabled = false;
                //Create a file system data accessor
                using (StreamReader stream = new StreamReader(await file.OpenStreamForReadAsync()))
                {
                    UserFarm usersFarm = new UserFarm();
                    bool bHeaderValidation = true;
                    IExcelDataReader excelReader = ExcelReaderFactory.CreateOpenXmlReader(stream.BaseStream);
                    excelReader.Reset();
                    // UseHeaderRow turns each sheet's first row into column names, so Rows[0]
                    // below is the sheet's second row and Rows[1] its third.
                    var readAllData = excelReader.AsDataSet(new ExcelDataSetConfiguration()
                    {
                        UseColumnDataType = true,
                        ConfigureDataTable = (tableReader) => new ExcelDataTableConfiguration()
                        {
                            UseHeaderRow = true // To set First Row As Column Names  
                        }
                    });
                    if (readAllData != null)
                    {
                        // Sheets are taken by position, so the workbook needs at least nine sheets
                        // in this order.
                        dtImportedAnimalTypes = readAllData.Tables[8];   //nacitanie druhov zvierat
                        dtImportedActions = readAllData.Tables[1];      //nacitanie podporovanych operacii
                        dtImportedRaces = readAllData.Tables[3];      //nacitanie plemien
                        dtImportedCountries = readAllData.Tables[5];               // nacitanie zoznamov statov a identifikatorov
                        dtImportedFarms = readAllData.Tables[4];               // nacitanie zoznamov stajni a identifikatorov
                        // The animal records, which go to validateExcelTable, come from sheet 7.
                        var dtAnimalsRecord = readAllData.Tables[7]; 
                        // Each checked sheet needs at least two data rows besides its header. A
                        // sheet with a header and one data row has Rows.Count 1, and the file then
                        // counts as empty.
                        if (dtImportedActions.Rows.Count <= 1 || dtAnimalsRecord.Rows.Count <= 1 || dtImportedCountries.Rows.Count <= 1 ||
                            dtImportedAnimalTypes.Rows.Count <= 1 || dtImportedCountries.Rows.Count <= 1 || dtImportedFarms.Rows.Count <= 1)
                        {
                            _ = new MessageDialog("V súbore nie sú žiadne záznamy na spracovanie.", "Prázdny súbor").ShowAsync();
                            return;
                        }
                        // The first data cell of the records sheet must contain one of three
                        // operation phrases; Contains lets other text surround the phrase.
                        var firstCell = dtAnimalsRecord.Rows[0].Field<string>(0);
                        if (firstCell.Contains("viesť zviera") || firstCell.Contains("registrovať zviera") || firstCell.Contains("zavesti zviera"))
                        {
                            for (int i = 0; i < GlobalVariables.excelHeaderValues.Length; i++)
                            {
                                // The header check reads the third sheet row of the animal types
                                // table, one cell per entry of excelHeaderValues. The first empty
                                // or differing cell rejects the file.
                                string columnValue = dtImportedAnimalTypes.Rows[1].Field<string>(i);
                                string columnKey = GlobalVariables.excelHeaderValues[i];
                                if (String.IsNullOrEmpty(columnValue) || columnValue != columnKey)
                                {
                                    bHeaderValidation = false;
                                    break;
                                }
                            }
                            if (bHeaderValidation)
                            {
                                // usersFarm is a new UserFarm with no values set.
                                validateExcelTable(dtAnimalsRecord, animalRace, usersFarm, stateInitial);
                                createdGrid.ItemsSource = createReportWindowDataModel;
                            }
                            else
                            {
                                _ = new MessageDialog("V excel súbore je chybná hlavička v bunkách.", "Import neúspešný").ShowAsync();
                                return;
                            }
                        }
                        else
                        {
                            _ = new MessageDialog("V excel súbore chýba informácia o typu operácie A/B.", "Import neúspešný").ShowAsync();
                            return;
                        }
                    }
                }
                ((Button)sender).IsEnabled = true;
            }
        }

        /// <summary>
        /// Download excel template file for importing animals
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private async void DownloadTemplate_Click(object sender, RoutedEventArgs e)
        {
            ((Button)sender).IsEnabled = false;
            // The template folder is created when missing. The template is read from it under the
            // NEW_ANIMALS_IMPORT_TEMPLATE name, which is also offered as the save name.
            var curPath = Directory.GetCurrentDirectory() + @"\\AppTemplates\\";
            var files = GlobalVariables.NEW_ANIMALS_IMPORT_TEMPLATE;
            if (!Directory.Exists(curPath))
            {
                Directory.CreateDirectory(curPath);
            }
            var file = await StorageFile.GetFileFromPathAsync(System.IO.Path.Combine(curPath, files));
            FileSavePicker fsp = new FileSavePicker()
            {
                SuggestedStartLocation = PickerLocationId.Downloads,
                CommitButtonText = "Uložiť",
                FileTypeChoices = { { "Excel", new string[] { ".xlsx" } } },
                SuggestedFileName = files
            };
            // Retrieve the window handle
            var window = App._window;
            var hWnd = WinRT.Interop.WindowNative.GetWindowHandle(window);

            // Initialize the file save picker with the window handle
            WinRT.Interop.InitializeWithWindow.Initialize(fsp, hWnd);
            StorageFile sf = await fsp.PickSaveFileAsync();
            // A cancelled save picker returns null, so nothing is copied or opened.
            if (sf != null)
            {
                // The copy replaces any file at the chosen path. The saved file is then opened
                // with its default app, without waiting for the launch.
                await file.CopyAndReplaceAsync(sf);
                Windows.System.Launcher.LaunchFileAsync(sf);
            }
            ((Button)sender).IsEnabled = true;
        }
    }
}
