/*
 * Sends sheep movement and change reports to the registry API and handles the form's commands,
 * validation and template import and export. A send splits the grid into reports and uploads each
 * report's XML after asking for a grid-card code. Each accepted report gets its registry id and a
 * sync, and is queued for printing. validateInputs finds the properties for each validation entry
 * by reflection. It colours each checked field and collects the error texts for the shared message
 * banner. The upload picks an Excel file, validates it per the report mode, and then fills the
 * grid or the animal keys. The command methods and event handlers forward to members of the same
 * partial class.
 */
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Input;
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using System.Collections.ObjectModel;
using winreg.Model.Sheeps;
using System.Linq;
using System.Data;
using winreg.Helpers;
using System.Reflection;
using winreg.Model.Interface;
using winreg.Helpers.DAO;
using winreg.Model;
using winreg.Reports.Sheeps.DokladOPremiestneni;
using winreg.Reports.Sheeps;
using winreg.Services;
using Microsoft.UI.Xaml.Media;
using XAct;
using Windows.Storage;
using Windows.Storage.Pickers;
using WinRT.Interop;

namespace winreg.ViewModel
{
    internal partial class CreateOvCRHZViewModel : ObservableObject
    {
        /// <summary>
        /// Handles a report whose upload failed in mode 3. It does no database work here: when the
        /// report has rows, it rebuilds SheepRegister as a new collection holding the same animals,
        /// so that anything bound to the old collection instance gets a fresh one.
        /// </summary>
        private void deleteFailedSubmitFromDB(CEHZSheepReport item)
        {
            try
            {
                // Each level is checked in turn because a report built from an empty grid can lack
                // RIADKY or RIADOK, and an empty row list needs no refresh.
                if (item != null && item.RIADKY != null && item.RIADKY.RIADOK != null && item.RIADKY.RIADOK.Count > 0)
                { 
                    List<SheepAnimal> refreshList= SheepRegister.ToList();
                    SheepRegister = new ObservableCollection<SheepAnimal>(refreshList);
                }
            }
            catch (Exception e)
            {
                LogMessage.Instance.SaveLogMessage("Error", "CreateOvCRHZViewModel.removeSubmitedFromGrid: " + e.ToString(), e.Message);
            }
        }

