/*
 * Code-behind only loads the list view defined in XAML and holds no logic.
 */
using System.Windows.Controls;

namespace PDNAnalyzer.UI.View;

public partial class ExtendNetListView : UserControl
{
    public ExtendNetListView()
    {
        InitializeComponent();
    }
}
