/*
 * Builds a landscape DevExpress report that lists the records passed in, one row per record, and
 * lets the caller choose which columns appear. The constructor runs the designer setup, counts the
 * true flags on the field selection by reflection, binds the record list to the object data
 * source, then switches each header cell and its matching detail cell on or off from the same
 * flag. Both tables are 1060 units wide with 18 cells of equal weight. When a cell is hidden, its
 * width goes to the cell before it. The report header adds a zoomed image, a fixed label and a
 * bold centred title.
 */
using DevExpress.XtraReports.UI;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Reflection;
using winreg.Model;

namespace winreg.Reports.CrhzReport
{

    /// <summary>
    /// Fills itself from a DataForCrhzReport given at construction. No state changes after the
    /// constructor returns.
    /// </summary>
    public  class ReportCrhzReport : XtraReport
    {
        private IContainer components;
        private TopMarginBand TopMargin;
        private BottomMarginBand BottomMargin;
        private DetailBand Detail;
        private ReportHeaderBand ReportHeader;
        private XRLabel xrLabel1;
        private XRPictureBox xrPictureBox1;
        private XRLabel xrLabel2;
        private PageHeaderBand PageHeader;
        /// <summary>
        /// Column titles in the page header, so they repeat on every page. Its cells must stay in
        /// the same order as the cells in xrTable2, or the titles will not sit over their data.
        /// </summary>
        private XRTable xrTable1;
        private XRTableRow xrTableRow1;
        private XRTableCell REG_CISLOCell;
        private XRTableCell UDALOSTCell;
        private XRTableCell StavCell;
        private XRTableCell DATUMCell;
        private XRTableCell REG_CISLO_MATKACell;
        private XRTableCell PLEMENOCell;
        private XRTableCell SUCKLER_COWCell;
        private XRTableCell DAIRY_COWCell;
        private XRTableCell DATUMUHYNUCell;
        private XRTableCell pohlavieCell;
        private XRTableCell TransferFarmCell;
        private XRTableCell TransferStateCell;
        private XRTableCell DatumOdsunuCell;
        private XRTableCell TypCell;
        private XRTableCell ExportFarmCell;
        private XRTableCell DATUMNARODCell;
        private XRTableCell otecCell;
        private XRTableCell SRSTCell;
        /// <summary>
        /// Designed against the CRHZReport type so the bindings resolve at design time. The
        /// constructor replaces this with the real record list.
        /// </summary>
        private DevExpress.DataAccess.ObjectBinding.ObjectDataSource objectDataSource1;
        /// <summary>
        /// Each of the 24 parameters is a hidden boolean that defaults to False. There is no
        /// parameter for Stav.
        /// </summary>
        private DevExpress.XtraReports.Parameters.Parameter REG_CISLO;
        private DevExpress.XtraReports.Parameters.Parameter UDALOST;
        private DevExpress.XtraReports.Parameters.Parameter DATUM;
        private DevExpress.XtraReports.Parameters.Parameter REG_CISLO_MATKA;
        private DevExpress.XtraReports.Parameters.Parameter PLEMENO_1;
        private DevExpress.XtraReports.Parameters.Parameter KRV_1;
        private DevExpress.XtraReports.Parameters.Parameter PLEMENO_2;
        private DevExpress.XtraReports.Parameters.Parameter KRV_2;
        private DevExpress.XtraReports.Parameters.Parameter PLEMENO_3;
        private DevExpress.XtraReports.Parameters.Parameter KRV_3;
        private DevExpress.XtraReports.Parameters.Parameter PLEMENO_4;
        private DevExpress.XtraReports.Parameters.Parameter KRV_4;
        private DevExpress.XtraReports.Parameters.Parameter SUCKLER_COW;
        private DevExpress.XtraReports.Parameters.Parameter DAIRY_COW;
        private DevExpress.XtraReports.Parameters.Parameter DATUMUHYNU;
        private DevExpress.XtraReports.Parameters.Parameter pohlavie;
        private DevExpress.XtraReports.Parameters.Parameter TransferFarm;
        private DevExpress.XtraReports.Parameters.Parameter TransferState;
        private DevExpress.XtraReports.Parameters.Parameter DatumOdsunu;
        private DevExpress.XtraReports.Parameters.Parameter Typ;
        private DevExpress.XtraReports.Parameters.Parameter ExportFarm;
        private DevExpress.XtraReports.Parameters.Parameter DATUMNAROD;
        private DevExpress.XtraReports.Parameters.Parameter otec;
        private DevExpress.XtraReports.Parameters.Parameter SRST;
        /// <summary>
        /// Detail table, printed once per record. Each cell's Text comes from a BeforePrint
        /// expression such as [REGCISLO]. With equal weights of 0.5, each of the 18 cells starts at
        /// about 1060 / 18 ≈ 58.9 units.
        /// </summary>
        private XRTable xrTable2;
        private XRTableRow xrTableRow2;
        private XRTableCell REG_CISLOValueCell;
        private XRTableCell UDALOSTValueCell;
        private XRTableCell StavValueCell;
        private XRTableCell DATUMValueCell;
        private XRTableCell REG_CISLO_MATKAValueCell;
        private XRTableCell PLEMENOValueCell;
        private XRTableCell SUCKLER_COWValueCell;
        private XRTableCell DAIRY_COWValueCell;
        private XRTableCell DATUMUHYNUValueCell;
        private XRTableCell pohlavieValueCell;
        private XRTableCell TransferFarmValueCell;
        private XRTableCell TransferStateValueCell;
        private XRTableCell DatumOdsunuValueCell;
        private XRTableCell TypValueCell;
        private XRTableCell ExportFarmValueCell;
        private XRTableCell DATUMNARODValueCell;
        private XRTableCell otecValueCell;
        private XRTableCell SRSTValueCell;

