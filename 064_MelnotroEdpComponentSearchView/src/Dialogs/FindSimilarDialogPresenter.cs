using System.Windows.Controls;
using Melnotro.Controls.Wpf.Dialogs;
using Melnotro.Edp.ComponentSearch.View.ViewModels.FindSimilarComponents;

namespace Melnotro.Edp.ComponentSearch.View.Dialogs;

/// <summary>
/// Shows the find-similar dialog of a component; true when the user applies its filters.
/// </summary>
public static class FindSimilarDialogPresenter
{
    public static bool Show(FindSimilarComponentsViewModel viewModel)
        => DialogContentPresenter.Show(new ContentControl { Content = viewModel },
            $"Find Similar Components - {viewModel.ComponentViewModel.Name}", null, 600, 700);
}
