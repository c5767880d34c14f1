/*
 * Groups schematic object attributes into lists: how values are read and compared, which
 * attributes place and size an object, and which ones edits, published differences and undo or
 * redo leave aside. Each list is a static readonly array built before first use; readonly fixes
 * only the field, so all readers share one array instance. The lists overlap: LocationX, Width and
 * Orientation sit in both the ordinal and spatial lists, and StartAngle in both the float and
 * spatial lists, so adding an attribute can mean editing several lists. The type lists are
 * alphabetical, and trailing commas let entries be appended without touching the prior line.
 */
namespace Rt_Schematic
{
    /// <summary>
    /// How the object inspector reads, compares and edits the objects' attributes: the attributes
    /// read as whole numbers, real numbers, text and server values (each list holds the attributes
    /// its getter answers), and those no edit may change (the object's kind and document).
    /// </summary>
    public partial class Consts
    {
        /// <summary>The attributes read as whole numbers (enumerations, flags, counts, coordinates), compared by value.</summary>
        public static readonly TObjectAttribute[] cOrdinalAttributes =
        {
            TObjectAttribute.eObjectAttribute_Alignment, TObjectAttribute.eObjectAttribute_AreaColor, TObjectAttribute.eObjectAttribute_ArrowKind,
            TObjectAttribute.eObjectAttribute_AutoSize, TObjectAttribute.eObjectAttribute_BusTextStyle, TObjectAttribute.eObjectAttribute_Collapsed,
            TObjectAttribute.eObjectAttribute_Color, TObjectAttribute.eObjectAttribute_DesignatorLocked, TObjectAttribute.eObjectAttribute_EndLineShape,
            TObjectAttribute.eObjectAttribute_HarnessBrush, TObjectAttribute.eObjectAttribute_HarnessConnectionPointStyle, TObjectAttribute.eObjectAttribute_HarnessConnectorSide,
            TObjectAttribute.eObjectAttribute_HarnessNoConnectStyle, TObjectAttribute.eObjectAttribute_HarnessShieldStyle, TObjectAttribute.eObjectAttribute_HarnessSpliceStyle,
            TObjectAttribute.eObjectAttribute_Height, TObjectAttribute.eObjectAttribute_HideHarnessConnectorType, TObjectAttribute.eObjectAttribute_IeeeSymbol,
            TObjectAttribute.eObjectAttribute_ImageEmbed, TObjectAttribute.eObjectAttribute_ImageKeepAspect, TObjectAttribute.eObjectAttribute_IsHidden,
            TObjectAttribute.eObjectAttribute_IsLengthSetManually, TObjectAttribute.eObjectAttribute_IsMirrored, TObjectAttribute.eObjectAttribute_LineShapeSize,
            TObjectAttribute.eObjectAttribute_LineStyle, TObjectAttribute.eObjectAttribute_LocationX, TObjectAttribute.eObjectAttribute_LocationY,
            TObjectAttribute.eObjectAttribute_NoERCSymbol, TObjectAttribute.eObjectAttribute_ObjectId, TObjectAttribute.eObjectAttribute_Orientation,
            TObjectAttribute.eObjectAttribute_ParameterAllowDatabaseSynchronize, TObjectAttribute.eObjectAttribute_ParameterAllowLibrarySynchronize, TObjectAttribute.eObjectAttribute_PartIdLocked,
            TObjectAttribute.eObjectAttribute_PinDesignator_CustomColor, TObjectAttribute.eObjectAttribute_PinDesignator_CustomPosition_RotationAnchor, TObjectAttribute.eObjectAttribute_PinDesignator_CustomPosition_RotationRelative,
            TObjectAttribute.eObjectAttribute_PinDesignator_FontMode, TObjectAttribute.eObjectAttribute_PinDesignator_PositionMode, TObjectAttribute.eObjectAttribute_PinElectrical,
            TObjectAttribute.eObjectAttribute_PinFormalType, TObjectAttribute.eObjectAttribute_PinIeeeSymbolInnerEdge, TObjectAttribute.eObjectAttribute_PinIeeeSymbolLineWidth,
            TObjectAttribute.eObjectAttribute_PinIeeeSymbolOuterEdge, TObjectAttribute.eObjectAttribute_PinLength, TObjectAttribute.eObjectAttribute_PinName_CustomColor,
            TObjectAttribute.eObjectAttribute_PinName_CustomPosition_RotationAnchor, TObjectAttribute.eObjectAttribute_PinName_CustomPosition_RotationRelative, TObjectAttribute.eObjectAttribute_PinName_FontMode,
            TObjectAttribute.eObjectAttribute_PinName_PositionMode, TObjectAttribute.eObjectAttribute_PinPackageLength, TObjectAttribute.eObjectAttribute_PortIOType,
            TObjectAttribute.eObjectAttribute_PowerObjectShowNetName, TObjectAttribute.eObjectAttribute_PowerObjectStyle, TObjectAttribute.eObjectAttribute_Radius,
            TObjectAttribute.eObjectAttribute_RoundRectangleCornerRadiusX, TObjectAttribute.eObjectAttribute_RoundRectangleCornerRadiusY, TObjectAttribute.eObjectAttribute_SchComponentKind,
            TObjectAttribute.eObjectAttribute_SecondaryRadius, TObjectAttribute.eObjectAttribute_SheetEntryDistanceFromTop, TObjectAttribute.eObjectAttribute_ShowBreakSymbol,
            TObjectAttribute.eObjectAttribute_ShowDesignator, TObjectAttribute.eObjectAttribute_ShowName, TObjectAttribute.eObjectAttribute_ShowOnlyFirstLine,
            TObjectAttribute.eObjectAttribute_Solid, TObjectAttribute.eObjectAttribute_StartLineShape, TObjectAttribute.eObjectAttribute_SymbolScaleFactor,
            TObjectAttribute.eObjectAttribute_TextAutoposition, TObjectAttribute.eObjectAttribute_TextColor, TObjectAttribute.eObjectAttribute_TextFrameClipToRect,
            TObjectAttribute.eObjectAttribute_TextFrameShowBorder, TObjectAttribute.eObjectAttribute_TextFrameWordWrap, TObjectAttribute.eObjectAttribute_Transparent,
            TObjectAttribute.eObjectAttribute_UnionIndex, TObjectAttribute.eObjectAttribute_UseLibraryName, TObjectAttribute.eObjectAttribute_VerticalJustification,
            TObjectAttribute.eObjectAttribute_Width,
        };

