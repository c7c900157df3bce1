/*
 * Maps rows to PigAnimal objects. toPigAnimals walks the first table of a DataSet and calls
 * toPigAnimal once for each row, in order. farmName, farmCode, regNr, pocetCelkomSpracovane and
 * animalCategory must exist as columns. The five other sums are read only when their column exists
 * and fall back to 0. An exception inside a row is swallowed, so later fields keep their defaults.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Data;
using winreg.Helpers;

namespace winreg.Model
{
    public class PigAnimal
    {
        public PigAnimal() { }
        /// <summary>
        /// IsCheckboxEnabled starts true. The row mapper never sets it, nor IsSelected, btnImage or
        /// clickedTag.
        /// </summary>
        public bool IsCheckboxEnabled { get; set; } = true;
        public string farmCode { get; set; }
        public string regNr { set; get; }
        public string animalCategory {  get; set; }
        public decimal sumOfAnimals { get; set; }
        public decimal sumOfPrisuny {  get; set; }
        public decimal sumOfOdsuny {  get; set; }
        public decimal sumOfAnimalsNesparovanePrisun { get; set; }
        public decimal sumOfAnimalsNesparovaneOdsun { get; set; }
        public decimal rozdiel { get; set; }
        public decimal sumOfAnimalsNesparovane {  get; set; } // neparovane muzat nalavo od sumOfAnimals
        public string farmName { get; set; }
        public bool IsSelected { set; get; }
        public string btnImage { set; get; }
        public string clickedTag { set; get; }


        public PigAnimal toPigAnimal(DataRow dr)
        {
            var pigAnimal = new PigAnimal();
            try
            {
                pigAnimal.farmName = Utils.setDbNullToEmpty(dr["farmName"]);
                pigAnimal.farmCode = Utils.setDbNullToEmpty(dr["farmCode"]);
                pigAnimal.regNr = Utils.setDbNullToEmpty(dr["regNr"]);
                pigAnimal.sumOfAnimals = Utils.setDbNullToDecimal(dr["pocetCelkomSpracovane"]);
                pigAnimal.sumOfPrisuny = dr.Table.Columns.Contains("plusZvierataSpracovane") ? Utils.setDbNullToDecimal(dr["plusZvierataSpracovane"]) : 0;
                pigAnimal.sumOfOdsuny = dr.Table.Columns.Contains("minusZvierataSpracovane") ? Utils.setDbNullToDecimal(dr["minusZvierataSpracovane"]) : 0;
                pigAnimal.sumOfAnimalsNesparovanePrisun = dr.Table.Columns.Contains("plusZvierata") ? Utils.setDbNullToDecimal(dr["plusZvierata"]) : 0;
                pigAnimal.sumOfAnimalsNesparovaneOdsun = dr.Table.Columns.Contains("minusZvierata") ? Utils.setDbNullToDecimal(dr["minusZvierata"]) : 0;
                pigAnimal.sumOfAnimalsNesparovane = dr.Table.Columns.Contains("pocetCelkomAjNesparovane") ? Utils.setDbNullToDecimal(dr["pocetCelkomAjNesparovane"]) : 0;
                pigAnimal.rozdiel = dr.Table.Columns.Contains("rozdiel") ? Utils.setDbNullToDecimal(dr["rozdiel"]) : 0;
                // animalCategory is read last, so a missing earlier required column means this
                // line is never reached and the field stays null.
                pigAnimal.animalCategory = Utils.setDbNullToEmpty(dr["animalCategory"]);
            }
            catch (Exception ex)
            {
            }
            return pigAnimal;
        }

        public ObservableCollection<PigAnimal> toPigAnimals(DataSet ds)
        {
            ObservableCollection<PigAnimal> pigAnimals = new ObservableCollection<PigAnimal>();
            int riadok = 1;
            foreach (DataRow dr in ds.Tables[0].Rows)
            {
                pigAnimals.Add(toPigAnimal(dr));
                riadok++;
            }

            return pigAnimals;
        }



    }

    /// <summary>
    /// Inherits everything, including toPigAnimal, which still returns plain PigAnimal objects
    /// rather than PigAnimalView.
    /// </summary>
    public class PigAnimalView : PigAnimal
    {
        public PigAnimalView() { }

    }

}
