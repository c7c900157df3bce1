/*
 * View model whose command cycles a bound button text, with SetProperty raising change
 * notification for each new value.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;

namespace winreg.ViewModel
{
    internal class ViewModelTest :ObservableObject
    {
        private string? _btnSelectAllText;
        public string? BtnSelectAllText  
        {
            get => _btnSelectAllText; 
            set => SetProperty( ref _btnSelectAllText, value);
        }

        public ViewModelTest()
        {
            // The command is built once here, so bindings see the same instance for the object's
            // lifetime.
            BtnClick = new RelayCommand(() => ChangeBtnText());
        }

        public System.Windows.Input.ICommand BtnClick { get; } 

        /// <summary>
        /// Null or empty text becomes "Test A", "Test A" becomes "Test B", and any other text,
        /// including "Test B", returns to "Test A", so clicks alternate.
        /// </summary>
        private void ChangeBtnText()
        {
            if (string.IsNullOrEmpty(BtnSelectAllText))
            {
                BtnSelectAllText = "Test A";
                return;
            }
            else if (BtnSelectAllText == "Test A")
            {
                BtnSelectAllText = "Test B";
                return;
            }
            else
            {
                BtnSelectAllText = "Test A";
                return;
            }
        }

    }
}
