namespace Melnotro.Designer.Mechatronic.Contracts.Utilities
{
    public static class MultiRegionUtilities
    {
        /// <summary>
        /// A design is multi-region (a rigid-flex board) when it has more than one board region.
        /// </summary>
        public static bool IsMultiRegion(this IDesignData designData)
        {
            return designData?.BoardRegions != null && designData.BoardRegions.Count > 1;
        }

        /// <summary>
        /// A board's topology is multi-region when it has more than one region or lines that split it.
        /// </summary>
        public static bool IsMultiRegion(System.Collections.Generic.IDictionary<string, BoardRegion> regions, System.Collections.Generic.ICollection<SplitLine> splitLines)
        {
            return (regions?.Count ?? 0) > 1 || (splitLines?.Count ?? 0) > 0;
        }
    }
}
