/*
 * Code-behind for the sensitivity table; ViewModel is null unless DataContext is a
 * SensitivityTableViewModel.
 */
using System.Windows.Controls;
using Melnotro.SimData.DocumentViews.ViewModels;

#nullable enable

namespace Melnotro.SimData.DocumentViews.Views.Controls;

public partial class SensitivityTable : UserControl
{
    public SensitivityTable()
    {
        InitializeComponent();
    }

    public SensitivityTableViewModel? ViewModel => DataContext as SensitivityTableViewModel;
}
