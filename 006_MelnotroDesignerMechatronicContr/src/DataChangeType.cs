/*
 * Enumerates the kinds of design change. IDesignChangesPolicy takes one of these together with a
 * DataChangeObjectType to switch detection of that pair on or off and to hold its description.
 * Members are implicit ordinals, so each number depends on the member's position.
 */
namespace Melnotro.Designer.Mechatronic.Contracts
{
    /// <summary>
    /// Changes type in mls supported board 
    /// </summary>
    public enum DataChangeType
    {
        /// <summary>
        /// PlacementChanged is zero, so an unset DataChangeType reads as PlacementChanged, while
        /// Undefined is 10.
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
        Undefined,
        AssemblyChanged,
        BoardInsertAdded,
        Body,
        Change,
        ChangeHeight,
        Changed,
        ComponentChanged,
        ComponentPropertiesChanged,
        ComponentStandardChange,
        ComponentTypeBody3dModelChange,
        ComponentTypeModelChange,
        Connect,
        CreateMulti,
        Delete,
        Deleted,
        Deletion,
        Designator,
        DraftChanged,
        EcadCompoenentPinDefinitionChange,
        Edit,
        Edited,
        ExtraParameterChange,
        FileAdded,
        LibraryTypeChange,
        Lock,
        ModelParameterChange,
        Modified,
        Modify,
        Move,
        Moved,
        New,
        NewComponent,
        NoAction,
        NoChanged,
        Placement,
        PlatedTypeChanged,
        Position,
        PropertyChange,
        RemoveComponent,
        Reshaped,
        Shape,
        SpiceNameChange,
        Update,
        VariantSelected,
        Footprint,
        // Another version's name that part 009 reads.
        Highlighted,
        LayoutCircuitsChange,
        ModifiedInAssembler,
        ReloadBoard,
    }
}
