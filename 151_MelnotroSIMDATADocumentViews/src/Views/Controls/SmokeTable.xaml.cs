/*
 * Code-behind for the smoke table; ViewModel is null unless DataContext is a SmokeTableViewModel.
 */
using System.Windows.Controls;
using Melnotro.SimData.DocumentViews.ViewModels;

#nullable enable

namespace Melnotro.SimData.DocumentViews.Views.Controls;

public partial class SmokeTable : UserControl
{
    public SmokeTable()
    {
        InitializeComponent();
    }

    public SmokeTableViewModel? ViewModel => DataContext as SmokeTableViewModel;
}
