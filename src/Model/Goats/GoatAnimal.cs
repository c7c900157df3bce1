/*
 * Maps goat records into GoatAnimal, an Animal subtype that adds event, report and pedigree
 * fields. Objects come from database rows through toGoatAnimal and toGoatAnimals, from a parsed
 * sheep report through one toReport overload, and from report detail view models through the
 * other. The two constructors copy values from an existing GoatAnimal or from a plain Animal.
 * CEHZGoatReport.toCEHZGoatReportList groups lists of these objects and turns them into report
 * messages.
 */
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Input;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Windows.Storage.Streams;
using System.Data;
using winreg.Helpers;

namespace winreg.Model.Goats
{
    public class GoatAnimal : Animal
    {
        /// <summary>
        /// Starts as true; the copy constructor copies it and none of the mapping methods here set
        /// it.
        /// </summary>
        public bool IsCheckboxEnabled { get; set; } = true;

        public GoatAnimal() : base()
        {

        }

        /// <summary>
        /// Copies the goat fields and the Animal fields one by one; IsSelected is not among the
        /// copied values.
        /// </summary>
        public GoatAnimal(GoatAnimal goatAnimal)
        {
            id = goatAnimal.id;
            btnImage = goatAnimal.btnImage;
            reportName = goatAnimal.reportName;
            IsCheckboxEnabled = goatAnimal.IsCheckboxEnabled;
            computerName = goatAnimal.computerName;
            udalost = goatAnimal.udalost;
            datumUdalosti = goatAnimal.datumUdalosti;
            brookerFarm = goatAnimal.brookerFarm;
            exportStat = goatAnimal.exportStat;
            moveFarm = goatAnimal.moveFarm;
            CrhzReportStatus = goatAnimal.CrhzReportStatus;
            plemeno1 = goatAnimal.plemeno1;
            plemeno2 = goatAnimal.plemeno2;
            plemeno3 = goatAnimal.plemeno3;
            plemeno4 = goatAnimal.plemeno4;
            krv = goatAnimal.krv;
            transferFarm = goatAnimal.transferFarm;
            crhzreportid = goatAnimal.crhzreportid;
            crhzreporttype = goatAnimal.crhzreporttype;
            cisloDopravcu = goatAnimal.cisloDopravcu;
            nazovDopravcu = goatAnimal.nazovDopravcu;
            znackaVozidla = goatAnimal.znackaVozidla;
            datumOdoslania = goatAnimal.datumOdoslania;
            crhzReportStatusText = goatAnimal.crhzReportStatusText;
            Typ = goatAnimal.Typ;
            zameranie = goatAnimal.zameranie;
            farmId = goatAnimal.farmId;
            animalCode = goatAnimal.animalCode;
            bornDate = goatAnimal.bornDate;
            species = goatAnimal.species;
            color = goatAnimal.color;
            villageName = goatAnimal.villageName;
            bornFarmName = goatAnimal.bornFarmName;
            bornFarmCode = goatAnimal.bornFarmCode;
            ownerFiscalNumber = goatAnimal.ownerFiscalNumber;
            ownerName = goatAnimal.ownerName;
            ownerPhone = goatAnimal.ownerPhone;
            bornVillageName = goatAnimal.bornVillageName;
            motherCode = goatAnimal.motherCode;
            motherSpecies = goatAnimal.motherSpecies;
            motherColor = goatAnimal.motherColor;
            fatherCode = goatAnimal.fatherCode;
            fatherSpecies = goatAnimal.fatherSpecies;
            fatherColor = goatAnimal.fatherColor;
            deadDate = goatAnimal.deadDate;
            passDeadDate = goatAnimal.passDeadDate;
            passDate = goatAnimal.passDate;
            earDate = goatAnimal.earDate;
            donorCode = goatAnimal.donorCode;
            et = goatAnimal.et;
            farmCode = goatAnimal.farmCode;
            farmName = goatAnimal.farmName;
            herdBook = goatAnimal.herdBook;
            imported = goatAnimal.imported;
            sex = goatAnimal.sex;
            abortCount = goatAnimal.abortCount;
            speciesCode = goatAnimal.speciesCode;
            speciesShortName = goatAnimal.speciesShortName;
            speciesFullName = goatAnimal.speciesFullName;
            plemSkladba = goatAnimal.plemSkladba;
            dojnica = goatAnimal.dojnica;
            dojciaca = goatAnimal.dojciaca;
            vekMesiace = goatAnimal.vekMesiace;
           
        }


