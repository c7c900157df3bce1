using System;
using System.Collections.Generic;
using DevExpress.XtraReports.UI;
using winreg.Helpers.DAO;
using winreg.Model;

namespace winreg.Reports.IndividualnyRegisterOS
{
    /// <summary>
    /// Individuálny register ošípaných: a header with the farm and the print date, and one table row per item of the list the
    /// container passes.
    /// </summary>
    public class ReportIndividualnyRegisterOS2 : XtraReport
    {
        public ReportIndividualnyRegisterOS2(List<PigRegister> data)
        {
            ReportLayout.Build(this, data, new[] { "Individuálny register ošípaných", "Chov: " + AppDataDAO.Instance.farmCode, "Dátum: " + DateTime.Now.ToString("dd.MM.yyyy") },
                nameof(PigRegister.registerPage), nameof(PigRegister.registerRow), nameof(PigRegister.eventDate), nameof(PigRegister.animalCategory),
                nameof(PigRegister.operationName), nameof(PigRegister.nrAnimals), nameof(PigRegister.finalNrAnimals), nameof(PigRegister.regNrMoveFarm),
                nameof(PigRegister.krajina), nameof(PigRegister.regNrBrooker), nameof(PigRegister.executionDate));
        }
    }
}
