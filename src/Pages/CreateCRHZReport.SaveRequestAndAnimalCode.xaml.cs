/*
 * Saves CRHZ report rows to the local MySQL database and checks an animal code typed into the form
 * against rules read from `dtActions`. Leaving the animal code box runs `txtAnimalCode_LostFocus`,
 * which normalizes the code and then runs `animalCode_changed`. If a modal is already open, that
 * run is deferred through `ModalView.OnModalClosed` handlers until the modal closes. `saveRequest`
 * inserts or updates one `crhzreport` row per item, writes the father code into `otec`, and
 * refreshes `createdGrid` with the saved items. The methods share the page fields `animalIdlist`,
 * `prevAnimalCode`, `recordForUpdate` and `createdGrid`.
 */
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Input;
using Microsoft.UI.Xaml.Navigation;
using MySql.Data.MySqlClient;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using winreg.Helpers;
using winreg.Helpers.ApiModel;
using winreg.Helpers.DAO;
using winreg.Model;
using winreg.Services;
using static winreg.Helpers.DAO.FarmAnimalDAO;

namespace winreg.Pages
{
    public sealed partial class CreateCRHZReport : Page
    {
        /// <summary>
        /// Walks focus upward one step per call, recursing with `curLoop + 1`, until the focused
        /// element is the `CalendarDatePicker` named `dtpReportDate`. It also stops when nothing
        /// has focus or after 35 steps. `curLoop` counts how many steps have been taken, so callers
        /// should start it at 0.
        /// </summary>
        private void moveFocusToStart(int curLoop)
        {
            try
            {
                // Limits the directional search to this window's content, so `TryMoveFocus` never
                // picks a target outside the page's XAML root.
                FindNextElementOptions findNextElementOptions = new FindNextElementOptions
                {
                    SearchRoot = gvMain.XamlRoot.Content
                };
                // Uses `XamlRoot`-scoped lookup because WinUI needs it to find the focused element
                // in desktop windows. A non-DependencyObject result becomes null and ends the
                // walk.
                DependencyObject control = FocusManager.GetFocusedElement(gvMain.XamlRoot) as DependencyObject;
                // The 35-step cap bounds the recursion depth, so a layout where Up never reaches
                // the date picker still terminates.
                if (curLoop < 35 && control != null)
                {
                    // When focus already sits on a date picker, no Up move is made in this call.
                    // That keeps the picker focused so the name check below can run.
                    if (control.GetType() != typeof(CalendarDatePicker))
                    {
                        FocusManager.TryMoveFocus(FocusNavigationDirection.Up, findNextElementOptions);
                    }
                    // Re-reads focus after the move, because `TryMoveFocus` may fail or land on a
                    // different element than expected.
                    control = FocusManager.GetFocusedElement(gvMain.XamlRoot) as DependencyObject;
                    // Any non-date-picker target, or lost focus, means the walk continues with the
                    // next step.
                    if (control == null || control.GetType() != typeof(CalendarDatePicker))
                    {
                        moveFocusToStart(curLoop + 1);
                    }
                    else
                    {
                        // Only the report date picker ends the walk. Other date pickers on the
                        // page do not count as the start.
                        if ((control as CalendarDatePicker).Name != "dtpReportDate")
                        {
                            moveFocusToStart(curLoop + 1);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Focus errors are only logged, so a failed walk leaves focus where it was instead
                // of breaking the page.
                LogMessage.Instance.SaveLogMessage("Error", "CreateCRHZReport.moveFocusToStart: " + ex.ToString(), ex.Message);
            }
        }
        /// <summary>
        /// Empties the per-animal input fields between entries. With `bAll` true, it also resets
        /// the report type, giving a full form reset.
        /// </summary>
        private void clearInputs(bool bAll)
        {
            try
            {
                txtBlood4.Text =
                    txtBlood3.Text =
                    txtBlood2.Text =
                    txtBlood1.Text =
                    txtMotherCode.Text =
                    txtFarmId.Text =
                    txtAnimalCode.Text =
                    lblFarmName.Text =
                    txtOtec.Text =
                    lblOtecName.Text =
					txtDonorka.Text = "";
                // -1 removes the colour selection entirely rather than picking the first colour.
                lstColor.SelectedIndex = -1;
                txtBrokerFarm.Text =
                    txtMotherCode.Text =
                    lstRace1.Text =
                    lstRace2.Text =
                    lstRace3.Text =
                    lstRace4.Text =
                    lstStateId.Text = "";
                lstSucklerCow.IsChecked =
                    lstDairyCow.IsChecked = false;
                // The report type survives a partial clear, so the user can enter several animals
                // for the same report type in a row.
                if (bAll)
                {
                    lstReportType.SelectedIndex = 0;
                }
            }
            catch (Exception ex)
            {
                LogMessage.Instance.SaveLogMessage("Error", "CreateCRHZReport.clearInputs: " + ex.ToString(), ex.Message);
            }
        }
        /// <summary>
        /// Writes each item of `data` to `crhzreport`, inserting it when no matching row exists and
        /// updating otherwise. It then stores the father code and updates page state. As `async
        /// void` it cannot be awaited, so callers continue before dialogs close. Every exception is
        /// caught and logged here instead of reaching the caller.
        /// </summary>
        private async void saveRequest(List<CRHZReport> data, string crhzReportId, bool showMessage, bool bDisableNavigation)
        {
            try
            {
                DbHelper dbHelper = new DbHelper();
                // Each item is handled on its own: an existence check, then an insert or an
                // update, then the father record.
                for (int i = 0; i < data.Count; i++)
                {
                    // Counts rows for this farm with species code 1 and the same full registration
                    // number. A non-empty `@udalost` matches rows with the same `UDALOST`, or any
                    // row when it is '01' or '02'. An empty `@udalost` matches only rows whose
                    // `UDALOST` is null. A zero count leads to an insert.
                    string recordExist = dbHelper.ExecuteScalar("SELECT count(id) \r\n" +
                                                                  "from crhzreport \r\n" +
                                                                  "where farmId = @farmId and speciesCode = 1 and \r\n" +
                                                                        "(\r\n" +
                                                                        "\t(length(@udalost) > 0 and (UDALOST = @udalost or @udalost = '01' or @udalost = '02')) \r\n" +
                                                                        "\tor \r\n" +
                                                                        "\t(length(@udalost) = 0 and UDALOST is null)\r\n" +
                                                                        ")\r\n" +
                                                                        "and REG_CISLO = @REG_CISLO",
CommandType.Text, new MySqlParameter[] {
                    new MySqlParameter("@farmId", animalIdlist.FarmId),
                    new MySqlParameter("@udalost", data[i].UDALOST),
                    new MySqlParameter("@REG_CISLO", data[i].REGCISLO.Length < 14 ? data[i].Stat + data[i].REGCISLO : data[i].REGCISLO)
                                                                        }).ToString();
                    // The count is logged so a save that took the update path instead of the
                    // insert path can be traced.
                    LogMessage.Instance.SaveLogMessage("Info", "CreateCRHZReport.saveRequest recordExist=" + recordExist, null);
                    // `ExecuteScalar` output is compared as text, so only the exact string "0"
                    // selects the insert path.
                    if (recordExist == "0")
                    {
                        // Column order and value order match one to one. Adding a column needs
                        // both lists and a parameter changed together.
                        string sqlQuery = "insert into crhzreport (\r\n" +
                                        "        farmId,\r\n" +
                                        "        crhzreportid,\r\n" +
                                        "        speciesCode,\r\n" +
                                        "        speciesShortName,\r\n" +
                                        "        REG_CISLO,\r\n" +
                                        "        UDALOST,\r\n" +
                                        "        DATUM,\r\n" +
                                        "        REG_CISLO_MATKA,\r\n" +
                                        "        PLEMENO_1,\r\n" +
                                        "        KRV_1,\r\n" +
                                        "        PLEMENO_2,\r\n" +
                                        "        KRV_2,\r\n" +
                                        "        PLEMENO_3,\r\n" +
                                        "        KRV_3,\r\n" +
                                        "        PLEMENO_4,\r\n" +
                                        "        KRV_4,\r\n" +
                                        "        SRST,\r\n" +
                                        "        SUCKLER_COW,\r\n" +
                                        "        DAIRY_COW,\r\n" +
                                        "        DATUMUHYNU,\r\n" +
                                        "        TransferFarm,\r\n" +
                                        "        TransferState,\r\n" +
                                        "        DatumOdsunu,\r\n" +
                                        "        Typ,\r\n " +
                                        "        ExportFarm," +
                                        "        DATUMNAROD,\r\n" +
                                        "        Donorka,\r\n" +
                                        "        BrookerFarm\r\n" +
                                        "    ) \r\n" +
                                        "    values (\r\n" +
                                        "        @farmId,\r\n" +
                                        "        @crhzreportid,\r\n" +
                                        "        @speciesCode,\r\n" +
                                        "        @speciesShortName,\r\n" +
                                        "        @REG_CISLO,\r\n" +
                                        "        @UDALOST,\r\n" +
                                        "        @DATUM,\r\n" +
                                        "        @REG_CISLO_MATKA,\r\n" +
                                        "        @PLEMENO_1,\r\n" +
                                        "        @KRV_1,\r\n" +
                                        "        @PLEMENO_2,\r\n" +
                                        "        @KRV_2,\r\n" +
                                        "        @PLEMENO_3,\r\n" +
                                        "        @KRV_3,\r\n" +
                                        "        @PLEMENO_4,\r\n" +
                                        "        @KRV_4,\r\n" +
                                        "        @SRST,\r\n" +
                                        "        @SUCKLER_COW,\r\n" +
                                        "        @DAIRY_COW,\r\n" +
                                        "        @DATUMUHYNU,\r\n" +
                                        "        @TransferFarm,\r\n" +
                                        "        @TransferState,\r\n" +
                                        "        @DatumOdsunu,\r\n" +
                                        "        @Typ,\r\n" +
                                        "        @ExportFarm,\r\n" +
                                        "        @DATUMNAROD,\r\n" +
                                        "        @Donorka,\r\n" +
                                        "        @BrookerFarm\r\n" +
                                        "    )";
                        // Registration numbers shorter than 14 characters get the `Stat` prefix.
                        // For example, a 12-character `REGCISLO` with a two-character `Stat` is
                        // stored as 14 characters. A missing `crhzReportId`, `DatumOdsunu` or
                        // `ExportFarm` is stored as SQL NULL through `DBNull.Value`. The cow flags
                        // become booleans, true only for "1".
                        long result = dbHelper.ExecuteNonQueryInsert(sqlQuery, CommandType.Text, new MySqlParameter[] {
                    new MySqlParameter("@Id", data[i].Id),
                    new MySqlParameter("@farmId", animalIdlist.FarmId),
                    new MySqlParameter("@crhzreportid", !string.IsNullOrEmpty(crhzReportId) ? crhzReportId : DBNull.Value),
                    new MySqlParameter("@speciesCode", animalIdlist.SpeciesCode),
                    new MySqlParameter("@speciesShortName", animalIdlist.SpeciesShortName),
                    new MySqlParameter("@REG_CISLO", data[i].REGCISLO.Length < 14 ? data[i].Stat + data[i].REGCISLO : data[i].REGCISLO),
                    new MySqlParameter("@UDALOST", data[i].UDALOST),
                    new MySqlParameter("@DATUM", winreg.Helpers.Utils.parseDateToFormat(data[i].DATUM, "dd.MM.yyyy")),
                    new MySqlParameter("@REG_CISLO_MATKA", data[i].REGCISLOMATKA.Length < 14 ? data[i].STATMATKA + data[i].REGCISLOMATKA : data[i].REGCISLOMATKA),
                    new MySqlParameter("@PLEMENO_1", data[i].PLEMENO1),
                    new MySqlParameter("@KRV_1", data[i].KRV1),
                    new MySqlParameter("@PLEMENO_2", data[i].PLEMENO2),
                    new MySqlParameter("@KRV_2", data[i].KRV2),
                    new MySqlParameter("@PLEMENO_3", data[i].PLEMENO3),
                    new MySqlParameter("@KRV_3", data[i].KRV3),
                    new MySqlParameter("@PLEMENO_4", data[i].PLEMENO4),
                    new MySqlParameter("@KRV_4", data[i].KRV4),
                    new MySqlParameter("@SRST", data[i].SRST),
                    new MySqlParameter("@SUCKLER_COW", data[i].SUCKLERCOW=="1"?true:false),
                    new MySqlParameter("@DAIRY_COW", data[i].DAIRYCOW=="1"?true:false),
                    new MySqlParameter("@DATUMUHYNU", data[i].DATUMUHYNU),
                    new MySqlParameter("@TransferFarm", data[i].TransferFarm),
                    new MySqlParameter("@TransferState", data[i].TransferState),
                    new MySqlParameter("@DatumOdsunu", string.IsNullOrEmpty(data[i].DatumOdsunu) ? DBNull.Value : winreg.Helpers.Utils.parseDateToFormat(data[i].DatumOdsunu, "dd.MM.yyyy")),
                    new MySqlParameter("@ExportFarm", !string.IsNullOrEmpty(data[i].ExportFarm) ? data[i].ExportFarm.ToString() : DBNull.Value),
                    new MySqlParameter("@Typ", data[i].Typ),
                    new MySqlParameter("@DATUMNAROD", data[i].DATUMNAROD),
                    new MySqlParameter("@Donorka", data[i].Donorka),
                    new MySqlParameter("@BrookerFarm", data[i].BrookerFarm)
                });
                        // A result of -1 or lower is treated as a failed insert, and the grid is
                        // then left unchanged.
                        if (result > -1)
                        {
                            // The grid holds a plain `List<CRHZReport>`. Any other source type, or
                            // no source at all, falls back to an empty list.
                            List<CRHZReport> _data = createdGrid.ItemsSource as List<CRHZReport>;
                            if (_data == null)
                            {
                                _data = new List<CRHZReport>();
                            }
                            // This loop runs over the whole `data` list rather than only item `i`.
                            // Each pass rebuilds the grid entry of every item in the batch.
                            foreach (CRHZReport r in data)
                            {
                                // Removes an existing entry stored under either the raw number or
                                // the `Stat`-prefixed number, so the item is not listed twice.
                                // When `Find` returns null, `Remove` does nothing.
                                _data.Remove(_data.Find(f => f.REGCISLO == r.REGCISLO));
                                _data.Remove(_data.Find(f => f.REGCISLO == r.Stat + r.REGCISLO));
                                // Builds the grid copy with full 14-character animal and mother
                                // numbers. It uses `crhzReportId` when one was given, and keeps
                                // the item's own `CrhzReportId` otherwise.
                                CRHZReport tempItem = new CRHZReport(
                                    r.List,
                                    r.CisloRiadku,
                                    r.Stat,
                                    r.REGCISLO.Length == 14 ? r.REGCISLO : r.Stat + r.REGCISLO,
                                    r.UDALOST,
                                    r.DATUM,
                                    r.STATMATKA,
                                    r.REGCISLOMATKA.Length == 14 ? r.REGCISLOMATKA : r.STATMATKA + r.REGCISLOMATKA,
                                    r.PLEMENO1,
                                    r.KRV1,
                                    r.PLEMENO2,
                                    r.KRV2,
                                    r.PLEMENO3,
                                    r.KRV3,
                                    r.PLEMENO4,
                                    r.KRV4,
                                    r.SRST,
                                    r.SUCKLERCOW,
                                    r.DAIRYCOW,
                                    r.Cislo,
                                    r.DATUMUHYNU,
                                    r.TransferFarm,
                                    r.TransferState,
                                    r.speciesCode,
                                    r.DatumOdsunu,
                                    r.pohlavie,
                                    r.Typ,
                                    r.Id,
                                    r.FarmId,
                                    r.SpeciesShortName,
                                    r.Otec,
                                    r.ExportFarm,
                                    !string.IsNullOrEmpty(crhzReportId) ? crhzReportId : r.CrhzReportId,
                                    r.DATUMNAROD,
                                    r.Stav,
                                    r.Donorka);
                                _data.Add(tempItem);
                            }
                            // Clearing `ItemsSource` before setting it again forces the grid to
                            // redraw, because a plain `List` raises no change notifications.
                            createdGrid.ItemsSource = null;
                            createdGrid.ItemsSource = _data;
                        }
                    }
                    else
                    {
                        // Without an `Id`, only the report id is set. This touches every species-1
                        // row with this registration number, with no farm filter.
                        string sqlQuery = "UPDATE crhzreport set crhzreportid = @crhzreportid where REG_CISLO = @REG_CISLO and speciesCode = 1";
                        // With an `Id`, the query is replaced by a full update of all stored
                        // fields on that single row.
                        if (!string.IsNullOrEmpty(data[i].Id))
                        {
                            sqlQuery = "UPDATE crhzreport set crhzreportid = @crhzreportid\r\n" +
                                                                    ", speciesCode = @speciesCode\r\n" +
                                                                    ", speciesShortName = @speciesShortName\r\n" +
                                                                    ", UDALOST = @UDALOST\r\n" +
                                                                    ", DATUM = @DATUM\r\n" +
                                                                    ", REG_CISLO_MATKA = @REG_CISLO_MATKA\r\n" +
                                                                    ", PLEMENO_1 = @PLEMENO_1\r\n" +
                                                                    ", KRV_1 = @KRV_1\r\n" +
                                                                    ", PLEMENO_2 = @PLEMENO_2\r\n" +
                                                                    ", KRV_2 = @KRV_2\r\n" +
                                                                    ", PLEMENO_3 = @PLEMENO_3\r\n" +
                                                                    ", KRV_3 = @KRV_3\r\n" +
                                                                    ", PLEMENO_4 = @PLEMENO_4\r\n" +
                                                                    ", KRV_4 = @KRV_4\r\n" +
                                                                    ", SRST = @SRST\r\n" +
                                                                    ", SUCKLER_COW = @SUCKLER_COW\r\n" +
                                                                    ", DAIRY_COW = @DAIRY_COW\r\n" +
                                                                    ", DATUMUHYNU = @DATUMUHYNU\r\n" +
                                                                    ", TransferFarm = @TransferFarm\r\n" +
                                                                    ", TransferState = @TransferState\r\n" +
                                                                    ", DatumOdsunu = @DatumOdsunu\r\n" +
                                                                    ", Typ = @Typ\r\n" +
                                                                    ", ExportFarm = @ExportFarm\r\n" +
                                                                    ", DATUMNAROD = @DATUMNAROD\r\n" +
                                                                    ", Donorka = @Donorka\r\n" +
                                                                    ", BrookerFarm = @BrookerFarm\r\n" +
                                                                    " where Id = @id";
                        }
                        // Uses the same parameter values as the insert, so both paths store a row
                        // in the same form.
                        dbHelper.ExecuteNonQuery(sqlQuery, CommandType.Text, new MySqlParameter[] {
                    new MySqlParameter("@Id", data[i].Id),
                    new MySqlParameter("@farmId", animalIdlist.FarmId),
                    new MySqlParameter("@crhzreportid", !string.IsNullOrEmpty(crhzReportId) ? crhzReportId : DBNull.Value),
                    new MySqlParameter("@speciesCode", animalIdlist.SpeciesCode),
                    new MySqlParameter("@speciesShortName", animalIdlist.SpeciesShortName),
                    new MySqlParameter("@REG_CISLO", data[i].REGCISLO.Length < 14 ? data[i].Stat + data[i].REGCISLO : data[i].REGCISLO),
                    new MySqlParameter("@UDALOST", data[i].UDALOST),
                    new MySqlParameter("@DATUM", winreg.Helpers.Utils.parseDateToFormat(data[i].DATUM, "dd.MM.yyyy")),
                    new MySqlParameter("@REG_CISLO_MATKA", data[i].REGCISLOMATKA.Length < 14 ? data[i].STATMATKA + data[i].REGCISLOMATKA : data[i].REGCISLOMATKA),
                    new MySqlParameter("@PLEMENO_1", data[i].PLEMENO1),
                    new MySqlParameter("@KRV_1", data[i].KRV1),
                    new MySqlParameter("@PLEMENO_2", data[i].PLEMENO2),
                    new MySqlParameter("@KRV_2", data[i].KRV2),
                    new MySqlParameter("@PLEMENO_3", data[i].PLEMENO3),
                    new MySqlParameter("@KRV_3", data[i].KRV3),
                    new MySqlParameter("@PLEMENO_4", data[i].PLEMENO4),
                    new MySqlParameter("@KRV_4", data[i].KRV4),
                    new MySqlParameter("@SRST", data[i].SRST),
                    new MySqlParameter("@SUCKLER_COW", data[i].SUCKLERCOW=="1"?true:false),
                    new MySqlParameter("@DAIRY_COW", data[i].DAIRYCOW=="1"?true:false),
                    new MySqlParameter("@DATUMUHYNU", data[i].DATUMUHYNU),
                    new MySqlParameter("@TransferFarm", data[i].TransferFarm),
                    new MySqlParameter("@TransferState", data[i].TransferState),
                    new MySqlParameter("@DatumOdsunu", string.IsNullOrEmpty(data[i].DatumOdsunu) ? DBNull.Value : winreg.Helpers.Utils.parseDateToFormat(data[i].DatumOdsunu, "dd.MM.yyyy")),
                    new MySqlParameter("@ExportFarm", !string.IsNullOrEmpty(data[i].ExportFarm) ? data[i].ExportFarm.ToString() : DBNull.Value),
                    new MySqlParameter("@Typ", data[i].Typ),
                    new MySqlParameter("@DATUMNAROD", data[i].DATUMNAROD),
                    new MySqlParameter("@Donorka", data[i].Donorka),
                    new MySqlParameter("@BrookerFarm", data[i].BrookerFarm)
        }).ToString();
                        // The confirmation dialog is shown only on this update path and once per
                        // updated item. It is awaited before the next item is saved.
                        if (showMessage)
                            await ModalView.MessageDialogAsync(lblAnimalCode, "Oznam:", "Záznam úspešne uložený v lokálnej databáze", "OK");
                    }
                    // The father code is stored separately in `otec`, keyed by the animal's full
                    // registration number. Items without `Otec` leave that table alone.
                    if (!string.IsNullOrEmpty(data[i].Otec))
                    {
                        try
                        {
                            // Uses a count to choose between insert and update. This keeps one
                            // `otec` row per animal code when saves come through here.
                            string exists = dbHelper.ExecuteScalar("SELECT count(animalCode) from otec where animalCode = @REG_CISLO", CommandType.Text, new MySqlParameter[] {
                    new MySqlParameter("@REG_CISLO", data[i].REGCISLO.Length < 14 ? data[i].Stat + data[i].REGCISLO : data[i].REGCISLO)
                        }).ToString();
                            // As above, only the string "0" leads to an insert.
                            if (exists == "0")
                            {
                                string sqlQuery = "insert into otec (\r\n" +
                                                "        animalCode,\r\n" +
                                                "        otec\r\n" +
                                                "    ) \r\n" +
                                                "    values (\r\n" +
                                                "        @REG_CISLO,\r\n" +
                                                "        @Otec\r\n" +
                                                "    )";
                                List<MySqlParameter> sqlParams = new List<MySqlParameter>{
                    new MySqlParameter("@REG_CISLO", data[i].REGCISLO.Length < 14 ? data[i].Stat + data[i].REGCISLO : data[i].REGCISLO),
                    new MySqlParameter("@Otec", data[i].Otec) };

                                dbHelper.ExecuteNonQueryInsert(sqlQuery, CommandType.Text, sqlParams.ToArray());
                            }
                            else
                            {
                                // Updates the father of an animal that already has an `otec` row.
                                string sqlQuery = "UPDATE otec set otec = @Otec where animalCode = @REG_CISLO";
                                dbHelper.ExecuteNonQuery(sqlQuery, CommandType.Text, new MySqlParameter[] {
                    new MySqlParameter("@REG_CISLO", data[i].REGCISLO.Length < 14 ? data[i].Stat + data[i].REGCISLO : data[i].REGCISLO),
                    new MySqlParameter("@Otec", data[i].Otec)
        }).ToString();
                            }
                        }
                        catch
                        {
                        }
                    }
                }
                // Runs after all items are saved: either a type-1 report or editing an existing
                // record moves the page to type 2, or keeps it at 6. `fillConstants` then
                // refreshes the page for the new type.
                if (animalIdlist.CrhzType == 1 || recordForUpdate != null)
                {
                    // Type 6 is kept as it is. Any other value becomes 2.
                    animalIdlist.CrhzType = animalIdlist.CrhzType == 6 ? 6 : 2;
                    fillConstants();
                }
                // A disabled cache makes the next navigation to this page create a new instance
                // instead of reusing this one and its entered data.
                if (bDisableNavigation)
                {
                    this.NavigationCacheMode = NavigationCacheMode.Disabled;
                }
                // The returned report id is logged even when it is empty, which shows saves that
                // had no id.
                LogMessage.Instance.logbw_JsutWrite("Info", "CreateCRHZReport.saveRequest, Id returned from CRHZ: " + crhzReportId, "");
            }
            catch (Exception ex)
            {
                // Errors are written with level "Info" through the same writer as the success line
                // above.
                LogMessage.Instance.logbw_JsutWrite("Info", "CreateCRHZReport.saveRequest: " + ex.ToString(), ex.Message);
            }

        }
        /// <summary>
        /// Validates the animal code against the action row of the selected report type. It may
        /// show a dialog, clear the code box or change which input grids are visible. No exception
        /// handling here, so errors go to the `async void` caller's context.
        /// </summary>
        private async void animalCode_changed()
        {
            string searchError = "";
            // Normalizes the typed text into a full animal id. An empty result means the text
            // could not be turned into an id, and then no check runs.
            string animalCode = winreg.Helpers.Utils.FullFillAnimalId(txtAnimalCode.Text, ref searchError);
            if (!string.IsNullOrEmpty(animalCode))
            {
                // `prevAnimalCode` stops the same code from being checked twice, for example when
                // focus leaves the box again without an edit. Clearing it forces a recheck.
                if (prevAnimalCode != animalCode)
                {
                    prevAnimalCode = animalCode;
                    // The selected report type's `Tag` is the operation code used to find its
                    // rules in `dtActions`.
                    string operationCode = ((lstReportType.SelectedItem as ComboBoxItem).Tag).ToString();
                    // The filter is a `DataTable.Select` expression. It quotes the code as a
                    // string literal and compares it with the `operationCode` column.
                    DataRow[] foundRows = dtActions.Select(string.Format("operationCode = '{0}'", operationCode));
                    if (foundRows != null && foundRows.Count() != 0 && !string.IsNullOrEmpty(animalCode))
                    {
                        // Column index 2 of the action row picks this branch. The code queries the
                        // API and uses the first animal returned.
                        if (foundRows[0].ItemArray[2].ToString() == "PB")
                        {
                            OtherAnimal otherAnimal = new OtherAnimal();
                            ApiHelper apiHelper = new ApiHelper();
                            // The API is queried with the raw box text, not the normalized
                            // `animalCode`.
                            otherAnimal = apiHelper.GetOtherAnimals(txtAnimalCode.Text);
                            if (otherAnimal.animals != null && otherAnimal.animals != null && otherAnimal.animals.Count > 0)
                            {
                                List<winreg.Helpers.ApiModel.HairColourData> ret = ColorDAO.getColorByName(otherAnimal.animals[0].color);
                                // When the API knows the animal, the manual input grid is hidden
                                // and the farm code and name are filled in from the first returned
                                // animal.
                                gvInputs.Visibility = Visibility.Collapsed;
                                txtFarmId.Text = otherAnimal.animals[0].farmCode;
                                lblFarmName.Text = otherAnimal.animals[0].farmName;
                            }
                            else
                            {
                                // When the API returns no animal, both the animal and mother input
                                // grids are shown so the data can be typed in.
                                gvInputsMatka.Visibility = gvInputs.Visibility = Visibility.Visible;
                            }
                        }
                        // Column 3 equal to "P", with column 8 not "1", requires a new code. It
                        // must be unknown both on the current farm and in saved CRHZ reports.
                        if (foundRows[0].ItemArray[3].ToString() == "P")
                        {
                            if (foundRows[0].ItemArray[8].ToString() != "1")
                            {
                                OtherAnimalAnimal animal = FarmAnimalDAO.getFarmAnimalByFarmAndId(AppDataDAO.Instance.farmCode, animalCode);
                                // Returning here is the only way the check passes. The code exists
                                // neither on the farm nor in any report.
                                if (animal == null)
                                {
                                    List<CRHZReport> reps = winreg.Helpers.DAO.CRHZReportDAO.getCRHZReportByAnimal(animalCode);
                                    if (reps == null || reps.Count == 0)
                                        return;
                                }
                                // Reached when the animal is on the farm or has at least one saved
                                // report. The code is then rejected and cleared.
                                await ModalView.MessageDialogAsync(lblAnimalCode, "Chyba:", "Zadané ušné číslo už existuje.", "OK");
                                txtAnimalCode.Text = "";
                            }
                        }
                        // Column 9 equal to "1" requires an animal that is found by id. Its report
                        // date must also be no more than 7 days old.
                        if (foundRows[0].ItemArray[9].ToString() == "1")
                        {
                            OtherAnimalAnimal animal = FarmAnimalDAO.getFarmAnimalById(animalCode);
                            if (animal != null)
                            {
                                // Reads `dtpReportDate.Date.Value`, so this check expects the
                                // report date picker to hold a value.
                                DateTime reportDate = dtpReportDate.Date.Value.Date;
                                DateTime currentDt = DateTime.Now;
                                // Compares dates only. For example, if today's date is D, a report
                                // dated D minus 7 passes and one dated D minus 8 is rejected, and
                                // the picker is then reset to today.
                                currentDt = currentDt.AddDays(-7);
                                if (reportDate < currentDt.Date)
                                {
                                    await ModalView.MessageDialogAsync(lblAnimalCode, "Chyba:", "Hlásenie nemôže byť staršie ako 7 dní.", "OK");
                                    dtpReportDate.Date = DateTime.Now;
                                    return;
                                }
                                else
                                {
                                    // Returning here skips the "not on the farm" message below.
                                    // That message is shown only when the animal is missing.
                                    return;
                                }
                            }
                            // Reached only when the animal was not found. The code is rejected and
                            // cleared.
                            await ModalView.MessageDialogAsync(lblAnimalCode, "Chyba:", "Zadané ušné číslo sa nenachádza na chove.", "OK");
                            txtAnimalCode.Text = "";
                        }
                        // Column 8 "1" together with column 9 "0" checks the farm's own herd for
                        // the animal and warns, without blocking, when it is missing or is a bull.
                        if (foundRows[0].ItemArray[8].ToString() == "1" && foundRows[0].ItemArray[9].ToString() == "0")
                        {
                            DbHelper dbHelper = new DbHelper();
                            var param = new List<MySqlParameter>();
                            param.Add(new MySqlParameter("@farmId", animalIdlist.FarmId));
                            param.Add(new MySqlParameter("@animalCode", animalCode));
                            // Filters by `animalIdlist.FarmId` and species code 1. `ExecuteReader`
                            // output is read as a flat string list in the order `bornDate`, `sex`.
                            string sqlQuery = "SELECT bornDate, sex from farmanimals where farmId = @farmId and speciesCode = 1 and animalCode = @animalCode";
                            List<string> retList = dbHelper.ExecuteReader(sqlQuery, CommandType.Text, param.ToArray()).ToList();
                            // A missing animal only produces a warning. The code stays in the box.
                            if (retList.Count == 0)
                            {
                                // The warning is skipped while another modal is open rather than
                                // queued.
                                if (!ModalView.bIsOpened)
                                    await ModalView.MessageDialogAsync(lblMotherCode, "Varovanie:", "Zadané ušné číslo sa nenachádza na chove.", "OK");
                            }
                            else
                            {
                                // Index 1 is the `sex` value of the first row. "samec" marks a
                                // male, which this report type warns about.
                                if (retList[1] == "samec")
                                {
                                    // With a modal open, `prevAnimalCode` is reset so the same
                                    // code is checked again once the modal closes. The handler is
                                    // removed before being added so it is never attached twice.
                                    if (ModalView.bIsOpened)
                                    {
                                        prevAnimalCode = "";
                                        ModalView.OnModalClosed -= ModalView_ModalClosedAnimal;
                                        ModalView.OnModalClosed += ModalView_ModalClosedAnimal;
                                    }
                                    else
                                    {
                                        // The deferred handler is detached before showing the
                                        // warning, so closing this dialog does not start another
                                        // check.
                                        ModalView.OnModalClosed -= ModalView_ModalClosedAnimal;
                                        await ModalView.MessageDialogAsync(lblMotherCode, "Varovanie:", "Zadané ušné číslo je býk.", "OK");
                                        txtAnimalCode.Text = "";
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Detaches itself before rerunning the check, so each deferral triggers exactly one rerun.
        /// </summary>
        private void ModalView_ModalClosedAnimal()
        {
            // Must come before the call, because `animalCode_changed` may subscribe this handler
            // again when another modal is open.
            ModalView.OnModalClosed -= ModalView_ModalClosedAnimal;
            animalCode_changed();
        }
        /// <summary>
        /// Runs the lost-focus logic again once the modal that blocked it has closed, then detaches
        /// itself.
        /// </summary>
        private void ModalClosed_LostFocusAnimal()
        {
            // Passes a null sender, which is fine because `txtAnimalCode_LostFocus` reads neither
            // its sender nor its event args.
            txtAnimalCode_LostFocus(null, new RoutedEventArgs());
            ModalView.OnModalClosed -= ModalClosed_LostFocusAnimal;
        }
        /// <summary>
        /// Focus-loss handler for the animal code box. It normalizes the code and either shows the
        /// normalization message or starts the validation in `animalCode_changed`. In both cases it
        /// waits for any open modal to close first.
        /// </summary>
        private async void txtAnimalCode_LostFocus(object sender, RoutedEventArgs e)
        {
            try
            {
                string searchError = "";
                // `searchError` is filled by `FullFillAnimalId` when the text could not be
                // completed cleanly.
                string animalCode = winreg.Helpers.Utils.FullFillAnimalId(txtAnimalCode.Text, ref searchError);
                // A non-empty message means the user must see it before any validation runs.
                if (!string.IsNullOrEmpty(searchError))
                {
                    // While a modal is open, the pending validation handler is swapped for the
                    // lost-focus one. That way the message is shown first once the modal closes.
                    if (ModalView.bIsOpened)
                    {
                        ModalView.OnModalClosed -= ModalView_ModalClosedAnimal;
                        ModalView.OnModalClosed += ModalClosed_LostFocusAnimal;
                    }
                    else
                    {
                        ModalView.OnModalClosed -= ModalClosed_LostFocusAnimal;
                        await ModalView.MessageDialogAsync(lblAnimalCode, "Info", searchError);
                        // After the message, the box shows whatever the normalization returned,
                        // which can be an empty string.
                        txtAnimalCode.Text = animalCode;
                    }
                }
                else
                {
                    // With no message but a modal open, validation is deferred to
                    // `ModalView_ModalClosedAnimal`. Removing it before adding keeps a single
                    // subscription.
                    if (ModalView.bIsOpened)
                    {
                        ModalView.OnModalClosed -= ModalView_ModalClosedAnimal;
                        ModalView.OnModalClosed += ModalView_ModalClosedAnimal;
                    }
                    else
                    {
                        // With no modal open, any deferred handler is detached, the normalized
                        // code is written back into the box, and validation runs at once.
                        ModalView.OnModalClosed -= ModalView_ModalClosedAnimal;
                        txtAnimalCode.Text = animalCode;
                        animalCode_changed();
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage.Instance.SaveLogMessage("Error", "CreateCRHZReport.txtAnimalCode_LostFocus: " + ex.ToString(), ex.Message);
            }
        }
        /// <summary>
        /// Handler for a closed modal: it checks the mother code currently in the box again,
        /// reading it from the text box at the time the modal closes.
        /// </summary>
        private void ModalView_ModalClosedMother()
        {
            validateInsertedMotherCode(txtMotherCode.Text);
        }
    }
}
