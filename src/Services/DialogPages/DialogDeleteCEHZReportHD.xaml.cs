/*
 * A dialog that records which of its three buttons closed it: each click handler sets Result to
 * Leave, Delete or Cancel and then hides the dialog, so the caller reads Result once the show call
 * returns.
 */
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;

namespace winreg.Services.DialogPages
{
    public sealed partial class DialogDeleteCEHZReportHD : ContentDialog
    {
        public DialogDeleteCEHZReportHDResult Result { get; set; }
        public DialogDeleteCEHZReportHD()
        {
            this.InitializeComponent();
            // Cancel is the default, so a close that goes through none of the three buttons
            // reports Cancel.
            this.Result = DialogDeleteCEHZReportHDResult.Cancel;
        }

        private void btn1_Click(object sender, RoutedEventArgs e)
        {
            this.Result = DialogDeleteCEHZReportHDResult.Leave;
            this.Hide();
        }
        private void btn2_Click(object sender, RoutedEventArgs e)
        {
            this.Result = DialogDeleteCEHZReportHDResult.Delete;
            this.Hide();
        }
        private void btn3_Click(object sender, RoutedEventArgs e)
        {
            this.Result = DialogDeleteCEHZReportHDResult.Cancel;
            this.Hide();
        }
    }
}
