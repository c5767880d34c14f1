namespace RT_PerformanceAnalytics
{
    /// <summary>
    /// Where a placed component came from, as the placement analytics name it; the values index
    /// the feature-name texts (undefined, schlib, intlib, dblib, afs).
    /// </summary>
    public enum TPlacementSource
    {
        undefined,
        schlib,
        intlib,
        dblib,
        afs
    }
}
