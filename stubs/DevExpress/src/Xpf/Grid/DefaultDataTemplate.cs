// Stand-in for the DevExpress library (see the README's stand-ins table): only what the tree calls.
using System.Windows;

namespace DevExpress.Xpf.Grid {
    /// <summary>A plain data template the grid's cells use when no other is found.</summary>
    public class DefaultDataTemplate : DataTemplate {
    }
}
