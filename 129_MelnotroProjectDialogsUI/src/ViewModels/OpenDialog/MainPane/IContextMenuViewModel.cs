/*
 * Context menu contract for main-pane items: commands to copy links, navigate and respond when the
 * menu opens, plus an observable collection of menu item view models.
 */
using Melnotro.Controls.Wpf;
using Melnotro.ProjectDialogs.UI.ViewModels.Common.Menu;
using MenuItemViewModel = Melnotro.ProjectDialogs.UI.ViewModels.Common.Menu.MenuItemViewModel;
using MenuItemViewModelBase = Melnotro.ProjectDialogs.UI.ViewModels.Common.Menu.MenuItemViewModelBase;
using System.Windows.Input;

namespace Melnotro.ProjectDialogs.UI.ViewModels.OpenDialog.MainPane;

public interface IContextMenuViewModel
{
    ICommand CopyDxpLinkCommand { get; }

    ICommand CopyLinkCommand { get; }

    ObservableCollectionEx<MenuItemViewModelBase> MenuItems { get; }

    ICommand MenuOpeningCommand { get; }

    ICommand NavigateCommand { get; }
}
