/*
 * Window with a custom title bar whose frame shows either a report-creation page or a page handed
 * in by the caller.
 */
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using winreg.Helpers.DAO;

namespace winreg.Pages
{
    public sealed partial class WinRegWindow : Window
    {
        public WinRegWindow()
        {
            this.ExtendsContentIntoTitleBar = true;
            this.InitializeComponent();
            // Comes after InitializeComponent, because testTitle is created from the markup there.
            this.SetTitleBar(testTitle);
            if (winregWindowFrame != null)
            {
                AppDataDAO.Instance.printAnimals = null;
                winregWindowFrame.Navigate(typeof(CreateCRHZReport));
            }
        }

        public WinRegWindow(Page f)
        {
            this.ExtendsContentIntoTitleBar = true;
            this.InitializeComponent();
            this.SetTitleBar(testTitle);
            // Places the given page directly as frame content instead of navigating by type.
            winregWindowFrame.Content = f;
        }
    }
}
