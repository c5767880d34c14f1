namespace Melnotro.Edp.PartSearch.Views.PartSearch.ViewModels
{
    /// <summary>
    /// The export operations of the part search, each with its own command.
    /// </summary>
    public enum OperationKind
    {
        ExportSupplierLinks,
        ExportSupplierLinksWithParameters,
        ExportParameters,
        ExportDatasheets,
        ExportItemToLib
    }
}
