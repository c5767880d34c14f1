namespace RT_SchDataModel
{
    /// <summary>
    /// How deep a schematic data iterator looks: the first level of a container, the container, or
    /// the whole sheet.
    /// </summary>
    public enum TLookupDepth
    {
        eLookupFirstLevel = 0,
        eLookupContainer = 1,
        eLookupSheet = 2
    }
}
