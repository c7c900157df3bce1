using System;
using System.Collections.Generic;
using DevExpress.XtraReports.UI;
using winreg.Helpers.DAO;
using winreg.Model;

namespace winreg.Reports.DokladOPremiestneni
{
    /// <summary>
    /// Doklad o premiestnení: a header with the farm and the print date, and one table row per item of the list the
    /// container passes.
    /// </summary>
    public class ReportDokladOPremiestneni : XtraReport
    {
        public ReportDokladOPremiestneni(List<CRHZReport> data)
        {
            ReportLayout.Build(this, data, new[] { "Doklad o premiestnení", "Chov: " + AppDataDAO.Instance.farmCode, "Dátum: " + DateTime.Now.ToString("dd.MM.yyyy") },
                nameof(CRHZReport.CisloRiadku), nameof(CRHZReport.REGCISLO), nameof(CRHZReport.DATUM), nameof(CRHZReport.TransferFarm), nameof(CRHZReport.DATUMUHYNU));
        }
    }
}
