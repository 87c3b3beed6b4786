using System.Windows;
using System.Windows.Media;

namespace Melrorix.Controls.Extensions
{
    public static class VisualExtensions
    {
        /// <summary>
        /// The nearest ancestor of the given type in the visual (or else logical) tree, or null.
        /// </summary>
        public static T ParentOfType<T>(this DependencyObject element) where T : DependencyObject
        {
            DependencyObject parent = element;
            while (parent != null)
            {
                parent = (parent is Visual ? VisualTreeHelper.GetParent(parent) : null) ?? LogicalTreeHelper.GetParent(parent);
                if (parent is T)
                    return (T)parent;
            }
            return null;
        }
    }
}
