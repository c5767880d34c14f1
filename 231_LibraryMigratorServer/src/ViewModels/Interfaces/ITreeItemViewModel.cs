/*
 * Declares a selectable tree item, plus a generic form that also exposes its list of children.
 */
using System.Collections.Generic;

namespace LibraryMigrator.Server.ViewModels.Interfaces;

public interface ITreeItemViewModel
{
	bool IsSelected { get; set; }
}

public interface ITreeItemViewModel<T> : ITreeItemViewModel
{
	IList<T> Children { get; }
}
