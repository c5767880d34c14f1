namespace Melnotro.ActiveBOM.Server.Dialogs
{
    /// <summary>
    /// What a line of the suppliers selection dialog is: a supplier, or a custom part source.
    /// </summary>
    public enum SupplierListItemType
    {
        Supplier,
        PartSource
    }
}
