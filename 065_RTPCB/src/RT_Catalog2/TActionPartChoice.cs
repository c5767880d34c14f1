namespace RT_Catalog2
{
    /// <summary>
    /// What the part catalog is to do with a part choice it is handed.
    /// </summary>
    public enum TActionPartChoice : byte
    {
        acCreate,
        acUpdate,
    }
}
