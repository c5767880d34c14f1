// Stand-in for the DevExpress library (see the README's stand-ins table): only what the tree calls.
using System;
using System.Reflection;
using System.Windows;

namespace DevExpress.Xpf.Core {
    /// <summary>Makes a type look up its default style under its own type.</summary>
    public static class DefaultStyleKeyRegistrator {
        /// <summary>
        /// Overrides DefaultStyleKey of T (a FrameworkElement or FrameworkContentElement) with
        /// typeof(T). The property is protected there, so it is read by reflection.
        /// </summary>
        public static void OverrideMetadata2<T>() where T : DependencyObject {
            Type owner = typeof(FrameworkElement).IsAssignableFrom(typeof(T)) ? typeof(FrameworkElement) : typeof(FrameworkContentElement);
            var field = owner.GetField("DefaultStyleKeyProperty", BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic);
            var property = (DependencyProperty)field.GetValue(null);
            property.OverrideMetadata(typeof(T), new FrameworkPropertyMetadata(typeof(T)));
        }
    }
}
