namespace LibraryMigrator.Server.ViewModels.AdvancedMigration.Common;

/// <summary>
/// A row selected in a grid: the item it shows and its row handle.
/// </summary>
public class SelectedGridItem
{
    public object Item { get; set; }
    public int RowHandle { get; set; }
}
