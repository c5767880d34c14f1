// Stand-in for the DevExpress library (see the README's stand-ins table): only what the tree calls.
using System.Windows;
using System.Windows.Data;

namespace DevExpress.Xpf.Core.Native {
    public static class BindingExtensions {
        /// <summary>Binds the target's property to the path of the source.</summary>
        public static BindingExpressionBase SetBinding(this DependencyObject target, object source, string path, DependencyProperty property) {
            return BindingOperations.SetBinding(target, property, new Binding(path) { Source = source });
        }
    }
}
