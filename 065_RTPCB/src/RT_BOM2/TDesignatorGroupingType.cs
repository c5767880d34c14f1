namespace RT_BOM2
{
    /// <summary>
    /// How designators are grouped in a BOM line; the values are the ActiveBOM's own (002 casts
    /// between the two).
    /// </summary>
    public enum TDesignatorGroupingType
    {
        NoGrouping = 0,
        DashBetweenDesignators = 1,
        DotsBetweenDesignators = 2,
        DashBetweenNumbers = 3
    }
}
