/*
 * Binds this page to its own view model and fills that view model's registration number and
 * category from a pig row, passed either to the constructor or as the navigation parameter.
 */
using winreg.Helpers;
using winreg.Model;
using winreg.ViewModel;
using winreg.ViewModel.Sheeps;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Input;
using Microsoft.UI.Xaml.Navigation;

namespace winreg.Pages.Pigs
{
    public sealed partial class FarmPigsPageDifferences : Page
    {
        public FarmPigsPageDifferencesViewModel ViewModel { get; } = new();

        public FarmPigsPageDifferences()
        {
            InitializeComponent();
            // Bindings resolve against ViewModel rather than the page itself.
            DataContext= ViewModel;
        }

        public FarmPigsPageDifferences(PigAnimal row) : this()
        {
            ApplyRow(row);
        }

        protected override void OnNavigatedTo(NavigationEventArgs e)
        {
            base.OnNavigatedTo(e);

            // A null parameter or one of any other type leaves the view model unchanged.
            if (e.Parameter is PigAnimal row)
                ApplyRow(row);
        }

        private void ApplyRow(PigAnimal row)
        {
            ViewModel.RegCislo = row.regNr;
            ViewModel.AnimalCategory = row.animalCategory;
        }
    }
}