        /// <summary>
        /// Copies only Animal's fields plus IsSelected; the goat-specific fields keep their
        /// defaults until set, as toGoatAnimal does right after calling this.
        /// </summary>
        public GoatAnimal(Animal animal) : base()
        {
            farmId = animal.farmId;
            animalCode = animal.animalCode;
            bornDate = animal.bornDate;
            species = animal.species;
            color = animal.color;
            villageName = animal.villageName;
            bornFarmName = animal.bornFarmName;
            bornFarmCode = animal.bornFarmCode;
            ownerFiscalNumber = animal.ownerFiscalNumber;
            ownerName = animal.ownerName;
            ownerPhone = animal.ownerPhone;
            bornVillageName = animal.bornVillageName;
            motherCode = animal.motherCode;
            motherSpecies = animal.motherSpecies;
            motherColor = animal.motherColor;
            fatherCode = animal.fatherCode;
            fatherSpecies = animal.fatherSpecies;
            fatherColor = animal.fatherColor;
            deadDate = animal.deadDate;
            passDeadDate = animal.passDeadDate;
            passDate = animal.passDate;
            earDate = animal.earDate;
            donorCode = animal.donorCode;
            et = animal.et;
            farmCode = animal.farmCode;
            farmName = animal.farmName;
            herdBook = animal.herdBook;
            imported = animal.imported;
            sex = animal.sex;
            abortCount = animal.abortCount;
            speciesCode = animal.speciesCode;
            speciesShortName = animal.speciesShortName;
            speciesFullName = animal.speciesFullName;
            plemSkladba = animal.plemSkladba;
            dojnica = animal.dojnica;
            dojciaca = animal.dojciaca;
            vekMesiace = animal.vekMesiace;
            this.IsSelected = animal.IsSelected;
        }


        public int id { get; set; }

        public string btnImage { get; set; }

        public string reportName { get; set; }

        public string computerName { get; set; }

        /// <summary>
        /// Event code. The report builder uses the first goat's value to pick message codes and
        /// compares it with "39", "100" and "101".
        /// </summary>
        public string udalost { get; set; }

        /// <summary>
        /// Null means no event date. toGoatAnimal stores DateOnly.MinValue instead of null when the
        /// column is missing or DBNull, so the report builder formats such goats with a date, not
        /// an empty string.
        /// </summary>
        public DateOnly? datumUdalosti { get; set; }

        public string brookerFarm { get; set; }
        public string exportStat { get; set; }
        /// <summary>
        /// Filled from the same TransferFarm column as transferFarm; report grouping reads only
        /// transferFarm.
        /// </summary>
        public string moveFarm { get; set; }
        public int CrhzReportStatus { get; set; }
        public string plemeno1 { get; set; }
        public string plemeno2 { get; set; }
        public string plemeno3 { get; set; }
        public string plemeno4 { get; set; }
        public string krv { get; set; }
        /// <summary>
        /// Report grouping splits goats by this value and treats null or empty as having no
        /// transfer farm.
        /// </summary>
        public string transferFarm { get; set; }
        public string crhzreportid { get; set; }
        /// <summary>
        /// The report builder checks this field for the values "Z", "PA" and "PB".
        /// </summary>
        public string crhzreporttype { get; set; }
        public string cisloDopravcu { get; set; }
        public string nazovDopravcu { get; set; }
        public string znackaVozidla { get; set; }
        public DateTime datumOdoslania { get; set; }
        public string crhzReportStatusText { get; set; }
        public string Typ { get; set; }
        /// <summary>
        /// Production kind; written into report rows and read back from the DRUHPRODUKCIE row
        /// field.
        /// </summary>
        public string zameranie { get; set; }

