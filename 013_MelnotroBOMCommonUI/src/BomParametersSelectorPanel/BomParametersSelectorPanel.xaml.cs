/*
 * Code-behind for a XAML user control; the constructor loads its markup, and the class adds no
 * other behaviour.
 */
using System.Windows;
using System.Windows.Controls;

namespace Melnotro.BOM.Common.UI.BomParametersSelectorPanel;

/// <summary>
/// Interaction logic for BomParametersSelectorPanel.xaml
/// </summary>
public partial class BomParametersSelectorPanel : UserControl
{
    public BomParametersSelectorPanel()
    {
        InitializeComponent();
    }
}
