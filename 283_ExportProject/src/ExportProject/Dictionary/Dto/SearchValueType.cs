namespace ExportProject.Dictionary.Dto
{
    /// <summary>
    /// What a search value of the review's dictionary names.
    /// </summary>
    public enum SearchValueType
    {
        File,
        Part,
        Property,
        Pin,
        SheetSymbol,
        SheetEntry,
        Net,
        Bus,
        SignalHarness,
        Port,
        CrossSheetConnector,
        PowerObject,
        HarnessConnector,
        HarnessEntry,
        Component,
        Connection,
        Pad,
        Board,
        Via,
        Polygon,
        Text
    }
}
