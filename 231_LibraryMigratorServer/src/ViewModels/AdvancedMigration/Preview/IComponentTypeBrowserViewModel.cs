/*
 * Declares a reloadable browser of component types that returns its selection as type names and
 * raises events requesting a type change, exclusion or inclusion of the selected types.
 */
using LibraryMigrator.Engine.Interfaces;
using LibraryMigrator.Server.ViewModels.Interfaces;
using System;
using System.Collections.Generic;

namespace LibraryMigrator.Server.ViewModels.AdvancedMigration.Preview;

public interface IComponentTypeBrowserViewModel : IHierarchyBrowserViewModel
{
	event EventHandler SelectionChanged;
	event EventHandler SelectedTypesChangeTypeRequested;
	event EventHandler SelectedTypesExcludeRequested;
	event EventHandler SelectedTypesIncludeRequested;
	List<string> GetSelection();
}
