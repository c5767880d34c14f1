namespace Melnotro.Edp.ComponentSearch.Interfaces.Dto.Dialogs;

/// <summary>
/// A library (unmanaged) component: its library (by GUID and path) and design item id.
/// </summary>
public class LibraryComponentId
{
    public string LibraryGuid { get; set; }

    public string LibraryPath { get; set; }

    public string DesignItemId { get; set; }
}
