/*
 * Maps rows to LastCreatedAnimal through two static toAnimal overloads; the DataSet one maps each
 * row of the first table in order. The row mapper reads farmId, REG_CISLO, UDALOST, DATUM and
 * inserted_at, and turns DBNull dates into null. Any exception is swallowed, and the partly filled
 * object is still returned.
 */
using System;
using System.Collections.ObjectModel;
using System.Data;
using winreg.Helpers;

namespace winreg.Model
{
    public class LastCreatedAnimal
    {
        public int farmId {  get; set; }
        public string REGCISLO { get; set; }
        public string UDALOST { get; set; }
        public DateTime? DATUM { get; set; }
        public DateTime? DATUMUVYTVORENIA { get; set; }

        public static  LastCreatedAnimal toAnimal(DataRow dr)
        {
            var animal = new LastCreatedAnimal();
            try
            {
                // Convert.ToInt32 accepts any numeric cell but throws on DBNull, leaving every
                // field at its default.
                animal.farmId = Convert.ToInt32(dr["farmId"]);
                animal.REGCISLO = Utils.setDbNullToEmpty(dr["REG_CISLO"]);
                animal.UDALOST = Utils.setDbNullToEmpty(dr["UDALOST"]);
                animal.DATUM = dr["DATUM"] != DBNull.Value ? Convert.ToDateTime(dr["DATUM"]) : null;
                animal.DATUMUVYTVORENIA = dr["inserted_at"] != DBNull.Value ? Convert.ToDateTime(dr["inserted_at"]) : null;
            }
            catch (Exception ex)
            {
            }
            return animal;
        }

        public static ObservableCollection<LastCreatedAnimal> toAnimal(DataSet ds)
        {
            ObservableCollection<LastCreatedAnimal> animal = new ObservableCollection<LastCreatedAnimal>();
            int riadok = 1;
            foreach (DataRow dr in ds.Tables[0].Rows)
            {
                animal.Add(toAnimal(dr));
                riadok++;
            }

            return animal;
        }


    }
}