        /// <summary>
        /// Animal.toAnimal fills the base fields, then each goat column is read if it exists and
        /// replaced by a fixed default if it does not: speciesCode 4, id -1, CrhzReportStatus 1,
        /// empty strings, DateTime.MinValue for datumOdoslania, 0 months of age and a null birth
        /// date. Any exception during the mapping makes the method return null.
        /// </summary>
        public static GoatAnimal toGoatAnimal(DataRow dr)
        {
            try
            {
                var animal = Animal.toAnimal(dr);
                GoatAnimal goatAnimal = new GoatAnimal(animal);
                // speciesCode, motherCode, sex, vekMesiace and bornDate overwrite what
                // Animal.toAnimal set; when their column is absent, the default replaces the base
                // value.
                goatAnimal.speciesCode = dr.Table.Columns.Contains("speciesCode") ? Utils.setNullToInt(dr["speciesCode"].ToString()) : 4;
                goatAnimal.reportName = dr.Table.Columns.Contains("reportName") ? Utils.setDbNullToEmpty(dr["reportName"].ToString()) : "";
                goatAnimal.id = dr.Table.Columns.Contains("id") ? Utils.setNullToInt(dr["id"].ToString()) : -1;
                goatAnimal.udalost = dr.Table.Columns.Contains("UDALOST") ? Utils.setDbNullToEmpty(dr["UDALOST"]) : "";
                goatAnimal.datumUdalosti = dr.Table.Columns.Contains("datumUdalosti") && dr["datumUdalosti"] != System.DBNull.Value ? DateOnly.FromDateTime(Convert.ToDateTime(dr["datumUdalosti"])) : DateOnly.MinValue;
                goatAnimal.brookerFarm = dr.Table.Columns.Contains("BrookerFarm") ? Utils.setDbNullToEmpty(dr["BrookerFarm"]) : "";
                goatAnimal.exportStat = dr.Table.Columns.Contains("TransferState") ? Utils.setDbNullToEmpty(dr["TransferState"]) : "";
                goatAnimal.moveFarm = dr.Table.Columns.Contains("TransferFarm") ? Utils.setDbNullToEmpty(dr["TransferFarm"]) : "";
                goatAnimal.CrhzReportStatus = dr.Table.Columns.Contains("CrhzReportStatus") ? Utils.setNullToInt(dr["CrhzReportStatus"].ToString()) : 1;
                goatAnimal.plemeno1 = dr.Table.Columns.Contains("PLEMENO_1") ? Utils.setDbNullToEmpty(dr["PLEMENO_1"]) : "";
                goatAnimal.plemeno2 = dr.Table.Columns.Contains("PLEMENO_2") ? Utils.setDbNullToEmpty(dr["PLEMENO_2"]) : "";
                goatAnimal.plemeno3 = dr.Table.Columns.Contains("PLEMENO_3") ? Utils.setDbNullToEmpty(dr["PLEMENO_3"]) : "";
                goatAnimal.plemeno4 = dr.Table.Columns.Contains("PLEMENO_4") ? Utils.setDbNullToEmpty(dr["PLEMENO_4"]) : "";
                goatAnimal.krv = dr.Table.Columns.Contains("KRV") ? Utils.setDbNullToEmpty(dr["KRV"]) : "";
                goatAnimal.transferFarm = dr.Table.Columns.Contains("TransferFarm") ? Utils.setDbNullToEmpty(dr["TransferFarm"]) : "";
                goatAnimal.crhzreportid = dr.Table.Columns.Contains("crhzreportid") ? Utils.setDbNullToEmpty(dr["crhzreportid"]) : "";
                goatAnimal.crhzreporttype = dr.Table.Columns.Contains("crhzreporttype") ? Utils.setDbNullToEmpty(dr["crhzreporttype"]) : "";
                goatAnimal.datumOdoslania = dr.Table.Columns.Contains("datumOdoslania") ? Utils.setDbNullToDateTime(dr["datumOdoslania"], "") : DateTime.MinValue;
                goatAnimal.computerName = dr.Table.Columns.Contains("computerName") ? Utils.setDbNullToEmpty(dr["computerName"]) : "";
                goatAnimal.crhzReportStatusText = dr.Table.Columns.Contains("CrhzReportStatusText") ? Utils.setDbNullToEmpty(dr["CrhzReportStatusText"]) : "";
                goatAnimal.motherCode = dr.Table.Columns.Contains("REG_CISLO_MATKA") ? Utils.setDbNullToEmpty(dr["REG_CISLO_MATKA"]) : "";
                goatAnimal.Typ = dr.Table.Columns.Contains("Typ") ? Utils.setDbNullToEmpty(dr["Typ"]) : "";
                goatAnimal.sex = dr.Table.Columns.Contains("sex") ? Utils.setDbNullToEmpty(dr["sex"]) : "";
                // A missing column and a DBNull value both give 0.
                goatAnimal.vekMesiace = dr.Table.Columns.Contains("ageInMonths") ? dr["ageInMonths"] == DBNull.Value ? 0 : Convert.ToDecimal(dr["ageInMonths"]) : 0;
                goatAnimal.zameranie = dr.Table.Columns.Contains("productionKindCode") ? Utils.setDbNullToEmpty(dr["productionKindCode"]) : "";
                goatAnimal.bornDate = dr.Table.Columns.Contains("bornDate") && dr["bornDate"] != DBNull.Value ? Convert.ToDateTime(dr["bornDate"]) : (DateTime?)null;

                return goatAnimal;
            }
            catch (Exception)
            {
                
            }

            return null;
        }

    

