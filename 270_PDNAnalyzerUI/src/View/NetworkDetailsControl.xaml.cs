/*
 * Code-behind for a control that only loads its markup.
 */
using System.Windows.Controls;

namespace PDNAnalyzer.UI.View;

public partial class NetworkDetailsControl
{
    public NetworkDetailsControl()
    {
        InitializeComponent();
    }
}
