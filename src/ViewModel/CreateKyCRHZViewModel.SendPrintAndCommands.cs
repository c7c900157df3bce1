/*
 * Submits goat event reports to a remote API, checks the manual entry form, shows user messages,
 * and handles Excel import and export. sendGoatRports turns grid rows into CEHZGoatReport objects
 * and hands them one at a time to sendGoatReport, which serializes each to XML, asks for a
 * grid-card code, uploads it, stores the returned report id, syncs details and queues the report
 * for printing. validateInputs walks the validationFields table and uses reflection to read
 * visibility, value and colour properties by name, then runs the named ICRHZValidation class on
 * each visible field. ContentEnabled is shared: it is cleared while a report is being sent and
 * while a message is shown. The remaining members are relay commands and event forwarders that
 * call handlers in other parts of this partial class.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using ExcelDataReader;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Input;
using Newtonsoft.Json;
using System.Collections.ObjectModel;
using System.Data;
using System.Reflection;
using System.Xml.Serialization;
using Windows.Storage.Pickers;
using winreg.Model.Enum;
using winreg.Model.Goats;
using winreg.Model;
using winreg.Helpers.DAO;
using Microsoft.UI.Xaml.Media;
using winreg.Model.Interface;
using winreg.Services;
using System.Collections.Immutable;
using winreg.Helpers;
using System.Threading.Tasks;
using winreg.Helpers.ApiModel;

namespace winreg.ViewModel
{
    internal partial class CreateKyCRHZViewModel : ObservableObject
    {
        public delegate void RequestFocusFirstField();

        /// <summary>
        /// setMessage maps each member to a background colour; Info uses the default branch.
        /// </summary>
        private enum EMessageTypes
        {
            Info,
            Warning,
            Error
        }

        #region CRHZ

        /// <summary>
        /// async void, so callers cannot await it; every exception is caught and logged here.
        /// Reports are sent strictly one after another, so only one code prompt or result dialog is
        /// open at a time.
        /// </summary>
        private async void sendGoatRports(List<GoatAnimal> goatRegisterDetails)
        {
            try
            {
                // The flag is 1 only when CrhzType is 5 and the selected input type tag is one of
                // the four listed codes. It is passed on as a bool. Example: CrhzType 5 with tag
                // "104" gives 1, so true is passed; CrhzType 3 with the same tag gives 0, so false
                // is passed.
                int lenght = InputData.CrhzType.Value == 5 && new string[] { "103", "104", "105", "1007" }.Contains(InputTypeSelected.Tag.ToString()) ? 1 : 0;
                List<CEHZGoatReport> crhzReportList = CEHZGoatReport.toCEHZGoatReportList(goatRegisterDetails, lenght == 1);

                if (crhzReportList != null && crhzReportList.Count > 0)
                {
                    foreach (CEHZGoatReport crhzReport in crhzReportList)
                    {
                        // The second argument is true only when the list holds a single report. In
                        // that case sendGoatReport offers to print instead of only showing a
                        // notice.
                        if(await sendGoatReport(crhzReport, crhzReportList.Count <= 1))
                        {
                            removeSubmitedFromGrid(crhzReport);
                        }
                        else
                        {
                            // For CrhzType 3, a failed or cancelled send removes that report's
                            // stored data from the database. For other types, the rows stay in the
                            // grid for another attempt.
                            if (InputData.CrhzType != null && InputData.CrhzType == 3)
                            {
                                deleteFailedSubmitFromDB(crhzReport);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage.Instance.SaveLogMessage("Error", $"CreateKyCRHZViewModel.sendGoatRports: {ex.ToString()}", ex.Message);
            }
        }

        /// <summary>
        /// Returns true only when the upload response carries data. Every other path, including
        /// exceptions, ends with ContentEnabled restored and false returned. If GetFarmerGrid
        /// returns null, no prompt is shown and nothing is uploaded.
        /// </summary>
        private async Task<bool> sendGoatReport(CEHZGoatReport crhzReport, bool directreport)
        {
            try
            {
                ContentEnabled = false;
                string xmlHeader = "";
                // The root element name depends on the report type: "ov-z" for type "Z", otherwise
                // "ov-p".
                string xmlTest = $"{xmlHeader}{Utils.Serialize(crhzReport, (crhzReport.crhzreporttype == "Z" ? "ov-z" : "ov-p"))}";
                // Strips the standard xsi and xsd namespace declarations that XmlSerializer adds
                // to the root element, so the uploaded XML contains only the report content.
                xmlTest = xmlTest.Replace("xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\"", "");

                ApiHelper apiHelper = new();

                FarmerGrid farmerGrid = ApiHelper.GetFarmerGrid();
                if (farmerGrid != null)
                {
                    // For type "Z" the prompt names the event of the first row; for other types it
                    // uses a fixed word. An empty or cancelled answer skips the upload and returns
                    // false.
                    string input = await ModalView.InputTextDialogAsync(frameworkElement, $"Zadajte kód {farmerGrid.position} na grid karte, pre udalosť {(crhzReport.crhzreporttype == "Z" ? crhzReport.RIADKY.RIADOK[0].UDALOST : "presun")}");

                    if (!string.IsNullOrEmpty(input))
                    {
                        // The file name sent is the report KOD plus ".xml", and the user's answer
                        // is passed along as the grid-card code.
                        CRHZUploadResponse responseUpload = apiHelper.ApiReportUpload(Utils.FormatXml(xmlTest), crhzReport.KOD + ".xml", input);
                        // The response is checked in a fixed order: no response, then a wrong grid
                        // code, then missing data, whose server messages are shown joined by
                        // spaces. Only a response that passes all three counts as a success.
                        if (responseUpload == null)
                        {
                            await ModalView.MessageDialogAsync(frameworkElement, "Chyba:", $"Odoslanie sa nepodarilo.", "OK");
                        }
                        else if (!responseUpload.correctGrid)
                        {
                            await ModalView.MessageDialogAsync(frameworkElement, "Chyba:", $"Nesprávna hodnota grid karty.", "OK");
                        }
                        else if (responseUpload.data == null)
                        {
                            await ModalView.MessageDialogAsync(frameworkElement, "Chyba:", $"{string.Join(' ', responseUpload.messages)}", "OK");
                        } 
                        else
                        {
                            // HLASENIE USPEŠNE POSLANÉ
                            string hlasenieId = responseUpload.data.id.ToString();

                            // aktualizujem ový report v db
                            GoatAnimalsDAO.updateCrhzReportId(crhzReport, hlasenieId);

                            // jeli to odhlasenie na moju farmu
                            if (!string.IsNullOrEmpty(crhzReport.HLAVICKA.CIELREGCISLO))
                            {
                                // získam farmy
                                List<FarmaSettings> farms = FarmDAO.getAllFarms();
                                // The unconfirmed-task update runs only when the report's target
                                // registration number matches one of the distinct farm codes of
                                // the locally stored farms.
                                if (farms != null && farms.Count > 0)
                                {
                                    // získam zoznam všetkých svojich maštalí
                                    List<string> lFarmCodes = farms.Select(f => f.farmCode).Distinct().ToList();
                                    if (lFarmCodes.Contains(crhzReport.HLAVICKA.CIELREGCISLO))
                                    {
                                        UnconfirmedReportDAO.updateUnconfirmedTask();
                                    }
                                }
                            }

                            // synchronizácia detailných údajov správy
                            SyncHelper.SyncOVHlaseniaPodlaHlasenieId(hlasenieId);

                            // Re-enabled before the result dialogs, so the form is usable again
                            // once they close.
                            ContentEnabled = true;

                            // pridam report do zoznamu reportov na tlač
                            printReports.Add(printReports.Count, crhzReport);
                            PrintItems.Add(new()
                            {
                                Content = $"Hlásenie udalosť {crhzReport.RIADKY.RIADOK[0].UDALOST}",
                                Tag = $"report{(printReports.Count - 1).ToString()}"
                            });

                            // A single-report send asks a yes/no question and prints on yes. A
                            // multi-report send only shows an OK notice for each report. Both
                            // messages include the row count and today's date in dd.MM.yyyy
                            // format.
                            if (directreport)
                            {
                                // POTVRDENIE O ODOSLANÍ
                                bool bPrintResult = await ModalView.PromptAnoNieDialogAsync(frameworkElement, "Oznam:", $"{string.Join(' ', responseUpload.messages)}. Počet vložených záznamov {crhzReport.RIADKY.RIADOK.Count}, dňa {DateTime.Now.ToString("dd.MM.yyyy")}. Vytlačiť report ?");
                                if (bPrintResult)
                                {
                                    printReport(crhzReport);
                                }
                            }
                            else
                            {
                                await ModalView.MessageDialogAsync(frameworkElement, "Oznam:", $"{string.Join(' ', responseUpload.messages)}. Počet vložených záznamov {crhzReport.RIADKY.RIADOK.Count}, dňa {DateTime.Now.ToString("dd.MM.yyyy")}", "OK");
                            }
                            return true;
                        }
                    }
                    // Reached when the code prompt was left empty or the upload failed in any of
                    // the three checked ways.
                    ContentEnabled = true;
                    return false;
                }
            }
            catch (Exception ex)
            {
                LogMessage.Instance.SaveLogMessage("Error", $"CreateKyCRHZViewModel.sendGoatReport: {ex.ToString()}", ex.Message);
            }
            ContentEnabled = true;
            return false;
        }

        private void printReport(CEHZGoatReport crhzReport)
        {
            if (crhzReport != null)
            {
                int iCount = crhzReport.RIADKY.RIADOK.Count;
            }
        }
        #endregion

        #region InputValidation 

        /// <summary>
        /// Struktúra pre uloženie validačných údajov
        /// </summary>
        private struct ValidationStruc
        {
            /// <summary>
            /// Holds the name of a Visibility property on this view model. The field is validated
            /// only while that property is Visible.
            /// </summary>
            public string visibilityFieldName; // pole, ktoré obsahuje informáciu o tom či sa pole zobrazuje
            /// <summary>
            /// Holds the name of the property whose value is validated and, in error, may be
            /// overwritten with the validator's default value.
            /// </summary>
            public string valueFieldName; // pole, ktoré obsahuje hodnotu atribútu
            /// <summary>
            /// Holds the name of a string property that receives a hex colour: black when the value
            /// is valid, red when it is not.
            /// </summary>
            public string foregroundFieldName; // pole, ktoré obsahuje informáciu o farbe front
            /// <summary>
            /// Resolved with Type.GetType, so it must be a name that method can find. An unresolved
            /// name silently skips the field.
            /// </summary>
            public string validationClassName; // trieda s metódou pre validáciu
            public bool bSetValueInError; // ma sa nastaviť nová hodnota, ak je funkcia ValidationData v chibnom stave
            public List<object> possibleValues;   // možné hodnoty pre daný kľúč (povolené príslušenstvá)
        }

        /// <summary>
        /// Zavolá funkciu pre validáciu dát
        /// </summary>
        /// <param name="bShowMessage">Ak je true, tak sa ma zobraziť message</param>
        /// <returns>V prípade, že funkcia dopadne dobre, tak vráti true</returns>
        private bool validateInputs(bool bShowMessage)
        {
            try
            {
                #region import file
                
                // In import mode, any loaded rows make validation pass without checking any form
                // field. With no rows, control falls through to the manual field checks.
                if (ImportExcelVisibility == Visibility.Visible)
                {
                    if (GoatRegister.Count() > 0)
                    {
                        return true;
                    }
                }

                #endregion

                #region manualy add

                // When validationFields is null, the method falls through and returns false.
                if (validationFields != null)
                {
                    bool bResult = true;
                    // získam prvé hlavičky formulára KY
                    List<ECRHZReportValidationTypes> reportValidationTypes = null;
                    List<string> errorList = new List<string>();

                    // postupne prechádzam validačnú tabuľku
                    foreach (KeyValuePair<string, ValidationStruc> validationField in validationFields)
                    {
                        // získam metadata pre pole viditeľnosti
                        if (!string.IsNullOrEmpty(validationField.Value.visibilityFieldName))
                        {
                            // The property is looked up by name on the runtime type. If no such
                            // public property exists, the field is skipped entirely and does not
                            // affect the result.
                            PropertyInfo visibilityProperty = GetType().GetProperty(validationField.Value.visibilityFieldName);
                            if (visibilityProperty != null)
                            {
                                // vyhľadám typ triedy pre validáciu a zistím, či sa pole zobrazuje
                                if ((Visibility)visibilityProperty.GetValue(this) == Visibility.Visible)
                                {
                                    Type t = Type.GetType(validationField.Value.validationClassName); // zistím triedu pre validáciu
                                    if (t != null)
                                    {
                                        // Any exception while validating one field, such as a
                                        // failed cast to ICRHZValidation, is swallowed. That field
                                        // is then skipped and leaves bResult unchanged.
                                        try
                                        {
                                            // inicializujem validačnú triedu
                                            ICRHZValidation validationClass = (ICRHZValidation)Activator.CreateInstance(t);

                                            object value = null;

                                            // získam hodnotu poľa
                                            PropertyInfo valueProperty = GetType().GetProperty(validationField.Value.valueFieldName);
                                            if (valueProperty != null)
                                            {
                                                value = valueProperty.GetValue(this);
                                            }

                                            // validácia
                                            bool bValid = false;
                                            // Two cases bypass the validator. An empty export-farm
                                            // value is accepted as valid, and the date field is
                                            // always valid when the selected type tag is "1007".
                                            if (validationField.Value.visibilityFieldName == nameof(InputsExportFarmVisibility) && 
                                                String.IsNullOrEmpty(value.ToString()))
                                            {
                                                bValid = true;
                                            }
                                            else if (validationField.Value.valueFieldName == nameof(InputDate) && InputTypeSelected.Tag.ToString() == "1007")
                                            {
                                                // datum v domovskej maštali nerelevantný
                                                bValid = true;
                                            }
                                            else 
                                            {
                                                // príprava na kontrolu hodnoty datuv pre vybrané hlásenie
                                                if (validationField.Value.valueFieldName == nameof(InputDate) &&
                                                    new string[] { "91", "92", "115", "116" }.Contains(InputTypeSelected.Tag.ToString()) &&
                                                    value != null)
                                                {
                                                    // For type tags 91, 92, 115 and 116, a date that
                                                    // parses and lies between six months ago and now is
                                                    // replaced by the current time before validation.
                                                    // Dates outside that window, or text that does not
                                                    // parse, are passed on unchanged. Example: on 10
                                                    // June, 1 March is replaced by now, while 1 November
                                                    // of the previous year is kept.
                                                    DateTime parsedDate;
                                                    if (DateTime.TryParse(value.ToString(), out parsedDate))
                                                    {
                                                        if (parsedDate >= DateTime.Now.AddMonths(-6)
                                                            && parsedDate <= DateTime.Now)
                                                        {
                                                            value = DateTime.Now;
                                                        }
                                                    }
                                                }
                                                // reportValidationTypes, which starts as null, and
                                                // errorList are passed by ref and shared across all
                                                // fields. This lets each validator add errors and
                                                // see state left by earlier ones, so the order of
                                                // the table matters.
                                                bValid = validationClass.validate(value, ref reportValidationTypes, validationField.Value.possibleValues, ref errorList);
                                            }

                                            // nastavenie výstupnynýh parametrov validácie do formulára
                                            if (!string.IsNullOrEmpty(validationField.Value.foregroundFieldName))
                                            {
                                                // získam metadata pre pole farba
                                                PropertyInfo foregroundProperty = GetType().GetProperty(validationField.Value.foregroundFieldName);
                                                if (foregroundProperty != null)
                                                {
                                                    if (bValid)
                                                    {
                                                        // Colour is written only when the entry names a
                                                        // foreground property that exists. Otherwise the
                                                        // field affects only the overall result.
                                                        foregroundProperty.SetValue(this, "#000000"); // nastavím hodnotu v poli default farba
                                                    }
                                                    else
                                                    {
                                                        // chybná hodnota, ak to predpis validačnej triedy umožňuje, nastavím default hodnotu do formulára
                                                        if (validationField.Value.bSetValueInError)
                                                        {
                                                            // The validator's default value is written back into
                                                            // the form only for entries whose bSetValueInError
                                                            // flag is set.
                                                            object defaultValue = validationClass.getDefaultValue();
                                                            valueProperty.SetValue(this, defaultValue);
                                                        }
                                                        foregroundProperty.SetValue(this, "#CC0000"); // hodnota nesprávna, nastavím farbu chyby
                                                    }
                                                }
                                            }
                                            // Once false, bResult stays false, but the loop
                                            // carries on so every visible field is coloured and
                                            // every error is collected.
                                            if (!bValid && bResult == true)
                                                bResult = false;
                                        }
                                        catch { }
                                    }
                                }
                            }

                        }
                    }
                    // The message appears only when requested, and showMessageFromError shows
                    // nothing if no errors were collected.
                    if (bShowMessage)
                        showMessageFromError(errorList);
                    return bResult;
                    
                }

                #endregion
            }
            catch (Exception ex)
            {
                LogMessage.Instance.SaveLogMessage("Error", "CreateKyCRHZViewModel.validateInputs ", ex.Message.ToString());
            }
            // Reached after a logged exception, or when validationFields is null and no imported
            // rows exist.
            return false;
        }

        /// <summary>
        /// Zobrazí výslednú hlášku pre neplatné hodnoty
        /// </summary>
        /// <param name="errorList">Zoznam chyb validácie</param>
        public void showMessageFromError(List<string> errorList)
        {
            try
            {
                if (errorList != null && errorList.Count > 0)
                {
                    // Only a non-empty error list produces a message, and it is always shown with
                    // the Error styling.
                    setMessage(EMessageTypes.Error, errorList);
                }
            }
            catch (Exception ex)
            {
                LogMessage.Instance.SaveLogMessage("Error", "CreateKyCRHZViewModel.showMessageFromError ", ex.Message.ToString());
            }
        }

        /// <summary>
        /// Nastaví hlášku pre používateľa pri nesprávnych vstupoch
        /// </summary>
        /// <param name="messageType">Typ správy</param>
        /// <param name="messageTexts">List správ, ktoré sa oddelia \n</param>
        private void setMessage(EMessageTypes messageType, List<string> messageTexts)
        {
            try
            {
                switch (messageType)
                {
                    case EMessageTypes.Warning:
                        MessageBackround = "#f2faac";
                        break;
                    case EMessageTypes.Error:
                        MessageBackround = "#fac9c5";
                        break;
                    default:
                        MessageBackround = "#c2ddff";
                        break;
                }
                // Messages are joined by newlines. An empty list produces an empty but visible
                // message box.
                MessageText = string.Join("\n", messageTexts);
                MessageTextVisible = Visibility.Visible;

                // zablokujem pracu s formulárom
                ContentEnabled = false;
            }
            catch (Exception ex)
            {
                LogMessage.Instance.SaveLogMessage("Error", "CreateKyCRHZViewModel.setMessage ", ex.Message.ToString());
            }
        }

        #endregion


        #region Register Goats from Excel file
        private struct BloodStruct
        {
            public string raceCode;
            public string raceName;
            public double blood;
            public int priority;
        }

        /// <summary>
        /// Copies the Excel template bundled with the app to a location the user picks. Cancelling
        /// the picker does nothing.
        /// </summary>
        private async void downloadTemplate()
        {
            try
            {
                DownloadTemplateEnabled = false;
                var savedFile = await Windows.Storage.StorageFile.GetFileFromApplicationUriAsync(new Uri("ms-appx:///Assets/Templates/ImportGoats.xlsx"));

                var savefilePicker = new FileSavePicker();
                // In a WinUI desktop app a picker must be tied to the main window handle before it
                // is shown; without this the picker call fails.
                var hd = WinRT.Interop.WindowNative.GetWindowHandle(App.m_window);
                WinRT.Interop.InitializeWithWindow.Initialize(savefilePicker, hd);

                savefilePicker.SuggestedStartLocation = PickerLocationId.DocumentsLibrary;
                savefilePicker.SuggestedFileName = "ImportKY";
                savefilePicker.FileTypeChoices.Add("Excel file", new List<string>() { ".xlsx" });
                var saveFile = await savefilePicker.PickSaveFileAsync();
                if (saveFile != null)
                {
                    using (var savedFileStream = await savedFile.OpenStreamForReadAsync())
                    using (var targetFileStream = await saveFile.OpenStreamForWriteAsync())
                    {
                        // Truncates the target first, so overwriting a larger existing file leaves
                        // no leftover bytes after the template.
                        targetFileStream.SetLength(0);
                        await savedFileStream.CopyToAsync(targetFileStream);
                        DownloadTemplateEnabled = true;
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage.Instance.SaveLogMessage("Error", $"CreateKyCRHZViewModel.downloadTemplate: {ex.ToString()}", ex.Message);
            }
            finally
            {
                // The button is re-enabled on every path, including cancel and a logged exception.
                DownloadTemplateEnabled = true;
            }
        }

        /// <summary>
        /// Reads a user-chosen .xlsx or .xls file into a DataTable and lets ValidateImport turn it
        /// into GoatAnimal rows. Only an error-free import replaces the grid contents.
        /// </summary>
        private async void uploadTemplate()
        {
            try
            {
                UploadTemplateEnabled = false;
                var openFilePicker = new FileOpenPicker();
                var hd = WinRT.Interop.WindowNative.GetWindowHandle(App.m_window);
                WinRT.Interop.InitializeWithWindow.Initialize(openFilePicker, hd);

                openFilePicker.FileTypeFilter.Add(".xlsx");
                openFilePicker.FileTypeFilter.Add(".xls");
                openFilePicker.CommitButtonText = "Vyber súbor";


                Windows.Storage.StorageFile file = await openFilePicker.PickSingleFileAsync();
                if (file != null)
                {
                    // daj udaje z vybraneho suboru do dataTable
                    DataTable dataTable = Utils.ExcelToDataTable(file);

                    // The default dialog text is the row count; a validation error replaces it.
                    string message = $"Počet riadkov: {dataTable.Rows.Count}";

                    // validuj data
                    ObservableCollection<GoatAnimal> listData = new ObservableCollection<GoatAnimal>();

                    // ValidateImport fills listData through the ref parameter and returns error
                    // text. An empty or null result means the import is accepted.
                    string fileValidationError = ValidateImport(dataTable, ref listData);
                    if (!string.IsNullOrEmpty(fileValidationError))
                    {
                        message = fileValidationError;
                    }

                    await ModalView.MessageDialogAsync(frameworkElement, "Súbor importu nahraný", message);

                    // nacitaj udaje do gridu
                    if (string.IsNullOrEmpty(fileValidationError))
                    {
                        // Replaces the whole collection and shows both the submit and save
                        // buttons, so imported rows can be sent or stored.
                        GoatRegister = listData;
                        BtnSubmitVisibility = BtnSaveVisibility = Visibility.Visible;
                    }
                    UploadTemplateEnabled = true;
                }
            }
            catch (Exception ex)
            {
                LogMessage.Instance.SaveLogMessage("Error", $"CreateKyCRHZViewModel.uploadTemplate: {ex.ToString()}", ex.Message);
            }
            finally
            {
                UploadTemplateEnabled = true;
            }
        }
        #endregion


        #region Validations

        /// <summary>
        /// The toolkit source generator exposes this as GoBackActionCommand, named after the method
        /// plus "Command"; the other RelayCommand methods follow the same naming.
        /// </summary>
        [RelayCommand]
        private void GoBackAction() { GoBack(); }

        /// <summary>
        /// Zavretie message boxu
        /// </summary>
        [RelayCommand]
        private void CloseMessageAction() { CloseMessage(); }

        /// <summary>
        /// Vyčisti vstupné polia
        /// </summary>
        [RelayCommand]
        private void ClearContentAction() { clearContent(true); }

        #region INPUT FARM

        [RelayCommand]
        private void InputFarmAction()
        {
            findFarm();
        }

        #endregion

        #endregion

        [RelayCommand]
        private void DownloadTemplateAction() { downloadTemplate(); }

        [RelayCommand]
        private void UploadTemplateAction() { uploadTemplate(); }

        /// <summary>
        /// Not a relay command; it passes the sender and event arguments unchanged to
        /// GridDoubleTapped, and the forwarders below work the same way.
        /// </summary>
        private void GridDoubleTappedAction(object sender, DoubleTappedRoutedEventArgs e) { GridDoubleTapped(sender, e); }

        private void InputKeyHandlerAction(object sender, KeyRoutedEventArgs e) { InputKeyHandler(sender, e); }

        #region InputholderGoat
        private void InputAutoSuggestBoxChangedAction(AutoSuggestBox sender, AutoSuggestBoxTextChangedEventArgs e) { InputAutoSuggestBoxChanged(sender, e); }

        private void InputRaceChangedAction(AutoSuggestBox sender, AutoSuggestBoxTextChangedEventArgs e) { InputRaceChanged(sender, e); }

        private void InputRaceKeyDownAction(object sender, KeyRoutedEventArgs e) { InputRaceKeyDown(sender, e); }
        #endregion

        private void InputCalendarKeyDownAction(object sender, KeyRoutedEventArgs e) { InputCalendarKeyDown(sender, e); }

        private void LostFocusAction(object sender, RoutedEventArgs e) { LostFocusmethod(sender, e); }

        private void GotFocusAction(object sender, RoutedEventArgs e) { GotFocusmethod(sender, e); }

        /// <summary>
        /// Exposed as IsDatePickerOpenmCommand; it only sets IsDatePickerOpen to true.
        /// </summary>
        [RelayCommand]
        private void IsDatePickerOpenm() { IsDatePickerOpen = true; }
    }
}
