// Stand-in for AdvancedCollectionView of the CommunityToolkit.WinUI.UI package (7.x), which no registry here serves;
// compiled into the Linux build only (the Windows build references the real package). The program only declares a
// property of this type (FarmSheepsPage.AnimalsView) and never creates or reads one, so it has no members.
namespace CommunityToolkit.WinUI.UI
{
    public class AdvancedCollectionView
    {
    }
}
