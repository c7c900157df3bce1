using System;
using System.Collections.Generic;
using DevExpress.XtraReports.UI;
using winreg.Helpers.DAO;
using winreg.ViewModel;

namespace winreg.Reports.OSCountChange
{
    /// <summary>
    /// Zmena stavu ošípaných: a header with the farm and the print date, and one table row per item of the list the
    /// container passes.
    /// </summary>
    public class ReportOSCountChange : XtraReport
    {
        public ReportOSCountChange(List<PigRegisterDetail> data)
        {
            ReportLayout.Build(this, data, new[] { "Zmena stavu ošípaných", "Chov: " + AppDataDAO.Instance.farmCode, "Dátum: " + DateTime.Now.ToString("dd.MM.yyyy") },
                nameof(PigRegisterDetail.eventDate), nameof(PigRegisterDetail.animalCategory), nameof(PigRegisterDetail.fromAnimalCategory), nameof(PigRegisterDetail.operationName),
                nameof(PigRegisterDetail.nrAnimals), nameof(PigRegisterDetail.finalNrAnimals));
        }
    }
}
