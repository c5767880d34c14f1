// Stand-in for the DevExpress library (see the README's stand-ins table): only what the tree calls.
using System.Windows.Controls;

namespace DevExpress.Xpf.Core {
    /// <summary>An element that lays its one child out in the whole space it is given.</summary>
    public class DXArranger : Decorator {
    }
}
