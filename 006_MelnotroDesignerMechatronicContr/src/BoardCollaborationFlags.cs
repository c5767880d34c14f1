/*
 * Declares the board enums whose values IDesignData stores. Two of them, BoardCollaborationFlags
 * and BoardCopperExportFeatures, are bit sets: each member is a distinct power of two, so members
 * combine with bitwise OR and are tested with AND. For example, Pads | Vias = 2 + 8 = 10. The
 * remaining enums are plain lists numbered from zero in declaration order, so inserting a member
 * shifts the numbers of all later members.
 */
using System;

namespace Melnotro.Designer.Mechatronic.Contracts
{
    [Flags]
    public enum BoardCollaborationFlags
    {
        None = 0,
        IgnoreDuplicatePadDesignators = 1 << 0, // 1
        BaselineUnitImperial = 1 << 1, // 2
        DetectMixedPlatedUnitedHolesDifference = 1 << 2 // 4
    }

    public enum BoardLayerPosition
    {
        Top,
        Internal,
        Bottom,
    }

    public enum BoardLayerType
    {
        Dielectric,
        Signal,
        InternalPlane,
        Single,
    }

    public enum BoardLayerPhysicalCategory
    {
        Electrical_InternalPlane,
        Electrical_SignalLayer,
        Dielectrical_Ordinal,
        Dielectrical_SolderMask,
        Physical_Overlay,
        Physical_PasteMask,
        // Another version's name that part 009 reads.
        ComponentLayer,
        BikiniCoverlayLayer,
    }

    public enum BoardLayerDielectricType
    {
        None,
        Core,
        PrePreq,
        Surface,
        Film
    }

    public enum BoardLayerCategory
    {
        Physical,
        Mechanical
    }

    public enum BoardLayerComponentPlacement
    {
        None,
        BodyUp,
        BodyDown
    }

    public enum BoardComponentPlacement
    {
        Top,
        Bottom,
        Both,
        Above
    }

    /// <summary>
    /// Component is zero, so an unset BoardObjectType reads as Component, not None; None is 14 and
    /// Unknown is 16.
    /// </summary>
    public enum BoardObjectType
    {
        Component,
        Hole,
        Cutout,
        ComponentType,
        BoardArea,
        BoardOutline,
        BoardVia,
        Layer,
        Region,
        SplitLine,
        BendingLine,
        Track,
        // Another version's name that part 009 reads.
        Board,
        Connection,
        None,
        PlatedHole,
        Unknown,
        VirtualPad,
        Zone,
        CopperLayer,
    }

    public enum BoardCopperRegionType
    {
        Region,
        Pad,
    }

    [Flags]
    public enum BoardCopperExportFeatures
    {
        /// <summary>
        /// Zero sets no bits, so HasFlag(NoCopper) is true for every value; compare with ==
        /// NoCopper to find an empty set.
        /// </summary>
        NoCopper = 0,
        CopperRegions = 1 << 0, // 1 
        Pads = 1 << 1, // 2
        Tracks = 1 << 2, // 4 
        Vias = 1 << 3 // 8
    }
}
