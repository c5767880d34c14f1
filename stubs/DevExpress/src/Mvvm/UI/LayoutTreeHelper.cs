// Stand-in for the DevExpress library (see the README's stand-ins table): only what the tree calls.
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;

namespace DevExpress.Mvvm.UI {
    public static class LayoutTreeHelper {
        /// <summary>Every visual below the element, depth first (the element itself not included).</summary>
        public static IEnumerable<DependencyObject> GetVisualChildren(DependencyObject parent) {
            int count = VisualTreeHelper.GetChildrenCount(parent);
            for(int i = 0; i < count; i++) {
                var child = VisualTreeHelper.GetChild(parent, i);
                yield return child;
                foreach(var grandChild in GetVisualChildren(child))
                    yield return grandChild;
            }
        }
    }
}
