using System;
using System.Collections.Generic;
using DevExpress.XtraReports.UI;
using winreg.Helpers.DAO;
using winreg.ViewModel;

namespace winreg.Reports.IndividualnyRegisterOS
{
    /// <summary>
    /// Individuálny register ošípaných: a header with the farm and the print date, and one table row per item of the list the
    /// container passes.
    /// </summary>
    public class ReportIndividualnyRegisterOS : XtraReport
    {
        public ReportIndividualnyRegisterOS(List<PigRegisterDetail> data)
        {
            ReportLayout.Build(this, data, new[] { "Individuálny register ošípaných", "Chov: " + AppDataDAO.Instance.farmCode, "Dátum: " + DateTime.Now.ToString("dd.MM.yyyy") },
                nameof(PigRegisterDetail.registerPage), nameof(PigRegisterDetail.registerRow), nameof(PigRegisterDetail.eventDate), nameof(PigRegisterDetail.animalCategory),
                nameof(PigRegisterDetail.operationName), nameof(PigRegisterDetail.nrAnimals), nameof(PigRegisterDetail.finalNrAnimals), nameof(PigRegisterDetail.regNrMoveFarm),
                nameof(PigRegisterDetail.krajina), nameof(PigRegisterDetail.regNrBrooker), nameof(PigRegisterDetail.executionDate));
        }
    }
}
