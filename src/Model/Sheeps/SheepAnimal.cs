/*
 * SheepAnimal extends Animal with event, transfer, carrier, breed and report-status fields for
 * report screens. Records come from a database row, a whole DataSet, a deserialized report, or
 * detail view-model rows. For a database row, toSheepAnimal builds the base Animal first, then
 * copies it and fills the extra columns. For a deserialized report, HLAVICKA and RIADOK rows are
 * turned back into records numbered from 1. Two copy constructors duplicate a record or promote a
 * plain Animal.
 */
using System.Collections.ObjectModel;
using System.Data;
using winreg.Helpers;
using winreg.ViewModel;

namespace winreg.Model.Sheeps;

public class SheepAnimal : Animal
{
    public SheepAnimal()
    {
    }

    /// <summary>
    /// Copies each sheep-specific property, then the inherited Animal fields, one by one.
    /// </summary>
    public SheepAnimal(SheepAnimal sheepAnimal)
    {
        this.id = sheepAnimal.id;
        this.btnImage = sheepAnimal.btnImage;
        this.reportName = sheepAnimal.reportName;
        this.IsCheckboxEnabled = sheepAnimal.IsCheckboxEnabled;
        this.computerName = sheepAnimal.computerName;
        this.udalost = sheepAnimal.udalost;
        this.datumUdalosti = sheepAnimal.datumUdalosti;
        this.brookerFarm = sheepAnimal.brookerFarm;
        this.exportStat = sheepAnimal.exportStat;
        this.moveFarm = sheepAnimal.moveFarm;
        this.CrhzReportStatus = sheepAnimal.CrhzReportStatus;
        this.plemeno1 = sheepAnimal.plemeno1;
        this.plemeno2 = sheepAnimal.plemeno2;
        this.plemeno3 = sheepAnimal.plemeno3;
        this.plemeno4 = sheepAnimal.plemeno4;
        this.krv = sheepAnimal.krv;
        this.transferFarm = sheepAnimal.transferFarm;
        this.crhzreportid = sheepAnimal.crhzreportid;
        this.crhzreporttype = sheepAnimal.crhzreporttype;
        this.cisloDopravcu = sheepAnimal.cisloDopravcu;
        this.nazovDopravcu = sheepAnimal.nazovDopravcu;
        this.znackaVozidla = sheepAnimal.znackaVozidla;
        this.datumOdoslania = sheepAnimal.datumOdoslania;
        this.crhzReportStatusText = sheepAnimal.crhzReportStatusText;
        this.Typ = sheepAnimal.Typ;
        this.zameranie = sheepAnimal.zameranie;
        this.farmId = sheepAnimal.farmId;
        this.animalCode = sheepAnimal.animalCode;
        this.bornDate = sheepAnimal.bornDate;
        this.species = sheepAnimal.species;
        this.color = sheepAnimal.color;
        this.villageName = sheepAnimal.villageName;
        this.bornFarmName = sheepAnimal.bornFarmName;
        this.bornFarmCode = sheepAnimal.bornFarmCode;
        this.ownerFiscalNumber = sheepAnimal.ownerFiscalNumber;
        this.ownerName = sheepAnimal.ownerName;
        this.ownerPhone = sheepAnimal.ownerPhone;
        this.bornVillageName = sheepAnimal.bornVillageName;
        this.motherCode = sheepAnimal.motherCode;
        this.motherSpecies = sheepAnimal.motherSpecies;
        this.motherColor = sheepAnimal.motherColor;
        this.fatherCode = sheepAnimal.fatherCode;
        this.fatherSpecies = sheepAnimal.fatherSpecies;
        this.fatherColor = sheepAnimal.fatherColor;
        this.deadDate = sheepAnimal.deadDate;
        this.passDeadDate = sheepAnimal.passDeadDate;
        this.passDate = sheepAnimal.passDate;
        this.earDate = sheepAnimal.earDate;
        this.donorCode = sheepAnimal.donorCode;
        this.et = sheepAnimal.et;
        this.farmCode = sheepAnimal.farmCode;
        this.farmName = sheepAnimal.farmName;
        this.herdBook = sheepAnimal.herdBook;
        this.imported = sheepAnimal.imported;
        this.sex = sheepAnimal.sex;
        this.abortCount = sheepAnimal.abortCount;
        this.speciesCode = sheepAnimal.speciesCode;
        this.speciesShortName = sheepAnimal.speciesShortName;
        this.speciesFullName = sheepAnimal.speciesFullName;
        this.plemSkladba = sheepAnimal.plemSkladba;
        this.dojnica = sheepAnimal.dojnica;
        this.dojciaca = sheepAnimal.dojciaca;
        this.vekMesiace = sheepAnimal.vekMesiace;
    }
    
