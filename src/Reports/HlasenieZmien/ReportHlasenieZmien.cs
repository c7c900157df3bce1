/*
 * Builds a landscape printed report of changes for animal records. The constructor fills hidden
 * header parameters from the current farm and local settings, turns the CRHZReport list into
 * numbered printable rows and binds them to objectDataSource1. InitializeComponent lays out a page
 * header with a three-row column header, and a detail band whose single 42-cell table row prints
 * one row per result entry. The detail cells read each row's fields through expressions, so the
 * field names filled in by the constructor must match those expressions. The constructor must call
 * InitializeComponent first, because every parameter and the data source it sets are created
 * there.
 */
using winreg.Helpers;
using winreg.Helpers.DAO;
using winreg.Model;
using System.Collections.Generic;
using System.Linq;
using DevExpress.DataAccess.ObjectBinding;
using DevExpress.Drawing;
using DevExpress.Utils;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.Parameters;
using DevExpress.XtraReports.UI;

namespace winreg.Reports.HlasenieZmien
{
    public class ReportHlasenieZmien : DevExpress.XtraReports.UI.XtraReport
    {
        private System.ComponentModel.IContainer components;
        private DetailBand Detail;
        private TopMarginBand TopMargin;
        private BottomMarginBand BottomMargin;
        private TopMarginBand topMarginBand1;
        private BottomMarginBand bottomMarginBand1;
        private DetailBand detailBand1;
        /// <summary>
        /// Chov, ChovMeno and Ico are hidden report parameters filled by the constructor and read
        /// by header expressions as ?Chov, ?ChovMeno and ?Ico.
        /// </summary>
        private Parameter Chov;
        private Parameter ChovMeno;
        private Parameter Ico;
        private PageHeaderBand PageHeader;
        private XRPageInfo xrPageInfo1;
        private XRLabel xrLabel1;
        private XRLabel xrLabel2;
        private XRLabel xrLabel3;
        private XRLabel xrLabel4;
        private XRLabel xrLabel5;
        private XRLabel xrLabel6;
        private XRRichText xrRichText1;
        private XRTable xrTable1;
        private XRTableRow xrTableRow1;
        private XRTableCell xrTableCell1;
        private XRTableCell xrTableCell4;
        private XRTableCell xrTableCell2;
        private XRTableCell xrTableCell3;
        private XRTableCell xrTableCell5;
        private XRTableCell xrTableCell6;
        private XRLabel xrLabel7;
        private XRLine xrLine2;
        private XRLine xrLine1;
        private XRLabel xrLabel9;
        private XRLabel xrLabel8;
        private XRTable xrTable4;
        private XRTableRow xrTableRow6;
        private XRTableCell xrTableCell26;
        private XRTableCell xrTableCell27;
        private XRTableCell xrTableCell28;
        /// <summary>
        /// Holds the rows printed by the detail band; it starts typed as CRHZReport and is replaced
        /// by the list the constructor builds.
        /// </summary>
        private ObjectDataSource objectDataSource1;
        private XRTableCell xrTableCell38;
        private XRTableCell xrTableCell57;
        private XRTableCell xrTableCell58;
        private XRTableCell xrTableCell37;
        private XRTableCell xrTableCell53;
        private XRTableCell xrTableCell36;
        private XRTableCell xrTableCell55;
        private XRTableCell xrTableCell54;
        private XRTableCell xrTableCell56;
        private XRTableCell xrTableCell59;
        private XRTableCell xrTableCell61;
        private XRTableCell xrTableCell60;
        private XRTableCell xrTableCell62;
        private XRTableCell xrTableCell63;
        private XRTableCell xrTableCell64;
        private XRTableCell xrTableCell65;
        private XRTableCell xrTableCell66;
        private XRTableCell xrTableCell68;
        private XRTableCell xrTableCell67;
        private XRTableCell xrTableCell69;
        private XRTableCell xrTableCell70;
        private XRTableCell xrTableCell71;
        private XRTableCell xrTableCell72;
        private XRTable xrTable3;
        private XRTableRow xrTableRow4;
        private XRTableCell xrTableCell15;
        private XRTableCell xrTableCell16;
        private XRTableCell xrTableCell18;
        private XRTableCell xrTableCell17;
        private XRTableCell xrTableCell42;
        private XRTableCell xrTableCell19;
        private XRTableCell xrTableCell50;
        private XRTableCell xrTableCell47;
        private XRTableCell xrTableCell20;
        private XRTableRow xrTableRow3;
        private XRTableCell xrTableCell21;
        private XRTableCell xrTableCell22;
        private XRTableCell xrTableCell24;
        private XRTableCell xrTableCell23;
        private XRTableCell xrTableCell43;
        private XRTableCell xrTableCell45;
        private XRTableCell xrTableCell25;
        private XRTableCell xrTableCell51;
        private XRTableCell xrTableCell48;
        private XRTableCell xrTableCell29;
        private XRTableRow xrTableRow5;
        private XRTableCell xrTableCell30;
        private XRTableCell xrTableCell31;
        private XRTableCell xrTableCell32;
        private XRTableCell xrTableCell34;
        private XRTableCell xrTableCell33;
        private XRTableCell xrTableCell41;
        private XRTableCell xrTableCell40;
        private XRTableCell xrTableCell44;
        private XRLine xrLine3;
        private XRTableCell xrTableCell46;
        private XRTableCell xrTableCell35;
        private XRTableCell xrTableCell52;
        private XRTableCell xrTableCell49;
        private XRTableCell xrTableCell39;
        private XRTableCell xrTableCell73;
        private XRTableCell xrTableCell79;
        private XRTableCell xrTableCell75;
        private XRTableCell xrTableCell77;
        private XRTableCell xrTableCell76;
        private XRTableCell xrTableCell74;
        private XRTableCell xrTableCell78;
        private XRTableCell xrTableCell80;
        private XRTableCell xrTableCell81;
        private XRTableCell xrTableCell82;
        private XRTableCell xrTableCell83;
        private XRTableCell xrTableCell84;
        private XRTableCell xrTableCell85;
        private XRTableCell xrTableCell86;
        private XRLine xrLine4;
        private XRTableCell xrTableCell87;
        private XRLine xrLine5;
        private XRTableCell xrTableCell89;
        private XRTableCell xrTableCell88;
        private XRTableCell xrTableCell90;
        private XRTableCell xrTableCell91;
        private XRTableCell xrTableCell92;
        private XRTableCell xrTableCell93;
        private XRTableCell xrTableCell94;
        private XRTableCell xrTableCell95;
        private XRTableCell xrTableCell97;
        private XRTableCell xrTableCell96;
        /// <summary>
        /// Creation date as dd.MM.yyyy text, shown in the header through ?DatumVytvorenia.
        /// </summary>
        private Parameter DatumVytvorenia;
        private XRLabel xrLabel10;
        private XRLabel xrLabel11;
        /// <summary>
        /// Selects the title text in xrLabel2: '3' and '4' give the sheep and goat titles, while
        /// '1' and any other value give the cattle title.
        /// </summary>
        private Parameter speciesCode;

        /// <summary>
        /// Null or empty data gives an empty report with speciesCode '1'. Null entries are skipped
        /// and take no row number.
        /// </summary>
        public ReportHlasenieZmien(List<CRHZReport> data)
        {
            InitializeComponent();
            // The farm code and id come from AppDataDAO.Instance; Ico comes from the CehzUserName
            // local setting.
            Chov.Value = AppDataDAO.Instance.farmCode;
            DatumVytvorenia.Value = System.DateTime.Now.ToString("dd.MM.yyyy");
            Ico.Value = Utils.getLocalSettingsValue("CehzUserName");
            var getChovInfo = FarmDAO.getFarmById(AppDataDAO.Instance.farmId);
            // If no farm is found for the id, ChovMeno is left unset.
            if (getChovInfo != null)
            {
                ChovMeno.Value = string.Format("{0} {1}", getChovInfo.farmName, getChovInfo.farmAddress);
            }

            // i is the printed row number. It rises once per added result row, so an entry split
            // into two rows uses two numbers.
            int i = 1;
            var result = new List<CRHZReport>();
            speciesCode.Value = "1";
            if (data != null && data.Count > 0)
            {
                // The species for the whole report is taken from the first entry only.
                speciesCode.Value = data[0].speciesCode.ToString();
                for (int t = 0; t < data.Count; t++)
                {
                    if (data[t] != null)
                    {
                        // Builds the breed text from up to four pairs; for example, PLEMENO1 A,
                        // KRV1 50, PLEMENO2 B, KRV2 50 give 'A - 50 ;B - 50; '. Empty parts are
                        // left out, but the separators differ between the first pair and the rest.
                        var plemeno = data[t].PLEMENO1;
                        if (!string.IsNullOrEmpty(data[t].KRV1))
                        {
                            plemeno += " - " + data[t].KRV1;
                        }
                        if (!string.IsNullOrEmpty(data[t].PLEMENO2))
                        {
                            plemeno += " ;" + data[t].PLEMENO2;
                        }
                        if (!string.IsNullOrEmpty(data[t].KRV2))
                        {
                            plemeno += " - " + data[t].KRV2 + "; ";
                        }
                        if (!string.IsNullOrEmpty(data[t].PLEMENO3))
                        {
                            plemeno += " ;" + data[t].PLEMENO3;
                        }
                        if (!string.IsNullOrEmpty(data[t].KRV3))
                        {
                            plemeno += " - " + data[t].KRV3 + "; ";
                        }
                        if (!string.IsNullOrEmpty(data[t].PLEMENO4))
                        {
                            plemeno += " ;" + data[t].PLEMENO4;
                        }
                        if (!string.IsNullOrEmpty(data[t].KRV4))
                        {
                            plemeno += " - " + data[t].KRV4 + "; ";
                        }

                        // Events 40, 41 and 61 print only the row number, animal id, event and
                        // date, and skip the breed and mother data.
                        string[] arr = new string[] { "40", "41", "61" };
                        if (arr.Contains(data[t].UDALOST))
                        {
                            result.Add(new CRHZReport
                            {
                                CisloRiadku = i,
                                REGCISLO = data[t].REGCISLO,
                                UDALOST = data[t].UDALOST,
                                DATUM = data[t].DATUM,
                            });
                            i++;
                            continue;
                        }
                        // Without a birth date, one row carries everything. The mother id gets
                        // STATMATKA prefixed unless that is empty or already a prefix, so SK and
                        // 123456789 give SK123456789. The cow flags are normalized so Áno, 1 or X
                        // become '1', and the detail cell then prints X.
                        if (string.IsNullOrEmpty(data[t].DATUMNAROD))
                        {
                            result.Add(new CRHZReport
                            {
                                CisloRiadku = i,
                                REGCISLO = data[t].REGCISLO,
                                UDALOST = data[t].UDALOST,
                                DATUM = data[t].DATUM,
                                REGCISLOMATKA = string.IsNullOrEmpty(data[t].STATMATKA) || data[t].REGCISLOMATKA.StartsWith(data[t].STATMATKA) ? data[t].REGCISLOMATKA : data[t].STATMATKA + data[t].REGCISLOMATKA,
                                SUCKLERCOW = data[t].SUCKLERCOW == "Áno" || data[t].SUCKLERCOW == "1" || data[t].SUCKLERCOW == "X" ? "1" : "0",
                                DAIRYCOW = data[t].DAIRYCOW == "Áno" || data[t].DAIRYCOW == "1" || data[t].DAIRYCOW == "X" ? "1" : "0",
                                PLEMENO1 = plemeno,
                                SRST = data[t].SRST
                            });
                            i++;
                        }
                        else
                        {
                            // With a birth date, the entry becomes two rows. This first one holds
                            // the event and date with the flags copied as they are, so only a raw
                            // '1' prints X.
                            result.Add(new CRHZReport
                            {
                                CisloRiadku = i,
                                REGCISLO = data[t].REGCISLO,
                                UDALOST = data[t].UDALOST,
                                DATUM = data[t].DATUM,
                                REGCISLOMATKA = "",
                                SUCKLERCOW = data[t].SUCKLERCOW,
                                DAIRYCOW = data[t].DAIRYCOW,
                                PLEMENO1 = "",
                                SRST = "",
                            });
                            i++;

                            // The second row leaves the animal id and event empty and shows the
                            // birth date in the date columns, with the mother id, breed and coat
                            // data. The mother id is not prefixed here.
                            result.Add(new CRHZReport
                            {
                                CisloRiadku = i,
                                REGCISLO = "",
                                UDALOST = "",
                                DATUM = data[t].DATUMNAROD,
                                REGCISLOMATKA = data[t].REGCISLOMATKA,
                                SUCKLERCOW = "",
                                DAIRYCOW = "",
                                PLEMENO1 = plemeno,
                                SRST = data[t].SRST
                            });
                            i++;
                        }
                    }
                }
            }

            // Replacing the data source after construction swaps the design-time type for the
            // actual rows.
            objectDataSource1.DataSource = result;
        }

