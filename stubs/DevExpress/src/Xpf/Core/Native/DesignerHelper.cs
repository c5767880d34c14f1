// Stand-in for the DevExpress library (see the README's stand-ins table): only what the tree calls.
using System.ComponentModel;
using System.Windows;

namespace DevExpress.Xpf.Core.Native {
    public static class DesignerHelperExtensions {
        /// <summary>Whether the element lives in a designer (DesignerProperties.IsInDesignMode).</summary>
        public static bool IsInDesignTool(this DependencyObject element) {
            return DesignerProperties.GetIsInDesignMode(element);
        }
    }
}
