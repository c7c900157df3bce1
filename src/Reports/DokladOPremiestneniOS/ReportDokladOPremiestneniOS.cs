using System;
using System.Collections.Generic;
using DevExpress.XtraReports.UI;
using winreg.Helpers.DAO;
using winreg.ViewModel;

namespace winreg.Reports.DokladOPremiestneniOS
{
    /// <summary>
    /// Doklad o premiestnení ošípaných: a header with the farm and the print date, and one table row per item of the list the
    /// container passes.
    /// </summary>
    public class ReportDokladOPremiestneniOS : XtraReport
    {
        public ReportDokladOPremiestneniOS(List<PigRegisterDetail> data)
        {
            ReportLayout.Build(this, data, new[] { "Doklad o premiestnení ošípaných", "Chov: " + AppDataDAO.Instance.farmCode, "Dátum: " + DateTime.Now.ToString("dd.MM.yyyy") },
                nameof(PigRegisterDetail.eventDate), nameof(PigRegisterDetail.regNr), nameof(PigRegisterDetail.regNrMoveFarm), nameof(PigRegisterDetail.krajina),
                nameof(PigRegisterDetail.regNrBrooker), nameof(PigRegisterDetail.animalCategory), nameof(PigRegisterDetail.nrAnimals));
        }
    }
}
