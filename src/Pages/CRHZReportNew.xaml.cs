/*
 * Code-behind for a page that only initialises its XAML-defined components.
 */
using Microsoft.UI.Xaml.Controls;

namespace winreg.Pages
{
    public sealed partial class CRHZReportNew : Page
    {
        public CRHZReportNew()
        {
            this.InitializeComponent();
        }
    }
}
