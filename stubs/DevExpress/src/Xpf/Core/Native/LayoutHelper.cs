// Stand-in for the DevExpress library (see the README's stand-ins table): only what the tree calls.
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;

namespace DevExpress.Xpf.Core.Native {
    /// <summary>
    /// Finds elements in the visual tree below an element, depth first, and the nearest of a type
    /// above one.
    /// </summary>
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

        /// <summary>
        /// The nearest element of the type at or above the given one, through visual parents (logical
        /// ones where an element has no visual parent); null when there is none.
        /// </summary>
        public static T FindParentObject<T>(DependencyObject child) where T : DependencyObject {
            while(child != null) {
                if(child is T found)
                    return found;
                var parent = child is Visual || child is System.Windows.Media.Media3D.Visual3D ? VisualTreeHelper.GetParent(child) : null;
                child = parent ?? LogicalTreeHelper.GetParent(child);
            }
            return null;
        }

        /// <summary>The nearest element of the type at or above the given one, through its layout (logical) or visual parents.</summary>
        public static T FindLayoutOrVisualParentObject<T>(DependencyObject child) where T : DependencyObject {
            return FindParentObject<T>(child);
        }

        /// <summary>The element's visual parents, nearest first (the element itself first when asked).</summary>
        public static IEnumerable<DependencyObject> VisualParents(this DependencyObject element, bool includeThis) {
            if(includeThis)
                yield return element;
            for(var parent = element is Visual ? VisualTreeHelper.GetParent(element) : null; parent != null; parent = parent is Visual ? VisualTreeHelper.GetParent(parent) : null)
                yield return parent;
        }

        /// <summary>The element's direct visual children, in order (none for an element that is no visual).</summary>
        public static IEnumerable<DependencyObject> VisualChildren(this DependencyObject element) {
            if(!(element is Visual || element is System.Windows.Media.Media3D.Visual3D))
                yield break;
            var count = VisualTreeHelper.GetChildrenCount(element);
            for(var i = 0; i < count; i++)
                yield return VisualTreeHelper.GetChild(element, i);
        }
    }
}
