/*
 * Searches the visual tree below a root for an element with a given name.
 */
using Windows.UI.Xaml;
using Windows.UI.Xaml.Media;

namespace BrareRo.Controls
{
    public static class UIUtil
    {
        /// <summary>
        /// The first element named name below root in the visual tree (depth first), or null.
        /// </summary>
        public static DependencyObject FindVisualChild(DependencyObject root, string name)
        {
            int count = VisualTreeHelper.GetChildrenCount(root);
            for (int i = 0; i < count; i++)
            {
                // Each child is checked, then its whole subtree, before the next sibling, so a
                // match deep under an earlier child wins over a later sibling; the root itself is
                // never compared.
                DependencyObject child = VisualTreeHelper.GetChild(root, i);
                FrameworkElement element = child as FrameworkElement;
                if (element != null && element.Name == name)
                {
                    return child;
                }
                DependencyObject found = FindVisualChild(child, name);
                if (found != null)
                {
                    return found;
                }
            }
            return null;
        }
    }
}
