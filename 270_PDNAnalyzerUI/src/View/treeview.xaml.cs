/*
 * DockPanel subclass named TreeView, distinct from the WPF control of that name; its code-behind
 * only loads XAML.
 */
using System.Diagnostics.CodeAnalysis;
using Microsoft.Msagl.Drawing;
using System.Windows.Controls;

namespace PDNAnalyzer.UI.View
{
    [SuppressMessage("MicrosoftCodeAnalysis", "VSTHRD100", Justification = "Reviewed")]
    public partial class TreeView : DockPanel
    {
        public TreeView()
        {
            this.InitializeComponent();
        }
    }
}
