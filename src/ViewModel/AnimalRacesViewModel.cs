using System.Collections.Generic;
using System.Collections.ObjectModel;
using winreg.Helpers.ApiModel;
using winreg.Helpers.DAO;

namespace winreg.ViewModel
{
    /// <summary>
    /// Loads and searches the breeds code list through AnimalRacesDAO for the breeds page.
    /// </summary>
    internal class AnimalRacesViewModel
    {
        public ObservableCollection<AnimalRacesData> LoadCRHZAnimalRacesData()
        {
            return AnimalRacesDAO.getAllAnimalRacesData();
        }

        public IEnumerable<AnimalRacesData> SearchAnimalRacesDataDataByName(string queryText)
        {
            AnimalRacesDAO racesDAO = new AnimalRacesDAO();
            return racesDAO.SearchAnimalRacesDataByName(queryText);
        }
    }
}
