namespace DrillManager
{
    /// <summary>
    /// Filtering type for the selected objects. Used in the ISharedDHGMainFilter interface.
    /// </summary>
    public enum TSelectionFilter : byte
    {
        /// <summary>
        /// Not used.
        /// </summary>
        eIgnoreSelection = 0,
        /// <summary>
        /// Not used
        /// </summary>
        eSelectedObjects = 1,
        /// <summary>
        /// Not used.
        /// </summary>
        eNonSelecedObjects = 2
    }
    /// <summary>
    /// First and Last span 0 to 2; the misspelled member name must stay as it is because code
    /// refers to it by that name.
    /// </summary>
    public static class TSelectionFilterConsts
    {
        public const TSelectionFilter First = TSelectionFilter.eIgnoreSelection;
        public const TSelectionFilter Last = TSelectionFilter.eNonSelecedObjects;
    }
}
