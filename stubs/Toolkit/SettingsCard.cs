// Stand-in for SettingsCard of the CommunityToolkit.WinUI.Controls.SettingsControls package (8.x), which no registry
// here serves; compiled into the Linux build only (the Windows build references the real package). A clickable card
// with a header and content, holding only the members that the program's XAML sets.
using Microsoft.UI.Xaml.Controls.Primitives;

namespace CommunityToolkit.WinUI.Controls
{
    public class SettingsCard : ButtonBase
    {
        public object Header { get; set; }
    }
}
