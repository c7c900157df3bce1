/*
 * Loads hair colour records for a view. Each call creates a new HairColourDAO and returns what it
 * gives back, either the full list or the records matching a name query. Neither method sets the
 * HairColourData property.
 */
using System.Collections.Generic;
using winreg.Helpers.ApiModel;
using System.Collections.ObjectModel;
using winreg.Helpers.DAO;

namespace winreg.ViewModel
{
    class HairColourViewModel
    {
        public ObservableCollection<HairColourData> HairColourData { get; set; }

        public ObservableCollection<HairColourData> LoadCRHZHairColour()
        {
            var HairColourDAO = new HairColourDAO();
            ObservableCollection<HairColourData> data = new ObservableCollection<HairColourData>();
            data = HairColourDAO.getAllHairColourData();
            return data;
        }

        /// <summary>
        /// The query text goes to the DAO unchanged, so any matching rules belong to the DAO.
        /// </summary>
        public IEnumerable<HairColourData> SearchHairColourDataByName(string queryText)
        {
            var HairColourDAO = new HairColourDAO();
            List<HairColourData> data = new List<HairColourData>();
            data = HairColourDAO.searchHairColourDataByName(queryText);
            return data;
        }
    }
}
