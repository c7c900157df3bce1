using System.Drawing;
using DevExpress.Utils;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI;

namespace winreg.Reports
{
    /// <summary>
    /// Lays out the plain list reports: a report header of labels, one per header line, and a
    /// detail table with one cell per field, bound to that field of each row of the data source.
    /// </summary>
    internal static class ReportLayout
    {
        internal static void Build(XtraReport report, object data, string[] header, params string[] fields)
        {
            ReportHeaderBand reportHeader = new ReportHeaderBand { Name = "ReportHeader", HeightF = 25F * header.Length };
            for (int i = 0; i < header.Length; i++)
            {
                reportHeader.Controls.Add(new XRLabel { Name = "xrLabel" + (i + 1), Text = header[i], LocationFloat = new PointFloat(0F, 25F * i), SizeF = new SizeF(650F, 25F) });
            }

            XRTableRow row = new XRTableRow { Name = "xrTableRow1", Weight = 1D };
            foreach (string field in fields)
            {
                XRTableCell cell = new XRTableCell { Name = field + "Cell", Weight = 1D, Multiline = true };
                cell.ExpressionBindings.Add(new ExpressionBinding("BeforePrint", "Text", "[" + field + "]"));
                row.Cells.Add(cell);
            }
            XRTable table = new XRTable { Name = "xrTable1", Borders = BorderSide.All, LocationFloat = new PointFloat(0F, 0F), SizeF = new SizeF(650F, 25F) };
            table.Rows.Add(row);
            DetailBand detail = new DetailBand { Name = "Detail", HeightF = 25F };
            detail.Controls.Add(table);

            report.Bands.AddRange(new Band[] { new TopMarginBand { Name = "TopMargin", HeightF = 20F }, reportHeader, detail, new BottomMarginBand { Name = "BottomMargin", HeightF = 20F } });
            report.DataSource = data;
        }
    }
}