    /// <summary>
    /// Promotes a plain Animal by taking over only the inherited fields and IsSelected. Every
    /// sheep-specific property keeps its default: null, zero, or true for IsCheckboxEnabled.
    /// </summary>
    public SheepAnimal(Animal animal)
    {
        this.farmId = animal.farmId;
        this.animalCode = animal.animalCode;
        this.bornDate = animal.bornDate;
        this.species = animal.species;
        this.color = animal.color;
        this.villageName = animal.villageName;
        this.bornFarmName = animal.bornFarmName;
        this.bornFarmCode = animal.bornFarmCode;
        this.ownerFiscalNumber = animal.ownerFiscalNumber;
        this.ownerName = animal.ownerName;
        this.ownerPhone = animal.ownerPhone;
        this.bornVillageName = animal.bornVillageName;
        this.motherCode = animal.motherCode;
        this.motherSpecies = animal.motherSpecies;
        this.motherColor = animal.motherColor;
        this.fatherCode = animal.fatherCode;
        this.fatherSpecies = animal.fatherSpecies;
        this.fatherColor = animal.fatherColor;
        this.deadDate = animal.deadDate;
        this.passDeadDate = animal.passDeadDate;
        this.passDate = animal.passDate;
        this.earDate = animal.earDate;
        this.donorCode = animal.donorCode;
        this.et = animal.et;
        this.farmCode = animal.farmCode;
        this.farmName = animal.farmName;
        this.herdBook = animal.herdBook;
        this.imported = animal.imported;
        this.sex = animal.sex;
        this.abortCount = animal.abortCount;
        this.speciesCode = animal.speciesCode;
        this.speciesShortName = animal.speciesShortName;
        this.speciesFullName = animal.speciesFullName;
        this.plemSkladba = animal.plemSkladba;
        this.dojnica = animal.dojnica;
        this.dojciaca = animal.dojciaca;
        this.vekMesiace = animal.vekMesiace;
        this.IsSelected = animal.IsSelected;
    }
    public int id { get; set; }
    public string btnImage { get; set; }
    public string reportName { get; set; }
    public bool IsCheckboxEnabled { get; set; } = true;
    public string computerName { get; set; }
    public string udalost { get; set; }
    public DateOnly? datumUdalosti { get; set; }
    public string brookerFarm { get; set; }
    public string exportStat { get; set; }
    public string moveFarm { get; set; }
    public int CrhzReportStatus { get; set; }
    public string plemeno1 { get; set; }
    public string plemeno2 { get; set; }
    public string plemeno3 { get; set; }
    public string plemeno4 { get; set; }
    public string krv { get; set; }
    public string transferFarm { get; set; }
    public string crhzreportid { get; set; }
    public string crhzreporttype { get; set; }
    public string cisloDopravcu { get; set; }
    public string nazovDopravcu { get; set; }
    public string znackaVozidla { get; set; }
    public DateTime datumOdoslania { get; set; }
    public string crhzReportStatusText { get; set; }
    public string Typ { get; set; }
    public string zameranie { get; set; }
    /// <summary>
    /// Accepts rows from differing queries: each sheep column is read only if the table has it, and
    /// a default is used otherwise. Any exception, including one from Animal.toAnimal or a date
    /// conversion, is swallowed and null is returned, so callers must expect null.
    /// </summary>
    public static SheepAnimal? toSheepAnimal(DataRow dr)
    {
        try
        {
            Animal animal = Animal.toAnimal(dr);
            SheepAnimal sheep = new SheepAnimal(animal);

            sheep.reportName = dr.Table.Columns.Contains("reportName") ? Utils.setDbNullToEmpty(dr["reportName"].ToString()) : "";
            // id is -1 when the column is absent; the toReport methods number records from 1
            // instead.
            sheep.id = dr.Table.Columns.Contains("id") ? Utils.setNullToInt(dr["id"].ToString()) : -1;

            sheep.udalost = dr.Table.Columns.Contains("UDALOST") ? Utils.setDbNullToEmpty(dr["UDALOST"]) : "";
            // datumUdalosti becomes DateOnly.MinValue, not null, when the column is missing or
            // holds DBNull.
            sheep.datumUdalosti = dr.Table.Columns.Contains("datumUdalosti") && dr["datumUdalosti"] != DBNull.Value ? DateOnly.FromDateTime(Convert.ToDateTime(dr["datumUdalosti"])) : DateOnly.MinValue;
            sheep.brookerFarm = dr.Table.Columns.Contains("BrookerFarm") ? Utils.setDbNullToEmpty(dr["BrookerFarm"]) : "";
            sheep.exportStat = dr.Table.Columns.Contains("TransferState") ? Utils.setDbNullToEmpty(dr["TransferState"]) : "";
            // moveFarm and transferFarm are both read from the TransferFarm column, so they hold
            // the same value.
            sheep.moveFarm = dr.Table.Columns.Contains("TransferFarm") ? Utils.setDbNullToEmpty(dr["TransferFarm"]) : "";
            // CrhzReportStatus is 1 when the column is absent.
            sheep.CrhzReportStatus = dr.Table.Columns.Contains("CrhzReportStatus") ? Utils.setNullToInt(dr["CrhzReportStatus"].ToString()) : 1;
            sheep.plemeno1 = dr.Table.Columns.Contains("PLEMENO_1") ? Utils.setDbNullToEmpty(dr["PLEMENO_1"]) : "";
            sheep.plemeno2 = dr.Table.Columns.Contains("PLEMENO_2") ? Utils.setDbNullToEmpty(dr["PLEMENO_2"]) : "";
            sheep.plemeno3 = dr.Table.Columns.Contains("PLEMENO_3") ? Utils.setDbNullToEmpty(dr["PLEMENO_3"]) : "";
            sheep.plemeno4 = dr.Table.Columns.Contains("PLEMENO_4") ? Utils.setDbNullToEmpty(dr["PLEMENO_4"]) : "";
            sheep.krv = dr.Table.Columns.Contains("KRV") ? Utils.setDbNullToEmpty(dr["KRV"]) : "";
            sheep.transferFarm = dr.Table.Columns.Contains("TransferFarm") ? Utils.setDbNullToEmpty(dr["TransferFarm"]) : "";
            sheep.crhzreportid = dr.Table.Columns.Contains("crhzreportid") ? Utils.setDbNullToEmpty(dr["crhzreportid"]) : "";
            sheep.crhzreporttype = dr.Table.Columns.Contains("crhzreporttype") ? Utils.setDbNullToEmpty(dr["crhzreporttype"]) : "";
            sheep.datumOdoslania = dr.Table.Columns.Contains("datumOdoslania") ? Utils.setDbNullToDateTime(dr["datumOdoslania"], "") : DateTime.MinValue;
            
            sheep.computerName = dr.Table.Columns.Contains("computerName") ? Utils.setDbNullToEmpty(dr["computerName"]) : "";
            sheep.crhzReportStatusText = dr.Table.Columns.Contains("CrhzReportStatusText") ? Utils.setDbNullToEmpty(dr["CrhzReportStatusText"]) : "";

            // These assignments overwrite base fields that Animal.toAnimal may already have set:
            // motherCode from REG_CISLO_MATKA, sex, and vekMesiace from ageInMonths, which is 0
            // when missing or DBNull.
            sheep.motherCode = dr.Table.Columns.Contains("REG_CISLO_MATKA") ? Utils.setDbNullToEmpty(dr["REG_CISLO_MATKA"]) : "";
            sheep.Typ = dr.Table.Columns.Contains("Typ") ? Utils.setDbNullToEmpty(dr["Typ"]) : "";
            sheep.sex = dr.Table.Columns.Contains("sex") ? Utils.setDbNullToEmpty(dr["sex"]) : "";
            sheep.vekMesiace = dr.Table.Columns.Contains("ageInMonths") ? (dr["ageInMonths"] == DBNull.Value ? 0 : Convert.ToDecimal(dr["ageInMonths"])) : 0;
            sheep.zameranie = dr.Table.Columns.Contains("productionKindCode") ? Utils.setDbNullToEmpty(dr["productionKindCode"]) : "";

            // The birth date prefers DATUMNAROD and falls back to the bornDate column only when
            // the first is absent or DBNull. If neither yields a value, the bornDate copied from
            // the base Animal is replaced by null.
            sheep.bornDate = dr.Table.Columns.Contains("DATUMNAROD") ? (dr["DATUMNAROD"] == DBNull.Value ? null : Convert.ToDateTime(dr["DATUMNAROD"])) : null;
            if (sheep.bornDate == null)
                sheep.bornDate = dr.Table.Columns.Contains("bornDate") ? (dr["bornDate"] == DBNull.Value ? null : Convert.ToDateTime(dr["bornDate"])) : null;

            return sheep;
        }
        catch (Exception)
        {
        }

        return null;
    }

