/*
 * Code-behind for a WPF user control whose only work is loading its XAML.
 */
using System.Windows.Controls;
using Melnotro.Controls.Wpf;

namespace Melnotro.PCB.Common.DocumentViews.BoardConfiguration.Views;

public partial class GeneralSettingsView : UserControl
{
    public GeneralSettingsView()
    {
        InitializeComponent();
    }
}
