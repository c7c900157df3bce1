using System;
using System.Collections.Generic;
using DevExpress.XtraReports.UI;
using winreg.Helpers.DAO;
using winreg.Model.Sheeps;

namespace winreg.Reports.Sheeps.HlasenieZmien
{
    /// <summary>
    /// Hlásenie zmien oviec: a header with the farm and the print date, and one table row per item of the list the
    /// container passes.
    /// </summary>
    public class ReportHlaseniaZmienOV : XtraReport
    {
        public ReportHlaseniaZmienOV(List<SheepAnimal> data)
        {
            ReportLayout.Build(this, data, new[] { "Hlásenie zmien oviec", "Chov: " + AppDataDAO.Instance.farmCode, "Dátum: " + DateTime.Now.ToString("dd.MM.yyyy") },
                nameof(SheepAnimal.animalCode), nameof(SheepAnimal.udalost), nameof(SheepAnimal.datumUdalosti), nameof(SheepAnimal.bornDate), nameof(SheepAnimal.sex),
                nameof(SheepAnimal.motherCode), nameof(SheepAnimal.moveFarm), nameof(SheepAnimal.brookerFarm), nameof(SheepAnimal.exportStat));
        }
    }
}
