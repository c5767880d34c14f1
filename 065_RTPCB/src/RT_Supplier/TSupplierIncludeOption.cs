namespace RT_Supplier
{
    /// <summary>
    /// An option of what a supplier search includes. No file of the tree names a value.
    /// </summary>
    public enum TSupplierIncludeOption : byte
    {

    }
}
