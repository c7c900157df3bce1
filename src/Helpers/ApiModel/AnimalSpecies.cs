/*
 * Builds species entries from database rows. toAnimaSpecies walks every row of the first table of
 * a DataSet and passes each row to toAnimalSpeciesDatas, which reads the speciesCode column and
 * takes the name from AnimalSpeciesEnum.
 */
using System.Collections.ObjectModel;
using System.Data;
using winreg.Helpers;
using winreg.Helpers.DAO;

namespace winreg.Helpers.ApiModel
{
    public  class AnimalSpecies
    {
        public int speciesCode;
        public string speciesName;

        public ObservableCollection<AnimalSpecies> toAnimaSpecies(DataSet ds)
        {
            ObservableCollection<AnimalSpecies> retVal = new ObservableCollection<AnimalSpecies>();
            foreach (DataRow dr in ds.Tables[0].Rows)
            {
                retVal.Add(toAnimalSpeciesDatas(dr));
            }

            return retVal;
        }

        public AnimalSpecies toAnimalSpeciesDatas(DataRow dr)
        {
            AnimalSpecies r = new AnimalSpecies();
            r.speciesCode = (int)dr["speciesCode"];
            // A code with no enum member yields its number as the name.
            r.speciesName = ((AnimalSpeciesEnum)(int)dr["speciesCode"]).ToString();
           
            return r;
        }
    }
}
