/*
 * Builds the right-click menu for a project in the managed browser and sets which items are
 * visible each time the menu opens. Each action reads the selected-item manager's current entity
 * and does nothing unless it is a ProjectViewModel. Navigate opens the project's web page at its
 * releases anchor, Copy Link puts the same page address on the clipboard, and Copy Dxp Link builds
 * a DXP URL from the server GUID and project GUID. In OpenDesign mode the menu also holds a plain
 * copy item and an external copy submenu filled from the RCS menu manager, and only one of the two
 * is shown at a time.
 */
using Melnotro.Controls.Wpf;
using Melnotro.ProjectDialogs.Interfaces;
using Melnotro.ProjectDialogs.Interfaces.Enums;
using Melnotro.ProjectDialogs.UI.ViewModels.Common.Menu;
using MenuItemViewModel = Melnotro.ProjectDialogs.UI.ViewModels.Common.Menu.MenuItemViewModel;
using MenuItemViewModelBase = Melnotro.ProjectDialogs.UI.ViewModels.Common.Menu.MenuItemViewModelBase;
using Melnotro.ProjectDialogs.UI.ViewModels.OpenDialog.Interfaces;
using Melnotro.ProjectDialogs.UI.ViewModels.OpenDialog.MainPane.ManagedEntities;
using Melnotro.ProjectDialogs.UI.Properties;
using System.Collections.Generic;
using System.Linq;
using Melnotro.Dxp.Classes.Utils;
using Melnotro.ProjectDialogs.Interfaces.Dto;
using System.Windows;
using System.Windows.Input;

namespace Melnotro.ProjectDialogs.UI.ViewModels.OpenDialog.MainPane;

public class ManagedProjectContextMenuViewModel : IContextMenuViewModel
{
    private readonly IRcsMenuManager rcsMenuManager;
    private readonly ISelectedItemManagerViewModel selectedItemManager;
    private readonly IMainDialogService mainDialogService;
    private readonly IActiveConnectionProvider activeConnectionProvider;
    private readonly MenuItemViewModel cloneMenuItem;
    private readonly MenuItemViewModel cloneExMenuItem;
    private readonly MenuItemViewModel copyDxpLinkMenuItem;
    private readonly MenuItemSeparatorViewModel separator1MenuItem = new();
    private readonly MenuItemSeparatorViewModel separator2MenuItem = new();
    private readonly List<MenuItemViewModel> cloneExSubMenuItems;

    public ObservableCollectionEx<MenuItemViewModelBase> MenuItems { get; } = new();

    public ManagedProjectContextMenuViewModel(IRcsMenuManager rcsMenuManager,
        ISelectedItemManagerViewModel selectedItemManager,
        IMainDialogService mainDialogService, IActiveConnectionProvider activeConnectionProvider)
    {
        this.rcsMenuManager = rcsMenuManager;
        this.selectedItemManager = selectedItemManager;
        this.mainDialogService = mainDialogService;
        this.activeConnectionProvider = activeConnectionProvider;

        MenuOpeningCommand = new SimpleCommand(MenuOpening);
        NavigateCommand = new SimpleCommand(OnNavigate);
        CopyLinkCommand = new SimpleCommand(OnCopyLink);
        CopyDxpLinkCommand = new SimpleCommand(OnCopyDxpLink);
        MenuItemViewModel navigateMenuItem = new("Navigate", NavigateCommand);
        copyDxpLinkMenuItem = new("Copy Dxp Link", CopyDxpLinkCommand);
        MenuItemViewModel copyLinkMenuItem = new("Copy Link", CopyLinkCommand);

        // Outside OpenDesign mode both copy items and the external-copy list stay null. They are
        // then left out of the menu list, and MenuOpening skips them.
        if (selectedItemManager.DialogMode == OpenDialogMode.OpenDesign)
        {
            cloneMenuItem = new(Resources.MakeACopy, selectedItemManager.CloneCommand);
            cloneExMenuItem = new(Resources.MakeACopy);
            // Each sub-item keeps its source entry as Dto, which MenuOpening casts back to
            // MenuItem. Each lambda captures its own entry, so every command passes that entry to
            // ExternalCloneCommand.
            var subMenuItems = rcsMenuManager.GetRcsMenuItemsByTreeId("MNManagedProjectCloneExternal");

            cloneExSubMenuItems = subMenuItems
                .Select(mi => new MenuItemViewModel(mi.Header,
                    new SimpleCommand(() => { selectedItemManager.ExternalCloneCommand.Execute(mi); }), mi))
                .ToList();
            cloneExMenuItem.SubMenuItems.AddRangeSuppressChangeEvents(cloneExSubMenuItems);
        }

        // In OpenDesign mode the order is Navigate, separator, the two copy items, separator, Copy
        // Link, Copy Dxp Link. In other modes the copy items are left out and the two separators
        // sit next to each other.
        MenuItems.AddRangeSuppressChangeEvents(
        [
            navigateMenuItem, separator1MenuItem,
            .. (cloneMenuItem != null ? new MenuItemViewModelBase[] { cloneMenuItem, cloneExMenuItem } : []),
            separator2MenuItem, copyLinkMenuItem,
            copyDxpLinkMenuItem
        ]);
    }