        /// <summary>The attributes read as real numbers (angles and delays), compared after normalizing angles.</summary>
        public static readonly TObjectAttribute[] cFloatAttributes =
        {
            TObjectAttribute.eObjectAttribute_PinPropagationDelay, TObjectAttribute.eObjectAttribute_StartAngle,
        };

        /// <summary>The attributes read as text, compared without regard to case.</summary>
        public static readonly TObjectAttribute[] cStringAttributes =
        {
            TObjectAttribute.eObjectAttribute_AssignedKeyComponent, TObjectAttribute.eObjectAttribute_Comment, TObjectAttribute.eObjectAttribute_FileName,
            TObjectAttribute.eObjectAttribute_HarnessType, TObjectAttribute.eObjectAttribute_ObjectId, TObjectAttribute.eObjectAttribute_OwnerName,
            TObjectAttribute.eObjectAttribute_ParameterValue, TObjectAttribute.eObjectAttribute_Revision, TObjectAttribute.eObjectAttribute_SymbolItem,
            TObjectAttribute.eObjectAttribute_TargetFileName, TObjectAttribute.eObjectAttribute_Vault,
        };

        /// <summary>The attributes the server holds (vault, item and revision GUIDs), read from the server side when asked.</summary>
        public static readonly TObjectAttribute[] cServerAttributes =
        {
        };

        /// <summary>
        /// Holds the same two attributes as cNonPublishedAttributes, ObjectId and DocumentName, but
        /// as its own array, so changing one list leaves the other as it is; DocumentName alone
        /// also forms cUndoRedo_IgnoreAttributes.
        /// </summary>
        public static readonly TObjectAttribute[] cReadOnlyAttributes =
        {
            TObjectAttribute.eObjectAttribute_ObjectId, TObjectAttribute.eObjectAttribute_DocumentName,
        };

        /// <summary>The attributes that place and size an object.</summary>
        public static readonly TObjectAttribute[] cSpatialAttributes =
        {
            TObjectAttribute.eObjectAttribute_LocationX, TObjectAttribute.eObjectAttribute_LocationY, TObjectAttribute.eObjectAttribute_CornerLocationX,
            TObjectAttribute.eObjectAttribute_CornerLocationY, TObjectAttribute.eObjectAttribute_Width, TObjectAttribute.eObjectAttribute_Height,
            TObjectAttribute.eObjectAttribute_Radius, TObjectAttribute.eObjectAttribute_SecondaryRadius, TObjectAttribute.eObjectAttribute_StartAngle,
            TObjectAttribute.eObjectAttribute_EndAngle, TObjectAttribute.eObjectAttribute_Orientation, TObjectAttribute.eObjectAttribute_SelectedVertex_X,
            TObjectAttribute.eObjectAttribute_SelectedVertex_Y, TObjectAttribute.eObjectAttribute_SelectedVertex2_X, TObjectAttribute.eObjectAttribute_SelectedVertex2_Y,
        };

        /// <summary>The attributes an object's differences leave out: its kind and document.</summary>
        public static readonly TObjectAttribute[] cNonPublishedAttributes =
        {
            TObjectAttribute.eObjectAttribute_ObjectId, TObjectAttribute.eObjectAttribute_DocumentName,
        };

        /// <summary>The attributes undo and redo do not compare: the document an object is in.</summary>
        public static readonly TObjectAttribute[] cUndoRedo_IgnoreAttributes =
        {
            TObjectAttribute.eObjectAttribute_DocumentName,
        };
    }
}
