/*
 * Holds race records and turns database rows into them. toAnimalRacesData and
 * toAnimalRacesDataToList walk every row of the first table in a DataSet and hand each row to
 * toAnimalRacesDatas. That method copies the columns, derives the species name from the species
 * code and asks getSortValue for a rank. The AnimalRaces wrapper only carries a list of such
 * records plus paging values.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Linq;
using winreg.Helpers;
using winreg.Helpers.DAO;

namespace winreg.Helpers.ApiModel
{
    class AnimalRaces
    {
        public object info { get; set; }

        public object count { get; set; }

        public bool hasNext { get; set; }

        public object filterValues { get; set; }

        public List<AnimalRacesData> data { get; set; }
    }

    public class AnimalRacesData
    {
        public int id { get; set; }
        public object ageFlag { get; set; }
        public string fullName { get; set; }
        public object meat { get; set; }
        public string raceCode { get; set; }
        public object shortName { get; set; }
        public int speciesCode { get; set; }
        public string speciesName { get; set; }
        public int sortValue { get; set; }

        /// <summary>
        /// Races ranked ahead of the others; the earlier a name stands in this list, the higher the
        /// value getSortValue gives it.
        /// </summary>
        List<string> racesToFirst = new List<string>() {"holstein", "Slovenské strakaté", "simentál", "pinzgauské", "charolaise" };

        public ObservableCollection<AnimalRacesData> toAnimalRacesData(DataSet ds)
        {
            ObservableCollection<AnimalRacesData> retVal = new ObservableCollection<AnimalRacesData>();
            foreach (DataRow dr in ds.Tables[0].Rows)
            {
                retVal.Add(toAnimalRacesDatas(dr));
            }

            return retVal;
        }

        public List<AnimalRacesData> toAnimalRacesDataToList(DataSet ds)
        {
            List<AnimalRacesData> retVal = new List<AnimalRacesData>();
            foreach (DataRow dr in ds.Tables[0].Rows)
            {
                retVal.Add(toAnimalRacesDatas(dr));
            }

            return retVal;
        }

        public AnimalRacesData toAnimalRacesDatas(DataRow dr)
        {
            AnimalRacesData r = new AnimalRacesData();
            // id and speciesCode are unboxed straight to int, so those columns must hold Int32
            // values; DBNull or another numeric type throws InvalidCastException.
            r.id = (int)dr["id"];
            r.ageFlag = Utils.setDbNullToEmpty(dr["ageFlag"]);
            r.fullName = Utils.setDbNullToEmpty(dr["fullName"]);
            r.meat = Utils.setDbNullToEmpty(dr["meat"]);
            r.raceCode = Utils.setDbNullToEmpty(dr["raceCode"]);
            r.shortName = Utils.setDbNullToEmpty(dr["shortName"]);
            r.speciesCode = (int)dr["speciesCode"];
            // The name comes from the enum member for the code; a code with no matching member
            // prints as its number.
            r.speciesName = ((AnimalSpeciesEnum)(int)dr["speciesCode"]).ToString();
            r.sortValue = getSortValue(r.fullName);
            return r;
        }

        private int getSortValue(string fullName)
        {
            // Takes the first list entry that appears anywhere in the full name, ignoring case.
            string? s = racesToFirst.Find(f => fullName.ToLower().Contains(f.ToLower()));
            if (!string.IsNullOrEmpty(s))
            {
                // With five entries, 'holstein' at index 0 gives 5 - 0 + 1 = 6 and 'charolaise' at
                // index 4 gives 2, so every listed race scores at least 2 and an unlisted one gets
                // 0.
                return racesToFirst.Count - racesToFirst.IndexOf(s) + 1;
            }
            return 0;
        }
    }
}
