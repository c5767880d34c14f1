/*
 * Code-behind for a view that only loads its XAML-defined content.
 */
using System.Windows.Controls;

namespace ConstraintsManager.UI.Views.Electrical;

public partial class ElectricalView : UserControl
{
    public ElectricalView()
    {
        InitializeComponent();
    }
}
