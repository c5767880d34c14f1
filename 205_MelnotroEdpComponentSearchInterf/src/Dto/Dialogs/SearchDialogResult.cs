using System.Collections.Generic;

namespace Melnotro.Edp.ComponentSearch.Interfaces.Dto.Dialogs;

/// <summary>
/// The outcome of a component search dialog: accepted or not; the managed components chosen
/// (one with its revision, or several by item), else the library component.
/// </summary>
public class SearchDialogResult
{
    public bool IsSuccess { get; set; }

    public bool IsManaged { get; set; }

    public bool IsManagedWithRevision { get; set; }

    public ManagedComponentId ManagedComponentWithRevision { get; set; }

    public List<ManagedComponentId> ManagedComponentsList { get; } = new List<ManagedComponentId>();

    public LibraryComponentId LibraryComponent { get; set; }
}