        /// <summary>
        /// dataForCrhzReport and its reportFields must not be null, since both are dereferenced
        /// without a check.
        /// </summary>
        public ReportCrhzReport(DataForCrhzReport dataForCrhzReport)
        {
            // Must run first, because it creates every cell and objectDataSource1 that the later
            // steps use.
            InitializeComponent();

            // nastav viditelnost na položky podľa výberu

            // 1, spočítaj aktívne položky = polížky kt sú true
            int pocetAktivnychPolozkov = 0;
            // Reads every public instance property of reportFields, not just the ones mapped to
            // cells below. Any true bool property adds to the count.
            PropertyInfo[] infoAktivnePolozky = dataForCrhzReport.reportFields.GetType().GetProperties();
            foreach (PropertyInfo p in infoAktivnePolozky)
            {
                // A null property value would throw at the GetType call below. Properties that are
                // not bool are skipped. For example, with 6 true flags the width step gives 1060 /
                // 6 = 176, because the integer division drops the remainder before the conversion
                // to float.
                object activePolozka = p.GetValue(dataForCrhzReport.reportFields);
                if (activePolozka.GetType() == typeof(bool) && (bool)activePolozka)
                {
                    // The count may end at zero. The width below uses integer division only when
                    // the count is above zero, since 1060 / 0 throws DivideByZeroException.
                    pocetAktivnychPolozkov += 1;
                }

            }

            // 2, nastav sirku podla poctu aktivnych stlpcov
            float sirkaBunky = pocetAktivnychPolozkov > 0 ? 1060 / pocetAktivnychPolozkov : 1060;

            // 3, nastav datu
            objectDataSource1.DataSource = dataForCrhzReport.crhzReportList;

            // 4, nastav viditegnost bunky
            REG_CISLOValueCell.Visible = REG_CISLOCell.Visible = dataForCrhzReport.reportFields.REGCISLO;
            // Each header cell and value cell share one flag through a chained assignment. Both
            // tables use StretchPreviousCell, so the columns stay aligned only while both rows
            // hide the same cells. If the first cell is hidden, there is no cell before it to
            // widen.
            UDALOSTValueCell.Visible = UDALOSTCell.Visible = dataForCrhzReport.reportFields.UDALOST;
            StavValueCell.Visible = StavCell.Visible = dataForCrhzReport.reportFields.Stav;
            DATUMValueCell.Visible = DATUMCell.Visible = dataForCrhzReport.reportFields.DATUM;
            REG_CISLO_MATKAValueCell.Visible = REG_CISLO_MATKACell.Visible = dataForCrhzReport.reportFields.REGCISLOMATKA;
            // This single flag controls the column that shows all four PLEMENO/KRV pairs, joined
            // with spaces. The header text still reads PLEMENO_1.
            PLEMENOValueCell.Visible = PLEMENOCell.Visible = dataForCrhzReport.reportFields.PLEMENO; // spojene 1234 stlpce
            SUCKLER_COWValueCell.Visible = SUCKLER_COWCell.Visible = dataForCrhzReport.reportFields.SUCKLERCOW;
            DAIRY_COWValueCell.Visible = DAIRY_COWCell.Visible = dataForCrhzReport.reportFields.DAIRYCOW;
            DATUMUHYNUValueCell.Visible = DATUMUHYNUCell.Visible = dataForCrhzReport.reportFields.DATUMUHYNU;
            pohlavieValueCell.Visible = pohlavieCell.Visible = dataForCrhzReport.reportFields.pohlavie;
            TransferFarmValueCell.Visible = TransferFarmCell.Visible = dataForCrhzReport.reportFields.TransferFarm;
            TransferStateValueCell.Visible = TransferStateCell.Visible = dataForCrhzReport.reportFields.TransferState;
            DatumOdsunuValueCell.Visible = DatumOdsunuCell.Visible = dataForCrhzReport.reportFields.DatumOdsunu;
            TypValueCell.Visible = TypCell.Visible = dataForCrhzReport.reportFields.Typ;
            ExportFarmValueCell.Visible = ExportFarmCell.Visible = dataForCrhzReport.reportFields.ExportFarm;
            DATUMNARODValueCell.Visible = DATUMNARODCell.Visible = dataForCrhzReport.reportFields.DATUMNAROD;
            // The flag property is Otec, but the header text is lowercase "otec". The value
            // binding uses [Otec].
            otecValueCell.Visible = otecCell.Visible = dataForCrhzReport.reportFields.Otec;
            SRSTValueCell.Visible = SRSTCell.Visible = dataForCrhzReport.reportFields.SRST;





        }

       

