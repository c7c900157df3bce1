using System;
using System.Collections.Generic;
using DevExpress.XtraReports.UI;

namespace winreg.Reports.Sheeps.DokladOPremiestneni
{
    /// <summary>
    /// Transfer document: a header with the farms, the intermediary and the carrier of the first
    /// row, and one table row per list row, with animal A on the left and animal B on the right.
    /// </summary>
    public class ReportDokladOpremiestneni : XtraReport
    {
        public ReportDokladOpremiestneni(List<DokladOpremiestneniReportModel> data)
        {
            DokladOpremiestneniReportModel first = data.Count > 0 ? data[0] : new DokladOpremiestneniReportModel();
            ReportLayout.Build(this, data, new[] { "Doklad o premiestnení", "Z farmy: " + first.farmaOdkial, "Na farmu: " + first.farmaKam,
                "Sprostredkovateľ: " + first.sprostredkovatel, "Dopravca: " + first.dopravca, "Dátum: " + DateTime.Now.ToString("dd.MM.yyyy") },
                nameof(DokladOpremiestneniReportModel.riadokA), nameof(DokladOpremiestneniReportModel.zvieraA), nameof(DokladOpremiestneniReportModel.datumA),
                nameof(DokladOpremiestneniReportModel.datumuhynuA), nameof(DokladOpremiestneniReportModel.riadokB), nameof(DokladOpremiestneniReportModel.zvieraB),
                nameof(DokladOpremiestneniReportModel.datumB), nameof(DokladOpremiestneniReportModel.datumuhynuB));
        }
    }
}
