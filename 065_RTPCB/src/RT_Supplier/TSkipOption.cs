namespace RT_Supplier
{
    /// <summary>
    /// An option of what a supplier search skips, held in TSkipOptionSet. No file of the tree names a value.
    /// </summary>
    public enum TSkipOption : byte
    {

    }
}
