/*
 * Loads breed region data for views through BreedRegionsDAO: one method returns all regions, the
 * other returns those matched by a name query. Each call creates its own DAO and returns what it
 * gives, replacing the collection allocated first. Neither method fills the BreedRegionData
 * property.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Windows.System;
using winreg.Helpers.ApiModel;
using winreg.Helpers.DAO;

namespace winreg.ViewModel
{
    internal class BreedRegionsViewModel
    {
        public ObservableCollection<BreedRegionData> BreedRegionData { get; set; }

        public ObservableCollection<BreedRegionData> LoadCRHZBreedRegion()
        {
            Helpers.DAO.BreedRegionsDAO brDAO = new Helpers.DAO.BreedRegionsDAO();
            ObservableCollection<BreedRegionData> breedRegionsData = new ObservableCollection<BreedRegionData>();
            breedRegionsData = brDAO.getAllBreedRegionsData();
            return breedRegionsData;
        }

        public IEnumerable<BreedRegionData> SearchBreedRegionDataByName(string queryText)
        {
            BreedRegionsDAO regionsDAO = new BreedRegionsDAO();
            List<BreedRegionData> breedRegionData = new List<BreedRegionData>();
            breedRegionData = regionsDAO.searchBreedRegionDataByName(queryText);
            return breedRegionData;
        }
    }
}
