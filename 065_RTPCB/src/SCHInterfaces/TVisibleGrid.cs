namespace SCHInterfaces
{
    /// <summary> TVisibleGrid </summary>
    public enum TVisibleGrid : byte
    {
        /// <summary>  eDottedGrid (0) </summary>
        eDottedGrid = 0,
        // The line grid (part 146 draws it with its line grid item).
        eLineGrid = 1
    }

    /// <summary> TVisibleGrid Constants </summary>
    public static class TVisibleGridConsts
    {
        /// <summary> TVisibleGrid. First enum value </summary>
        public const TVisibleGrid First = SCHInterfaces.TVisibleGrid.eDottedGrid;
        /// <summary> TVisibleGrid. Last enum value </summary>
        public const TVisibleGrid Last = SCHInterfaces.TVisibleGrid.eLineGrid;
    }
}
