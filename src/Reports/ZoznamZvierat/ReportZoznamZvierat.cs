using System;
using DevExpress.XtraReports.UI;
using winreg.Helpers.DAO;
using winreg.Model;

namespace winreg.Reports.ZoznamZvierat
{
    /// <summary>
    /// List of animals: a header with the farm, the print date and the filter the list was made
    /// with, and one table row per animal.
    /// </summary>
    public class ReportZoznamZvierat : XtraReport
    {
        public ReportZoznamZvierat(ZoznamZvieratReport data)
        {
            ReportLayout.Build(this, data.animalData, new[] { "Zoznam zvierat", "Chov: " + AppDataDAO.Instance.farmCode, "Dátum: " + DateTime.Now.ToString("dd.MM.yyyy"),
                "Ušné číslo: " + data.flterUsneCislo, "Stav k: " + data.flterCalculatedDate, "Pohlavie: " + data.flterPohlavie,
                "Dojčiaca: " + data.flterDojciaca, "Vek od: " + data.flterVekOd + " do: " + data.flterVekDo },
                nameof(Animal.animalCode), nameof(Animal.bornDate), nameof(Animal.sex), nameof(Animal.color), nameof(Animal.speciesShortName),
                nameof(Animal.motherCode), nameof(Animal.fatherCode), nameof(Animal.vekMesiace), nameof(Animal.dojciaca));
        }
    }
}
