using System;
using System.Collections.Generic;
using DevExpress.XtraReports.UI;
using winreg.Helpers.DAO;
using winreg.ViewModel;

namespace winreg.Reports.SellForOwnUsage
{
    /// <summary>
    /// Predaj na vlastnú spotrebu: a header with the farm and the print date, and one table row per item of the list the
    /// container passes.
    /// </summary>
    public class ReportSellForOwnUsage : XtraReport
    {
        public ReportSellForOwnUsage(List<PigRegisterDetail> data)
        {
            ReportLayout.Build(this, data, new[] { "Predaj na vlastnú spotrebu", "Chov: " + AppDataDAO.Instance.farmCode, "Dátum: " + DateTime.Now.ToString("dd.MM.yyyy") },
                nameof(PigRegisterDetail.eventDate), nameof(PigRegisterDetail.regNr), nameof(PigRegisterDetail.animalCategory), nameof(PigRegisterDetail.operationName),
                nameof(PigRegisterDetail.nrAnimals));
        }
    }
}