        /// <summary>
        /// components owns objectDataSource1, so disposing it releases the data source along with
        /// the report.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Controls are created first, then their properties are set and the bands attached, and
        /// EndInit comes last. The detail row prints REGCISLO one character per cell for indices 0
        /// to 13, and REGCISLOMATKA likewise behind length guards. DATUM is split at fixed
        /// positions, so '05.03.2024' gives 05, 03 and 24 in the day, month and year cells, and
        /// shorter text leaves cells empty. The header table shows the last six characters of ?Chov
        /// one per cell, so 'SK123456' prints 1 2 3 4 5 6, and a one-character code is shown whole
        /// in the last cell.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ReportHlasenieZmien));
            topMarginBand1 = new TopMarginBand();
            bottomMarginBand1 = new BottomMarginBand();
            detailBand1 = new DetailBand();
            xrTable4 = new XRTable();
            xrTableRow6 = new XRTableRow();
            xrTableCell26 = new XRTableCell();
            xrTableCell85 = new XRTableCell();
            xrTableCell27 = new XRTableCell();
            xrTableCell28 = new XRTableCell();
            xrTableCell38 = new XRTableCell();
            xrTableCell57 = new XRTableCell();
            xrTableCell58 = new XRTableCell();
            xrTableCell37 = new XRTableCell();
            xrTableCell59 = new XRTableCell();
            xrTableCell61 = new XRTableCell();
            xrTableCell60 = new XRTableCell();
            xrTableCell63 = new XRTableCell();
            xrTableCell64 = new XRTableCell();
            xrTableCell65 = new XRTableCell();
            xrTableCell66 = new XRTableCell();
            xrTableCell62 = new XRTableCell();
            xrTableCell86 = new XRTableCell();
            xrLine4 = new XRLine();
            xrTableCell53 = new XRTableCell();
            xrTableCell68 = new XRTableCell();
            xrTableCell90 = new XRTableCell();
            xrTableCell67 = new XRTableCell();
            xrTableCell70 = new XRTableCell();
            xrTableCell69 = new XRTableCell();
            xrTableCell91 = new XRTableCell();
            xrTableCell71 = new XRTableCell();
            xrTableCell73 = new XRTableCell();
            xrTableCell36 = new XRTableCell();
            xrTableCell79 = new XRTableCell();
            xrTableCell75 = new XRTableCell();
            xrTableCell80 = new XRTableCell();
            xrTableCell81 = new XRTableCell();
            xrTableCell82 = new XRTableCell();
            xrTableCell77 = new XRTableCell();
            xrTableCell76 = new XRTableCell();
            xrTableCell83 = new XRTableCell();
            xrTableCell74 = new XRTableCell();
            xrTableCell84 = new XRTableCell();
            xrTableCell78 = new XRTableCell();
            xrTableCell55 = new XRTableCell();
            xrTableCell72 = new XRTableCell();
            xrTableCell54 = new XRTableCell();
            xrTableCell56 = new XRTableCell();
            Chov = new Parameter();
            ChovMeno = new Parameter();
            Ico = new Parameter();
            PageHeader = new PageHeaderBand();
            xrLabel11 = new XRLabel();
            xrLabel10 = new XRLabel();
            xrTable3 = new XRTable();
            xrTableRow4 = new XRTableRow();
            xrTableCell15 = new XRTableCell();
            xrTableCell16 = new XRTableCell();
            xrTableCell89 = new XRTableCell();
            xrTableCell18 = new XRTableCell();
            xrTableCell93 = new XRTableCell();
            xrTableCell17 = new XRTableCell();
            xrTableCell97 = new XRTableCell();
            xrTableCell42 = new XRTableCell();
            xrTableCell19 = new XRTableCell();
            xrTableCell50 = new XRTableCell();
            xrTableCell47 = new XRTableCell();
            xrTableCell20 = new XRTableCell();
            xrTableRow3 = new XRTableRow();
            xrTableCell21 = new XRTableCell();
            xrTableCell22 = new XRTableCell();
            xrTableCell88 = new XRTableCell();
            xrTableCell24 = new XRTableCell();
            xrTableCell94 = new XRTableCell();
            xrTableCell23 = new XRTableCell();
            xrTableCell96 = new XRTableCell();
            xrTableCell43 = new XRTableCell();
            xrTableCell45 = new XRTableCell();
            xrTableCell25 = new XRTableCell();
            xrTableCell51 = new XRTableCell();
            xrTableCell48 = new XRTableCell();
            xrTableCell29 = new XRTableCell();
            xrTableRow5 = new XRTableRow();
            xrTableCell30 = new XRTableCell();
            xrTableCell31 = new XRTableCell();
            xrTableCell32 = new XRTableCell();
            xrTableCell87 = new XRTableCell();
            xrLine5 = new XRLine();
            xrTableCell34 = new XRTableCell();
            xrTableCell95 = new XRTableCell();
            xrTableCell33 = new XRTableCell();
            xrTableCell41 = new XRTableCell();
            xrTableCell40 = new XRTableCell();
            xrTableCell92 = new XRTableCell();
            xrTableCell44 = new XRTableCell();
            xrLine3 = new XRLine();
            xrTableCell46 = new XRTableCell();
            xrTableCell35 = new XRTableCell();
            xrTableCell52 = new XRTableCell();
            xrTableCell49 = new XRTableCell();
            xrTableCell39 = new XRTableCell();
            xrLine2 = new XRLine();
            xrLine1 = new XRLine();
            xrLabel9 = new XRLabel();
            xrLabel8 = new XRLabel();
            xrLabel7 = new XRLabel();
            xrTable1 = new XRTable();
            xrTableRow1 = new XRTableRow();
            xrTableCell1 = new XRTableCell();
            xrTableCell4 = new XRTableCell();
            xrTableCell2 = new XRTableCell();
            xrTableCell5 = new XRTableCell();
            xrTableCell3 = new XRTableCell();
            xrTableCell6 = new XRTableCell();
            xrRichText1 = new XRRichText();
            xrPageInfo1 = new XRPageInfo();
            xrLabel1 = new XRLabel();
            xrLabel2 = new XRLabel();
            xrLabel3 = new XRLabel();
            xrLabel4 = new XRLabel();
            xrLabel5 = new XRLabel();
            xrLabel6 = new XRLabel();
            objectDataSource1 = new ObjectDataSource(components);
            DatumVytvorenia = new Parameter();
            speciesCode = new Parameter();
            ((System.ComponentModel.ISupportInitialize)(xrTable4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(xrTable3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(xrTable1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(xrRichText1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(objectDataSource1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // topMarginBand1
            // 
            topMarginBand1.HeightF = 10F;
            topMarginBand1.Name = "topMarginBand1";
            // 
            // bottomMarginBand1
            // 
            bottomMarginBand1.HeightF = 121.0185F;
            bottomMarginBand1.Name = "bottomMarginBand1";
            // 
            // detailBand1
            // 
            detailBand1.Controls.AddRange(new XRControl[] { xrTable4 });
            detailBand1.Font = new DXFont("Arial", 7F);
            detailBand1.HeightF = 20F;
            detailBand1.Name = "detailBand1";
            detailBand1.StylePriority.UseFont = false;
            // 
            // xrTable4
            // 
            xrTable4.Borders = BorderSide.Left | BorderSide.Right | BorderSide.Bottom;
            xrTable4.LocationFloat = new PointFloat(0F, 0F);
            xrTable4.Name = "xrTable4";
            xrTable4.Padding = new PaddingInfo(2, 2, 0, 0, 96F);
            xrTable4.Rows.AddRange(new XRTableRow[] { xrTableRow6 });
            xrTable4.SizeF = new System.Drawing.SizeF(1083F, 20F);
            xrTable4.StylePriority.UseBorders = false;
            // 
            // xrTableRow6
            // 
            xrTableRow6.Cells.AddRange(new XRTableCell[] {
                xrTableCell26, xrTableCell85, xrTableCell27, xrTableCell28, xrTableCell38, xrTableCell57, xrTableCell58,
                xrTableCell37, xrTableCell59, xrTableCell61, xrTableCell60, xrTableCell63, xrTableCell64, xrTableCell65,
                xrTableCell66, xrTableCell62, xrTableCell86, xrTableCell53, xrTableCell68, xrTableCell90, xrTableCell67,
                xrTableCell70, xrTableCell69, xrTableCell91, xrTableCell71, xrTableCell73, xrTableCell36, xrTableCell79,
                xrTableCell75, xrTableCell80, xrTableCell81, xrTableCell82, xrTableCell77, xrTableCell76, xrTableCell83,
                xrTableCell74, xrTableCell84, xrTableCell78, xrTableCell55, xrTableCell72, xrTableCell54, xrTableCell56 });
            xrTableRow6.Name = "xrTableRow6";
            xrTableRow6.Weight = 1D;
            // 
            // xrTableCell26
            // 
            xrTableCell26.Borders = BorderSide.Left | BorderSide.Right | BorderSide.Bottom;
            xrTableCell26.ExpressionBindings.AddRange(new ExpressionBinding[] {
                new ExpressionBinding("BeforePrint", "Text", "[CisloRiadku]") });
            xrTableCell26.Multiline = true;
            xrTableCell26.Name = "xrTableCell26";
            xrTableCell26.StylePriority.UseBorders = false;
            xrTableCell26.StylePriority.UseTextAlignment = false;
            xrTableCell26.Text = "xrTableCell26";
            xrTableCell26.TextAlignment = TextAlignment.MiddleCenter;
            xrTableCell26.Weight = 0.05000000000000003D;
            // 
            // xrTableCell85
            // 
            xrTableCell85.Borders = BorderSide.Left | BorderSide.Bottom;
            xrTableCell85.BorderWidth = 1F;
            xrTableCell85.Multiline = true;
            xrTableCell85.Name = "xrTableCell85";
            xrTableCell85.StylePriority.UseBorders = false;
            xrTableCell85.StylePriority.UseBorderWidth = false;
            xrTableCell85.StylePriority.UseTextAlignment = false;
            xrTableCell85.TextAlignment = TextAlignment.MiddleCenter;
            xrTableCell85.Weight = 0.005555555555555557D;
            // 
            // xrTableCell27
            // 
            xrTableCell27.Borders = BorderSide.Right | BorderSide.Bottom;
            xrTableCell27.ExpressionBindings.AddRange(new ExpressionBinding[] {
                new ExpressionBinding("BeforePrint", "Text", "Substring([REGCISLO], 0, 1)") });
            xrTableCell27.Multiline = true;
            xrTableCell27.Name = "xrTableCell27";
            xrTableCell27.StylePriority.UseBorders = false;
            xrTableCell27.StylePriority.UseTextAlignment = false;
            xrTableCell27.Text = "xrTableCell27";
            xrTableCell27.TextAlignment = TextAlignment.MiddleCenter;
            xrTableCell27.Weight = 0.04722222222222229D;
            // 
            // xrTableCell28
            // 
            xrTableCell28.ExpressionBindings.AddRange(new ExpressionBinding[] {
                new ExpressionBinding("BeforePrint", "Text", "Substring([REGCISLO], 1, 1)") });
            xrTableCell28.Multiline = true;
            xrTableCell28.Name = "xrTableCell28";
            xrTableCell28.StylePriority.UseTextAlignment = false;
            xrTableCell28.Text = "xrTableCell28";
            xrTableCell28.TextAlignment = TextAlignment.MiddleCenter;
            xrTableCell28.Weight = 0.04722222222222226D;
            // 
            // xrTableCell38
            // 
            xrTableCell38.ExpressionBindings.AddRange(new ExpressionBinding[] {
                new ExpressionBinding("BeforePrint", "Text", "Substring([REGCISLO], 2, 1)") });
            xrTableCell38.Multiline = true;
            xrTableCell38.Name = "xrTableCell38";
            xrTableCell38.StylePriority.UseTextAlignment = false;
            xrTableCell38.Text = "xrTableCell38";
            xrTableCell38.TextAlignment = TextAlignment.MiddleCenter;
            xrTableCell38.Weight = 0.04999999999999999D;
            // 
            // xrTableCell57
            // 
            xrTableCell57.ExpressionBindings.AddRange(new ExpressionBinding[] {
                new ExpressionBinding("BeforePrint", "Text", "Substring([REGCISLO], 3, 1)") });
            xrTableCell57.Multiline = true;
            xrTableCell57.Name = "xrTableCell57";
            xrTableCell57.StylePriority.UseTextAlignment = false;
            xrTableCell57.Text = "xrTableCell57";
            xrTableCell57.TextAlignment = TextAlignment.MiddleCenter;
            xrTableCell57.Weight = 0.04999999999999999D;
            // 
            // xrTableCell58
            // 
            xrTableCell58.Borders = BorderSide.Left | BorderSide.Bottom;
            xrTableCell58.ExpressionBindings.AddRange(new ExpressionBinding[] {
                new ExpressionBinding("BeforePrint", "Text", "Substring([REGCISLO], 4, 1)") });
            xrTableCell58.Multiline = true;
            xrTableCell58.Name = "xrTableCell58";
            xrTableCell58.StylePriority.UseBorders = false;
            xrTableCell58.StylePriority.UseTextAlignment = false;
            xrTableCell58.Text = "xrTableCell58";
            xrTableCell58.TextAlignment = TextAlignment.MiddleCenter;
            xrTableCell58.Weight = 0.050000000000000044D;
            // 
            // xrTableCell37
            // 
            xrTableCell37.ExpressionBindings.AddRange(new ExpressionBinding[] {
                new ExpressionBinding("BeforePrint", "Text", "Substring([REGCISLO], 5, 1)") });
            xrTableCell37.Multiline = true;
            xrTableCell37.Name = "xrTableCell37";
            xrTableCell37.StylePriority.UseTextAlignment = false;
            xrTableCell37.Text = "xrTableCell37";
            xrTableCell37.TextAlignment = TextAlignment.MiddleCenter;
            xrTableCell37.Weight = 0.050000000000000044D;
            // 
            // xrTableCell59
            // 
            xrTableCell59.ExpressionBindings.AddRange(new ExpressionBinding[] {
                new ExpressionBinding("BeforePrint", "Text", "Substring([REGCISLO], 6, 1)") });
            xrTableCell59.Multiline = true;
            xrTableCell59.Name = "xrTableCell59";
            xrTableCell59.StylePriority.UseTextAlignment = false;
            xrTableCell59.Text = "xrTableCell59";
            xrTableCell59.TextAlignment = TextAlignment.MiddleCenter;
            xrTableCell59.Weight = 0.050000000000000044D;
            // 
            // xrTableCell61
            // 
            xrTableCell61.ExpressionBindings.AddRange(new ExpressionBinding[] {
                new ExpressionBinding("BeforePrint", "Text", "Substring([REGCISLO], 7, 1)") });
            xrTableCell61.Multiline = true;
            xrTableCell61.Name = "xrTableCell61";
            xrTableCell61.StylePriority.UseTextAlignment = false;
            xrTableCell61.Text = "xrTableCell61";
            xrTableCell61.TextAlignment = TextAlignment.MiddleCenter;
            xrTableCell61.Weight = 0.050000000000000044D;
            // 
            // xrTableCell60
            // 
            xrTableCell60.ExpressionBindings.AddRange(new ExpressionBinding[] {
                new ExpressionBinding("BeforePrint", "Text", "Substring([REGCISLO], 8, 1)") });
            xrTableCell60.Multiline = true;
            xrTableCell60.Name = "xrTableCell60";
            xrTableCell60.StylePriority.UseTextAlignment = false;
            xrTableCell60.Text = "xrTableCell60";
            xrTableCell60.TextAlignment = TextAlignment.MiddleCenter;
            xrTableCell60.Weight = 0.04999999999999999D;
            // 
            // xrTableCell63
            // 
            xrTableCell63.Borders = BorderSide.Left | BorderSide.Bottom;
            xrTableCell63.ExpressionBindings.AddRange(new ExpressionBinding[] {
                new ExpressionBinding("BeforePrint", "Text", "Substring([REGCISLO], 9, 1)") });
            xrTableCell63.Multiline = true;
            xrTableCell63.Name = "xrTableCell63";
            xrTableCell63.StylePriority.UseBorders = false;
            xrTableCell63.StylePriority.UseTextAlignment = false;
            xrTableCell63.Text = "xrTableCell63";
            xrTableCell63.TextAlignment = TextAlignment.MiddleCenter;
            xrTableCell63.Weight = 0.04999999999999999D;
            // 
            // xrTableCell64
            // 
            xrTableCell64.ExpressionBindings.AddRange(new ExpressionBinding[] {
                new ExpressionBinding("BeforePrint", "Text", "Substring([REGCISLO], 10, 1)") });
            xrTableCell64.Multiline = true;
            xrTableCell64.Name = "xrTableCell64";
            xrTableCell64.StylePriority.UseTextAlignment = false;
            xrTableCell64.Text = "xrTableCell64";
            xrTableCell64.TextAlignment = TextAlignment.MiddleCenter;
            xrTableCell64.Weight = 0.04999999999999999D;
            // 
            // xrTableCell65
            // 
            xrTableCell65.ExpressionBindings.AddRange(new ExpressionBinding[] {
                new ExpressionBinding("BeforePrint", "Text", "Substring([REGCISLO], 11, 1)") });
            xrTableCell65.Multiline = true;
            xrTableCell65.Name = "xrTableCell65";
            xrTableCell65.StylePriority.UseTextAlignment = false;
            xrTableCell65.Text = "xrTableCell65";
            xrTableCell65.TextAlignment = TextAlignment.MiddleCenter;
            xrTableCell65.Weight = 0.04999999999999993D;
            // 
            // xrTableCell66
            // 
            xrTableCell66.ExpressionBindings.AddRange(new ExpressionBinding[] {
                new ExpressionBinding("BeforePrint", "Text", "Substring([REGCISLO], 12, 1)") });
            xrTableCell66.Multiline = true;
            xrTableCell66.Name = "xrTableCell66";
            xrTableCell66.StylePriority.UseTextAlignment = false;
            xrTableCell66.Text = "xrTableCell66";
            xrTableCell66.TextAlignment = TextAlignment.MiddleCenter;
            xrTableCell66.Weight = 0.04999999999999999D;
            // 
            // xrTableCell62
            // 
            xrTableCell62.Borders = BorderSide.Left | BorderSide.Bottom;
            xrTableCell62.ExpressionBindings.AddRange(new ExpressionBinding[] {
                new ExpressionBinding("BeforePrint", "Text", "Substring([REGCISLO], 13, 1)") });
            xrTableCell62.Multiline = true;
            xrTableCell62.Name = "xrTableCell62";
            xrTableCell62.StylePriority.UseBorders = false;
            xrTableCell62.StylePriority.UseTextAlignment = false;
            xrTableCell62.Text = "xrTableCell62";
            xrTableCell62.TextAlignment = TextAlignment.MiddleCenter;
            xrTableCell62.Weight = 0.04651260375976562D;
            // 
            // xrTableCell86
            // 
            xrTableCell86.Borders = BorderSide.Right | BorderSide.Bottom;
            xrTableCell86.Controls.AddRange(new XRControl[] { xrLine4 });
            xrTableCell86.Multiline = true;
            xrTableCell86.Name = "xrTableCell86";
            xrTableCell86.StylePriority.UseBorders = false;
            xrTableCell86.StylePriority.UseTextAlignment = false;
            xrTableCell86.TextAlignment = TextAlignment.MiddleCenter;
            xrTableCell86.Weight = 0.005570644802517365D;
            // 
            // xrLine4
            // 
            xrLine4.LineDirection = LineDirection.BackSlant;
            xrLine4.LocationFloat = new PointFloat(0F, 0F);
            xrLine4.Name = "xrLine4";
            xrLine4.Padding = new PaddingInfo(0, 0, 0, 0, 100F);
            xrLine4.SizeF = new System.Drawing.SizeF(2F, 19F);
            xrLine4.StylePriority.UsePadding = false;
            // 
            // xrTableCell53
            // 
            xrTableCell53.Borders = BorderSide.Left | BorderSide.Bottom;
            xrTableCell53.ExpressionBindings.AddRange(new ExpressionBinding[] {
                new ExpressionBinding("BeforePrint", "Text", "Substring([UDALOST] , 0, 1)") });
            xrTableCell53.Multiline = true;
            xrTableCell53.Name = "xrTableCell53";
            xrTableCell53.StylePriority.UseBorders = false;
            xrTableCell53.StylePriority.UseTextAlignment = false;
            xrTableCell53.TextAlignment = TextAlignment.MiddleCenter;
            xrTableCell53.Weight = 0.047916751437717D;
            // 
            // xrTableCell68
            // 
            xrTableCell68.Borders = BorderSide.Left | BorderSide.Bottom;
            xrTableCell68.ExpressionBindings.AddRange(new ExpressionBinding[] {
                new ExpressionBinding("BeforePrint", "Text", "Substring([UDALOST] , 1, 1)") });
            xrTableCell68.Multiline = true;
            xrTableCell68.Name = "xrTableCell68";
            xrTableCell68.StylePriority.UseBorders = false;
            xrTableCell68.StylePriority.UseTextAlignment = false;
            xrTableCell68.TextAlignment = TextAlignment.MiddleCenter;
            xrTableCell68.Weight = 0.04957529703776042D;
            // 
            // xrTableCell90
            // 
            xrTableCell90.Multiline = true;
            xrTableCell90.Name = "xrTableCell90";
            xrTableCell90.StylePriority.UseTextAlignment = false;
            xrTableCell90.TextAlignment = TextAlignment.MiddleCenter;
            xrTableCell90.Weight = 0.0055711534288194345D;
            // 
            // xrTableCell67
            // 
            xrTableCell67.ExpressionBindings.AddRange(new ExpressionBinding[] {
                new ExpressionBinding("BeforePrint", "Text", "Iif(Len([DATUM]) > 1, Substring([DATUM], 0, 2), '')") });
            xrTableCell67.Multiline = true;
            xrTableCell67.Name = "xrTableCell67";
            xrTableCell67.StylePriority.UseTextAlignment = false;
            xrTableCell67.TextAlignment = TextAlignment.MiddleCenter;
            xrTableCell67.Weight = 0.0974923875596788D;
            // 
            // xrTableCell70
            // 
            xrTableCell70.Borders = BorderSide.Left | BorderSide.Bottom;
            xrTableCell70.ExpressionBindings.AddRange(new ExpressionBinding[] {
                new ExpressionBinding("BeforePrint", "Text", "Iif(Len([DATUM]) > 4, Substring([DATUM], 3, 2), '')") });
            xrTableCell70.Multiline = true;
            xrTableCell70.Name = "xrTableCell70";
            xrTableCell70.StylePriority.UseBorders = false;
            xrTableCell70.StylePriority.UseTextAlignment = false;
            xrTableCell70.TextAlignment = TextAlignment.MiddleCenter;
            xrTableCell70.Weight = 0.10306328667534723D;
            // 
            // xrTableCell69
            // 
            xrTableCell69.Borders = BorderSide.Left | BorderSide.Bottom;
            xrTableCell69.ExpressionBindings.AddRange(new ExpressionBinding[] {
                new ExpressionBinding("BeforePrint", "Text", "Iif(Len([DATUM]) > 9, Substring([DATUM], 8, 2), '')") });
            xrTableCell69.Multiline = true;
            xrTableCell69.Name = "xrTableCell69";
            xrTableCell69.StylePriority.UseBorders = false;
            xrTableCell69.StylePriority.UseTextAlignment = false;
            xrTableCell69.TextAlignment = TextAlignment.MiddleCenter;
            xrTableCell69.Weight = 0.094706302218967D;
            // 
            // xrTableCell91
            // 
            xrTableCell91.Multiline = true;
            xrTableCell91.Name = "xrTableCell91";
            xrTableCell91.StylePriority.UseTextAlignment = false;
            xrTableCell91.TextAlignment = TextAlignment.MiddleCenter;
            xrTableCell91.Weight = 0.0055709838867187165D;
            // 
            // xrTableCell71
            // 
            xrTableCell71.Borders = BorderSide.Left | BorderSide.Right | BorderSide.Bottom;
            xrTableCell71.ExpressionBindings.AddRange(new ExpressionBinding[] {
                new ExpressionBinding("BeforePrint", "Text", "Iif(Len([REGCISLOMATKA]) > 0, Substring([REGCISLOMATKA], 0, 1), '')") });
            xrTableCell71.Multiline = true;
            xrTableCell71.Name = "xrTableCell71";
            xrTableCell71.StylePriority.UseBorders = false;
            xrTableCell71.StylePriority.UseTextAlignment = false;
            xrTableCell71.TextAlignment = TextAlignment.MiddleCenter;
            xrTableCell71.Weight = 0.04402058919270835D;
            // 
            // xrTableCell73
            // 
            xrTableCell73.Borders = BorderSide.Bottom;
            xrTableCell73.ExpressionBindings.AddRange(new ExpressionBinding[] {
                new ExpressionBinding("BeforePrint", "Text", "Iif(Len([REGCISLOMATKA]) > 1, Substring([REGCISLOMATKA], 1, 1), '')") });
            xrTableCell73.Multiline = true;
            xrTableCell73.Name = "xrTableCell73";
            xrTableCell73.StylePriority.UseBorders = false;
            xrTableCell73.StylePriority.UseTextAlignment = false;
            xrTableCell73.Text = "xrTableCell73";
            xrTableCell73.TextAlignment = TextAlignment.MiddleCenter;
            xrTableCell73.Weight = 0.04999999999999999D;
            // 
            // xrTableCell36
            // 
            xrTableCell36.ExpressionBindings.AddRange(new ExpressionBinding[] {
                new ExpressionBinding("BeforePrint", "Text", "Iif(Len([REGCISLOMATKA]) > 2, Substring([REGCISLOMATKA], 2, 1), '')") });
            xrTableCell36.Multiline = true;
            xrTableCell36.Name = "xrTableCell36";
            xrTableCell36.StylePriority.UseTextAlignment = false;
            xrTableCell36.TextAlignment = TextAlignment.MiddleCenter;
            xrTableCell36.Weight = 0.04999999999999999D;
            // 
            // xrTableCell79
            // 
            xrTableCell79.ExpressionBindings.AddRange(new ExpressionBinding[] {
                new ExpressionBinding("BeforePrint", "Text", "Iif(Len([REGCISLOMATKA]) > 3, Substring([REGCISLOMATKA], 3, 1), '')\n") });
            xrTableCell79.Multiline = true;
            xrTableCell79.Name = "xrTableCell79";
            xrTableCell79.StylePriority.UseTextAlignment = false;
            xrTableCell79.Text = "xrTableCell79";
            xrTableCell79.TextAlignment = TextAlignment.MiddleCenter;
            xrTableCell79.Weight = 0.04999999999999999D;
            // 
            // xrTableCell75
            // 
            xrTableCell75.ExpressionBindings.AddRange(new ExpressionBinding[] {
                new ExpressionBinding("BeforePrint", "Text", "Iif(Len([REGCISLOMATKA]) > 4, Substring([REGCISLOMATKA], 4, 1), '')\n") });
            xrTableCell75.Multiline = true;
            xrTableCell75.Name = "xrTableCell75";
            xrTableCell75.StylePriority.UseTextAlignment = false;
            xrTableCell75.Text = "xrTableCell75";
            xrTableCell75.TextAlignment = TextAlignment.MiddleCenter;
            xrTableCell75.Weight = 0.049999999999999996D;
            // 
            // xrTableCell80
            // 
            xrTableCell80.ExpressionBindings.AddRange(new ExpressionBinding[] {
                new ExpressionBinding("BeforePrint", "Text", "Iif(Len([REGCISLOMATKA]) > 5, Substring([REGCISLOMATKA], 5, 1), '')\n") });
            xrTableCell80.Multiline = true;
            xrTableCell80.Name = "xrTableCell80";
            xrTableCell80.StylePriority.UseTextAlignment = false;
            xrTableCell80.Text = "xrTableCell80";
            xrTableCell80.TextAlignment = TextAlignment.MiddleCenter;
            xrTableCell80.Weight = 0.05D;
            // 
            // xrTableCell81
            // 
            xrTableCell81.ExpressionBindings.AddRange(new ExpressionBinding[] {
                new ExpressionBinding("BeforePrint", "Text", "Iif(Len([REGCISLOMATKA]) > 6, Substring([REGCISLOMATKA], 6, 1), '')") });
            xrTableCell81.Multiline = true;
            xrTableCell81.Name = "xrTableCell81";
            xrTableCell81.StylePriority.UseTextAlignment = false;
            xrTableCell81.Text = "xrTableCell81";
            xrTableCell81.TextAlignment = TextAlignment.MiddleCenter;
            xrTableCell81.Weight = 0.049999999999999996D;
            // 
            // xrTableCell82
            // 
            xrTableCell82.ExpressionBindings.AddRange(new ExpressionBinding[] {
                new ExpressionBinding("BeforePrint", "Text", "Iif(Len([REGCISLOMATKA]) > 7, Substring([REGCISLOMATKA], 7, 1), '')") });
            xrTableCell82.Multiline = true;
            xrTableCell82.Name = "xrTableCell82";
            xrTableCell82.StylePriority.UseTextAlignment = false;
            xrTableCell82.Text = "xrTableCell82";
            xrTableCell82.TextAlignment = TextAlignment.MiddleCenter;
            xrTableCell82.Weight = 0.0543055216471354D;
            // 
            // xrTableCell77
            // 
            xrTableCell77.ExpressionBindings.AddRange(new ExpressionBinding[] {
                new ExpressionBinding("BeforePrint", "Text", "Iif(Len([REGCISLOMATKA]) > 8, Substring([REGCISLOMATKA], 8, 1), '')") });
            xrTableCell77.Multiline = true;
            xrTableCell77.Name = "xrTableCell77";
            xrTableCell77.StylePriority.UseTextAlignment = false;
            xrTableCell77.Text = "xrTableCell77";
            xrTableCell77.TextAlignment = TextAlignment.MiddleCenter;
            xrTableCell77.Weight = 0.045694478352864575D;
            // 
            // xrTableCell76
            // 
            xrTableCell76.ExpressionBindings.AddRange(new ExpressionBinding[] {
                new ExpressionBinding("BeforePrint", "Text", "Iif(Len([REGCISLOMATKA]) > 9, Substring([REGCISLOMATKA], 9, 1), '')") });
            xrTableCell76.Multiline = true;
            xrTableCell76.Name = "xrTableCell76";
            xrTableCell76.StylePriority.UseTextAlignment = false;
            xrTableCell76.Text = "xrTableCell76";
            xrTableCell76.TextAlignment = TextAlignment.MiddleCenter;
            xrTableCell76.Weight = 0.049999999999999996D;
            // 
            // xrTableCell83
            // 
            xrTableCell83.ExpressionBindings.AddRange(new ExpressionBinding[] {
                new ExpressionBinding("BeforePrint", "Text", "Iif(Len([REGCISLOMATKA]) > 10, Substring([REGCISLOMATKA], 10, 1), '')") });
            xrTableCell83.Multiline = true;
            xrTableCell83.Name = "xrTableCell83";
            xrTableCell83.StylePriority.UseTextAlignment = false;
            xrTableCell83.Text = "xrTableCell83";
            xrTableCell83.TextAlignment = TextAlignment.MiddleCenter;
            xrTableCell83.Weight = 0.049999999999999996D;
            // 
            // xrTableCell74
            // 
            xrTableCell74.ExpressionBindings.AddRange(new ExpressionBinding[] {
                new ExpressionBinding("BeforePrint", "Text", "Iif(Len([REGCISLOMATKA]) > 11, Substring([REGCISLOMATKA], 11, 1), '')") });
            xrTableCell74.Multiline = true;
            xrTableCell74.Name = "xrTableCell74";
            xrTableCell74.StylePriority.UseTextAlignment = false;
            xrTableCell74.Text = "xrTableCell74";
            xrTableCell74.TextAlignment = TextAlignment.MiddleCenter;
            xrTableCell74.Weight = 0.05D;
            // 
            // xrTableCell84
            // 
            xrTableCell84.ExpressionBindings.AddRange(new ExpressionBinding[] {
                new ExpressionBinding("BeforePrint", "Text", "Iif(Len([REGCISLOMATKA]) > 12, Substring([REGCISLOMATKA], 12, 1), '')") });
            xrTableCell84.Multiline = true;
            xrTableCell84.Name = "xrTableCell84";
            xrTableCell84.StylePriority.UseTextAlignment = false;
            xrTableCell84.Text = "xrTableCell84";
            xrTableCell84.TextAlignment = TextAlignment.MiddleCenter;
            xrTableCell84.Weight = 0.05D;
            // 
            // xrTableCell78
            // 
            xrTableCell78.ExpressionBindings.AddRange(new ExpressionBinding[] {
                new ExpressionBinding("BeforePrint", "Text", "Iif(Len([REGCISLOMATKA]) > 13, Substring([REGCISLOMATKA], 13, 1), '')") });
            xrTableCell78.Multiline = true;
            xrTableCell78.Name = "xrTableCell78";
            xrTableCell78.StylePriority.UseTextAlignment = false;
            xrTableCell78.Text = "xrTableCell78";
            xrTableCell78.TextAlignment = TextAlignment.MiddleCenter;
            xrTableCell78.Weight = 0.05513899061414929D;
            // 
            // xrTableCell55
            // 
            xrTableCell55.ExpressionBindings.AddRange(new ExpressionBinding[] {
                new ExpressionBinding("BeforePrint", "Text", "Iif([SUCKLERCOW] == '1', 'X', '')") });
            xrTableCell55.Multiline = true;
            xrTableCell55.Name = "xrTableCell55";
            xrTableCell55.StylePriority.UseTextAlignment = false;
            xrTableCell55.TextAlignment = TextAlignment.MiddleCenter;
            xrTableCell55.Weight = 0.050138515896267354D;
            // 
            // xrTableCell72
            // 
            xrTableCell72.ExpressionBindings.AddRange(new ExpressionBinding[] {
                new ExpressionBinding("BeforePrint", "Text", "Iif([DAIRYCOW] == '1', 'X', '')") });
            xrTableCell72.Multiline = true;
            xrTableCell72.Name = "xrTableCell72";
            xrTableCell72.StylePriority.UseTextAlignment = false;
            xrTableCell72.TextAlignment = TextAlignment.MiddleCenter;
            xrTableCell72.Weight = 0.05013919406467013D;
            // 
            // xrTableCell54
            // 
            xrTableCell54.ExpressionBindings.AddRange(new ExpressionBinding[] {
                new ExpressionBinding("BeforePrint", "Text", "[PLEMENO1]") });
            xrTableCell54.Multiline = true;
            xrTableCell54.Name = "xrTableCell54";
            xrTableCell54.StylePriority.UseTextAlignment = false;
            xrTableCell54.TextAlignment = TextAlignment.MiddleCenter;
            xrTableCell54.Weight = 1.0027776082356772D;
            // 
            // xrTableCell56
            // 
            xrTableCell56.ExpressionBindings.AddRange(new ExpressionBinding[] {
                new ExpressionBinding("BeforePrint", "Text", "[SRST]") });
            xrTableCell56.Multiline = true;
            xrTableCell56.Name = "xrTableCell56";
            xrTableCell56.StylePriority.UseTextAlignment = false;
            xrTableCell56.TextAlignment = TextAlignment.TopCenter;
            xrTableCell56.Weight = 0.05013902452256943D;
            // 
            // Chov
            // 
            Chov.Description = "Parameter1";
            Chov.Name = "Chov";
            Chov.Visible = false;
            // 
            // ChovMeno
            // 
            ChovMeno.Description = "Parameter1";
            ChovMeno.Name = "ChovMeno";
            ChovMeno.Visible = false;
            // 
            // Ico
            // 
            Ico.Description = "Parameter1";
            Ico.Name = "Ico";
            Ico.Visible = false;
            // 
            // PageHeader
            // 
            PageHeader.Controls.AddRange(new XRControl[] {
                xrLabel11, xrLabel10, xrTable3, xrLine2, xrLine1, xrLabel9, xrLabel8, xrLabel7, xrTable1,
                xrRichText1, xrPageInfo1, xrLabel1, xrLabel2, xrLabel3, xrLabel4, xrLabel5, xrLabel6 });
            PageHeader.HeightF = 213.3333F;
            PageHeader.Name = "PageHeader";
            // 
            // xrLabel11
            // 
            xrLabel11.ExpressionBindings.AddRange(new ExpressionBinding[] {
                new ExpressionBinding("BeforePrint", "Text", "?Ico") });
            xrLabel11.Font = new DXFont("Arial", 10F, DXFontStyle.Bold);
            xrLabel11.LocationFloat = new PointFloat(96.66656F, 99.98146F);
            xrLabel11.Multiline = true;
            xrLabel11.Name = "xrLabel11";
            xrLabel11.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel11.SizeF = new System.Drawing.SizeF(101.3334F, 16.5185F);
            xrLabel11.StylePriority.UseFont = false;
            xrLabel11.Text = "Ičo držiteľa:\r";
            // 
            // xrLabel10
            // 
            xrLabel10.ExpressionBindings.AddRange(new ExpressionBinding[] {
                new ExpressionBinding("BeforePrint", "Text", "?DatumVytvorenia") });
            xrLabel10.Font = new DXFont("Arial", 10F);
            xrLabel10.LocationFloat = new PointFloat(927.5F, 119.9815F);
            xrLabel10.Multiline = true;
            xrLabel10.Name = "xrLabel10";
            xrLabel10.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel10.SizeF = new System.Drawing.SizeF(111.6666F, 16.5185F);
            xrLabel10.StylePriority.UseFont = false;
            xrLabel10.Text = "Dňa:";
            // 
            // xrTable3
            // 
            xrTable3.AnchorHorizontal = HorizontalAnchorStyles.Both;
            xrTable3.Borders = BorderSide.All;
            xrTable3.KeepTogether = true;
            xrTable3.LocationFloat = new PointFloat(0F, 138.3333F);
            xrTable3.Name = "xrTable3";
            xrTable3.Padding = new PaddingInfo(0, 0, 0, 0, 100F);
            xrTable3.Rows.AddRange(new XRTableRow[] { xrTableRow4, xrTableRow3, xrTableRow5 });
            xrTable3.SizeF = new System.Drawing.SizeF(1083F, 75F);
            xrTable3.StylePriority.UseBorders = false;
            xrTable3.StylePriority.UsePadding = false;
            // 
            // xrTableRow4
            // 
            xrTableRow4.Cells.AddRange(new XRTableCell[] {
                xrTableCell15, xrTableCell16, xrTableCell89, xrTableCell18, xrTableCell93, xrTableCell17,
                xrTableCell97, xrTableCell42, xrTableCell19, xrTableCell50, xrTableCell47, xrTableCell20 });
            xrTableRow4.Name = "xrTableRow4";
            xrTableRow4.Weight = 1D;
            // 
            // xrTableCell15
            // 
            xrTableCell15.Angle = 90F;
            xrTableCell15.Font = new DXFont("Arial", 7F);
            xrTableCell15.Multiline = true;
            xrTableCell15.Name = "xrTableCell15";
            xrTableCell15.Padding = new PaddingInfo(0, 0, 0, 0, 100F);
            xrTableCell15.RowSpan = 3;
            xrTableCell15.StylePriority.UseFont = false;
            xrTableCell15.StylePriority.UsePadding = false;
            xrTableCell15.StylePriority.UseTextAlignment = false;
            xrTableCell15.Text = "Číslo riadku";
            xrTableCell15.TextAlignment = TextAlignment.MiddleCenter;
            xrTableCell15.Weight = 0.0495979922687919D;
            // 
            // xrTableCell16
            // 
            xrTableCell16.Borders = BorderSide.Left | BorderSide.Top | BorderSide.Bottom;
            xrTableCell16.Multiline = true;
            xrTableCell16.Name = "xrTableCell16";
            xrTableCell16.RowSpan = 2;
            xrTableCell16.StylePriority.UseBorders = false;
            xrTableCell16.StylePriority.UseTextAlignment = false;
            xrTableCell16.Text = "Identifikačný kód zvieraťa";
            xrTableCell16.TextAlignment = TextAlignment.MiddleCenter;
            xrTableCell16.Weight = 0.688861283125389D;
            // 
            // xrTableCell89
            // 
            xrTableCell89.Multiline = true;
            xrTableCell89.Name = "xrTableCell89";
            xrTableCell89.StylePriority.UseTextAlignment = false;
            xrTableCell89.Text = "\r\n";
            xrTableCell89.TextAlignment = TextAlignment.MiddleCenter;
            xrTableCell89.Weight = 0.005510585341745762D;
            // 
            // xrTableCell18
            // 
            xrTableCell18.Angle = 90F;
            xrTableCell18.Borders = BorderSide.Left | BorderSide.Top | BorderSide.Bottom;
            xrTableCell18.Multiline = true;
            xrTableCell18.Name = "xrTableCell18";
            xrTableCell18.RowSpan = 3;
            xrTableCell18.StylePriority.UseBorders = false;
            xrTableCell18.StylePriority.UseTextAlignment = false;
            xrTableCell18.Text = "Udalosť";
            xrTableCell18.TextAlignment = TextAlignment.MiddleCenter;
            xrTableCell18.Weight = 0.096440123523449D;
            // 
            // xrTableCell93
            // 
            xrTableCell93.Borders = BorderSide.All;
            xrTableCell93.Multiline = true;
            xrTableCell93.Name = "xrTableCell93";
            xrTableCell93.StylePriority.UseBorders = false;
            xrTableCell93.StylePriority.UseTextAlignment = false;
            xrTableCell93.TextAlignment = TextAlignment.MiddleCenter;
            xrTableCell93.Weight = 0.005510887977075024D;
            // 
            // xrTableCell17
            // 
            xrTableCell17.Borders = BorderSide.Left | BorderSide.Top | BorderSide.Bottom;
            xrTableCell17.Font = new DXFont("Arial", 7F);
            xrTableCell17.Multiline = true;
            xrTableCell17.Name = "xrTableCell17";
            xrTableCell17.RowSpan = 2;
            xrTableCell17.StylePriority.UseBorders = false;
            xrTableCell17.StylePriority.UseFont = false;
            xrTableCell17.StylePriority.UseTextAlignment = false;
            xrTableCell17.Text = "Dátum narodenia,\r\npríjmu a úbytku";
            xrTableCell17.TextAlignment = TextAlignment.MiddleCenter;
            xrTableCell17.Weight = 0.2920770641072693D;
            // 
            // xrTableCell97
            // 
            xrTableCell97.Borders = BorderSide.All;
            xrTableCell97.Font = new DXFont("Arial", 7F);
            xrTableCell97.Multiline = true;
            xrTableCell97.Name = "xrTableCell97";
            xrTableCell97.StylePriority.UseBorders = false;
            xrTableCell97.StylePriority.UseFont = false;
            xrTableCell97.StylePriority.UseTextAlignment = false;
            xrTableCell97.TextAlignment = TextAlignment.MiddleCenter;
            xrTableCell97.Weight = 0.005510931344106792D;
            // 
            // xrTableCell42
            // 
            xrTableCell42.Borders = BorderSide.Left | BorderSide.Top | BorderSide.Bottom;
            xrTableCell42.Font = new DXFont("Arial", 7F);
            xrTableCell42.Multiline = true;
            xrTableCell42.Name = "xrTableCell42";
            xrTableCell42.StylePriority.UseBorders = false;
            xrTableCell42.StylePriority.UseFont = false;
            xrTableCell42.StylePriority.UseTextAlignment = false;
            xrTableCell42.Text = "Identifikačný kód matky";
            xrTableCell42.TextAlignment = TextAlignment.MiddleCenter;
            xrTableCell42.Weight = 0.6916168028336824D;
            // 
            // xrTableCell19
            // 
            xrTableCell19.Angle = 90F;
            xrTableCell19.Multiline = true;
            xrTableCell19.Name = "xrTableCell19";
            xrTableCell19.RowSpan = 3;
            xrTableCell19.StylePriority.UseTextAlignment = false;
            xrTableCell19.Text = "Dojćaca";
            xrTableCell19.TextAlignment = TextAlignment.MiddleCenter;
            xrTableCell19.Weight = 0.04959799421721897D;
            // 
            // xrTableCell50
            // 
            xrTableCell50.Angle = 90F;
            xrTableCell50.Multiline = true;
            xrTableCell50.Name = "xrTableCell50";
            xrTableCell50.RowSpan = 3;
            xrTableCell50.StylePriority.UseTextAlignment = false;
            xrTableCell50.Text = "Dojnica";
            xrTableCell50.TextAlignment = TextAlignment.MiddleCenter;
            xrTableCell50.Weight = 0.04959799421721897D;
            // 
            // xrTableCell47
            // 
            xrTableCell47.Multiline = true;
            xrTableCell47.Name = "xrTableCell47";
            xrTableCell47.RowSpan = 2;
            xrTableCell47.StylePriority.UseTextAlignment = false;
            xrTableCell47.Text = "Plemenná skladba";
            xrTableCell47.TextAlignment = TextAlignment.MiddleCenter;
            xrTableCell47.Weight = 0.9919598749027679D;
            // 
            // xrTableCell20
            // 
            xrTableCell20.Angle = 90F;
            xrTableCell20.Font = new DXFont("Arial", 7F);
            xrTableCell20.Multiline = true;
            xrTableCell20.Name = "xrTableCell20";
            xrTableCell20.RowSpan = 3;
            xrTableCell20.StylePriority.UseFont = false;
            xrTableCell20.StylePriority.UseTextAlignment = false;
            xrTableCell20.Text = "Kód farby srsti";
            xrTableCell20.TextAlignment = TextAlignment.MiddleCenter;
            xrTableCell20.Weight = 0.049597973761797844D;
            // 
            // xrTableRow3
            // 
            xrTableRow3.Cells.AddRange(new XRTableCell[] {
                xrTableCell21, xrTableCell22, xrTableCell88, xrTableCell24, xrTableCell94, xrTableCell23, xrTableCell96,
                xrTableCell43, xrTableCell45, xrTableCell25, xrTableCell51, xrTableCell48, xrTableCell29 });
            xrTableRow3.Name = "xrTableRow3";
            xrTableRow3.Weight = 1D;
            // 
            // xrTableCell21
            // 
            xrTableCell21.Multiline = true;
            xrTableCell21.Name = "xrTableCell21";
            xrTableCell21.Text = "xrTableCell8";
            xrTableCell21.Weight = 0.04959799385034808D;
            // 
            // xrTableCell22
            // 
            xrTableCell22.Borders = BorderSide.Left | BorderSide.Top | BorderSide.Bottom;
            xrTableCell22.Font = new DXFont("Arial", 7F);
            xrTableCell22.Multiline = true;
            xrTableCell22.Name = "xrTableCell22";
            xrTableCell22.StylePriority.UseBorders = false;
            xrTableCell22.StylePriority.UseFont = false;
            xrTableCell22.Text = "Kód krajiny";
            xrTableCell22.Weight = 0.6888613753968541D;
            // 
            // xrTableCell88
            // 
            xrTableCell88.Font = new DXFont("Arial", 7F);
            xrTableCell88.Multiline = true;
            xrTableCell88.Name = "xrTableCell88";
            xrTableCell88.StylePriority.UseFont = false;
            xrTableCell88.Weight = 0.0055105095744276515D;
            // 
            // xrTableCell24
            // 
            xrTableCell24.Borders = BorderSide.Left | BorderSide.Top | BorderSide.Bottom;
            xrTableCell24.Multiline = true;
            xrTableCell24.Name = "xrTableCell24";
            xrTableCell24.StylePriority.UseBorders = false;
            xrTableCell24.Weight = 0.09644003615570268D;
            // 
            // xrTableCell94
            // 
            xrTableCell94.Multiline = true;
            xrTableCell94.Name = "xrTableCell94";
            xrTableCell94.Weight = 0.005510973160305098D;
            // 
            // xrTableCell23
            // 
            xrTableCell23.Borders = BorderSide.Left | BorderSide.Top | BorderSide.Bottom;
            xrTableCell23.Multiline = true;
            xrTableCell23.Name = "xrTableCell23";
            xrTableCell23.StylePriority.UseBorders = false;
            xrTableCell23.Weight = 0.29207706636097586D;
            // 
            // xrTableCell96
            // 
            xrTableCell96.Multiline = true;
            xrTableCell96.Name = "xrTableCell96";
            xrTableCell96.Weight = 0.005510933597813211D;
            // 
            // xrTableCell43
            // 
            xrTableCell43.Font = new DXFont("Arial", 7F);
            xrTableCell43.Multiline = true;
            xrTableCell43.Name = "xrTableCell43";
            xrTableCell43.StylePriority.UseFont = false;
            xrTableCell43.StylePriority.UseTextAlignment = false;
            xrTableCell43.Text = "Kód\r\nkrajiny";
            xrTableCell43.TextAlignment = TextAlignment.MiddleCenter;
            xrTableCell43.Weight = 0.09644092238143233D;
            // 
            // xrTableCell45
            // 
            xrTableCell45.Borders = BorderSide.Left | BorderSide.Top | BorderSide.Bottom;
            xrTableCell45.Multiline = true;
            xrTableCell45.Name = "xrTableCell45";
            xrTableCell45.StylePriority.UseBorders = false;
            xrTableCell45.StylePriority.UseTextAlignment = false;
            xrTableCell45.Text = "Identifikačný kód zvieraťa";
            xrTableCell45.TextAlignment = TextAlignment.MiddleCenter;
            xrTableCell45.Weight = 0.5951758823105674D;
            // 
            // xrTableCell25
            // 
            xrTableCell25.Font = new DXFont("Arial", 7F);
            xrTableCell25.Multiline = true;
            xrTableCell25.Name = "xrTableCell25";
            xrTableCell25.StylePriority.UseFont = false;
            xrTableCell25.StylePriority.UseTextAlignment = false;
            xrTableCell25.TextAlignment = TextAlignment.MiddleCenter;
            xrTableCell25.Weight = 0.049597992173159806D;
            // 
            // xrTableCell51
            // 
            xrTableCell51.Font = new DXFont("Arial", 7F);
            xrTableCell51.Multiline = true;
            xrTableCell51.Name = "xrTableCell51";
            xrTableCell51.StylePriority.UseFont = false;
            xrTableCell51.StylePriority.UseTextAlignment = false;
            xrTableCell51.TextAlignment = TextAlignment.MiddleCenter;
            xrTableCell51.Weight = 0.049597992173159806D;
            // 
            // xrTableCell48
            // 
            xrTableCell48.Font = new DXFont("Arial", 7F);
            xrTableCell48.Multiline = true;
            xrTableCell48.Name = "xrTableCell48";
            xrTableCell48.StylePriority.UseFont = false;
            xrTableCell48.StylePriority.UseTextAlignment = false;
            xrTableCell48.TextAlignment = TextAlignment.MiddleCenter;
            xrTableCell48.Weight = 0.9919598323750134D;
            // 
            // xrTableCell29
            // 
            xrTableCell29.Multiline = true;
            xrTableCell29.Name = "xrTableCell29";
            xrTableCell29.Text = "55\r\n";
            xrTableCell29.Weight = 0.049597998110753716D;
            // 
            // xrTableRow5
            // 
            xrTableRow5.Cells.AddRange(new XRTableCell[] {
                xrTableCell30, xrTableCell31, xrTableCell32, xrTableCell87, xrTableCell34, xrTableCell95, xrTableCell33, xrTableCell41,
                xrTableCell40, xrTableCell92, xrTableCell44, xrTableCell46, xrTableCell35, xrTableCell52, xrTableCell49, xrTableCell39 });
            xrTableRow5.Name = "xrTableRow5";
            xrTableRow5.Weight = 1D;
            // 
            // xrTableCell30
            // 
            xrTableCell30.Multiline = true;
            xrTableCell30.Name = "xrTableCell30";
            xrTableCell30.Text = "xrTableCell15";
            xrTableCell30.Weight = 0.04959799385034808D;
            // 
            // xrTableCell31
            // 
            xrTableCell31.Font = new DXFont("Arial", 6F);
            xrTableCell31.Multiline = true;
            xrTableCell31.Name = "xrTableCell31";
            xrTableCell31.StylePriority.UseFont = false;
            xrTableCell31.StylePriority.UseTextAlignment = false;
            xrTableCell31.Text = "Kód krajiny";
            xrTableCell31.TextAlignment = TextAlignment.MiddleCenter;
            xrTableCell31.Weight = 0.09919598884117492D;
            // 
            // xrTableCell32
            // 
            xrTableCell32.Borders = BorderSide.Left | BorderSide.Top | BorderSide.Bottom;
            xrTableCell32.Multiline = true;
            xrTableCell32.Name = "xrTableCell32";
            xrTableCell32.StylePriority.UseBorders = false;
            xrTableCell32.StylePriority.UseTextAlignment = false;
            xrTableCell32.Text = "Poradové číslo";
            xrTableCell32.TextAlignment = TextAlignment.MiddleCenter;
            xrTableCell32.Weight = 0.5896650191129127D;
            // 
            // xrTableCell87
            // 
            xrTableCell87.Controls.AddRange(new XRControl[] { xrLine5 });
            xrTableCell87.Multiline = true;
            xrTableCell87.Name = "xrTableCell87";
            xrTableCell87.StylePriority.UseTextAlignment = false;
            xrTableCell87.TextAlignment = TextAlignment.MiddleCenter;
            xrTableCell87.Weight = 0.005510893542960138D;
            // 
            // xrLine5
            // 
            xrLine5.LineDirection = LineDirection.BackSlant;
            xrLine5.LocationFloat = new PointFloat(0F, 0F);
            xrLine5.Name = "xrLine5";
            xrLine5.SizeF = new System.Drawing.SizeF(2F, 19F);
            // 
            // xrTableCell34
            // 
            xrTableCell34.Borders = BorderSide.Left | BorderSide.Top | BorderSide.Bottom;
            xrTableCell34.Multiline = true;
            xrTableCell34.Name = "xrTableCell34";
            xrTableCell34.StylePriority.UseBorders = false;
            xrTableCell34.Weight = 0.09644028842413424D;
            // 
            // xrTableCell95
            // 
            xrTableCell95.Multiline = true;
            xrTableCell95.Name = "xrTableCell95";
            xrTableCell95.Weight = 0.005511057249782299D;
            // 
            // xrTableCell33
            // 
            xrTableCell33.Borders = BorderSide.Top | BorderSide.Right | BorderSide.Bottom;
            xrTableCell33.Multiline = true;
            xrTableCell33.Name = "xrTableCell33";
            xrTableCell33.StylePriority.UseBorders = false;
            xrTableCell33.StylePriority.UseTextAlignment = false;
            xrTableCell33.Text = "Deň";
            xrTableCell33.TextAlignment = TextAlignment.MiddleCenter;
            xrTableCell33.Weight = 0.09644062806826212D;
            // 
            // xrTableCell41
            // 
            xrTableCell41.Font = new DXFont("Arial", 7F);
            xrTableCell41.Multiline = true;
            xrTableCell41.Name = "xrTableCell41";
            xrTableCell41.StylePriority.UseFont = false;
            xrTableCell41.StylePriority.UseTextAlignment = false;
            xrTableCell41.Text = "Mesiac";
            xrTableCell41.TextAlignment = TextAlignment.MiddleCenter;
            xrTableCell41.Weight = 0.10195142665766882D;
            // 
            // xrTableCell40
            // 
            xrTableCell40.Borders = BorderSide.Left | BorderSide.Top | BorderSide.Bottom;
            xrTableCell40.Multiline = true;
            xrTableCell40.Name = "xrTableCell40";
            xrTableCell40.StylePriority.UseBorders = false;
            xrTableCell40.StylePriority.UseTextAlignment = false;
            xrTableCell40.Text = "Rok";
            xrTableCell40.TextAlignment = TextAlignment.MiddleCenter;
            xrTableCell40.Weight = 0.09368509713798753D;
            // 
            // xrTableCell92
            // 
            xrTableCell92.Multiline = true;
            xrTableCell92.Name = "xrTableCell92";
            xrTableCell92.StylePriority.UseTextAlignment = false;
            xrTableCell92.TextAlignment = TextAlignment.MiddleCenter;
            xrTableCell92.Weight = 0.00551088819088906D;
            // 
            // xrTableCell44
            // 
            xrTableCell44.Controls.AddRange(new XRControl[] { xrLine3 });
            xrTableCell44.Multiline = true;
            xrTableCell44.Name = "xrTableCell44";
            xrTableCell44.StylePriority.UseTextAlignment = false;
            xrTableCell44.TextAlignment = TextAlignment.MiddleCenter;
            xrTableCell44.Weight = 0.3940285061183363D;
            // 
            // xrLine3
            // 
            xrLine3.LocationFloat = new PointFloat(8.238647F, 11.11143F);
            xrLine3.Name = "xrLine3";
            xrLine3.SizeF = new System.Drawing.SizeF(125.7614F, 2F);
            // 
            // xrTableCell46
            // 
            xrTableCell46.Borders = BorderSide.Left | BorderSide.Top | BorderSide.Bottom;
            xrTableCell46.Multiline = true;
            xrTableCell46.Name = "xrTableCell46";
            xrTableCell46.StylePriority.UseBorders = false;
            xrTableCell46.StylePriority.UseTextAlignment = false;
            xrTableCell46.Text = "Registračné číslo chovu";
            xrTableCell46.TextAlignment = TextAlignment.MiddleCenter;
            xrTableCell46.Weight = 0.2975879404930098D;
            // 
            // xrTableCell35
            // 
            xrTableCell35.Font = new DXFont("Arial", 7F);
            xrTableCell35.Multiline = true;
            xrTableCell35.Name = "xrTableCell35";
            xrTableCell35.StylePriority.UseFont = false;
            xrTableCell35.StylePriority.UseTextAlignment = false;
            xrTableCell35.TextAlignment = TextAlignment.MiddleCenter;
            xrTableCell35.Weight = 0.049597992835433716D;
            // 
            // xrTableCell52
            // 
            xrTableCell52.Font = new DXFont("Arial", 7F);
            xrTableCell52.Multiline = true;
            xrTableCell52.Name = "xrTableCell52";
            xrTableCell52.StylePriority.UseFont = false;
            xrTableCell52.StylePriority.UseTextAlignment = false;
            xrTableCell52.TextAlignment = TextAlignment.MiddleCenter;
            xrTableCell52.Weight = 0.049597992835433716D;
            // 
            // xrTableCell49
            // 
            xrTableCell49.Font = new DXFont("Arial", 7F);
            xrTableCell49.Multiline = true;
            xrTableCell49.Name = "xrTableCell49";
            xrTableCell49.StylePriority.UseFont = false;
            xrTableCell49.StylePriority.UseTextAlignment = false;
            xrTableCell49.Text = "Plemeno - Podiel krvi ";
            xrTableCell49.TextAlignment = TextAlignment.MiddleCenter;
            xrTableCell49.Weight = 0.9919598550627206D;
            // 
            // xrTableCell39
            // 
            xrTableCell39.Multiline = true;
            xrTableCell39.Name = "xrTableCell39";
            xrTableCell39.Text = "xrTableCell24";
            xrTableCell39.Weight = 0.04959793919945915D;
            // 
            // xrLine2
            // 
            xrLine2.LocationFloat = new PointFloat(927.5F, 135.8333F);
            xrLine2.Name = "xrLine2";
            xrLine2.SizeF = new System.Drawing.SizeF(111.6666F, 2.5F);
            // 
            // xrLine1
            // 
            xrLine1.LocationFloat = new PointFloat(454.1667F, 134.5F);
            xrLine1.Name = "xrLine1";
            xrLine1.SizeF = new System.Drawing.SizeF(414.1667F, 2F);
            // 
            // xrLabel9
            // 
            xrLabel9.Font = new DXFont("Arial", 10F);
            xrLabel9.LocationFloat = new PointFloat(880.4073F, 119.9815F);
            xrLabel9.Multiline = true;
            xrLabel9.Name = "xrLabel9";
            xrLabel9.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel9.SizeF = new System.Drawing.SizeF(40.83344F, 16.5185F);
            xrLabel9.StylePriority.UseFont = false;
            xrLabel9.Text = "Dňa:";
            // 
            // xrLabel8
            // 
            xrLabel8.Font = new DXFont("Arial", 10F);
            xrLabel8.LocationFloat = new PointFloat(392.074F, 119.9815F);
            xrLabel8.Multiline = true;
            xrLabel8.Name = "xrLabel8";
            xrLabel8.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel8.SizeF = new System.Drawing.SizeF(51.66678F, 16.5185F);
            xrLabel8.StylePriority.UseFont = false;
            xrLabel8.Text = "Podpis:";
            // 
            // xrLabel7
            // 
            xrLabel7.Font = new DXFont("Arial", 10F);
            xrLabel7.LocationFloat = new PointFloat(10F, 99.98146F);
            xrLabel7.Multiline = true;
            xrLabel7.Name = "xrLabel7";
            xrLabel7.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel7.SizeF = new System.Drawing.SizeF(83.33344F, 16.5185F);
            xrLabel7.StylePriority.UseFont = false;
            xrLabel7.StylePriority.UseTextAlignment = false;
            xrLabel7.Text = "Ičo držiteľa:\r";
            xrLabel7.TextAlignment = TextAlignment.BottomLeft;
            // 
            // xrTable1
            // 
            xrTable1.Borders = BorderSide.All;
            xrTable1.LocationFloat = new PointFloat(10.00004F, 67.33332F);
            xrTable1.Name = "xrTable1";
            xrTable1.Padding = new PaddingInfo(2, 2, 0, 0, 96F);
            xrTable1.Rows.AddRange(new XRTableRow[] { xrTableRow1 });
            xrTable1.SizeF = new System.Drawing.SizeF(166.6667F, 20F);
            xrTable1.StylePriority.UseBorders = false;
            // 
            // xrTableRow1
            // 
            xrTableRow1.Cells.AddRange(new XRTableCell[] {
                xrTableCell1, xrTableCell4, xrTableCell2, xrTableCell5, xrTableCell3, xrTableCell6 });
            xrTableRow1.Name = "xrTableRow1";
            xrTableRow1.Weight = 1D;
            // 
            // xrTableCell1
            // 
            xrTableCell1.ExpressionBindings.AddRange(new ExpressionBinding[] {
                new ExpressionBinding("BeforePrint", "Text", "Iif(Len(?Chov) >= 6, Substring(?Chov, Len(?Chov) - 6, 1), '')\n") });
            xrTableCell1.Font = new DXFont("Arial", 11F);
            xrTableCell1.Multiline = true;
            xrTableCell1.Name = "xrTableCell1";
            xrTableCell1.StylePriority.UseFont = false;
            xrTableCell1.StylePriority.UseTextAlignment = false;
            xrTableCell1.Text = "xrTableCell1";
            xrTableCell1.TextAlignment = TextAlignment.MiddleCenter;
            xrTableCell1.Weight = 0.5D;
            // 
            // xrTableCell4
            // 
            xrTableCell4.ExpressionBindings.AddRange(new ExpressionBinding[] {
                new ExpressionBinding("BeforePrint", "Text", "Iif(Len(?Chov) >= 5, Substring(?Chov, Len(?Chov) - 5, 1), '')\n") });
            xrTableCell4.Font = new DXFont("Arial", 11F);
            xrTableCell4.Multiline = true;
            xrTableCell4.Name = "xrTableCell4";
            xrTableCell4.StylePriority.UseFont = false;
            xrTableCell4.StylePriority.UseTextAlignment = false;
            xrTableCell4.Text = "xrTableCell4";
            xrTableCell4.TextAlignment = TextAlignment.MiddleCenter;
            xrTableCell4.Weight = 0.5D;
            // 
            // xrTableCell2
            // 
            xrTableCell2.ExpressionBindings.AddRange(new ExpressionBinding[] {
                new ExpressionBinding("BeforePrint", "Text", "Iif(Len(?Chov) >= 4, Substring(?Chov, Len(?Chov) - 4, 1), '')\n") });
            xrTableCell2.Font = new DXFont("Arial", 11F);
            xrTableCell2.Multiline = true;
            xrTableCell2.Name = "xrTableCell2";
            xrTableCell2.StylePriority.UseFont = false;
            xrTableCell2.StylePriority.UseTextAlignment = false;
            xrTableCell2.Text = "xrTableCell2";
            xrTableCell2.TextAlignment = TextAlignment.MiddleCenter;
            xrTableCell2.Weight = 0.5D;
            // 
            // xrTableCell5
            // 
            xrTableCell5.ExpressionBindings.AddRange(new ExpressionBinding[] {
                new ExpressionBinding("BeforePrint", "Text", "Iif(Len(?Chov) >= 3, Substring(?Chov, Len(?Chov) - 3, 1), '')\n") });
            xrTableCell5.Font = new DXFont("Arial", 11F);
            xrTableCell5.Multiline = true;
            xrTableCell5.Name = "xrTableCell5";
            xrTableCell5.StylePriority.UseFont = false;
            xrTableCell5.StylePriority.UseTextAlignment = false;
            xrTableCell5.Text = "xrTableCell5";
            xrTableCell5.TextAlignment = TextAlignment.MiddleCenter;
            xrTableCell5.Weight = 0.5D;
            // 
            // xrTableCell3
            // 
            xrTableCell3.ExpressionBindings.AddRange(new ExpressionBinding[] {
                new ExpressionBinding("BeforePrint", "Text", "Iif(Len(?Chov) >= 2, Substring(?Chov, Len(?Chov) - 2, 1), '')\n") });
            xrTableCell3.Font = new DXFont("Arial", 11F);
            xrTableCell3.Multiline = true;
            xrTableCell3.Name = "xrTableCell3";
            xrTableCell3.StylePriority.UseFont = false;
            xrTableCell3.StylePriority.UseTextAlignment = false;
            xrTableCell3.Text = "xrTableCell3";
            xrTableCell3.TextAlignment = TextAlignment.MiddleCenter;
            xrTableCell3.Weight = 0.5D;
            // 
            // xrTableCell6
            // 
            xrTableCell6.ExpressionBindings.AddRange(new ExpressionBinding[] {
                new ExpressionBinding("BeforePrint", "Text", "Iif(Len(?Chov) > 1, Substring(?Chov, Len(?Chov) - 1, 1), ?Chov)") });
            xrTableCell6.Font = new DXFont("Arial", 11F);
            xrTableCell6.Multiline = true;
            xrTableCell6.Name = "xrTableCell6";
            xrTableCell6.StylePriority.UseFont = false;
            xrTableCell6.StylePriority.UseTextAlignment = false;
            xrTableCell6.Text = "xrTableCell6";
            xrTableCell6.TextAlignment = TextAlignment.MiddleCenter;
            xrTableCell6.Weight = 0.5D;
            // 
            // xrRichText1
            // 
            xrRichText1.ExpressionBindings.AddRange(new ExpressionBinding[] {
                new ExpressionBinding("BeforePrint", "Rtf", "?ChovMeno") });
            xrRichText1.Font = new DXFont("Arial", 11F, DXFontStyle.Bold);
            xrRichText1.LocationFloat = new PointFloat(392.0739F, 50.8148F);
            xrRichText1.Name = "xrRichText1";
            xrRichText1.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            xrRichText1.SerializableRtfString = resources.GetString("xrRichText1.SerializableRtfString");
            xrRichText1.SizeF = new System.Drawing.SizeF(518.5185F, 50.3889F);
            xrRichText1.StylePriority.UseFont = false;
            // 
            // xrPageInfo1
            // 
            xrPageInfo1.LocationFloat = new PointFloat(1042.222F, 50.8148F);
            xrPageInfo1.Name = "xrPageInfo1";
            xrPageInfo1.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            xrPageInfo1.SizeF = new System.Drawing.SizeF(27.77783F, 16.51852F);
            // 
            // xrLabel1
            // 
            xrLabel1.Font = new DXFont("Arial", 12F, DXFontStyle.Bold);
            xrLabel1.LocationFloat = new PointFloat(25.88885F, 3.000003F);
            xrLabel1.Multiline = true;
            xrLabel1.Name = "xrLabel1";
            xrLabel1.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel1.SizeF = new System.Drawing.SizeF(54.11118F, 23F);
            xrLabel1.StylePriority.UseFont = false;
            xrLabel1.Text = "CEHZ";
            // 
            // xrLabel2
            // 
            xrLabel2.ExpressionBindings.AddRange(new ExpressionBinding[] {
                new ExpressionBinding("BeforePrint", "Text", "Iif(?speciesCode == '1', 'Hlásenie zmien hovädzieho dobytka', ?speciesCode == '3', 'Hlásenie zmien oviec', ?speciesCode == '4', 'Hlásenie zmien kôz'\n,'Hlásenie zmien hovädzieho dobytka')") });
            xrLabel2.Font = new DXFont("Arial", 12F, DXFontStyle.Bold);
            xrLabel2.LocationFloat = new PointFloat(409.963F, 3.000005F);
            xrLabel2.Multiline = true;
            xrLabel2.Name = "xrLabel2";
            xrLabel2.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel2.SizeF = new System.Drawing.SizeF(294.1111F, 23F);
            xrLabel2.StylePriority.UseFont = false;
            xrLabel2.Text = "Hlásenie zmien hovädzieho dobytka";
            // 
            // xrLabel3
            // 
            xrLabel3.Font = new DXFont("Arial", 8F);
            xrLabel3.LocationFloat = new PointFloat(344.0371F, 26F);
            xrLabel3.Multiline = true;
            xrLabel3.Name = "xrLabel3";
            xrLabel3.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel3.SizeF = new System.Drawing.SizeF(435.0369F, 16.51851F);
            xrLabel3.StylePriority.UseFont = false;
            xrLabel3.Text = "(narodenie, import, vývoz, odcudzenie, strata vplyvom predátorov, domáca zakáľačka)";
            // 
            // xrLabel4
            // 
            xrLabel4.Font = new DXFont("Arial", 10F);
            xrLabel4.LocationFloat = new PointFloat(10.00004F, 50.8148F);
            xrLabel4.Multiline = true;
            xrLabel4.Name = "xrLabel4";
            xrLabel4.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel4.SizeF = new System.Drawing.SizeF(155.4073F, 16.51852F);
            xrLabel4.StylePriority.UseFont = false;
            xrLabel4.Text = "Registračné číslo chovu:\r";
            // 
            // xrLabel5
            // 
            xrLabel5.Font = new DXFont("Arial", 10F);
            xrLabel5.LocationFloat = new PointFloat(234F, 50.81479F);
            xrLabel5.Multiline = true;
            xrLabel5.Name = "xrLabel5";
            xrLabel5.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel5.SizeF = new System.Drawing.SizeF(158.0739F, 16.51853F);
            xrLabel5.StylePriority.UseFont = false;
            xrLabel5.StylePriority.UseTextAlignment = false;
            xrLabel5.Text = "Názov a adresa chovu:";
            xrLabel5.TextAlignment = TextAlignment.BottomLeft;
            // 
            // xrLabel6
            // 
            xrLabel6.Font = new DXFont("Arial", 10F);
            xrLabel6.LocationFloat = new PointFloat(985.926F, 50.8148F);
            xrLabel6.Multiline = true;
            xrLabel6.Name = "xrLabel6";
            xrLabel6.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel6.SizeF = new System.Drawing.SizeF(46.14807F, 16.51852F);
            xrLabel6.StylePriority.UseFont = false;
            xrLabel6.Text = "List č.:";
            // 
            // objectDataSource1
            // 
            objectDataSource1.DataSource = typeof(CRHZReport);
            objectDataSource1.Name = "objectDataSource1";
            // 
            // DatumVytvorenia
            // 
            DatumVytvorenia.Name = "DatumVytvorenia";
            DatumVytvorenia.Visible = false;
            // 
            // speciesCode
            // 
            speciesCode.Description = "Parameter1";
            speciesCode.Name = "speciesCode";
            speciesCode.Visible = false;
            // 
            // ReportHlasenieZmien
            // 
            Bands.AddRange(new Band[] { topMarginBand1, bottomMarginBand1, detailBand1, PageHeader });
            ComponentStorage.AddRange(new System.ComponentModel.IComponent[] { objectDataSource1 });
            DataSource = objectDataSource1;
            Font = new DXFont("Arial", 9.75F);
            Landscape = true;
            Margins = new DXMargins(7F, 10F, 10F, 121.0185F);
            PageHeight = 850;
            PageWidth = 1100;
            ParameterPanelLayoutItems.AddRange(new ParameterPanelLayoutItem[] {
                new ParameterLayoutItem(Chov, DevExpress.XtraReports.Parameters.Orientation.Horizontal),
                new ParameterLayoutItem(ChovMeno, DevExpress.XtraReports.Parameters.Orientation.Horizontal),
                new ParameterLayoutItem(Ico, DevExpress.XtraReports.Parameters.Orientation.Horizontal),
                new ParameterLayoutItem(DatumVytvorenia, DevExpress.XtraReports.Parameters.Orientation.Horizontal) });
            Parameters.AddRange(new Parameter[] { Chov, ChovMeno, Ico, DatumVytvorenia, speciesCode });
            Version = "23.1";
            ((System.ComponentModel.ISupportInitialize)(xrTable4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(xrTable3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(xrTable1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(xrRichText1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(objectDataSource1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
        }
    }
}
