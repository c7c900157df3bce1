// Code of another version of the goat report form's view model, kept out of the build (see README): the
// template download and Excel upload of a CEB-insert form (CreateExcelAdapter, CebInsertData, excelSaveDialog,
// saveCebRowToExcel, StaticData, setMessageText), which this program does not have. The build uses the copies
// in CreateKyCRHZViewModel.SendPrintAndCommands.cs (ImportGoats.xlsx, Utils.ExcelToDataTable, ValidateImport).
namespace winreg.ViewModel
{
    internal partial class CreateKyCRHZViewModel
    {
        /// <summary>
        /// Builds one placeholder CebInsertData row from InputFarm, asks excelSaveDialog for a
        /// path, and writes the row there with saveCebRowToExcel. Every outcome is reported through
        /// setMessageText. Being async void, it cannot be awaited by a caller, so the catch below
        /// is where its exceptions are handled.
        /// </summary>
        private async void downloadTemplate()
        {
            try
            {
                if (string.IsNullOrWhiteSpace(InputFarm))
                {
                    setMessageText("Chýba osobitné číslo", "#FFf83400");
                    return;
                }

                CreateExcelAdapter adapter = new CreateExcelAdapter();
                // UchovavatelID takes InputFarm's integer value, or null when InputFarm does not
                // parse as one; for example "012345" gives 12345. OsobneCislo is resolved from the
                // same text by the adapter.
                Model.CebInsertData insert = new()
                {
                    OsobneCislo = adapter.resolveSelfOsNumberFromFarmCode(InputFarm),
                    UchovavatelID = int.TryParse(InputFarm, out int farmId) ? (int?)farmId : null,
                    Pohlavie = "Samica",
                    Kod = "__________________",
                    CisloMatky = "__________________",
                    Datum = DateTime.Now.SetKindUtc(),
                    Ov = "NE",
                    DatPorovUtc = DateTime.Now.SetKindUtc(),
                    Plemeno = "P1",
                    PohlavieMatky = "samica",
                    Cislo = 1,
                    Imported = 0
                };

                // The lambda returns true when validateNotNullForCeb rejects the row. A null path
                // ends the method without any message.
                string filePath = excelSaveDialog(insert, () => !validateNotNullForCeb(insert));
                if (filePath == null) return;

                if (!await saveCebRowToExcel(filePath, insert))
                    setMessageText("Nepodarilo sa vytvoriť šablónu", "#FFf83400");
                else
                    setMessageText("Šablóna bola vytvorená", "#FF198754");


            }
            catch (Exception ex)
            {
                setMessageText("Nepodarilo sa vytvoriť šablónu.", "#FFf83400");
                LogMessage.Instance.SaveLogMessage("Error", "CreateCebInsertViewModel.createExcelTemplateAsync: " + ex.ToString(), ex.Message);
                return;
            }
        }
        /// <summary>
        /// Picks an .xlsx file and reads its rows with getInsertListFromExcel. Each row gets its
        /// defaults, is validated, becomes a GoatAnimal in _goatRegister and is checked for print
        /// reports. Afterwards, InputFarm is set from the first register entry.
        /// </summary>
        private async void uploadTemplate()
        {
            try
            {
                if (string.IsNullOrWhiteSpace(InputFarm))
                {
                    setMessageText("Chýba Uchovávateľ", "#FFf83400");
                    return;
                }

                FileOpenPicker openPicker = new FileOpenPicker();
                openPicker.ViewMode = PickerViewMode.Thumbnail;
                openPicker.SuggestedStartLocation = PickerLocationId.DocumentsLibrary;
                openPicker.FileTypeFilter.Add(".xlsx");
                // A WinUI desktop app must give the picker its owner window handle before
                // PickSingleFileAsync is called.
                var hWnd = WinRT.Interop.WindowNative.GetWindowHandle(App.m_window);
                WinRT.Interop.InitializeWithWindow.Initialize(openPicker, hWnd);

                var file = await openPicker.PickSingleFileAsync();
                if (file == null) return;

                CreateExcelAdapter adapter = new CreateExcelAdapter();
                List<Model.CebInsertData> list = adapter.getInsertListFromExcel(file.Path, true);
                if (list.Count == 0)
                {
                    setMessageText("Hárok neobsahuje údaje o pridaných zvieratách.", "#FFf83400");
                    return;
                }

                // Rows are handled in file order, and the loop stops at the first row that fails
                // validateRowDefaults. Rows before it stay in _goatRegister. Defaults are awaited
                // before validation, so the check sees the filled row.
                foreach (Model.CebInsertData row in list)
                {
                    await setRowDefaultValuesLogic(row);
                    if (!validateRowDefaults(row))
                    {
                        setMessageText("Duplicitný názov plemena.", "#FFf83400");
                        return;
                    }
                    row.ReportRace();
                    _goatRegister.Add(new GoatAnimal(row));
                    row.checkPrintReportCEB(StaticData.MonthCodes, printReports);
                }

                setMessageText(_goatRegister.Count == 0 ? "Všetky zvieratá sú už zapísané" : "Údaje zo šablóny pridané na zoznam",
                               _goatRegister.Count == 0 ? "#FFf83400" : "#FF198754");

                // The d6 format writes an integer with at least six digits; for example, 1234
                // becomes "001234".
                InputFarm = string.Format("{0:d6}", _goatRegister[0].AnimalFarm);
            }
            catch (Exception ex)
            {
                // Any exception thrown while picking, reading or converting ends the import with
                // this message. Both the exception text and its message are logged.
                setMessageText("Import údajov zo Šablóny zlyhal.", "#FFf83400");
                LogMessage.Instance.SaveLogMessage("Error", "CreateCebInsertViewModel.uploadTemplate: " + ex.ToString(), ex.Message);
                return;
            }
        }
    }
}
