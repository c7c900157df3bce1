/*
 * Extends PigAnimal with the fields of one register entry and maps query rows into such entries.
 * toPigRegister(DataSet) walks the first table in row order and calls toPigRegister(DataRow) for
 * each row. eventDate must be present. Every other column is read only when it exists and
 * otherwise gets "", 0 or null. Exceptions inside a row are caught, so a bad value leaves the rest
 * of that entry at defaults and the entry is still added.
 */
using System;
using System.Collections.ObjectModel;
using System.Data;
using winreg.Helpers;

namespace winreg.Model
{
    public class PigRegister : PigAnimal
    {
        public int registerPage {  get; set; }  // cislo strany registra
        public int registerRow {  get; set; }   // row number
        public int nrAnimals {  get; set; }     // pocet zvierat
        public int finalNrAnimals { get; set; } // index stavu 
        public string regNrMoveFarm {  get; set; } // registracne cislo prisunovej alebo odsunovej farmy
        public string krajina {  get; set; }    // Kraj Farmy alebo prisunovej/odsunovej farmy
        public DateTime eventDate {  get; set; }   // datum udalosti
        public string regNrBrooker { get; set; }    // registracne cislo nakupcu  
        public DateTime? executionDate { get; set; }   // datum vykonania operacie
        public string moveCode { get; set; }    // typ operacie CODE
        public string typPohybu { get; set; }   // typ pohybu
        public string operationName { get; set; }    // typ pohybu
        public string reportCode { get; set; }  // kod statistiky SM 
        public string statusName { get; set; }  // stav operacie

        public PigRegister() 
        {
        }

        /// <summary>
        /// Sets only the register fields. The inherited PigAnimal fields, typPohybu, operationName,
        /// reportCode and statusName keep their defaults. executionDate arrives as a non-nullable
        /// DateTime and is stored in the nullable property.
        /// </summary>
        public PigRegister(int registerPage, int registerRow, int nrAnimals, int finalNrAnimals, string regNrMoveFarm, string krajina, DateTime eventDate, string regNrBrooker, DateTime executionDate, string moveCode)
        {
            this.registerPage = registerPage;
            this.registerRow = registerRow;
            this.nrAnimals = nrAnimals;
            this.finalNrAnimals = finalNrAnimals;
            this.regNrMoveFarm = regNrMoveFarm;
            this.krajina = krajina;
            this.eventDate = eventDate;
            this.regNrBrooker = regNrBrooker;
            this.executionDate = executionDate;
            this.moveCode = moveCode;
        }
        public PigRegister toPigRegister(DataRow dr)
        {
            var pigRegister = new PigRegister();
            try
            {
                // A DBNull or missing eventDate throws here, so that entry keeps only defaults,
                // with eventDate at DateTime.MinValue.
                pigRegister.eventDate = Convert.ToDateTime(dr["eventDate"]);
                pigRegister.executionDate = dr.Table.Columns.Contains("executionDate") ? (dr["executionDate"] != DBNull.Value ? Convert.ToDateTime(dr["executionDate"]) : null) : null;
                pigRegister.regNr = dr.Table.Columns.Contains("regNr") ? Utils.setDbNullToEmpty(dr["regNr"]) : "";
                pigRegister.typPohybu = dr.Table.Columns.Contains("typPohybu") ? Utils.setDbNullToEmpty(dr["typPohybu"]) : "";
                pigRegister.moveCode = dr.Table.Columns.Contains("moveCode") ? Utils.setDbNullToEmpty(dr["moveCode"]) : "";
                pigRegister.operationName = dr.Table.Columns.Contains("operationName") ? Utils.setDbNullToEmpty(dr["operationName"]) : "";
                // nrAnimals uses a direct int cast, so a DBNull or a long cell, such as one from a
                // bigint column, throws. runningTotal goes through Convert.ToInt32, which accepts
                // any numeric type but still throws on DBNull.
                pigRegister.nrAnimals = dr.Table.Columns.Contains("nrAnimals") ? (int)dr["nrAnimals"] : 0;
                pigRegister.regNrMoveFarm = dr.Table.Columns.Contains("regNrMoveFarm") ? Utils.setDbNullToEmpty(dr["regNrMoveFarm"]) : "";
                pigRegister.krajina = dr.Table.Columns.Contains("krajina") ? Utils.setDbNullToEmpty(dr["krajina"]) : "";
                // finalNrAnimals is filled from the column runningTotal, not from a column with
                // its own name.
                pigRegister.finalNrAnimals = dr.Table.Columns.Contains("runningTotal") ? Convert.ToInt32(dr["runningTotal"]) : 0;
                pigRegister.reportCode = dr.Table.Columns.Contains("reportCode") ? Utils.setDbNullToEmpty(dr["reportCode"]) : "";
                pigRegister.animalCategory = dr.Table.Columns.Contains("animalCategory") ? Utils.setDbNullToEmpty(dr["animalCategory"]) : "";
                pigRegister.statusName = dr.Table.Columns.Contains("StatusName") ? Utils.setDbNullToEmpty(dr["StatusName"]) : "";
            }
            catch (Exception ex)
            {
            }
            return pigRegister;
        }
        
        public ObservableCollection<PigRegister> toPigRegister(DataSet ds)
        {
            ObservableCollection<PigRegister> pigRegisters = new ObservableCollection<PigRegister>();
            int riadok = 1;
            foreach (DataRow dr in ds.Tables[0].Rows)
            {
                pigRegisters.Add(toPigRegister(dr));
                riadok++;
            }

            return pigRegisters;
        }
    }
}