    /// <summary>
    /// Converts each row of the first table in order; a row that toSheepAnimal cannot convert is
    /// added as a null entry. ds must hold at least one table.
    /// </summary>
    public static ObservableCollection<SheepAnimal> toSheepAnimals(DataSet ds)
    {
        ObservableCollection<SheepAnimal> sheepListOV = new ObservableCollection<SheepAnimal>();
        int rowIndex = 1;
        foreach (DataRow dr in ds.Tables[0].Rows)
        {
            sheepListOV.Add(toSheepAnimal(dr));
            rowIndex++;
        }

        return sheepListOV;
    }

    /// <summary>
    /// Returns an empty list unless the report, its header and its rows exist, there is at least
    /// one RIADOK, and the header REGCISLO is set. Rows with an empty REGCISLO are skipped and do
    /// not use up an id, so ids stay consecutive from 1. Every record takes the header REGCISLO as
    /// farmCode.
    /// </summary>
    public static List<SheepAnimal> toReport(CEHZSheepReport crhzReport)
    {
        List<SheepAnimal> listOV = new List<SheepAnimal>();
        int rowIndex = 0;
        if (crhzReport != null && crhzReport.HLAVICKA != null && crhzReport.RIADKY != null &&
            crhzReport.RIADKY.RIADOK.Count > 0 && !string.IsNullOrEmpty(crhzReport.HLAVICKA.REGCISLO))
        {
            foreach (RIADOK riadok in crhzReport.RIADKY.RIADOK)
            {
                if (!string.IsNullOrEmpty(riadok.REGCISLO))
                {
                    rowIndex++;
                    SheepAnimal ov = new SheepAnimal();
                    ov.id = rowIndex;
                    ov.farmCode = crhzReport.HLAVICKA.REGCISLO;
                    // animalCode is rebuilt as STAT + REGCISLO and motherCode as STATMATKA +
                    // REGCISLOMATKA, while fatherCode takes REGCISLOOTEC alone.
                    ov.animalCode = riadok.STAT + riadok.REGCISLO;
                    ov.udalost = riadok.UDALOST;
                    // DATUM is read as day, month and two-digit year, with the century taken from
                    // the current year. For "150324" in 2025, the year is "20" + "24" = 2024, the
                    // month 3 and the day 15. A DATUM shorter than four characters, with non-digit
                    // parts, or with an impossible day or month makes Substring, int.Parse or
                    // DateTime throw, and nothing here catches it.
                    ov.datumUdalosti = DateOnly.FromDateTime(new DateTime(int.Parse(DateTime.Now.Year.ToString().Substring(0, 2) + riadok.DATUM.Substring(4)),
                        int.Parse(riadok.DATUM.Substring(2, 2)), int.Parse(riadok.DATUM.Substring(0, 2))));
                    ov.motherCode = riadok.STATMATKA + riadok.REGCISLOMATKA;
                    ov.fatherCode = riadok.REGCISLOOTEC;
                    ov.plemeno1 = riadok.PLEMENO1;
                    ov.plemeno2 = riadok.PLEMENO2;
                    ov.plemeno3 = riadok.PLEMENO3;
                    ov.plemeno4 = riadok.PLEMENO4;
                    ov.krv = riadok.KRV;
                    // OVCE
                    ov.zameranie = riadok.DRUHPRODUKCIE;
                    
                    listOV.Add(ov);
                }
            }
        }

        return listOV;
    }

