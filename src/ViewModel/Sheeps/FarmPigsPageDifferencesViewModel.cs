/*
 * Loads pig register detail rows that are not yet processed, for one registration number and one
 * animal category. Setting either property or running NaplnStranku queries
 * PigRegisterNotSpracovane with both current values and replaces HlaseniaDetail with the result.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Windows.UI.ViewManagement;
using winreg.Helpers;
using winreg.Model;

namespace winreg.ViewModel.Sheeps;

public class FarmPigsPageDifferencesViewModel : ObservableObject, INotifyPropertyChanged
{
    private string _regCislo;
    private string _animalCategory;

    public FarmPigsPageDifferencesViewModel()
    {
        try
        {
            // The lambda reads both fields when the command runs, so it always queries with the
            // latest values.
            NaplnStranku = new RelayCommand(() =>
            {
                GetHlasenia(_animalCategory, _regCislo);
            });
        }
        catch (Exception ex)
        {
            Helpers.LogMessage.Instance.SaveLogMessage("Error", "PigAnimalViewModel.constructor: " + ex.ToString(), ex.Message);
        }
    }

    public System.Windows.Input.ICommand NaplnStranku { get; }
    public ObservableCollection<PigRegisterDetail> _hlaseniaDetail;
    private PigRegisterDetail _ReportDetailSource = new PigRegisterDetail();
    private void GetHlasenia(String animalCategory, string regCislo)
    {
        // Each call replaces HlaseniaDetail with a new collection, and SetProperty raises the
        // change notification for the view.
        HlaseniaDetail = _ReportDetailSource.PigRegisterNotSpracovane(regCislo, animalCategory);
    }

    #region nastav premenne
    public String RegCislo
    {
        get => _regCislo;
        set
        {
            SetProperty(ref _regCislo, value);
            // Reloads on every set, even when the value is unchanged. Until AnimalCategory has
            // been set, the query receives a null category.
            GetHlasenia(_animalCategory, _regCislo);
        }
    }

    public String AnimalCategory
    {
        get => _animalCategory;
        set
        {
            SetProperty(ref _animalCategory, value);
            // Setting both properties runs two queries, one after each assignment.
            GetHlasenia(_animalCategory, _regCislo);
        }
    }

    public ObservableCollection<PigRegisterDetail> HlaseniaDetail
    {
        get => _hlaseniaDetail;
        private set => SetProperty(ref _hlaseniaDetail, value);
    }
    #endregion
}
