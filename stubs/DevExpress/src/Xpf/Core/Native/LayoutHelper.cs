// Stand-in for the DevExpress library (see the README's stand-ins table): only what the tree calls.
using System;
using System.Windows;
using System.Windows.Media;

namespace DevExpress.Xpf.Core.Native {
    /// <summary>Finds elements in the visual tree below an element, depth first.</summary>
    public static class LayoutHelper {
        public static T FindElementByType<T>(FrameworkElement root) where T : FrameworkElement {
            return (T)FindElement(root, element => element is T);
        }

        /// <summary>The first element below the root (the root included) that matches, or null.</summary>
        public static FrameworkElement FindElement(FrameworkElement root, Predicate<FrameworkElement> match) {
            if(root == null)
                return null;
            if(match(root))
                return root;
            for(var i = 0; i < VisualTreeHelper.GetChildrenCount(root); i++) {
                if(VisualTreeHelper.GetChild(root, i) is FrameworkElement child && FindElement(child, match) is FrameworkElement found)
                    return found;
            }
            return null;
        }
    }
}
