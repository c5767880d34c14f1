// Stand-in for the DevExpress library (see the README's stand-ins table): only what the tree calls.
using System.Windows;

namespace DevExpress.Xpf.Core {
    /// <summary>The content element that DevExpress non-visual elements derive from.</summary>
    public class DXFrameworkContentElement : FrameworkContentElement {
    }
}
