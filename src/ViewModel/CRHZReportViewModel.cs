/*
 * Observable view model with no state or members beyond an empty constructor.
 */
using CommunityToolkit.Mvvm.ComponentModel;

namespace winreg.ViewModel
{
    class CRHZReportViewModel : ObservableObject
    {
        public CRHZReportViewModel() {
        }
    }
}
