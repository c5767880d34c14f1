namespace Rt_Schematic
{
    /// <summary>
    /// Kinds of the schematic editor's local windows (ISchDocument.GetLocalWindowKind): the
    /// document editor is 1 and the library browser 4, as the filter result sets read them.
    /// </summary>
    public enum TDocumentKind
    {
        lkNone = 0,
        lkDocEditor = 1,
        lkLibEditor = 2,
        lkReportGenerator = 3,
        lkLibraryBrowser = 4,
        lkTextFindResults = 5,
        lkLibraryServerWindow = 6
    }
}
