// Stand-in for the XAct UI extension (library not served here): FindChild, as CRHZAnimals calls it,
// written from its caller: the first element of the given type and name below the parent in the visual tree.
using System;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Media;

namespace XAct
{
    public static class DependencyObjectExtensions
    {
        public static DependencyObject FindChild(this DependencyObject parent, Type childType, string childName, bool includeSelf)
        {
            if (includeSelf && childType.IsInstanceOfType(parent) && (parent as FrameworkElement)?.Name == childName)
            {
                return parent;
            }
            for (int i = 0; i < VisualTreeHelper.GetChildrenCount(parent); i++)
            {
                DependencyObject found = VisualTreeHelper.GetChild(parent, i).FindChild(childType, childName, true);
                if (found != null)
                {
                    return found;
                }
            }
            return null;
        }
    }
}
