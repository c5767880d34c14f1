/*
 * Declares a reloadable folder-tree browser that raises SelectionChanged and returns the selected
 * folders as strings.
 */
using LibraryMigrator.Server.Services.Interfaces;
using LibraryMigrator.Server.ViewModels.Interfaces;
using System;
using System.Collections.Generic;

namespace LibraryMigrator.Server.ViewModels.AdvancedMigration.Preview;

public interface IFolderStructureBrowserViewModel : IHierarchyBrowserViewModel
{
    event EventHandler SelectionChanged;
    List<string> GetSelection();
}