        /// <summary>
        /// Reads only the first table, in row order. Each row goes through toGoatAnimal, so a row
        /// that fails to map adds a null entry to the collection.
        /// </summary>
        public static ObservableCollection<GoatAnimal> toGoatAnimals(DataSet ds)
        {
            ObservableCollection<GoatAnimal> goatAnimals = new ObservableCollection<GoatAnimal>();
            int i = 1;
            foreach (DataRow dr in ds.Tables[0].Rows)
            {
                goatAnimals.Add(toGoatAnimal(dr));
                i++;
            }

            return goatAnimals;
        }

        /// <summary>
        /// Returns an empty list unless the report, its header and its rows exist, there is at
        /// least one row and the header REGCISLO is not empty. Rows with an empty REGCISLO are
        /// skipped and use up no id, so ids run 1, 2, 3 over the kept rows only.
        /// </summary>
        public static List<GoatAnimal> toReport(winreg.Model.Sheeps.CEHZSheepReport crhzReport)
        {
            List<GoatAnimal> goatAnimals = new List<GoatAnimal>();

            int i = 0;

            if (crhzReport != null && crhzReport.HLAVICKA != null && crhzReport.RIADKY != null &&

               crhzReport.RIADKY.RIADOK.Count > 0 && !string.IsNullOrEmpty(crhzReport.HLAVICKA.REGCISLO))
            {
                foreach (winreg.Model.Sheeps.RIADOK riadok in crhzReport.RIADKY.RIADOK)
                {
                    if (!string.IsNullOrEmpty(riadok.REGCISLO))
                    {
                        i++;
                        GoatAnimal goat = new GoatAnimal();
                        goat.id = i;
                        goat.farmCode = crhzReport.HLAVICKA.REGCISLO;
                        // Animal and mother codes are the state prefix joined to the number; the
                        // father code is taken without a prefix.
                        goat.animalCode = riadok.STAT + riadok.REGCISLO;
                        goat.udalost = riadok.UDALOST;
                        // Reads DATUM as ddMMyy: characters 0–1 are the day, 2–3 the month, and
                        // the rest the year, prefixed with the first two digits of the current
                        // year. A DATUM in any other shape can make Substring, int.Parse or the
                        // DateTime constructor throw, and nothing here catches the exception.
                        goat.datumUdalosti = DateOnly.FromDateTime(new DateTime(int.Parse(DateTime.Now.Year.ToString().Substring(0, 2) + riadok.DATUM.Substring(4)),
                                            int.Parse(riadok.DATUM.Substring(2, 2)), int.Parse(riadok.DATUM.Substring(0, 2))));
                        goat.motherCode = riadok.STATMATKA + riadok.REGCISLOMATKA;
                        goat.fatherCode = riadok.REGCISLOOTEC;
                        goat.plemeno1 = riadok.PLEMENO1;
                        goat.plemeno2 = riadok.PLEMENO2;
                        goat.plemeno3 = riadok.PLEMENO3;
                        goat.plemeno4 = riadok.PLEMENO4;
                        goat.krv = riadok.KRV;
                        goat.zameranie = riadok.DRUHPRODUKCIE;

                        goatAnimals.Add(goat);
                    }

                }

            }

            return goatAnimals;

        }



        /// <summary>
        /// Converts the detail rows one to one, with ids starting at 1 in list order, and returns
        /// an empty list for null or empty input. Father code and production kind are not set.
        /// </summary>
        public static List<GoatAnimal> toReport(List<ViewModel.ReportOvDetailViewModel> detailData)
        {
            List<GoatAnimal> goatAnimals = new List<GoatAnimal>();

            int i = 0;

            if (detailData != null && detailData.Count > 0)
            {
                foreach (var item in detailData)
                {

                    i++;
                    GoatAnimal goat = new GoatAnimal();
                    goat.id = i;
                    goat.farmCode = item.farmCode;
                    goat.animalCode = item.cisloZviera;
                    goat.udalost = item.operationCode;
                    // A detail row with no event date gives a null date.
                    goat.datumUdalosti = item.datumUdalosti.HasValue ? DateOnly.FromDateTime(item.datumUdalosti.Value) : (DateOnly?)null;
                    // The mother code is the state joined to the number, as in the other overload.
                    goat.motherCode = item.statM + item.cisloM;
                    goat.plemeno1 = item.pl1;
                    goat.plemeno2 = item.pl2;
                    goat.plemeno3 = item.pl3;
                    goat.plemeno4 = item.pl4;
                    goat.krv = item.krv;

                    goatAnimals.Add(goat);

                }

            }

            return goatAnimals;
        }


    }
}
