/*
 * Turns country data from CountriesDAO into rows of this same class, each holding a code, a name
 * and an "áno"/"nie" EU text for display. Loading all countries and searching by name both go
 * through toViewCountries, which maps each item in order into a new collection.
 */
using System.Collections.ObjectModel;
using winreg.Helpers.ApiModel;

namespace winreg.ViewModel
{
    internal class CountryViewModel
    {
        public string kodKrajiny { get; set; }
        public string nazovKrajiny { get; set; }
        public string jeVEU { get; set; }


        /// <summary>
        /// No method here sets Countries; the loaders return their results instead.
        /// </summary>
        public ObservableCollection<CountriesData> Countries { get; set; }

        public ObservableCollection<CountryViewModel> LoadCRHZCountries()
        {

            ObservableCollection<CountriesData> countries = Helpers.DAO.CountriesDAO.getAllCountriesData();
            return toViewCountries(countries);
        }

        public ObservableCollection<CountryViewModel> toViewCountries(ObservableCollection<CountriesData> countriesData)
        {
            ObservableCollection<CountryViewModel> CRHZCountries = new ObservableCollection<CountryViewModel>();
            foreach (CountriesData countries in countriesData)
            {
                CountryViewModel rowViewModel = new CountryViewModel();
                rowViewModel = toViewCountry(countries);
                CRHZCountries.Add(rowViewModel);
            }
            return CRHZCountries;
        }

        private CountryViewModel toViewCountry(CountriesData countries)
        {
            CountryViewModel crhzCountry = new CountryViewModel();
            crhzCountry.kodKrajiny = countries.countryCode;
            crhzCountry.nazovKrajiny = countries.countryName;
            // Only eu equal to true gives "áno"; any other value gives "nie".
            crhzCountry.jeVEU = countries.eu == true ? "áno" : "nie";
            return crhzCountry;
        }

        public ObservableCollection<CountryViewModel> SearchCountriesDataByName(string queryText)
        {
            Helpers.DAO.CountriesDAO c = new Helpers.DAO.CountriesDAO();
            ObservableCollection<CountriesData> countriesData = new ObservableCollection<CountriesData>();
            countriesData = c.SearchCountriesDataByName(queryText);
            return toViewCountries(countriesData);
        }

    }
}
