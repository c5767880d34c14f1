/*
 * Code-behind for a WPF user control whose constructor loads its XAML-defined layout.
 */
using System.Windows;
using System.Windows.Controls;

namespace Melnotro.PCB.CollaborateMerge.Module.Views.ChildViews;

public partial class HistoryView : UserControl
{
    public HistoryView()
    {
        InitializeComponent();
    }
}
