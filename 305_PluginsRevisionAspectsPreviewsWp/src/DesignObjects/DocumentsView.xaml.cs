/*
 * Code-behind for the documents view. Its constructor only loads the layout defined in XAML.
 */
using System.Windows.Controls;

using Plugins.RevisionAspects.Previews.Wpf;

namespace Plugins.RevisionAspects.Previews.Wpf.DesignObjects;

public partial class DocumentsView
    : UserControl
{
    public DocumentsView()
        => InitializeComponent();
}
