/*
 * Code-behind for a XAML page that only loads its markup-defined content.
 */
using Microsoft.UI.Xaml.Controls;

namespace winreg.Pages
{
    public sealed partial class WinRegPage : Page
    {
        public WinRegPage()
        {
            this.InitializeComponent();
        }
    }
}
