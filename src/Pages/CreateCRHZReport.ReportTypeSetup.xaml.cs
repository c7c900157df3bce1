/*
 * Sets up the report-creation page for the report kind in animalIdlist.CrhzType: it decides which
 * inputs, grids and buttons are visible, fills a grid with rows for the chosen animals, and loads
 * the report-type and hair-colour combo boxes. Kinds 4 and 7 show only a prepared pair grid or
 * revert grid, built by _ReportSource from CreateABReportAnimals. Kinds 5 and 1 build blank
 * editable rows per animal id, enriched from CRHZAnimalsDAO, while kinds 2 and 6 reload saved rows
 * from the crhzreport table for the farm. Every kind except 5 and 7 then queries messagecodes to
 * fill lstReportType and keeps that table in dtActions. Any exception is caught and logged, so a
 * failure leaves the page only partly configured.
 */
using System.Data;

using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Media;

using winreg.Helpers;
using winreg.Helpers.DAO;
using winreg.Model;

namespace winreg.Pages;

public sealed partial class CreateCRHZReport : Page {
    /// <summary>
    /// Configures the page from animalIdlist, a field that must already be set, because its
    /// CrhzType, AnimalIds, FarmId and SpeciesCode drive every branch. _typOdsunPrisun is used only
    /// by kinds 2 and 6, and only when it is non-empty; otherwise the direction code comes from the
    /// kind ("P" by default, "O" for kind 1).
    /// </summary>
    private void fillConstants (string _typOdsunPrisun) {
        try {
            // Reset first, because only kinds 0, 2 and 6 turn the edit info label back on further
            // down.
            this.lblEditInfo.Visibility = Visibility.Collapsed;
            dtpReportDate.Date = DateTime.Now;
            // Baseline submit visibility: shown only when online, the licence is valid, and the
            // kind is not 6. Kinds 2, 4, 6 and 7 override this choice further down.
            if (!AppDataDAO.Instance.offlineMode && !AppDataDAO.Instance.licenceExpired) {
                if (this.animalIdlist.CrhzType == 6) {
                    this.btnSubmit.Visibility = Visibility.Collapsed;
                } else {
                    this.btnSubmit.Visibility = Visibility.Visible;
                }
            } else {
                this.btnSubmit.Visibility = Visibility.Collapsed;
            }

            // Logs entry with no details, before any branch runs.
            LogMessage.Instance.SaveLogMessage ("Info", "CreateCRHZReport.fillConstants", null);

            // Direction code passed as @Typ to the messagecodes query. Kinds 0 and 1 set it
            // explicitly, kinds 2 and 6 may take the caller's value, and every other kind that
            // reaches the query keeps "P".
            string typOdsunPrisun = "P";
            // One helper instance serves both the crhzreport query and the messagecodes query.
            var dbhelper = new DbHelper();
            if (this.animalIdlist.CrhzType == 4) {
                // Kind 4 hides every input group and the created grid. Its handling does not end
                // this method: because 4 matches none of the later cases, it still reaches the
                // final else branch and loads lstReportType (with "P") and lstColor.
                this.gvInputsMatka.Visibility = this.gvInputsAnimal.Visibility = this.gvInputsColor.Visibility = this.gvInputs.Visibility = this.gvInputsOtec.Visibility = this.gvInputsFarm.Visibility = this.gvInputsBrokerFarm.Visibility = this.gvInputsState.Visibility = this.btnClear.Visibility = this.btnSave.Visibility = this.createdGrid.Visibility = this.gvInputsType.Visibility = this.dtpReportDate.Visibility = this.panelSucklerDairy.Visibility = Visibility.Collapsed;
                // zvetk tu iba zobrazuj grid DataGridABPair
                if (this.animalIdlist.CreateABReportAnimals == null || this.animalIdlist.CreateABReportAnimals.Count == 0) {
                    // With no animals for the pair grid there is nothing to submit, so the grid
                    // and submit button stay hidden.
                    this.DataGridABPair.Visibility = Visibility.Collapsed;
                    this.btnSubmit.Visibility = Visibility.Collapsed;
                    this.gvInputsType.Visibility = Visibility.Collapsed;
                } else {
                    // This sets submit visible whatever the online/licence check above decided.
                    this.btnSubmit.Visibility = this.DataGridABPair.Visibility = this.dtpReportDate.Visibility = Visibility.Visible;
                    // The date and report type are locked, so the prepared rows are sent as built
                    // by _ReportSource.
                    this.dtpReportDate.IsEnabled = this.lstReportType.IsEnabled = false;
                    // Pair rows come entirely from _ReportSource; this method does not look at the
                    // animal data itself.
                    var abPairReports = _ReportSource.GetCRHZReportABPair(this.animalIdlist.CreateABReportAnimals);
                    this.DataGridABPair.ItemsSource = abPairReports;
                }

            }

            // Kind 7 is the first case of the chain that decides whether the combo boxes get
            // loaded. Kinds 7 and 5 stop inside their own branch and never reach the messagecodes
            // query.
            if (this.animalIdlist.CrhzType == 7) {
                // Collapses DataGridABPair and revertGrid as well, so only the grid chosen below
                // can appear.
                this.gvInputsMatka.Visibility = gvInputsAnimal.Visibility = gvInputsColor.Visibility = gvInputs.Visibility = gvInputsOtec.Visibility = gvInputsFarm.Visibility = gvInputsBrokerFarm.Visibility = gvInputsState.Visibility = btnClear.Visibility = btnSave.Visibility = createdGrid.Visibility = revertGrid.Visibility = DataGridABPair.Visibility = gvInputsType.Visibility = this.dtpReportDate.Visibility = this.panelSucklerDairy.Visibility = Visibility.Collapsed;
                // vratky tu iba zobrazuj grid revertGrid
                if (this.animalIdlist.CreateABReportAnimals == null || this.animalIdlist.CreateABReportAnimals.Count == 0) {
                    // No animals means no revert rows, so both the grid and submit stay hidden.
                    // The baseline date was set, but the picker remains collapsed.
                    this.revertGrid.Visibility = Visibility.Collapsed;
                    this.btnSubmit.Visibility = Visibility.Collapsed;
                } else {
                    // As with kind 4, this overrides the earlier submit visibility, and it locks
                    // the date and report type.
                    this.btnSubmit.Visibility = this.revertGrid.Visibility = this.dtpReportDate.Visibility = Visibility.Visible;
                    this.dtpReportDate.IsEnabled = this.lstReportType.IsEnabled = false;
                    // Revert rows are built by _ReportSource from the same CreateABReportAnimals
                    // list used for kind 4.
                    var revertReports = _ReportSource.GetCRHZRevertReport(this.animalIdlist.CreateABReportAnimals);
                    this.revertGrid.ItemsSource = revertReports;
                }
            } else if (this.animalIdlist.CrhzType == 5) {
                // Kind 5 shows the type inputs and the suckler/dairy panel but hides the
                // report-type combo and its label. It also skips the messagecodes query, so
                // lstReportType keeps whatever items it already had.
                this.gvInputsType.Visibility = this.panelSucklerDairy.Visibility = Visibility.Visible;
                this.gvInputsMatka.Visibility = this.btnClear.Visibility = this.gvInputs.Visibility = Visibility.Collapsed;
                this.gvInputsState.Visibility = this.gvInputsExportFarm.Visibility = Visibility.Collapsed;
                this.gvInputsDatNarod.Visibility = this.gvInputsAnimal.Visibility = this.gvInputsColor.Visibility = Visibility.Collapsed;
                this.lstReportType.Visibility = this.lblReportType.Visibility = Visibility.Collapsed;
                // Only the first animal id may set the suckler/dairy check boxes. The flag is
                // cleared after the first iteration even when that animal was not found, and in
                // that case the boxes are left unchanged.
                bool isFirst = true;
                // A null or empty id list leaves createdGrid.ItemsSource untouched.
                if (this.animalIdlist.AnimalIds != null && this.animalIdlist.AnimalIds.Count > 0) {
                    List<CRHZReport> cRHZReports = new List<CRHZReport>();
                    foreach (string animalRegId in this.animalIdlist.AnimalIds) {
                        // Blank row with only the registration number filled, in the second
                        // position. The two "0" values are the suckler and dairy flags, which are
                        // overwritten below when the animal is known.
                        CRHZReport cRHZReport = new CRHZReport(
                            "",
                            animalRegId,
                            "",
                            "",
                            "",
                            "",
                            "",
                            "",
                            "",
                            "",
                            "",
                            "",
                            "",
                            "",
                            "",
                            "0",
                            "0",
                            ""
                        );

                        // An id with no stored animal still produces a row, keeping the default
                        // flags and the default pohlavie.
                        CRHZAnimalsDataSource animal = CRHZAnimalsDAO.getCRHZAnimal(animalRegId);
                        if (animal != null) {
                            if (isFirst) {
                                // A sucklerCow value of "1" checks lstDairyCow and unchecks
                                // lstSucklerCow; any other value, including empty, does the
                                // reverse.
                                if (animal.sucklerCow == "1") {
                                    this.lstSucklerCow.IsChecked = false;
                                    this.lstDairyCow.IsChecked = true;
                                } else {
                                    this.lstSucklerCow.IsChecked = true;
                                    this.lstDairyCow.IsChecked = false;
                                }
                            }

                            // Sex is mapped to a number: "samec" gives 1, and any other value,
                            // including empty or unexpected text, gives 2.
                            cRHZReport.pohlavie = animal.sex == "samec" ? 1 : 2;
                            cRHZReport.SUCKLERCOW = animal.sucklerCow;
                            cRHZReport.DAIRYCOW = animal.dairyCow;
                        }

                        cRHZReports.Add (cRHZReport);
                        isFirst = false;
                    }

                    this.createdGrid.ItemsSource = cRHZReports;
                }
            } else {
                // Kinds 2 and 6 display rows already saved in crhzreport for this farm instead of
                // building new ones.
                if (this.animalIdlist.CrhzType == 2 || this.animalIdlist.CrhzType == 6) {
                    this.lblEditInfo.Visibility = Visibility.Visible;
                    // Example: a caller value of "O" becomes the @Typ for the messagecodes query;
                    // null or "" keeps "P".
                    typOdsunPrisun = !string.IsNullOrEmpty (_typOdsunPrisun) ? _typOdsunPrisun : typOdsunPrisun;
                    this.btnSave.Visibility = this.gvInputs.Visibility = this.panelSucklerDairy.Visibility = this.btnClear.Visibility = Visibility.Collapsed;
                    this.gvInputsMatka.Visibility = Visibility.Collapsed;
                    this.gvInputsState.Visibility = this.gvInputsExportFarm.Visibility = Visibility.Collapsed;
                    this.gvInputsDatNarod.Visibility = this.gvInputsAnimal.Visibility = this.gvInputsColor.Visibility = Visibility.Collapsed;
                    this.gvInputsBrokerFarm.Visibility = this.gvInputsType.Visibility = Visibility.Collapsed;

                    // Redundant with the baseline check for kind 6, but it keeps kind 6 hidden
                    // even if the baseline changes.
                    if (this.animalIdlist.CrhzType == 6)
                        this.btnSubmit.Visibility = Visibility.Collapsed;
                    this.btnSubmit.Content = "Odoslať";

                    // Without animal ids nothing is queried and createdGrid keeps its previous
                    // source, but the messagecodes query below still runs.
                    if (this.animalIdlist.AnimalIds != null && this.animalIdlist.AnimalIds.Count > 0) {

                        // The ids are sent as one comma-joined parameter. For example, ["A1","B2"]
                        // becomes "A1,B2", and FIND_IN_SET(REG_CISLO, 'A1,B2') returns 1 or 2 for
                        // those ids and 0 for any other. An id that itself contains a comma would
                        // split into two entries.
                        List<MySql.Data.MySqlClient.MySqlParameter> paramsCrhzReport = new List<MySql.Data.MySqlClient.MySqlParameter>
                        {
                            new MySql.Data.MySqlClient.MySqlParameter("@farmId", this.animalIdlist.FarmId),
                            new MySql.Data.MySqlClient.MySqlParameter("@animalIds", String.Join(",", this.animalIdlist.AnimalIds))
                        };

                        // Reads every column the CRHZReport constructor and the optional setters
                        // below need. pohlavie, blin, breg, FarmToId and DatumOdsunu are selected
                        // but not read in this loop.
                        DataSet resultReport = dbhelper.ExecuteQuery(@"select id,farmId,crhzreportid,crhzstatus,speciesCode,speciesShortName,REG_CISLO,UDALOST,DATUM,
                                                                            REG_CISLO_MATKA,PLEMENO_1,KRV_1,PLEMENO_2,KRV_2,PLEMENO_3,KRV_3,PLEMENO_4,KRV_4,SRST,
                                                                            SUCKLER_COW,DAIRY_COW,DATUMUHYNU,pohlavie,TransferFarm,TransferState,blin,
                                                                            breg,FarmToId,DatumOdsunu,Typ, ExportFarm, DATUMNAROD, Donorka, BrookerFarm
                                                                        from crhzreport where farmId = @farmId and FIND_IN_SET(REG_CISLO, (@animalIds)) != 0;", CommandType.Text, paramsCrhzReport.ToArray());

                        // Only a single-table result is used. An empty table still replaces the
                        // grid source with an empty list.
                        if (resultReport != null && resultReport.Tables != null && resultReport.Tables.Count == 1) {
                            List<CRHZReport> cRHZReports = new List<CRHZReport>();
                            foreach (DataRow dr in resultReport.Tables[0].Rows) {
                                string reportDate = "";
                                // The registration number goes into the constructor's second
                                // argument, the same slot the blank rows of kinds 1 and 5 use for
                                // the animal id.
                                string operationCode = dr["REG_CISLO"].ToString();
                                string comment = dr["UDALOST"].ToString();
                                // DateTime.Parse uses the current culture and throws on an empty
                                // or unparseable DATUM. The outer catch then logs it, and the list
                                // combo and colour combo are not loaded. Example: a stored
                                // 2024-03-05 is shown as 05.03.2024.
                                DateTime datum = DateTime.Parse (dr["DATUM"].ToString());
                                string rD = datum.ToString ("dd.MM.yyyy");
                                string animalId = "";
                                string matkaRegCislo = dr["REG_CISLO_MATKA"].ToString();
                                string breed1 = dr["PLEMENO_1"].ToString();
                                string blood1 = dr["KRV_1"].ToString();
                                string breed2 = dr["PLEMENO_2"].ToString();
                                string blood2 = dr["KRV_2"].ToString();
                                string breed3 = dr["PLEMENO_3"].ToString();
                                string blood3 = dr["KRV_3"].ToString();
                                string breed4 = dr["PLEMENO_4"].ToString();
                                string blood4 = dr["KRV_4"].ToString();
                                string colorCode = dr["SRST"].ToString();
                                // Flags are normalised to "1" or "0", so NULL or any other stored
                                // value counts as "0".
                                string sucklerCow = dr["SUCKLER_COW"].ToString() == "1" ? "1" : "0";
                                string dairyCow = dr["DAIRY_COW"].ToString() == "1" ? "1" : "0";
                                string birthDate = "";
                                // Unlike DATUM, an empty DATUMUHYNU is allowed and leaves the
                                // value empty. Otherwise it is reformatted to dd.MM.yyyy and
                                // passed in the constructor's eighteenth position.
                                if (!string.IsNullOrEmpty (dr["DATUMUHYNU"].ToString())) {
                                    DateTime birthDatum = DateTime.Parse (dr["DATUMUHYNU"].ToString());
                                    birthDate = birthDatum.ToString ("dd.MM.yyyy");
                                }

                                // Uses the longer constructor, which also carries transfer farm
                                // and state, species code, Typ, the row id, export farm and the
                                // external report id in the last position.
                                CRHZReport cRHZReport = new CRHZReport(reportDate,
                                                                        operationCode,
                                                                        comment,
                                                                        rD,
                                                                        animalId,
                                                                        matkaRegCislo,
                                                                        breed1,
                                                                        blood1,
                                                                        breed2,
                                                                        blood2,
                                                                        breed3,
                                                                        blood3,
                                                                        breed4,
                                                                        blood4,
                                                                        colorCode,
                                                                        sucklerCow,
                                                                        dairyCow,
                                                                        birthDate,
                                                                        dr["TransferFarm"].ToString(),
                                                                        dr["TransferState"].ToString(),
                                                                        dr["speciesCode"].ToString(),
                                                                        "",
                                                                        dr["Typ"].ToString(),
                                                                        dr["id"].ToString(),
                                                                        dr["ExportFarm"].ToString(),
                                                                        dr["crhzreportid"].ToString());
                                // The three optional fields are set only when the stored value is
                                // non-empty, so the object's own defaults remain for empty
                                // columns.
                                if (!string.IsNullOrEmpty (dr["DATUMNAROD"].ToString()))
                                    cRHZReport.DATUMNAROD = dr["DATUMNAROD"].ToString();
                                if (!string.IsNullOrEmpty (dr["Donorka"].ToString()))
                                    cRHZReport.Donorka = dr["Donorka"].ToString();
                                if (!string.IsNullOrEmpty (dr["BrookerFarm"].ToString()))
                                    cRHZReport.BrookerFarm = dr["BrookerFarm"].ToString();
                                cRHZReports.Add (cRHZReport);
                            }

                            // Rows appear in database order, not in the order of AnimalIds.
                            this.createdGrid.ItemsSource = cRHZReports;
                            // When every row already has a CrhzReportId, submit and the state,
                            // export farm, birth date and type inputs are hidden. An empty list
                            // also passes this check, because Any returns false on no rows.
                            if (!cRHZReports.Any (report => string.IsNullOrEmpty (report.CrhzReportId))) {
                                this.btnSubmit.Visibility = this.gvInputsState.Visibility = this.gvInputsExportFarm.Visibility = this.gvInputsDatNarod.Visibility = this.gvInputsType.Visibility = Visibility.Collapsed;
                            }
                        }
                    }
                } else if (this.animalIdlist.CrhzType == 1) {
                    // Kind 1 switches the direction code to "O", so the report-type list shows the
                    // other set of messagecodes.
                    typOdsunPrisun = "O";
                    this.btnSave.Visibility = Visibility.Visible;
                    this.panelSucklerDairy.Visibility = this.gvInputsType.Visibility = Visibility.Visible;
                    this.gvInputsAnimal.Visibility = this.gvInputsColor.Visibility = Visibility.Collapsed;
                    this.gvInputsMatka.Visibility = Visibility.Collapsed;
                    this.gvInputs.Visibility = Visibility.Collapsed;
                    // With ids, kind 1 builds blank rows like kind 5 but never touches the
                    // suckler/dairy check boxes. Without ids it offers the Excel import instead.
                    if (this.animalIdlist.AnimalIds != null && this.animalIdlist.AnimalIds.Count > 0) {
                        List<CRHZReport> cRHZReports = new List<CRHZReport>();
                        foreach (string animalRegId in this.animalIdlist.AnimalIds) {
                            CRHZReport cRHZReport = new CRHZReport(
                                "",
                                animalRegId,
                                "",
                                "",
                                "",
                                "",
                                "",
                                "",
                                "",
                                "",
                                "",
                                "",
                                "",
                                "",
                                "",
                                "0",
                                "0",
                                ""
                            );

                            CRHZAnimalsDataSource animal = CRHZAnimalsDAO.getCRHZAnimal(animalRegId);
                            if (animal != null) {
                                // Same mapping as kind 5: "samec" gives 1, and anything else gives
                                // 2.
                                cRHZReport.pohlavie = animal.sex == "samec" ? 1 : 2;
                                cRHZReport.SUCKLERCOW = animal.sucklerCow;
                                cRHZReport.DAIRYCOW = animal.dairyCow;
                            }

                            cRHZReports.Add (cRHZReport);
                        }

                        this.createdGrid.ItemsSource = cRHZReports;
                    } else {
                        ((ContentControl)this.DownloadTemplate).Content = "Stiahnuť predlohu exportu";
                        // The import panel is shown only when kind 1 has no preselected animals.
                        this.gvInportExcel.Visibility = Visibility.Visible;
                    }
                } else if (this.animalIdlist.CrhzType == 0) {
                    // Kind 0 keeps "P" and shows the animal, colour and type inputs for entering a
                    // single report by hand.
                    typOdsunPrisun = "P";
                    this.lblEditInfo.Visibility = Visibility.Visible;
                    this.gvInputsType.Visibility = this.gvInputsAnimal.Visibility = Visibility.Visible;
                    this.gvInputsColor.Visibility = Visibility.Visible;
                    this.gvInputsMatka.Visibility = this.gvInputs.Visibility = Visibility.Collapsed;
                }

                // Species, direction and offline flag together select the report actions offered
                // in lstReportType.
                var parameters = new MySql.Data.MySqlClient.MySqlParameter (
                    "@specCode",
                    this.animalIdlist.SpeciesCode
                );
                List<MySql.Data.MySqlClient.MySqlParameter> paramsactions = new List<MySql.Data.MySqlClient.MySqlParameter>
                {
                    parameters,
                    new MySql.Data.MySqlClient.MySqlParameter("@Typ", typOdsunPrisun),
                    new MySql.Data.MySqlClient.MySqlParameter("@Offline", AppDataDAO.Instance.offlineMode ? 1 : 0)
                };

                // Code 100 shows its name alone, while any other code is shown as code, hyphen and
                // name; for example, code 120 with name X gives "120-X". When offline (@Offline =
                // 1), rows with crhzreporttype 'PB' are left out; online, all rows match.
                DataSet resultActions = dbhelper.ExecuteQuery(@"select
                                                            c.operationCode, 
                                                            CASE WHEN (c.operationCode = 100) THEN c.operationName ELSE concat(c.operationCode, '-', c.operationName) END  as operationName,
                                                            c.crhzreporttype,
                                                            c.Typ,
                                                            c.Pohlavie,
                                                            c.showstate,
                                                            c.infoMsg,
                                                            hideSucklerDairy,
                                                            hideInput,
                                                            animalMandatory,
                                                            showExportFarm,
                                                            showBornDate,
                                                            showDonor
                                                        from messagecodes c
                                                        where c.speciesCode = @specCode and c.Typ = @Typ and (@Offline = 0 or (@Offline = 1 and c.crhzreporttype != 'PB'))
                                                        ", CommandType.Text, paramsactions.ToArray());

                // With a null result or an unexpected table count, dtActions and lstReportType
                // keep their previous contents.
                if (resultActions != null && resultActions.Tables != null && resultActions.Tables.Count == 1) {
                    // dtActions holds the full action table, including the hide, show and
                    // mandatory flags the combo items do not carry.
                    dtActions = resultActions.Tables[0];
                    // Clears any earlier items, so repeated calls do not duplicate entries.
                    this.lstReportType.Items.Clear();
                    lstReportType.Items.Add (
                        new ComboBoxItem { Content = "", Tag = "" }
                    );
                    // Code 100 rows are added first, right after the blank item, so they lead the
                    // list whatever order the query returns.
                    DataRow[] DRslice = resultActions.Tables[0].Select ("operationCode= '100'");
                    if (DRslice.Length != 0) {
                        foreach (DataRow dr in DRslice) {
                            var typ1Behavior = new ComboBoxItem {
                                Content = dr["operationName"].ToString(),
                                Tag = dr["operationCode"].ToString()
                            };
                            // Actions with an info message are drawn in opaque red (ARGB 255, 204,
                            // 0, 0).
                            if (!string.IsNullOrEmpty (dr["infoMsg"].ToString())) {
                                typ1Behavior.Foreground = new SolidColorBrush (
                                    Windows.UI.Color.FromArgb (255, 204, 0, 0)
                                );
                            }

                            if (dr["operationCode"].ToString() == "100") {
                                typ1Behavior.FontWeight = Microsoft.UI.Text.FontWeights.Bold;
                            }

                            this.lstReportType.Items.Add (typ1Behavior);
                        }
                    }

                    // Second pass adds the remaining actions in query order, skipping code 100 so
                    // it is not listed twice.
                    foreach (DataRow dr in resultActions.Tables[0].Rows) {
                        if (dr["operationCode"].ToString() != "100") {
                            var item = new ComboBoxItem {
                                Content = dr["operationName"].ToString(),
                                Tag = dr["operationCode"].ToString()
                            };
                            if (!string.IsNullOrEmpty (dr["infoMsg"].ToString())) {
                                item.Foreground = new SolidColorBrush (
                                    Windows.UI.Color.FromArgb (255, 204, 0, 0)
                                );
                            }

                            lstReportType.Items.Add (item);
                        }
                    }

                    // Selects the blank first item, so no action is preselected.
                    this.lstReportType.SelectedIndex = 0;
                }

                // The colour list is loaded by every kind that reaches this point, including kind
                // 4.
                List<Helpers.ApiModel.HairColourData> colors = ColorDAO.getAllColors();
                // When the DAO returns null or no colours, lstColor keeps its earlier items rather
                // than being cleared.
                if (colors != null && colors.Count > 0) {
                    this.lstColor.Items.Clear();
                    lstColor.Items.Add (
                        new ComboBoxItem { Content = "", Tag = "" }
                    );
                    // Each item shows "code - name" and uses the bare colour code as its Tag.
                    foreach (Helpers.ApiModel.HairColourData c in colors) {
                        this.lstColor.Items.Add (
                            new ComboBoxItem { Content = c.colorCode + " - " + c.colorName, Tag = c.colorCode }
                        );
                    }
                }
            }
        } catch (Exception ex) {
            // Only the message is logged and the exception is not rethrown. Any visibility or grid
            // changes made before the failure stay in place.
            LogMessage.Instance.SaveLogMessage ("Error", "CreateCRHZReport.fillConstants ", ex.Message.ToString());
        }
    }
}