    /// <summary>
    /// Builds records from detail view-model rows, numbering them from 1 in list order. An item
    /// with no datumUdalosti gives a null date.
    /// </summary>
    public static List<SheepAnimal> toReport(List<ReportOvDetailViewModel> detailData)
    {
        List<SheepAnimal> listOV = new List<SheepAnimal>();
        int rowIndex = 0;
        // A null or empty list gives an empty result.
        if (detailData != null && detailData.Count > 0)
        {
            foreach (ReportOvDetailViewModel item in detailData)
            {
                rowIndex++;
                SheepAnimal ov = new SheepAnimal();
                ov.id = rowIndex;
                ov.farmCode = item.farmCode;
                ov.animalCode = item.cisloZviera;
                ov.udalost = item.operationCode;
                ov.datumUdalosti = item.datumUdalosti.HasValue ? DateOnly.FromDateTime(item.datumUdalosti.Value) : (DateOnly?)null;
                // motherCode joins state and number; farmCode comes from each item, and father and
                // DRUHPRODUKCIE data are not carried over.
                ov.motherCode = item.statM + item.cisloM;
                ov.plemeno1 = item.pl1;
                ov.plemeno2 = item.pl2;
                ov.plemeno3 = item.pl3;
                ov.plemeno4 = item.pl4;
                ov.krv = item.krv;
                
                listOV.Add(ov);
            }
        }

        return listOV;
    }
}
