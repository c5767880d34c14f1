// Stand-in for the DevExpress library (see the README's stand-ins table): only what the tree calls.
using System.Windows.Controls;

namespace DevExpress.Xpf.Grid
{
    /// <summary>The panel of a grid view's column headers.</summary>
    public class ColumnHeaderPanel : StackPanel
    {
    }
}
