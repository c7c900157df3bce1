/*
 * Turns animal query results into Animal objects. toAnimals takes the first table of a DataSet and
 * passes each row, in order, to toAnimal. toAnimal builds a new Animal and copies one column into
 * each property through Utils.GetValue. IsSelected is the one property toAnimal never sets, so
 * every mapped animal starts unselected. No state is kept between calls, so mapping the same
 * DataSet again gives a fresh, independent collection.
 */
using System;
using System.Collections.ObjectModel;
using System.Data;
using winreg.Helpers;

namespace winreg.Model
{
    /// <summary>
    /// An animal of the herd register, as read from the farmanimals table (current herd) or the
    /// animals table (dated snapshots). Base of SheepAnimal and GoatAnimal.
    /// </summary>
    public class Animal
    {
        public Animal()
        {
        }

        /// <summary>
        /// Plain int, so a row without a farmId value maps to 0, the same as a stored 0.
        /// </summary>
        public int farmId { get; set; }
        public string animalCode { get; set; }
        /// <summary>
        /// The dates are nullable, so an animal with no birth, death, pass or ear date keeps null
        /// rather than DateTime.MinValue.
        /// </summary>
        public DateTime? bornDate { get; set; }
        public string species { get; set; }
        public string color { get; set; }
        public string villageName { get; set; }
        public string bornFarmName { get; set; }
        public string bornFarmCode { get; set; }
        public string ownerFiscalNumber { get; set; }
        public string ownerName { get; set; }
        public string ownerPhone { get; set; }
        public string bornVillageName { get; set; }
        public string motherCode { get; set; }
        public string motherSpecies { get; set; }
        public string motherColor { get; set; }
        public string fatherCode { get; set; }
        public string fatherSpecies { get; set; }
        public string fatherColor { get; set; }
        public DateTime? deadDate { get; set; }
        public DateTime? passDeadDate { get; set; }
        public DateTime? passDate { get; set; }
        public DateTime? earDate { get; set; }
        public string donorCode { get; set; }
        public string et { get; set; }
        public string farmCode { get; set; }
        public string farmName { get; set; }
        public string herdBook { get; set; }
        public string imported { get; set; }
        public string sex { get; set; }
        /// <summary>
        /// abortCount and speciesCode are nullable, so a missing count stays null and is not read
        /// as zero.
        /// </summary>
        public int? abortCount { get; set; }
        public int? speciesCode { get; set; }
        public string speciesShortName { get; set; }
        public string speciesFullName { get; set; }
        public string plemSkladba { get; set; }
        public string dojnica { get; set; }
        public string dojciaca { get; set; }
        /// <summary>
        /// Unlike the counts above, this is not nullable, so an age missing from the row becomes 0
        /// months.
        /// </summary>
        public decimal vekMesiace { get; set; }
        /// <summary>
        /// No column maps to this flag; toAnimal leaves it false.
        /// </summary>
        public bool IsSelected { get; set; }

        /// <summary>
        /// Maps a row of any of the animal queries; a column the query lacks, or DBNull, leaves the
        /// default. The cow flags come as the columns dairyCow and sucklerCow.
        /// </summary>
        public static Animal toAnimal(DataRow dr)
        {
            // Each row gets a new object, so no two animals in a collection share state.
            Animal a = new Animal();
            a.farmId = Utils.GetValue<int>(dr, "farmId");
            a.animalCode = Utils.GetValue<string>(dr, "animalCode");
            a.bornDate = Utils.GetValue<DateTime?>(dr, "bornDate");
            a.species = Utils.GetValue<string>(dr, "species");
            a.color = Utils.GetValue<string>(dr, "color");
            a.villageName = Utils.GetValue<string>(dr, "villageName");
            a.bornFarmName = Utils.GetValue<string>(dr, "bornFarmName");
            a.bornFarmCode = Utils.GetValue<string>(dr, "bornFarmCode");
            a.ownerFiscalNumber = Utils.GetValue<string>(dr, "ownerFiscalNumber");
            a.ownerName = Utils.GetValue<string>(dr, "ownerName");
            a.ownerPhone = Utils.GetValue<string>(dr, "ownerPhone");
            a.bornVillageName = Utils.GetValue<string>(dr, "bornVillageName");
            a.motherCode = Utils.GetValue<string>(dr, "motherCode");
            a.motherSpecies = Utils.GetValue<string>(dr, "motherSpecies");
            a.motherColor = Utils.GetValue<string>(dr, "motherColor");
            a.fatherCode = Utils.GetValue<string>(dr, "fatherCode");
            a.fatherSpecies = Utils.GetValue<string>(dr, "fatherSpecies");
            a.fatherColor = Utils.GetValue<string>(dr, "fatherColor");
            a.deadDate = Utils.GetValue<DateTime?>(dr, "deadDate");
            a.passDeadDate = Utils.GetValue<DateTime?>(dr, "passDeadDate");
            a.passDate = Utils.GetValue<DateTime?>(dr, "passDate");
            a.earDate = Utils.GetValue<DateTime?>(dr, "earDate");
            a.donorCode = Utils.GetValue<string>(dr, "donorCode");
            a.et = Utils.GetValue<string>(dr, "et");
            a.farmCode = Utils.GetValue<string>(dr, "farmCode");
            a.farmName = Utils.GetValue<string>(dr, "farmName");
            a.herdBook = Utils.GetValue<string>(dr, "herdBook");
            a.imported = Utils.GetValue<string>(dr, "imported");
            a.sex = Utils.GetValue<string>(dr, "sex");
            a.abortCount = Utils.GetValue<int?>(dr, "abortCount");
            a.speciesCode = Utils.GetValue<int?>(dr, "speciesCode");
            a.speciesShortName = Utils.GetValue<string>(dr, "speciesShortName");
            a.speciesFullName = Utils.GetValue<string>(dr, "speciesFullName");
            a.plemSkladba = Utils.GetValue<string>(dr, "plemSkladba");
            // The property names differ from the column names here, so a rename on either side has
            // to keep this pair matched by hand.
            a.dojnica = Utils.GetValue<string>(dr, "dairyCow");
            a.dojciaca = Utils.GetValue<string>(dr, "sucklerCow");
            a.vekMesiace = Utils.GetValue<decimal>(dr, "vekMesiace");
            return a;
        }

        /// <summary>
        /// A null DataSet, or one without tables, gives an empty collection and never null. Only
        /// the first table is read; any further tables are ignored.
        /// </summary>
        public static ObservableCollection<Animal> toAnimals(DataSet ds)
        {
            ObservableCollection<Animal> animals = new ObservableCollection<Animal>();
            if (ds != null && ds.Tables.Count > 0)
            {
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    // Rows are added in table order, so the collection keeps the query's sort.
                    animals.Add(toAnimal(dr));
                }
            }
            return animals;
        }
    }
}