        /// <summary>
        /// Saves every animal in the list and returns the ones the DAO reports as saved, in input
        /// order. A null or empty list gives an empty result. If an exception is thrown partway,
        /// the animals saved before it are still returned.
        /// </summary>
        private List<SheepAnimal> saveGridToDb(List<SheepAnimal> registerWitmoveCode)
        {
            List<SheepAnimal> saved = new List<SheepAnimal>();
            try
            {
                if (registerWitmoveCode != null && registerWitmoveCode.Count > 0)
                {
                    // Iterates over a copy, so changes to the caller's list during the loop cannot
                    // break the enumeration.
                    List<SheepAnimal> recList = registerWitmoveCode.ToList();
                    foreach (SheepAnimal item in recList)
                    {
                        // The DAO takes the animal by ref and may replace it, so the returned
                        // instance is the one added to the result.
                        SheepAnimal reciteam = item;
                        if (SheepAnimalsDAO.saveSheepAnimalRegister(ref reciteam, false))
                        {
                            saved.Add(reciteam);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LogMessage.Instance.SaveLogMessage("Error", "CreateOvCRHZViewModel.saveGridToDb: " + e.ToString(), e.Message);
            }
            return saved;
        }

        /// <summary>
        /// An async void entry point: callers cannot await it, and any failure ends only in the
        /// log. Reports are sent one after another, so only one grid-code dialog is open at a time.
        /// </summary>
        private async void sendSheepRports(List<SheepAnimal> sheepRegisterDetails)
        {
            try
            {
                List<SheepAnimal> animals = sheepRegisterDetails;
                // The flag passed to the report builder is true only in mode 5 with input type tag
                // 103, 104, 105 or 1007. For example, mode 5 with tag 104 gives true, and mode 3
                // with tag 104 gives false.
                List<CEHZSheepReport> crhzReportList = CEHZSheepReport.toCEHZSheepReportList(animals, (InputData.CrhzType.Value == 5 && new string[] { "103", "104", "105", "1007" }.Contains(((FrameworkElement)InputTypeSelected).Tag.ToString())? true : false));
                if (crhzReportList != null && crhzReportList.Count>0)
                {
                    foreach(CEHZSheepReport report in crhzReportList)
                    {
                        // The second argument is true only when a single report was built, so only
                        // a single send offers to print at once. With several reports, each
                        // success shows a plain message instead.
                        if(await sendSheepReport(report, (crhzReportList.Count <= 1)))
                        {
                            // A successful report is handed to removeSubmitedFromGrid.
                            this.removeSubmitedFromGrid(report);
                        }                        
                        else if(InputData.CrhzType.HasValue)
                        {
                            // Only mode 3 does anything more for a failed report. Failed reports
                            // in other modes stay as they are.
                            if (InputData.CrhzType.Value == 3)
                            {
                                deleteFailedSubmitFromDB(report);
                            }
                        }
                    }
                }
                else
                {
                    return;
                }
            }
            catch (Exception e)
            {
                LogMessage.Instance.SaveLogMessage("Error", "CreateOvCRHZViewModel.sendSheepRports: " + e.ToString(), e.Message);
            }
        }

        /// <summary>
        /// Uploads one report and returns true only when the API accepted it and gave it an id. The
        /// content is disabled while the request runs. Every failure path re-enables the content
        /// before it returns false, whether no grid info is available, the user gives no code, or
        /// the response is refused.
        /// </summary>
        private async Task<bool> sendSheepReport(CEHZSheepReport crhzReport, bool directreport)
        {
            try
            {
                ContentEnabled = false;
                // The root element is "ov-z" for type "Z" reports and "ov-p" for all others. The
                // standard XML Schema namespace declarations are then removed from the serialized
                // text before it is formatted and uploaded.
                string xmlTest = $"{""}{Utils.Serialize(crhzReport, (crhzReport.crhzreporttype == "Z" ? "ov-z" : "ov-p"))}";
                xmlTest = xmlTest.Replace(@"xmlns:xsi=""http://www.w3.org/2001/XMLSchema-instance"" xmlns:xsd=""http://www.w3.org/2001/XMLSchema""", "");

                ApiHelper apiHelper = new ApiHelper();

                // Without grid info nothing is sent, and the method falls through to the final
                // return false.
                Helpers.ApiModel.FarmerGrid gridInfo = ApiHelper.GetFarmerGrid();
                if (gridInfo != null)
                {
                    // The prompt names the grid-card position to read. It names the first row's
                    // event for "Z" reports and the word for a move otherwise, so a "Z" report
                    // needs at least one row here.
                    string result = await ModalView.InputTextDialogAsync(frameworkElement, $"Zadajte kód {gridInfo.position} na grid karte, pre udalosť {(crhzReport.crhzreporttype == "Z" ? crhzReport.RIADKY.RIADOK[0].UDALOST : "presun")}");
                    // An empty or cancelled code ends the send without calling the API.
                    if (!String.IsNullOrEmpty(result))
                    {
                        // The file name sent with the XML is the report's KOD plus ".xml", and the
                        // user's grid code goes with it.
                        Helpers.ApiModel.CRHZUploadResponse restResponse = apiHelper.ApiReportUpload(Utils.FormatXml(xmlTest), crhzReport.KOD + ".xml", result);

                        if (restResponse == null)
                        {
                            await ModalView.MessageDialogAsync(frameworkElement, "Chyba:", $"Odoslanie sa nepodarilo.", "OK");
                        }
                        else
                        {
                            // The three failures are checked in order: no response, a wrong grid
                            // code, then a response with no data, whose messages are joined with
                            // spaces into the dialog.
                            if (!restResponse.correctGrid)
                            {
                                await ModalView.MessageDialogAsync(frameworkElement, "Chyba:", $"Nesprávna hodnota grid karty.", "OK");
                            }
                            else if (restResponse.data == null)
                            {
                                await ModalView.MessageDialogAsync(frameworkElement, "Chyba:", $"{String.Join(' ', restResponse.messages)}", "OK");
                            }
                            else
                            {
                                string hlaseniaId = restResponse.data.id.ToString();

                                // The registry id is stored against the report before the
                                // follow-up work, so the later sync can look it up by that id.
                                SheepAnimalsDAO.updateCrhzReportId(crhzReport, hlaseniaId);

                                // When the report's target registration number is one of the farms
                                // kept in the local database, the unconfirmed-report task is
                                // updated as well.
                                if (!String.IsNullOrEmpty(crhzReport.HLAVICKA.CIELREGCISLO))
                                {
                                    List<FarmaSettings> farmSettings = FarmDAO.getAllFarms();
                                    if(farmSettings !=null && farmSettings.Count>0)
                                    {
                                        List<string> farmCodes=farmSettings.Select(f => f.farmCode).Distinct().ToList();
                                        if(farmCodes.Contains(crhzReport.HLAVICKA.CIELREGCISLO))
                                        {
                                            UnconfirmedReportDAO.updateUnconfirmedTask();
                                        }
                                    }
                                }
                                SyncHelper.SyncOVHlaseniaPodlaHlasenieId(hlaseniaId);
                                // The content is enabled again here, before the result dialogs,
                                // because the success path returns true without reaching the later
                                // resets.
                                ContentEnabled = true;

                                // The key is the count before the add, so each key is the report's
                                // index in printReports. For the first report the key is 0, the
                                // count then becomes 1, and the combo item's tag is "report0".
                                printReports.Add(new Dictionary<int, CEHZSheepReport>(){
                                    {printReports.Count, crhzReport}
                                });
                                PrintItems.Add(new ComboBoxItem
                                {
                                    Content = $"Hlásenie udalosť {crhzReport.RIADKY.RIADOK[0].UDALOST}",
                                    Tag = $"report{(printReports.Count - 1).ToString()}"
                                }
                                );

                                // The print prompt appears only for a direct single-report send,
                                // and a print failure shows its own dialog without changing the
                                // result. Other sends show the API messages, the row count and
                                // today's date.
                                if (directreport)
                                {
                                    if (await ModalView.PromptAnoNieDialogAsync(frameworkElement, "Oznam:", $"{String.Join(' ', restResponse.messages)}. Počet vložených záznamov {crhzReport.RIADKY.RIADOK.Count}, dňa {DateTime.Now.ToString("dd.MM.yyyy")}. Vytlačiť report ?"))
                                    {
                                        try
                                        {
                                            printReport(crhzReport);
                                        }
                                        catch (Exception)
                                        {
                                            await ModalView.MessageDialogAsync(frameworkElement, "Chyba:", "Tlač sa nepodarila.", "OK");
                                        }
                                    }
                                }
                                else
                                {
                                    await ModalView.MessageDialogAsync(frameworkElement, "Oznam:", $"{String.Join(' ', restResponse.messages)}. Počet vložených záznamov {crhzReport.RIADKY.RIADOK.Count}, dňa {DateTime.Now.ToString("dd.MM.yyyy")}", "OK");
                                }
                                return true;
                            }
                        }
                    }
                    ContentEnabled = true;                    
                    return false;
                }
            }
            catch (Exception e)
            {
                LogMessage.Instance.SaveLogMessage("Error", "CreateOvCRHZViewModel.sendSheepReport: " + e.ToString(), e.Message);
            }
            ContentEnabled = true;
            return false;
        }

        /// <summary>
        /// Opens the printable form for an accepted report in actFrame. Reports with a target
        /// registration number open the movement document built from
        /// DokladOpremiestneniReportModel. All others open the change report built from SheepAnimal
        /// rows. Nothing happens for a null report or one with no rows.
        /// </summary>
        private void printReport(CEHZSheepReport crhzReport)
        {
            if (crhzReport != null && crhzReport.RIADKY.RIADOK.Count > 0)
            {
                // This starting value is replaced in both branches, so it never reaches Navigate.
                string navigationPage = "winreg.Reports.FarmAnimals.ContainerFarmAnimals"; // hlasenie
                if (!string.IsNullOrEmpty(crhzReport.HLAVICKA.CIELREGCISLO))
                {
                    List<DokladOpremiestneniReportModel> sheepRegisterForReport = DokladOpremiestneniReportModel.toReport(crhzReport);
                    navigationPage = "winreg.Reports.Sheeps.DokladOPremiestneni.ContainerDokladOPremiestneni";
                    // The page type is looked up by its full name, and the report rows are passed
                    // as the navigation parameter.
                    actFrame.Navigate(Type.GetType(navigationPage), sheepRegisterForReport);
                }
                else
                {
                    List<SheepAnimal> sheepRegisterForReport = SheepAnimal.toReport(crhzReport);
                    navigationPage = "winreg.Reports.Sheeps.HlasenieZmien.ContainerHlasenieZmien";
                    actFrame.Navigate(Type.GetType(navigationPage), sheepRegisterForReport);
                }
            }
        }

        /// <summary>
        /// Returns true when the form may be sent. When the Excel import panel is visible and the
        /// grid has rows, the field checks are skipped altogether. Otherwise each visible field in
        /// validationFields is checked, and the result is false if any check fails or throws. When
        /// validationFields is null, the method falls to the final return false.
        /// </summary>
        private bool validateInputs(bool bShowMessage)
        {
            try
            {
                if (ImportExcelVisibility == Visibility.Visible && SheepRegister.Count > 0)
                {
                    return true;
                }
                else if (validationFields != null)
                {
                    bool retValidate = true;

                    List<Model.Enum.ECRHZReportValidationTypes> postValidationRules = null;
                    List<string> errorList = new List<string>();

                    // A failure does not stop the loop: every visible field is still checked,
                    // coloured and adds its errors, so the banner can list them all at once.
                    foreach (KeyValuePair<string, ValidationStruc> valitem in validationFields)
                    {
                        if (!string.IsNullOrEmpty(valitem.Value.visibilityFieldName))
                        {
                            // Only fields whose visibility property, found by name, is currently
                            // Visible are checked. Hidden fields and names with no matching
                            // property are skipped.
                            PropertyInfo pi = this.GetType().GetProperty(valitem.Value.visibilityFieldName);
                            if (pi != null && (Visibility)pi.GetValue(this, null) == Visibility.Visible)
                            {
                                // The validator type is created from its name and must implement
                                // ICRHZValidation. A failed cast or constructor lands in the inner
                                // catch and counts as a failed field.
                                Type validationClassType = Type.GetType(valitem.Value.validationClassName);
                                if (validationClassType != null)
                                {
                                    try
                                    {
                                        ICRHZValidation validationClass = (ICRHZValidation)Activator.CreateInstance(validationClassType);

                                        var sValue = null as object;
                                        PropertyInfo pivalue = this.GetType().GetProperty(valitem.Value.valueFieldName);
                                        if (pivalue != null)
                                        {
                                            sValue = pivalue.GetValue(this, null);
                                        }
                                        bool bValidate = false;

                                        // An empty value for the export-farm field counts as
                                        // valid. sValue must be non-null here, or the inner catch
                                        // marks the field as failed.
                                        if (valitem.Value.visibilityFieldName == "InputsExportFarmVisibility" && string.IsNullOrEmpty(sValue.ToString()))
                                        {
                                            bValidate = true;
                                        }
                                        else if (valitem.Value.valueFieldName == "InputDate" && ((FrameworkElement)InputTypeSelected).Tag.ToString() == "1007")
                                        {
                                            bValidate = true;
                                        }
                                        else
                                            {
                                            // For input types 91, 92, 115 and 116, a date from the
                                            // last six months up to now is replaced by the current
                                            // time before it is checked. A date four months back
                                            // is checked as now, while a date seven months back or
                                            // in the future is checked as it is.
                                            if (valitem.Value.valueFieldName == "InputDate" && new string[] { "91", "92", "115", "116" }.Contains(((FrameworkElement)InputTypeSelected).Tag.ToString()) && sValue != null)
                                            {
                                                DateTime dateValue = new DateTime();
                                                if (DateTime.TryParse(sValue.ToString(), out dateValue))
                                                {
                                                    if (dateValue >= DateTime.Now.AddMonths(-6) && dateValue <= DateTime.Now)
                                                    {
                                                        sValue = DateTime.Now;
                                                    }
                                                }
                                            }

                                            // postValidationRules and errorList are shared across
                                            // all fields by ref, so each validator adds to the
                                            // same lists.
                                            bValidate = validationClass.validate(sValue, ref postValidationRules, valitem.Value.possibleValues, ref errorList);
                                        }

                                        // Fields that have a foreground property are coloured
                                        // black when valid and red when not. A failing field
                                        // marked bSetValueInError also has its value reset to the
                                        // validator's default before it turns red.
                                        if (!string.IsNullOrEmpty(valitem.Value.foregroundFieldName))
                                        {
                                            PropertyInfo picolor = this.GetType().GetProperty(valitem.Value.foregroundFieldName);
                                            if (picolor != null)
                                            {

                                                if (bValidate)
                                                {
                                                    picolor.SetValue(this, "#000000");
                                                }
                                                else
                                                {
                                                    if (valitem.Value.bSetValueInError)
                                                    {
                                                        object defaultValue = validationClass.getDefaultValue();
                                                        pivalue.SetValue(this, defaultValue);
                                                    }
                                                    picolor.SetValue(this, "#CC0000");
                                                }
                                            }
                                        }

                                        if (!bValidate && retValidate)
                                        {
                                            retValidate = false;
                                        }
                                    }
                                    catch
                                    {
                                        retValidate = false;
                                    }
                                }
                            }
                        }
                    }
                    // Errors are shown only on request, so a silent check can still return the
                    // result without opening the banner.
                    if (bShowMessage)
                    {
                        showMessageFromError(errorList);
                    }
                    return retValidate;
                }
            }
            catch (Exception e)
            {
                LogMessage.Instance.SaveLogMessage("Error", $"CreateOvCRHZViewModel.validateInputs ", e.Message.ToString());
            }
            return false;
        }

        /// <summary>
        /// Opens the error banner only when there is at least one error text. Null or empty lists
        /// leave the current banner as it is.
        /// </summary>
        public void showMessageFromError(List<string> errorList)
        {
            try
            {
                if (errorList != null && errorList.Count > 0)
                {
                    this.setMessage(EMessageTypes.Error, errorList);
                }
            }
            catch (Exception e)
            {
                LogMessage.Instance.SaveLogMessage("Error", $"CreateOvCRHZViewModel.showMessageFromError ", e.Message.ToString());
            }
        }

        /// <summary>
        /// Shows the banner with a background colour chosen by message type. Warning and Error have
        /// their own colours, and every other type uses the default one. The texts are joined one
        /// per line. Showing the banner also disables the form content, which stays disabled until
        /// something enables it again.
        /// </summary>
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
                MessageText = string.Join("\n", messageTexts);
                MessageTextVisible = Visibility.Visible;
                this.ContentEnabled = false;
            }
            catch (Exception e)
            {
                LogMessage.Instance.SaveLogMessage("Error", $"CreateOvCRHZViewModel.setMessage ", e.Message.ToString());
            }
        }

        /// <summary>
        /// Lets the user save a copy of a bundled Excel template. Mode 0 gets the import template,
        /// and any other mode, including no mode at all, gets the export template. The button stays
        /// disabled while this runs, and the finally block re-enables it on every path, including a
        /// cancelled picker.
        /// </summary>
        private async void downloadTemplate()
        {
            try
            {
                StorageFile templateFile = await StorageFile.GetFileFromApplicationUriAsync(new Uri((InputData.CrhzType == 0 ?  "ms-appx:///Assets/Templates/ImportSheeps.xlsx" : "ms-appx:///Assets/Templates/ExportSheeps.xlsx")));
                DownloadTemplateEnabled = false;
                if (templateFile != null)
                {
                    var savePicker = new FileSavePicker();
                    // In a WinUI desktop app the picker must be tied to the main window's handle
                    // before it is shown.
                    var hWnd = WindowNative.GetWindowHandle(App.m_window);
                    InitializeWithWindow.Initialize(savePicker, hWnd);
                    savePicker.SuggestedStartLocation = PickerLocationId.DocumentsLibrary;
                    savePicker.SuggestedFileName = "ImportOV";
                    savePicker.FileTypeChoices.Add("Excel file", new List<string>() { ".xlsx" });
                    StorageFile file = await savePicker.PickSaveFileAsync();
                    if (file != null)
                    {
                        using (var sourceStream = await templateFile.OpenStreamForReadAsync())
                        {
                            using (var targetStream = await file.OpenStreamForWriteAsync())
                            {
                                // The target is truncated first, so overwriting a longer existing
                                // file leaves none of its old bytes at the end.
                                targetStream.SetLength(0);
                                await sourceStream.CopyToAsync(targetStream);
                                DownloadTemplateEnabled = true;
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LogMessage.Instance.SaveLogMessage("Error", $"CreateOvCRHZViewModel.downloadTemplate: {e.ToString()}", e.Message);
            }
            finally
            {
                DownloadTemplateEnabled = true;
            }
        }

        /// <summary>
        /// The upload's check of the chosen file: in mode 0 the import template the download hands
        /// out (passing rows go to gridData), otherwise the export template (animal keys).
        /// </summary>
        private string ValidateUpload(DataTable dt, ref List<string> animalIds, ref ObservableCollection<SheepAnimal> gridData) =>
            InputData.CrhzType == 0 ? ValidateImport(dt, ref gridData) : ValidateExport(dt, ref animalIds);

        /// <summary>
        /// Lets the user pick an .xlsx or .xls file, reads it into a DataTable and validates it
        /// through ValidateUpload. A dialog then shows either the row count or the validation
        /// error. The upload button is disabled while this runs and re-enabled in the finally
        /// block.
        /// </summary>
        private async void uploadTemplate()
        {
            try
            {
                UploadTemplateEnabled = false;
                var openPicker = new FileOpenPicker();
                var hWnd = WindowNative.GetWindowHandle(App.m_window);

                InitializeWithWindow.Initialize(openPicker, hWnd);

                openPicker.FileTypeFilter.Add(".xlsx");
                openPicker.FileTypeFilter.Add(".xls");
                openPicker.CommitButtonText = "Vyber súbor";

                StorageFile file = await openPicker.PickSingleFileAsync();

                if (file != null)
                {
                    DataTable dt = Utils.ExcelToDataTable(file);
                    // The row count is shown only when the validation returns no error text;
                    // otherwise the error replaces it.
                    string message = $"Počet riadkov: {dt.Rows.Count}";
                    // Filled by the export-mode check with the animal keys found in the file.
                    // Import mode leaves it empty.
                    List<string> SpeciaKeys = new List<string>();
                    ObservableCollection<SheepAnimal> importRows = new ObservableCollection<SheepAnimal>();
                    string errorMessageFromValidate = ValidateUpload(dt, ref SpeciaKeys, ref importRows);
                    if (!String.IsNullOrEmpty(errorMessageFromValidate))
                    {
                        message = errorMessageFromValidate;
                    }

                    await ModalView.MessageDialogAsync(this.frameworkElement, "Súbor importu nahraný", message);
                    // The imported rows replace the grid, as the goat form's import does, only
                    // when the file has no errors.
                    if (InputData.CrhzType == 0 && string.IsNullOrEmpty(errorMessageFromValidate))
                    {
                        // The grid is replaced by the new collection, so the rows that were shown
                        // before are dropped, not merged.
                        SheepRegister = importRows;
                        this.BtnSubmitVisibility = BtnSaveVisibility = Visibility.Visible;
                    }
                    // This step depends only on whether keys were found, not on the error text.
                    // When keys exist they become the input's animal ids, the submit and save
                    // buttons are shown, and fillConstants runs.
                    if (SpeciaKeys != null && SpeciaKeys.Count > 0)
                    {
                        InputData.AnimalIds = SpeciaKeys;
                        this.BtnSubmitVisibility = BtnSaveVisibility = Visibility.Visible;
                        fillConstants();
                    }
                }
                // A cancelled picker reaches this line directly. The finally block also re-enables
                // the button after an exception.
                UploadTemplateEnabled = true;
            }
            catch (Exception e)
            {
                LogMessage.Instance.SaveLogMessage("Error", $"CreateOvCRHZViewModel.uploadTemplate: {e.ToString()}", e.Message);
            }
            finally
            {
                UploadTemplateEnabled = true;
            }
        }

        /// <summary>
        /// The toolkit strips the "On" prefix, so this command is generated as GoBackCommand.
        /// </summary>
        [RelayCommand]
        private void OnGoBack()
        {
            this.GoBack();
        }

        /// <summary>
        /// Generated as CloseMessageCommand, which closes the message banner that setMessage
        /// opened.
        /// </summary>
        [RelayCommand]
        private void OnCloseMessage()
        {
            this.CloseMessage();
        }

        /// <summary>
        /// Passes true to clearContent for the command bound to the form's clear action.
        /// </summary>
        [RelayCommand]
        private void ClearContent()
        {
            this.clearContent(true);
        }

        [RelayCommand]
        private void FindFarm()
        {
            this.findFarm();
        }

        /// <summary>
        /// The generated command keeps this spelling, DonwloadTemplateCommand. It starts the async
        /// void download without awaiting it.
        /// </summary>
        [RelayCommand]
        private void DonwloadTemplate()
        {
            downloadTemplate();
        }

        /// <summary>
        /// Starts the async void upload without awaiting it, so the command returns at once.
        /// </summary>
        [RelayCommand]
        private void UploadTemplate()
        {
            uploadTemplate();
        }

        /// <summary>
        /// The event handlers below only forward their arguments to handlers of the same name
        /// without the "On" prefix.
        /// </summary>
        private void OnGridDoubleTapped(object sender, DoubleTappedRoutedEventArgs e)
        {
            this.GridDoubleTapped(sender, e);
        }

        private void OnInputKeyHandler(object sender, KeyRoutedEventArgs e)
        {
            this.InputKeyHandler(sender, e);
        }

        private void OnInputAutoSuggestBoxChanged(AutoSuggestBox sender, AutoSuggestBoxTextChangedEventArgs e)
        {
            this.InputAutoSuggestBoxChanged(sender, e);
        }

        private void OnInputRaceChanged(AutoSuggestBox sender, AutoSuggestBoxTextChangedEventArgs e)
        {
            this.InputRaceChanged(sender, e);
        }

        private void OnInputRaceKeyDown(object sender, KeyRoutedEventArgs e)
        {
            this.InputRaceKeyDown(sender, e);
        }

        private void OnInputCalendarKeyDown(object sender, KeyRoutedEventArgs e)
        {
            this.InputCalendarKeyDown(sender, e);
        }

        private void OnLostFocusmethod(object sender, RoutedEventArgs e)
        {
            this.LostFocusmethod(sender, e);
        }

        private void OnGotFocusmethod(object sender, RoutedEventArgs e)
        {
            this.GotFocusmethod(sender, e);
        }


        /// <summary>
        /// Opens the date picker by setting its bound open flag.
        /// </summary>
        [RelayCommand]
        private void OpenDatepicker()
        {
            this.IsDatePickerOpen = true;
        }
    }
}