    public ICommand MenuOpeningCommand { get; }

    public ICommand NavigateCommand { get; }

    public ICommand CopyLinkCommand { get; }

    public ICommand CopyDxpLinkCommand { get; }

    private void MenuOpening()
    {
        if (selectedItemManager.Entity is not ProjectViewModel project)
        {
            return;
        }

        // Outside OpenDesign mode only the second separator and Copy Dxp Link need updating.
        if (cloneExSubMenuItems == null)
        {
            separator2MenuItem.IsVisible = !project.IsWebViewerOnly;
            copyDxpLinkMenuItem.IsVisible = !project.IsWebViewerOnly;
            return;
        }

        var projectParams = project.ParamsForExternalClone;
        foreach (var subMenu in cloneExSubMenuItems)
        {
            // Visibility and header come from the project's external-clone parameters; a hidden
            // sub-item keeps its previous header.
            var result = rcsMenuManager.RcsMenuItemProcessGetState((MenuItem)subMenu.Dto, projectParams);
            subMenu.IsVisible = result.IsVisible;
            if (result.IsVisible)
            {
                subMenu.Header = result.Header;
            }
        }

        // if there is at least one external tool, we will show this menu item
        cloneExMenuItem.IsVisible = cloneExSubMenuItems.Any(mi => mi.IsVisible);
        // The plain copy item shows only when no external tool is visible: if all three of three
        // sub-items are hidden, the plain item shows and the submenu is hidden.
        cloneMenuItem.IsVisible = !cloneExMenuItem.IsVisible;

        // Web-viewer-only projects override that choice and hide both copy items.
        if (project.IsWebViewerOnly)
        {
            cloneExMenuItem.IsVisible = false;
            cloneMenuItem.IsVisible = false;
        }

        separator2MenuItem.IsVisible = !project.IsWebViewerOnly;
        copyDxpLinkMenuItem.IsVisible = !project.IsWebViewerOnly;
    }

    private void OnNavigate()
    {
        if (selectedItemManager.Entity is not ProjectViewModel project)
        {
            return;
        }

        // The address is the project UI URL, then "/Projects/", then the project GUID, then
        // "#releases".
        ProcessHelper.SafeStartProcess(activeConnectionProvider.GetProjectUIUrl() + "/Projects/" + project.Guid + "#releases");
    }

    private void OnCopyLink()
    {
        if (selectedItemManager.Entity is not ProjectViewModel project)
        {
            return;
        }

        // This is the same page address as Navigate uses, without the releases anchor.
        string link = activeConnectionProvider.GetProjectUIUrl() + "/Projects/" + project.Guid;
        Clipboard.SetData(DataFormats.UnicodeText, link);
    }

    private void OnCopyDxpLink()
    {
        if (selectedItemManager.Entity is not ProjectViewModel project)
        {
            return;
        }

        // The vault GUID is the active connection's server GUID, and OpenedFrom is always
        // OpenProjectDialog.
        string link = $"DXP://WorkspaceManager:OpenProject_URL?VaultGUID={activeConnectionProvider.GetServerGuid()}&" + 
                      $"ProjectGUID={project.Guid}&OpenedFrom=OpenProjectDialog";
        Clipboard.SetData(DataFormats.UnicodeText, link);
    }
}
