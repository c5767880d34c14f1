namespace Melnotro.Designer.Mechatronic.Contracts
{
    /// <summary>
    /// Changes type in mls supported board 
    /// </summary>
    public enum DataChangeType
    {
        /// <summary>
        /// Combined with DataChangeObjectType, this names one policy switch in
        /// IDesignChangesPolicy.
        /// </summary>
        PlacementChanged,
        LockedStateChange,
        ShapeChanged,
        BoardOutlineChanged,
        BoardVariantChanged,
        Added,
        Removed,
        PropertiesChanged,
        BoardRegionChanged,
        AppearanceChanged,
        Undefined
    }
}