        /// <summary>
        /// components holds objectDataSource1, because it was created with this container.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // Runs whether or not disposing is true, so the XtraReport base always releases its
            // own bands and controls.
            base.Dispose(disposing);
        }
        #region Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ReportCrhzReport));
            this.TopMargin = new DevExpress.XtraReports.UI.TopMarginBand();
            this.BottomMargin = new DevExpress.XtraReports.UI.BottomMarginBand();
            this.Detail = new DevExpress.XtraReports.UI.DetailBand();
            this.xrTable2 = new DevExpress.XtraReports.UI.XRTable();
            this.xrTableRow2 = new DevExpress.XtraReports.UI.XRTableRow();
            this.REG_CISLOValueCell = new DevExpress.XtraReports.UI.XRTableCell();
            this.UDALOSTValueCell = new DevExpress.XtraReports.UI.XRTableCell();
            this.StavValueCell = new DevExpress.XtraReports.UI.XRTableCell();
            this.DATUMValueCell = new DevExpress.XtraReports.UI.XRTableCell();
            this.REG_CISLO_MATKAValueCell = new DevExpress.XtraReports.UI.XRTableCell();
            this.PLEMENOValueCell = new DevExpress.XtraReports.UI.XRTableCell();
            this.SUCKLER_COWValueCell = new DevExpress.XtraReports.UI.XRTableCell();
            this.DAIRY_COWValueCell = new DevExpress.XtraReports.UI.XRTableCell();
            this.DATUMUHYNUValueCell = new DevExpress.XtraReports.UI.XRTableCell();
            this.pohlavieValueCell = new DevExpress.XtraReports.UI.XRTableCell();
            this.TransferFarmValueCell = new DevExpress.XtraReports.UI.XRTableCell();
            this.TransferStateValueCell = new DevExpress.XtraReports.UI.XRTableCell();
            this.DatumOdsunuValueCell = new DevExpress.XtraReports.UI.XRTableCell();
            this.TypValueCell = new DevExpress.XtraReports.UI.XRTableCell();
            this.ExportFarmValueCell = new DevExpress.XtraReports.UI.XRTableCell();
            this.DATUMNARODValueCell = new DevExpress.XtraReports.UI.XRTableCell();
            this.otecValueCell = new DevExpress.XtraReports.UI.XRTableCell();
            this.SRSTValueCell = new DevExpress.XtraReports.UI.XRTableCell();
            this.ReportHeader = new DevExpress.XtraReports.UI.ReportHeaderBand();
            this.xrLabel2 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrPictureBox1 = new DevExpress.XtraReports.UI.XRPictureBox();
            this.xrLabel1 = new DevExpress.XtraReports.UI.XRLabel();
            this.PageHeader = new DevExpress.XtraReports.UI.PageHeaderBand();
            this.xrTable1 = new DevExpress.XtraReports.UI.XRTable();
            this.xrTableRow1 = new DevExpress.XtraReports.UI.XRTableRow();
            this.REG_CISLOCell = new DevExpress.XtraReports.UI.XRTableCell();
            this.UDALOSTCell = new DevExpress.XtraReports.UI.XRTableCell();
            this.StavCell = new DevExpress.XtraReports.UI.XRTableCell();
            this.DATUMCell = new DevExpress.XtraReports.UI.XRTableCell();
            this.REG_CISLO_MATKACell = new DevExpress.XtraReports.UI.XRTableCell();
            this.PLEMENOCell = new DevExpress.XtraReports.UI.XRTableCell();
            this.SUCKLER_COWCell = new DevExpress.XtraReports.UI.XRTableCell();
            this.DAIRY_COWCell = new DevExpress.XtraReports.UI.XRTableCell();
            this.DATUMUHYNUCell = new DevExpress.XtraReports.UI.XRTableCell();
            this.pohlavieCell = new DevExpress.XtraReports.UI.XRTableCell();
            this.TransferFarmCell = new DevExpress.XtraReports.UI.XRTableCell();
            this.TransferStateCell = new DevExpress.XtraReports.UI.XRTableCell();
            this.DatumOdsunuCell = new DevExpress.XtraReports.UI.XRTableCell();
            this.TypCell = new DevExpress.XtraReports.UI.XRTableCell();
            this.ExportFarmCell = new DevExpress.XtraReports.UI.XRTableCell();
            this.DATUMNARODCell = new DevExpress.XtraReports.UI.XRTableCell();
            this.otecCell = new DevExpress.XtraReports.UI.XRTableCell();
            this.SRSTCell = new DevExpress.XtraReports.UI.XRTableCell();
            this.objectDataSource1 = new DevExpress.DataAccess.ObjectBinding.ObjectDataSource(this.components);
            this.REG_CISLO = new DevExpress.XtraReports.Parameters.Parameter();
            this.UDALOST = new DevExpress.XtraReports.Parameters.Parameter();
            this.DATUM = new DevExpress.XtraReports.Parameters.Parameter();
            this.REG_CISLO_MATKA = new DevExpress.XtraReports.Parameters.Parameter();
            this.PLEMENO_1 = new DevExpress.XtraReports.Parameters.Parameter();
            this.KRV_1 = new DevExpress.XtraReports.Parameters.Parameter();
            this.PLEMENO_2 = new DevExpress.XtraReports.Parameters.Parameter();
            this.KRV_2 = new DevExpress.XtraReports.Parameters.Parameter();
            this.PLEMENO_3 = new DevExpress.XtraReports.Parameters.Parameter();
            this.KRV_3 = new DevExpress.XtraReports.Parameters.Parameter();
            this.PLEMENO_4 = new DevExpress.XtraReports.Parameters.Parameter();
            this.KRV_4 = new DevExpress.XtraReports.Parameters.Parameter();
            this.SUCKLER_COW = new DevExpress.XtraReports.Parameters.Parameter();
            this.DAIRY_COW = new DevExpress.XtraReports.Parameters.Parameter();
            this.DATUMUHYNU = new DevExpress.XtraReports.Parameters.Parameter();
            this.pohlavie = new DevExpress.XtraReports.Parameters.Parameter();
            this.TransferFarm = new DevExpress.XtraReports.Parameters.Parameter();
            this.TransferState = new DevExpress.XtraReports.Parameters.Parameter();
            this.DatumOdsunu = new DevExpress.XtraReports.Parameters.Parameter();
            this.Typ = new DevExpress.XtraReports.Parameters.Parameter();
            this.ExportFarm = new DevExpress.XtraReports.Parameters.Parameter();
            this.DATUMNAROD = new DevExpress.XtraReports.Parameters.Parameter();
            this.otec = new DevExpress.XtraReports.Parameters.Parameter();
            this.SRST = new DevExpress.XtraReports.Parameters.Parameter();
            ((System.ComponentModel.ISupportInitialize)(this.xrTable2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTable1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.objectDataSource1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // TopMargin
            // 
            this.TopMargin.HeightF = 20F;
            this.TopMargin.Name = "TopMargin";
            // 
            // BottomMargin
            // 
            this.BottomMargin.HeightF = 20F;
            this.BottomMargin.Name = "BottomMargin";
            // 
            // Detail
            // 
            this.Detail.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.xrTable2});
            this.Detail.HeightF = 20F;
            this.Detail.Name = "Detail";
            // 
            // xrTable2
            // 
            this.xrTable2.Borders = ((DevExpress.XtraPrinting.BorderSide)((DevExpress.XtraPrinting.BorderSide.Left | DevExpress.XtraPrinting.BorderSide.Right) 
            | DevExpress.XtraPrinting.BorderSide.Bottom));
            this.xrTable2.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
            this.xrTable2.Name = "xrTable2";
            this.xrTable2.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 0, 2, 0, 100F);
            this.xrTable2.ProcessHiddenCellMode = DevExpress.XtraReports.UI.ProcessHiddenCellMode.StretchPreviousCell;
            this.xrTable2.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
            this.xrTableRow2});
            this.xrTable2.SizeF = new System.Drawing.SizeF(1060F, 20F);
            this.xrTable2.StylePriority.UseBorders = false;
            this.xrTable2.StylePriority.UsePadding = false;
            // 
            // xrTableRow2
            // 
            this.xrTableRow2.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.REG_CISLOValueCell,
            this.UDALOSTValueCell,
            this.StavValueCell,
            this.DATUMValueCell,
            this.REG_CISLO_MATKAValueCell,
            this.PLEMENOValueCell,
            this.SUCKLER_COWValueCell,
            this.DAIRY_COWValueCell,
            this.DATUMUHYNUValueCell,
            this.pohlavieValueCell,
            this.TransferFarmValueCell,
            this.TransferStateValueCell,
            this.DatumOdsunuValueCell,
            this.TypValueCell,
            this.ExportFarmValueCell,
            this.DATUMNARODValueCell,
            this.otecValueCell,
            this.SRSTValueCell});
            this.xrTableRow2.Name = "xrTableRow2";
            this.xrTableRow2.Weight = 1D;
            // 
            // REG_CISLOValueCell
            // 
            this.REG_CISLOValueCell.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[REGCISLO]")});
            this.REG_CISLOValueCell.Multiline = true;
            this.REG_CISLOValueCell.Name = "REG_CISLOValueCell";
            this.REG_CISLOValueCell.Weight = 0.5D;
            // 
            // UDALOSTValueCell
            // 
            this.UDALOSTValueCell.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[UDALOST]")});
            this.UDALOSTValueCell.Multiline = true;
            this.UDALOSTValueCell.Name = "UDALOSTValueCell";
            this.UDALOSTValueCell.Weight = 0.5D;
            // 
            // StavValueCell
            // 
            this.StavValueCell.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[Stav]")});
            this.StavValueCell.Multiline = true;
            this.StavValueCell.Name = "StavValueCell";
            this.StavValueCell.Weight = 0.5D;
            // 
            // DATUMValueCell
            // 
            this.DATUMValueCell.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[DATUM]")});
            this.DATUMValueCell.Multiline = true;
            this.DATUMValueCell.Name = "DATUMValueCell";
            this.DATUMValueCell.Weight = 0.5D;
            // 
            // REG_CISLO_MATKAValueCell
            // 
            this.REG_CISLO_MATKAValueCell.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[REGCISLOMATKA]")});
            this.REG_CISLO_MATKAValueCell.Multiline = true;
            this.REG_CISLO_MATKAValueCell.Name = "REG_CISLO_MATKAValueCell";
            this.REG_CISLO_MATKAValueCell.Weight = 0.5D;
            // 
            // PLEMENOValueCell
            // 
            this.PLEMENOValueCell.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "Concat([PLEMENO1], \' \', [KRV1],\' \', [PLEMENO2], \' \', [KRV2],\' \', [PLEMENO3], \' \', [KRV3], " +
                    "\' \',[PLEMENO4], \' \', [KRV4])")});
            this.PLEMENOValueCell.Multiline = true;
            this.PLEMENOValueCell.Name = "PLEMENOValueCell";
            this.PLEMENOValueCell.Weight = 0.5D;
            // 
            // SUCKLER_COWValueCell
            // 
            this.SUCKLER_COWValueCell.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[SUCKLERCOW]")});
            this.SUCKLER_COWValueCell.Multiline = true;
            this.SUCKLER_COWValueCell.Name = "SUCKLER_COWValueCell";
            this.SUCKLER_COWValueCell.Weight = 0.5D;
            // 
            // DAIRY_COWValueCell
            // 
            this.DAIRY_COWValueCell.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[DAIRYCOW]")});
            this.DAIRY_COWValueCell.Multiline = true;
            this.DAIRY_COWValueCell.Name = "DAIRY_COWValueCell";
            this.DAIRY_COWValueCell.Weight = 0.5D;
            // 
            // DATUMUHYNUValueCell
            // 
            this.DATUMUHYNUValueCell.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[DATUMUHYNU]")});
            this.DATUMUHYNUValueCell.Multiline = true;
            this.DATUMUHYNUValueCell.Name = "DATUMUHYNUValueCell";
            this.DATUMUHYNUValueCell.Weight = 0.5D;
            // 
            // pohlavieValueCell
            // 
            this.pohlavieValueCell.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[pohlavie]")});
            this.pohlavieValueCell.Multiline = true;
            this.pohlavieValueCell.Name = "pohlavieValueCell";
            this.pohlavieValueCell.Weight = 0.5D;
            // 
            // TransferFarmValueCell
            // 
            this.TransferFarmValueCell.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[TransferFarm]")});
            this.TransferFarmValueCell.Multiline = true;
            this.TransferFarmValueCell.Name = "TransferFarmValueCell";
            this.TransferFarmValueCell.Weight = 0.5D;
            // 
            // TransferStateValueCell
            // 
            this.TransferStateValueCell.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[TransferState]")});
            this.TransferStateValueCell.Multiline = true;
            this.TransferStateValueCell.Name = "TransferStateValueCell";
            this.TransferStateValueCell.Weight = 0.5D;
            // 
            // DatumOdsunuValueCell
            // 
            this.DatumOdsunuValueCell.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[DatumOdsunu]")});
            this.DatumOdsunuValueCell.Multiline = true;
            this.DatumOdsunuValueCell.Name = "DatumOdsunuValueCell";
            this.DatumOdsunuValueCell.Weight = 0.5D;
            // 
            // TypValueCell
            // 
            this.TypValueCell.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[Typ]")});
            this.TypValueCell.Multiline = true;
            this.TypValueCell.Name = "TypValueCell";
            this.TypValueCell.Weight = 0.5D;
            // 
            // ExportFarmValueCell
            // 
            this.ExportFarmValueCell.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[ExportFarm]")});
            this.ExportFarmValueCell.Multiline = true;
            this.ExportFarmValueCell.Name = "ExportFarmValueCell";
            this.ExportFarmValueCell.Weight = 0.5D;
            // 
            // DATUMNARODValueCell
            // 
            this.DATUMNARODValueCell.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[DATUMNAROD]")});
            this.DATUMNARODValueCell.Multiline = true;
            this.DATUMNARODValueCell.Name = "DATUMNARODValueCell";
            this.DATUMNARODValueCell.Weight = 0.5D;
            // 
            // otecValueCell
            // 
            this.otecValueCell.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[Otec]")});
            this.otecValueCell.Multiline = true;
            this.otecValueCell.Name = "otecValueCell";
            this.otecValueCell.Weight = 0.5D;
            // 
            // SRSTValueCell
            // 
            this.SRSTValueCell.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] {
            new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[SRST]")});
            this.SRSTValueCell.Multiline = true;
            this.SRSTValueCell.Name = "SRSTValueCell";
            this.SRSTValueCell.Weight = 0.5D;
            // 
            // ReportHeader
            // 
            this.ReportHeader.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.xrLabel2,
            this.xrPictureBox1,
            this.xrLabel1});
            this.ReportHeader.HeightF = 105.8333F;
            this.ReportHeader.Name = "ReportHeader";
            // 
            // xrLabel2
            // 
            this.xrLabel2.Font = new DevExpress.Drawing.DXFont("Arial", 12F, DevExpress.Drawing.DXFontStyle.Bold);
            this.xrLabel2.LocationFloat = new DevExpress.Utils.PointFloat(423.0741F, 27.96296F);
            this.xrLabel2.Multiline = true;
            this.xrLabel2.Name = "xrLabel2";
            this.xrLabel2.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.xrLabel2.SizeF = new System.Drawing.SizeF(199.9999F, 30.83334F);
            this.xrLabel2.StylePriority.UseFont = false;
            this.xrLabel2.StylePriority.UseTextAlignment = false;
            this.xrLabel2.Text = "Vytvorené hlásenia";
            this.xrLabel2.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopCenter;
            // 
            // xrPictureBox1
            // 
            this.xrPictureBox1.ImageSource = new DevExpress.XtraPrinting.Drawing.ImageSource("img", resources.GetString("xrPictureBox1.ImageSource"));
            this.xrPictureBox1.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
            this.xrPictureBox1.Name = "xrPictureBox1";
            this.xrPictureBox1.SizeF = new System.Drawing.SizeF(100F, 95.83332F);
            this.xrPictureBox1.Sizing = DevExpress.XtraPrinting.ImageSizeMode.ZoomImage;
            // 
            // xrLabel1
            // 
            this.xrLabel1.LocationFloat = new DevExpress.Utils.PointFloat(100F, 10F);
            this.xrLabel1.Multiline = true;
            this.xrLabel1.Name = "xrLabel1";
            this.xrLabel1.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.xrLabel1.SizeF = new System.Drawing.SizeF(179.1666F, 18F);
            this.xrLabel1.Text = "Agrodata Nord";
            // 
            // PageHeader
            // 
            this.PageHeader.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.xrTable1});
            this.PageHeader.HeightF = 20F;
            this.PageHeader.Name = "PageHeader";
            // 
            // xrTable1
            // 
            this.xrTable1.Borders = DevExpress.XtraPrinting.BorderSide.All;
            this.xrTable1.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
            this.xrTable1.Name = "xrTable1";
            this.xrTable1.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 0, 2, 0, 100F);
            this.xrTable1.ProcessHiddenCellMode = DevExpress.XtraReports.UI.ProcessHiddenCellMode.StretchPreviousCell;
            this.xrTable1.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
            this.xrTableRow1});
            this.xrTable1.SizeF = new System.Drawing.SizeF(1060F, 20F);
            this.xrTable1.StylePriority.UseBorders = false;
            this.xrTable1.StylePriority.UsePadding = false;
            // 
            // xrTableRow1
            // 
            this.xrTableRow1.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.REG_CISLOCell,
            this.UDALOSTCell,
            this.StavCell,
            this.DATUMCell,
            this.REG_CISLO_MATKACell,
            this.PLEMENOCell,
            this.SUCKLER_COWCell,
            this.DAIRY_COWCell,
            this.DATUMUHYNUCell,
            this.pohlavieCell,
            this.TransferFarmCell,
            this.TransferStateCell,
            this.DatumOdsunuCell,
            this.TypCell,
            this.ExportFarmCell,
            this.DATUMNARODCell,
            this.otecCell,
            this.SRSTCell});
            this.xrTableRow1.Name = "xrTableRow1";
            this.xrTableRow1.Weight = 2.282963256835938D;
            // 
            // REG_CISLOCell
            // 
            this.REG_CISLOCell.Multiline = true;
            this.REG_CISLOCell.Name = "REG_CISLOCell";
            this.REG_CISLOCell.Text = "REG_CISLO";
            this.REG_CISLOCell.Weight = 0.5D;
            // 
            // UDALOSTCell
            // 
            this.UDALOSTCell.Multiline = true;
            this.UDALOSTCell.Name = "UDALOSTCell";
            this.UDALOSTCell.Text = "UDALOST";
            this.UDALOSTCell.Weight = 0.5D;
            // 
            // StavCell
            // 
            this.StavCell.Multiline = true;
            this.StavCell.Name = "StavCell";
            this.StavCell.Text = "Stav";
            this.StavCell.Weight = 0.5D;
            // 
            // DATUMCell
            // 
            this.DATUMCell.Multiline = true;
            this.DATUMCell.Name = "DATUMCell";
            this.DATUMCell.Text = "DATUM";
            this.DATUMCell.Weight = 0.5D;
            // 
            // REG_CISLO_MATKACell
            // 
            this.REG_CISLO_MATKACell.Multiline = true;
            this.REG_CISLO_MATKACell.Name = "REG_CISLO_MATKACell";
            this.REG_CISLO_MATKACell.Text = "REG_CISLO_MATKA";
            this.REG_CISLO_MATKACell.Weight = 0.5D;
            // 
            // PLEMENOCell
            // 
            this.PLEMENOCell.Multiline = true;
            this.PLEMENOCell.Name = "PLEMENOCell";
            this.PLEMENOCell.Text = "PLEMENO_1";
            this.PLEMENOCell.Weight = 0.5D;
            // 
            // SUCKLER_COWCell
            // 
            this.SUCKLER_COWCell.Multiline = true;
            this.SUCKLER_COWCell.Name = "SUCKLER_COWCell";
            this.SUCKLER_COWCell.Text = "SUCKLER_COW";
            this.SUCKLER_COWCell.Weight = 0.5D;
            // 
            // DAIRY_COWCell
            // 
            this.DAIRY_COWCell.Multiline = true;
            this.DAIRY_COWCell.Name = "DAIRY_COWCell";
            this.DAIRY_COWCell.Text = "DAIRY_COW";
            this.DAIRY_COWCell.Weight = 0.5D;
            // 
            // DATUMUHYNUCell
            // 
            this.DATUMUHYNUCell.Multiline = true;
            this.DATUMUHYNUCell.Name = "DATUMUHYNUCell";
            this.DATUMUHYNUCell.Text = "DATUMUHYNU";
            this.DATUMUHYNUCell.Weight = 0.5D;
            // 
            // pohlavieCell
            // 
            this.pohlavieCell.Multiline = true;
            this.pohlavieCell.Name = "pohlavieCell";
            this.pohlavieCell.Text = "pohlavie";
            this.pohlavieCell.Weight = 0.5D;
            // 
            // TransferFarmCell
            // 
            this.TransferFarmCell.Multiline = true;
            this.TransferFarmCell.Name = "TransferFarmCell";
            this.TransferFarmCell.Text = "TransferFarm";
            this.TransferFarmCell.Weight = 0.5D;
            // 
            // TransferStateCell
            // 
            this.TransferStateCell.Multiline = true;
            this.TransferStateCell.Name = "TransferStateCell";
            this.TransferStateCell.Text = "TransferState";
            this.TransferStateCell.Weight = 0.5D;
            // 
            // DatumOdsunuCell
            // 
            this.DatumOdsunuCell.Multiline = true;
            this.DatumOdsunuCell.Name = "DatumOdsunuCell";
            this.DatumOdsunuCell.Text = "DatumOdsunu";
            this.DatumOdsunuCell.Weight = 0.5D;
            // 
            // TypCell
            // 
            this.TypCell.Multiline = true;
            this.TypCell.Name = "TypCell";
            this.TypCell.Text = "Typ";
            this.TypCell.Weight = 0.5D;
            // 
            // ExportFarmCell
            // 
            this.ExportFarmCell.Multiline = true;
            this.ExportFarmCell.Name = "ExportFarmCell";
            this.ExportFarmCell.Text = "ExportFarm";
            this.ExportFarmCell.Weight = 0.5D;
            // 
            // DATUMNARODCell
            // 
            this.DATUMNARODCell.Multiline = true;
            this.DATUMNARODCell.Name = "DATUMNARODCell";
            this.DATUMNARODCell.Text = "DATUMNAROD";
            this.DATUMNARODCell.Weight = 0.5D;
            // 
            // otecCell
            // 
            this.otecCell.Multiline = true;
            this.otecCell.Name = "otecCell";
            this.otecCell.Text = "otec";
            this.otecCell.Weight = 0.5D;
            // 
            // SRSTCell
            // 
            this.SRSTCell.Multiline = true;
            this.SRSTCell.Name = "SRSTCell";
            this.SRSTCell.Text = "SRST";
            this.SRSTCell.Weight = 0.5D;
            // 
            // objectDataSource1
            // 
            this.objectDataSource1.DataSource = typeof(winreg.Model.CRHZReport);
            this.objectDataSource1.Name = "objectDataSource1";
            // 
            // REG_CISLO
            // 
            this.REG_CISLO.Description = "REG_CISLO";
            this.REG_CISLO.Name = "REG_CISLO";
            this.REG_CISLO.Type = typeof(bool);
            this.REG_CISLO.ValueInfo = "False";
            this.REG_CISLO.Visible = false;
            // 
            // UDALOST
            // 
            this.UDALOST.Description = "UDALOST";
            this.UDALOST.Name = "UDALOST";
            this.UDALOST.Type = typeof(bool);
            this.UDALOST.ValueInfo = "False";
            this.UDALOST.Visible = false;
            // 
            // DATUM
            // 
            this.DATUM.Description = "DATUM";
            this.DATUM.Name = "DATUM";
            this.DATUM.Type = typeof(bool);
            this.DATUM.ValueInfo = "False";
            this.DATUM.Visible = false;
            // 
            // REG_CISLO_MATKA
            // 
            this.REG_CISLO_MATKA.Description = "REG_CISLO_MATKA";
            this.REG_CISLO_MATKA.Name = "REG_CISLO_MATKA";
            this.REG_CISLO_MATKA.Type = typeof(bool);
            this.REG_CISLO_MATKA.ValueInfo = "False";
            this.REG_CISLO_MATKA.Visible = false;
            // 
            // PLEMENO_1
            // 
            this.PLEMENO_1.Description = "PLEMENO_1";
            this.PLEMENO_1.Name = "PLEMENO_1";
            this.PLEMENO_1.Type = typeof(bool);
            this.PLEMENO_1.ValueInfo = "False";
            this.PLEMENO_1.Visible = false;
            // 
            // KRV_1
            // 
            this.KRV_1.Description = "KRV_1";
            this.KRV_1.Name = "KRV_1";
            this.KRV_1.Type = typeof(bool);
            this.KRV_1.ValueInfo = "False";
            this.KRV_1.Visible = false;
            // 
            // PLEMENO_2
            // 
            this.PLEMENO_2.Description = "PLEMENO_2";
            this.PLEMENO_2.Name = "PLEMENO_2";
            this.PLEMENO_2.Type = typeof(bool);
            this.PLEMENO_2.ValueInfo = "False";
            this.PLEMENO_2.Visible = false;
            // 
            // KRV_2
            // 
            this.KRV_2.Description = "KRV_2";
            this.KRV_2.Name = "KRV_2";
            this.KRV_2.Type = typeof(bool);
            this.KRV_2.ValueInfo = "False";
            this.KRV_2.Visible = false;
            // 
            // PLEMENO_3
            // 
            this.PLEMENO_3.Description = "PLEMENO_3";
            this.PLEMENO_3.Name = "PLEMENO_3";
            this.PLEMENO_3.Type = typeof(bool);
            this.PLEMENO_3.ValueInfo = "False";
            this.PLEMENO_3.Visible = false;
            // 
            // KRV_3
            // 
            this.KRV_3.Description = "KRV_3";
            this.KRV_3.Name = "KRV_3";
            this.KRV_3.Type = typeof(bool);
            this.KRV_3.ValueInfo = "False";
            this.KRV_3.Visible = false;
            // 
            // PLEMENO_4
            // 
            this.PLEMENO_4.Description = "PLEMENO_4";
            this.PLEMENO_4.Name = "PLEMENO_4";
            this.PLEMENO_4.Type = typeof(bool);
            this.PLEMENO_4.ValueInfo = "False";
            this.PLEMENO_4.Visible = false;
            // 
            // KRV_4
            // 
            this.KRV_4.Description = "KRV_4";
            this.KRV_4.Name = "KRV_4";
            this.KRV_4.Type = typeof(bool);
            this.KRV_4.ValueInfo = "False";
            this.KRV_4.Visible = false;
            // 
            // SUCKLER_COW
            // 
            this.SUCKLER_COW.Description = "SUCKLER_COW";
            this.SUCKLER_COW.Name = "SUCKLER_COW";
            this.SUCKLER_COW.Type = typeof(bool);
            this.SUCKLER_COW.ValueInfo = "False";
            this.SUCKLER_COW.Visible = false;
            // 
            // DAIRY_COW
            // 
            this.DAIRY_COW.Description = "DAIRY_COW";
            this.DAIRY_COW.Name = "DAIRY_COW";
            this.DAIRY_COW.Type = typeof(bool);
            this.DAIRY_COW.ValueInfo = "False";
            this.DAIRY_COW.Visible = false;
            // 
            // DATUMUHYNU
            // 
            this.DATUMUHYNU.Description = "DATUMUHYNU";
            this.DATUMUHYNU.Name = "DATUMUHYNU";
            this.DATUMUHYNU.Type = typeof(bool);
            this.DATUMUHYNU.ValueInfo = "False";
            this.DATUMUHYNU.Visible = false;
            // 
            // pohlavie
            // 
            this.pohlavie.Description = "pohlavie";
            this.pohlavie.Name = "pohlavie";
            this.pohlavie.Type = typeof(bool);
            this.pohlavie.ValueInfo = "False";
            this.pohlavie.Visible = false;
            // 
            // TransferFarm
            // 
            this.TransferFarm.Description = "TransferFarm";
            this.TransferFarm.Name = "TransferFarm";
            this.TransferFarm.Type = typeof(bool);
            this.TransferFarm.ValueInfo = "False";
            this.TransferFarm.Visible = false;
            // 
            // TransferState
            // 
            this.TransferState.Description = "TransferState";
            this.TransferState.Name = "TransferState";
            this.TransferState.Type = typeof(bool);
            this.TransferState.ValueInfo = "False";
            this.TransferState.Visible = false;
            // 
            // DatumOdsunu
            // 
            this.DatumOdsunu.Description = "DatumOdsunu";
            this.DatumOdsunu.Name = "DatumOdsunu";
            this.DatumOdsunu.Type = typeof(bool);
            this.DatumOdsunu.ValueInfo = "False";
            this.DatumOdsunu.Visible = false;
            // 
            // Typ
            // 
            this.Typ.Description = "Typ";
            this.Typ.Name = "Typ";
            this.Typ.Type = typeof(bool);
            this.Typ.ValueInfo = "False";
            this.Typ.Visible = false;
            // 
            // ExportFarm
            // 
            this.ExportFarm.Description = "ExportFarm";
            this.ExportFarm.Name = "ExportFarm";
            this.ExportFarm.Type = typeof(bool);
            this.ExportFarm.ValueInfo = "False";
            this.ExportFarm.Visible = false;
            // 
            // DATUMNAROD
            // 
            this.DATUMNAROD.Description = "DATUMNAROD";
            this.DATUMNAROD.Name = "DATUMNAROD";
            this.DATUMNAROD.Type = typeof(bool);
            this.DATUMNAROD.ValueInfo = "False";
            this.DATUMNAROD.Visible = false;
            // 
            // otec
            // 
            this.otec.Description = "otec";
            this.otec.Name = "otec";
            this.otec.Type = typeof(bool);
            this.otec.ValueInfo = "False";
            this.otec.Visible = false;
            // 
            // SRST
            // 
            this.SRST.Description = "SRST";
            this.SRST.Name = "SRST";
            this.SRST.Type = typeof(bool);
            this.SRST.ValueInfo = "False";
            this.SRST.Visible = false;
            // 
            // ReportCrhzReport
            // 
            this.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.TopMargin,
            this.BottomMargin,
            this.Detail,
            this.ReportHeader,
            this.PageHeader});
            this.ComponentStorage.AddRange(new System.ComponentModel.IComponent[] {
            this.objectDataSource1});
            this.DataSource = this.objectDataSource1;
            this.Font = new DevExpress.Drawing.DXFont("Arial", 9.75F);
            this.Landscape = true;
            this.Margins = new DevExpress.Drawing.DXMargins(18F, 20F, 20F, 20F);
            this.PageHeight = 850;
            this.PageWidth = 1100;
            this.ParameterPanelLayoutItems.AddRange(new DevExpress.XtraReports.Parameters.ParameterPanelLayoutItem[] {
            new DevExpress.XtraReports.Parameters.ParameterLayoutItem(this.REG_CISLO, DevExpress.XtraReports.Parameters.Orientation.Horizontal),
            new DevExpress.XtraReports.Parameters.ParameterLayoutItem(this.UDALOST, DevExpress.XtraReports.Parameters.Orientation.Horizontal),
            new DevExpress.XtraReports.Parameters.ParameterLayoutItem(this.DATUM, DevExpress.XtraReports.Parameters.Orientation.Horizontal),
            new DevExpress.XtraReports.Parameters.ParameterLayoutItem(this.REG_CISLO_MATKA, DevExpress.XtraReports.Parameters.Orientation.Horizontal),
            new DevExpress.XtraReports.Parameters.ParameterLayoutItem(this.PLEMENO_1, DevExpress.XtraReports.Parameters.Orientation.Horizontal),
            new DevExpress.XtraReports.Parameters.ParameterLayoutItem(this.KRV_1, DevExpress.XtraReports.Parameters.Orientation.Horizontal),
            new DevExpress.XtraReports.Parameters.ParameterLayoutItem(this.PLEMENO_2, DevExpress.XtraReports.Parameters.Orientation.Horizontal),
            new DevExpress.XtraReports.Parameters.ParameterLayoutItem(this.KRV_2, DevExpress.XtraReports.Parameters.Orientation.Horizontal),
            new DevExpress.XtraReports.Parameters.ParameterLayoutItem(this.PLEMENO_3, DevExpress.XtraReports.Parameters.Orientation.Horizontal),
            new DevExpress.XtraReports.Parameters.ParameterLayoutItem(this.KRV_3, DevExpress.XtraReports.Parameters.Orientation.Horizontal),
            new DevExpress.XtraReports.Parameters.ParameterLayoutItem(this.PLEMENO_4, DevExpress.XtraReports.Parameters.Orientation.Horizontal),
            new DevExpress.XtraReports.Parameters.ParameterLayoutItem(this.KRV_4, DevExpress.XtraReports.Parameters.Orientation.Horizontal),
            new DevExpress.XtraReports.Parameters.ParameterLayoutItem(this.SUCKLER_COW, DevExpress.XtraReports.Parameters.Orientation.Horizontal),
            new DevExpress.XtraReports.Parameters.ParameterLayoutItem(this.DAIRY_COW, DevExpress.XtraReports.Parameters.Orientation.Horizontal),
            new DevExpress.XtraReports.Parameters.ParameterLayoutItem(this.DATUMUHYNU, DevExpress.XtraReports.Parameters.Orientation.Horizontal),
            new DevExpress.XtraReports.Parameters.ParameterLayoutItem(this.pohlavie, DevExpress.XtraReports.Parameters.Orientation.Horizontal),
            new DevExpress.XtraReports.Parameters.ParameterLayoutItem(this.TransferFarm, DevExpress.XtraReports.Parameters.Orientation.Horizontal),
            new DevExpress.XtraReports.Parameters.ParameterLayoutItem(this.TransferState, DevExpress.XtraReports.Parameters.Orientation.Horizontal),
            new DevExpress.XtraReports.Parameters.ParameterLayoutItem(this.DatumOdsunu, DevExpress.XtraReports.Parameters.Orientation.Horizontal),
            new DevExpress.XtraReports.Parameters.ParameterLayoutItem(this.Typ, DevExpress.XtraReports.Parameters.Orientation.Horizontal),
            new DevExpress.XtraReports.Parameters.ParameterLayoutItem(this.ExportFarm, DevExpress.XtraReports.Parameters.Orientation.Horizontal),
            new DevExpress.XtraReports.Parameters.ParameterLayoutItem(this.DATUMNAROD, DevExpress.XtraReports.Parameters.Orientation.Horizontal),
            new DevExpress.XtraReports.Parameters.ParameterLayoutItem(this.otec, DevExpress.XtraReports.Parameters.Orientation.Horizontal),
            new DevExpress.XtraReports.Parameters.ParameterLayoutItem(this.SRST, DevExpress.XtraReports.Parameters.Orientation.Horizontal)});
            this.Parameters.AddRange(new DevExpress.XtraReports.Parameters.Parameter[] {
            this.REG_CISLO,
            this.UDALOST,
            this.DATUM,
            this.REG_CISLO_MATKA,
            this.PLEMENO_1,
            this.KRV_1,
            this.PLEMENO_2,
            this.KRV_2,
            this.PLEMENO_3,
            this.KRV_3,
            this.PLEMENO_4,
            this.KRV_4,
            this.SUCKLER_COW,
            this.DAIRY_COW,
            this.DATUMUHYNU,
            this.pohlavie,
            this.TransferFarm,
            this.TransferState,
            this.DatumOdsunu,
            this.Typ,
            this.ExportFarm,
            this.DATUMNAROD,
            this.otec,
            this.SRST});
            this.Version = "23.1";
            ((System.ComponentModel.ISupportInitialize)(this.xrTable2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTable1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.objectDataSource1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();

        }

        #endregion
    }
}
