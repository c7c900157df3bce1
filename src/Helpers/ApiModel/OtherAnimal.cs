/*
 * Turns ADO.NET DataRow results into animal objects, and holds the paged list those animals travel
 * in. toOtherAnimalAnimalData reads one wide row into an OtherAnimalAnimal. It spreads four
 * numbered blood and race column pairs into a fixed list of four OtherAnimalBloodRace entries, and
 * adds a single OtherAnimalCowAttribute when the table carries the cow flag columns.
 * toAnimalChildlData does the same for the smaller AnimalChild rows, for which OtherAnimalAnimal
 * has an animalChilds list. OtherAnimal groups animal records with count and hasNext fields.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace winreg.Helpers.ApiModel
{
    /// <summary>
    /// Small child record whose bornDate is nullable, so a row without a birth date maps to null
    /// instead of a default date.
    /// </summary>
    public class AnimalChild
    {
        public int id { get; set; }
        public string animalCode { get; set; }
        public DateTime? bornDate { get; set; }

        /// <summary>
        /// Builds an AnimalChild from a row with id, animalCode and bornDate columns, and returns
        /// null for a null row; the object is allocated before that check and is simply dropped in
        /// that case.
        /// </summary>
        public static AnimalChild toAnimalChildlData(DataRow dr)
        {

            var animalChild = new AnimalChild();

            if (dr == null)
                return null;
            animalChild.id = Utils.setDbNullToInt(dr["id"]);
            animalChild.animalCode = Utils.setDbNullToEmpty(dr["animalCode"]);
            // DBNull.Value prints as an empty string, so an empty text form counts as no date, and
            // only a non-empty value goes through Utils.setDbNullToDateTime.
            animalChild.bornDate = dr["bornDate"] != null && !string.IsNullOrEmpty(dr["bornDate"].ToString()) ? Utils.setDbNullToDateTime(dr["bornDate"],"") : null;

            return animalChild;

        }

    }

    /// <summary>
    /// Full animal record; its object-typed members hold raw column values exactly as read from the
    /// row, which can include DBNull.Value.
    /// </summary>
    public class OtherAnimalAnimal
    {
        public int id { get; set; }
        public string animalCode { get; set; }
        public DateTime bornDate { get; set; }
        public string species { get; set; }
        public string color { get; set; }
        public string villageName { get; set; }
        public string bornFarmCode { get; set; }
        public string bornFarmName { get; set; }
        public string ownerFiscalNumber { get; set; }
        public string ownerName { get; set; }
        public string ownerPhone { get; set; }
        public string bornVillageName { get; set; }
        public string motherCode { get; set; }
        public string motherSpecies { get; set; }
        public string motherColor { get; set; }
        public object fatherCode { get; set; }
        public object fatherSpecies { get; set; }
        public object fatherColor { get; set; }
        public object deadDate { get; set; }
        public object passDeadDate { get; set; }
        public DateTime? passDate { get; set; }
        public object earDate { get; set; }
        public string et { get; set; }
        public string farmCode { get; set; }
        public string farmName { get; set; }
        public object herdBook { get; set; }
        public string imported { get; set; }
        public string sex { get; set; }
        public int abortCount { get; set; }
        public int speciesCode { get; set; }
        public string speciesShortName { get; set; }
        public string speciesFullName { get; set; }
        public List<OtherAnimalBloodRace> bloodRaces { get; set; }
        public List<OtherAnimalCowAttribute> cowAttributes { get; set; }
        public List<AnimalChild> animalChilds { get; set; }

        /// <summary>
        /// Maps one row to an OtherAnimalAnimal, or returns null for a null row. Every column named
        /// here must exist in the table, because the DataRow indexer throws for an unknown column
        /// name. The direct (int) and (DateTime) casts throw on DBNull, so id, bornDate, abortCount
        /// and speciesCode must hold values.
        /// </summary>
        public static OtherAnimalAnimal toOtherAnimalAnimalData(DataRow dr)
        {
            var data = new OtherAnimalAnimal();

            if (dr == null)
                return null;
            data.id = (int)dr["id"];
            data.fatherCode = dr["farmId"];
            data.animalCode = dr["animalCode"].ToString();
            data.bornDate = (DateTime)dr["bornDate"];
            data.species = dr["species"].ToString();
            data.color = dr["color"].ToString();
            data.villageName = dr["villageName"].ToString();
            data.bornFarmCode = dr["bornFarmCode"].ToString();
            data.bornFarmName = dr["bornFarmName"].ToString();
            data.ownerFiscalNumber = dr["ownerFiscalNumber"].ToString();
            data.ownerName = dr["ownerName"].ToString();
            data.ownerPhone = dr["ownerPhone"].ToString();
            data.bornVillageName = dr["bornVillageName"].ToString();
            data.motherCode = dr["motherCode"].ToString();
            data.motherSpecies = dr["motherSpecies"].ToString();
            data.motherColor = dr["motherColor"].ToString();
            data.fatherCode = dr["fatherCode"];
            data.fatherSpecies = dr["fatherSpecies"];
            data.fatherColor = dr["fatherColor"];
            data.deadDate = dr["deadDate"];
            data.passDeadDate = dr["passDeadDate"];
            // passDate is the one nullable date here: DBNull gives an empty string and becomes
            // null, and any other value must already be a boxed DateTime.
            data.passDate = !string.IsNullOrEmpty(dr["passDate"].ToString()) ? (DateTime)dr["passDate"] : (DateTime?)null;
            data.earDate = dr["earDate"];
            data.et = dr["et"].ToString();
            data.farmCode = dr["farmCode"].ToString();
            data.farmName = dr["farmName"].ToString();
            data.herdBook = dr["herdBook"];
            data.imported = dr["imported"].ToString();
            data.sex = dr["sex"].ToString();
            data.abortCount = (int)dr["abortCount"];
            data.speciesCode = (int)dr["speciesCode"];
            data.speciesShortName = dr["speciesShortName"].ToString();
            data.speciesFullName = dr["speciesFullName"].ToString();

            // Exactly four entries are always added, in slot order 1 to 4. A slot whose blood
            // column is empty keeps its defaults: blood 0, raceOrder 0, race null. Example: blood1
            // = 0.5m with raceCode1 "X" and blood2 empty gives {0.5, 1, "X"} then {0, 0, null} for
            // the first two entries.
            var bloodRaces = new List<OtherAnimalBloodRace>();

            var br1 = new OtherAnimalBloodRace();
            if (!string.IsNullOrEmpty(dr["blood1"].ToString()))
            {

                // The cast first unboxes to decimal, so the column must hold a decimal; a boxed
                // double or int would throw InvalidCastException.
                br1.blood = (double)(decimal)dr["blood1"];
                br1.raceOrder = 1;
                br1.race = dr["raceCode1"].ToString();
            }
            var br2 = new OtherAnimalBloodRace();
            if (!string.IsNullOrEmpty(dr["blood2"].ToString()))
            {

                br2.blood = (double)(decimal)dr["blood2"];
                br2.raceOrder = 2;
                br2.race = dr["raceCode2"].ToString();
            }
            var br3 = new OtherAnimalBloodRace();
            if (!string.IsNullOrEmpty(dr["blood3"].ToString()))
            {
                br3.blood = (double)(decimal)dr["blood3"];
                br3.raceOrder = 3;
                br3.race = dr["raceCode3"].ToString();
            }
            var br4 = new OtherAnimalBloodRace();
            if (!string.IsNullOrEmpty(dr["blood4"].ToString()))
            {
                br4.blood = (double)(decimal)dr["blood4"];
                br4.raceOrder = 4;
                br4.race = dr["raceCode4"].ToString();
            }
            bloodRaces.Add(br1);
            bloodRaces.Add(br2);
            bloodRaces.Add(br3);
            bloodRaces.Add(br4);
            data.bloodRaces = bloodRaces;

            // cowAttributes stays null when neither flag column exists; otherwise it holds one
            // entry, and a missing column counts as false. Example: sucklerCow "1" with no
            // dairyCow column yields {sucklerCow true, dairyCow false}.
            if (dr.Table.Columns.Contains("sucklerCow") || dr.Table.Columns.Contains("dairyCow"))
            {
                data.cowAttributes = new List<OtherAnimalCowAttribute>();
                var o = new OtherAnimalCowAttribute();
                if (dr.Table.Columns.Contains("sucklerCow"))
                {
                    // Only the exact text "1" sets a flag; "0", DBNull and any other text give
                    // false.
                    if (dr["sucklerCow"].ToString() == "1") o.sucklerCow = true;
                    else o.sucklerCow = false;
                }
                else
                {
                    o.sucklerCow = false;
                }

                if (dr.Table.Columns.Contains("dairyCow"))
                {
                    if (dr["dairyCow"].ToString() == "1") o.dairyCow = true;
                    else o.dairyCow = false;
                }
                else
                {
                    o.dairyCow = false;
                }
                data.cowAttributes.Add(o);
            }

            return data;
        }
    }

    /// <summary>
    /// Holds one blood share per race slot; id is nullable and is not set by the row mapper.
    /// </summary>
    public class OtherAnimalBloodRace
    {
        public int? id { get; set; }
        public double blood { get; set; }
        public int raceOrder { get; set; }
        public string race { get; set; }
    }

    /// <summary>
    /// The row mapper fills only the two flags, so id and changeDate keep their defaults there.
    /// </summary>
    public class OtherAnimalCowAttribute
    {
        public int id { get; set; }
        public bool sucklerCow { get; set; }
        public bool dairyCow { get; set; }
        public DateTime? changeDate { get; set; }

    }
    /// <summary>
    /// Paging container that pairs the animals list with count and hasNext; horses is an untyped
    /// list.
    /// </summary>
    public class OtherAnimal
    {
        public object count { get; set; }
        public bool hasNext { get; set; }
        public List<OtherAnimalAnimal> animals { get; set; }
        public List<object> horses { get; set; }
    }

    /// <summary>
    /// The explicit values skip 2, so casting 2 to this enum gives an unnamed value, and
    /// Enum.IsDefined returns false for it.
    /// </summary>
    public enum AnimalSpeciesEnum
    {
        HD = 1,
        Ovce = 3,
        Kozy = 4
    }

}
