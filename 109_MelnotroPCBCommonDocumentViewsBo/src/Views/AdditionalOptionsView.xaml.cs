/*
 * Code-behind for a WPF user control whose only work is loading its XAML.
 */
using System.Windows.Controls;

namespace Melnotro.PCB.Common.DocumentViews.BoardConfiguration.Views;

public partial class AdditionalOptionsView : UserControl
{
    public AdditionalOptionsView()
    {
        InitializeComponent();
    }
}
