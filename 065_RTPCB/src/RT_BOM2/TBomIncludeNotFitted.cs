namespace RT_BOM2
{
    /// <summary>
    /// Which components a BOM takes by their fitted state.
    /// </summary>
    public enum TBomIncludeNotFitted
    {
        BomIncludeIgnore,
        BomIncludeAll,
        BomIncludeFittedOnly,
        BomIncludeNotFittedOnly
    }
}
