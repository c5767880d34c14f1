namespace Plugins.RevisionAspects.Datasheet.Wpf
{
    public enum ContextMenuType
	{
        AddFile,
        Edit,
        Delete,
        Separator,
        Open,
        SaveAs
	}
    /// <summary>
    /// DragAndDrop is used when the list has entries, DragAndDropEmpty when it has none.
    /// </summary>
    public enum DatasheetStates
    {
        DragAndDrop,
        DragAndDropEmpty,
        // The vault-based list's states once loaded: no rows, rows.
        Empty,
        Filled
    }
}
