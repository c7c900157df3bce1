using System;
using System.Collections.Generic;
using DevExpress.XtraReports.UI;
using winreg.Helpers.DAO;
using winreg.Model;

namespace winreg.Reports.IndividualnyRegister
{
    /// <summary>
    /// Individuálny register oviec a kôz: a header with the farm and the print date, and one table row per item of the list the
    /// container passes.
    /// </summary>
    public class ReportIndividualnyRegisterOv : XtraReport
    {
        public ReportIndividualnyRegisterOv(List<IndRegister> data)
        {
            ReportLayout.Build(this, data, new[] { "Individuálny register oviec a kôz", "Chov: " + AppDataDAO.Instance.farmCode, "Dátum: " + DateTime.Now.ToString("dd.MM.yyyy") },
                nameof(IndRegister.animalCode), nameof(IndRegister.bornDate), nameof(IndRegister.sex), nameof(IndRegister.color), nameof(IndRegister.motherCode),
                nameof(IndRegister.datumPrisunu), nameof(IndRegister.farmPrisunu), nameof(IndRegister.moveOpPrisunFullName),
                nameof(IndRegister.datumOdsunu), nameof(IndRegister.farmOdsunu), nameof(IndRegister.moveOpOdusnFullName), nameof(IndRegister.deadDate));
        }
    }
}
