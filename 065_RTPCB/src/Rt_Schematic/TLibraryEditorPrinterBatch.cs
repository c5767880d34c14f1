namespace Rt_Schematic;

/// <summary>
///     Print scope in library editor, used with ILibraryEditorPrinterOptions.SetState_PrintScope
/// </summary>
public enum TLibraryEditorPrinterBatch : int
{
    /// <summary>
    /// Zero, so printing defaults to a single component rather than the whole library.
    /// </summary>
    eSingleComponent = 0,

    eWholeLibrary = 1

}

public static class TLibraryEditorPrinterBatchConsts
{
    public const TLibraryEditorPrinterBatch First = TLibraryEditorPrinterBatch.eSingleComponent;

    public const TLibraryEditorPrinterBatch Last = TLibraryEditorPrinterBatch.eWholeLibrary;

}
