namespace Melnotro.Designer.Mechatronic.Contracts.Utilities
{
    public static class MultiRegionUtilities
    {
        /// <summary>
        /// A design is multi-region (a rigid-flex board) when it has more than one board region.
        /// </summary>
        public static bool IsMultiRegion(IDesignData designData)
        {
            return designData?.BoardRegions != null && designData.BoardRegions.Count > 1;
        }
    }
}
