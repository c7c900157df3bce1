using System;
using System.Collections.Generic;
using DevExpress.XtraReports.UI;
using winreg.Helpers.DAO;
using winreg.Pages;

namespace winreg.Reports.FarmAnimals
{
    /// <summary>
    /// Zvieratá na farme: a header with the farm and the print date, and one table row per item of the list the
    /// container passes.
    /// </summary>
    public class ReportFarmAnimals : XtraReport
    {
        public ReportFarmAnimals(List<FarAnimalsGrid> data)
        {
            ReportLayout.Build(this, data, new[] { "Zvieratá na farme", "Chov: " + AppDataDAO.Instance.farmCode, "Dátum: " + DateTime.Now.ToString("dd.MM.yyyy") },
                nameof(FarAnimalsGrid.animalCode), nameof(FarAnimalsGrid.speciesShortName), nameof(FarAnimalsGrid.bornDate), nameof(FarAnimalsGrid.sex), nameof(FarAnimalsGrid.color),
                nameof(FarAnimalsGrid.bloodRace), nameof(FarAnimalsGrid.bornFarmName), nameof(FarAnimalsGrid.sucklerCow), nameof(FarAnimalsGrid.dairyCow));
        }
    }
}
