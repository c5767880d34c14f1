namespace RT_Catalog2
{
    /// <summary>
    /// The kind of a part source as the host holds it. The part catalog's own source kinds pass
    /// through by their numbers; these are the host's own, numbered after them: a source of unknown
    /// kind, and the two kinds of a direct RS source (told apart by the key field of its options).
    /// </summary>
    public enum TPartSourceType
    {
        unknown = 6,
        rs_pro,
        rs
    }
}
