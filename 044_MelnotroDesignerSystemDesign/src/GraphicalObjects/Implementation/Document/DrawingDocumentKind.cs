namespace Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Document
{
    /// <summary>
    /// RegularDocument uses page sets, and both template kinds use a single sheet page.
    /// </summary>
    public enum DrawingDocumentKind
    {
        RegularDocument,    // uses page sets
        SheetTemplate,      // uses page with single sheet strategy
        DocumentTemplate,   // uses page with single sheet strategy
        /// <summary>
        /// Holds document defaults rather than drawable pages.
        /// </summary>
        Defaults
    }
}
