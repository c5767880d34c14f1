/*
 * Lists the object attributes exposed for each schematic object kind, as one static readonly
 * TObjectAttribute array per kind. Every array holds the same seven common attributes: Accessible,
 * AreaColor, Color, ErrorKind, LocationX, LocationY and UnionIndex. A kind adds its own attributes
 * on top of these. Each array keeps its entries in alphabetical order of the enum member names.
 * The arrays are plain literals that share no storage, so a kind with nothing of its own repeats
 * the seven, and an attribute common to a family such as LineStyle, Orientation or OwnerName has
 * to be added to each member's array separately.
 */
namespace Rt_Schematic
{
    /// <summary>
    /// The attributes the object inspector offers for each kind of schematic object: those its
    /// typed getters answer for the kind's interfaces (the name of the interface they test, or its
    /// base: entries, rectangles, labels, arcs, polylines, parametrized groups, entry containers),
    /// and those every object answers.
    /// </summary>
    public partial class Consts
    {
        /// <summary>
        /// Adds Author and Collapsed to the outline-and-fill group LineStyle, Solid and Transparent
        /// that rectangles also carry. Author appears in no other list. Collapsed appears elsewhere
        /// only on Blanket.
        /// </summary>
        public static readonly TObjectAttribute[] cAttributes_Note =
        {
            TObjectAttribute.eObjectAttribute_Accessible, TObjectAttribute.eObjectAttribute_AreaColor, TObjectAttribute.eObjectAttribute_Author,
            TObjectAttribute.eObjectAttribute_Collapsed, TObjectAttribute.eObjectAttribute_Color, TObjectAttribute.eObjectAttribute_ErrorKind,
            TObjectAttribute.eObjectAttribute_LineStyle, TObjectAttribute.eObjectAttribute_LocationX, TObjectAttribute.eObjectAttribute_LocationY,
            TObjectAttribute.eObjectAttribute_Solid, TObjectAttribute.eObjectAttribute_Transparent, TObjectAttribute.eObjectAttribute_UnionIndex,
        };

        /// <summary>
        /// Holds only the seven common attributes, so this list matches BusEntry, Junction and the
        /// other base-only lists entry for entry.
        /// </summary>
        public static readonly TObjectAttribute[] cAttributes_Probe =
        {
            TObjectAttribute.eObjectAttribute_Accessible, TObjectAttribute.eObjectAttribute_AreaColor, TObjectAttribute.eObjectAttribute_Color,
            TObjectAttribute.eObjectAttribute_ErrorKind, TObjectAttribute.eObjectAttribute_LocationX, TObjectAttribute.eObjectAttribute_LocationY,
            TObjectAttribute.eObjectAttribute_UnionIndex,
        };

        /// <summary>
        /// Adds LineStyle, Solid and Transparent to the common seven. RoundRectangle repeats these
        /// three and adds its corner radii, so an edit to one rectangle list is not carried to the
        /// other.
        /// </summary>
        public static readonly TObjectAttribute[] cAttributes_Rectangle =
        {
            TObjectAttribute.eObjectAttribute_Accessible, TObjectAttribute.eObjectAttribute_AreaColor, TObjectAttribute.eObjectAttribute_Color,
            TObjectAttribute.eObjectAttribute_ErrorKind, TObjectAttribute.eObjectAttribute_LineStyle, TObjectAttribute.eObjectAttribute_LocationX,
            TObjectAttribute.eObjectAttribute_LocationY, TObjectAttribute.eObjectAttribute_Solid, TObjectAttribute.eObjectAttribute_Transparent,
            TObjectAttribute.eObjectAttribute_UnionIndex,
        };

        /// <summary>
        /// Adds LineStyle and LineWidth. Unlike the rectangle, ellipse and polygon lists, it has no
        /// Solid or Transparent.
        /// </summary>
        public static readonly TObjectAttribute[] cAttributes_Line =
        {
            TObjectAttribute.eObjectAttribute_Accessible, TObjectAttribute.eObjectAttribute_AreaColor, TObjectAttribute.eObjectAttribute_Color,
            TObjectAttribute.eObjectAttribute_ErrorKind, TObjectAttribute.eObjectAttribute_LineStyle, TObjectAttribute.eObjectAttribute_LineWidth,
            TObjectAttribute.eObjectAttribute_LocationX, TObjectAttribute.eObjectAttribute_LocationY, TObjectAttribute.eObjectAttribute_UnionIndex,
        };

        /// <summary>
        /// Holds only the common seven. No length, width or style attribute is listed for a bus
        /// entry.
        /// </summary>
        public static readonly TObjectAttribute[] cAttributes_BusEntry =
        {
            TObjectAttribute.eObjectAttribute_Accessible, TObjectAttribute.eObjectAttribute_AreaColor, TObjectAttribute.eObjectAttribute_Color,
            TObjectAttribute.eObjectAttribute_ErrorKind, TObjectAttribute.eObjectAttribute_LocationX, TObjectAttribute.eObjectAttribute_LocationY,
            TObjectAttribute.eObjectAttribute_UnionIndex,
        };

        /// <summary>
        /// Adds Radius, StartAngle, EndAngle and LineWidth. EllipticalArc and Pie both start from
        /// this same set.
        /// </summary>
        public static readonly TObjectAttribute[] cAttributes_Arc =
        {
            TObjectAttribute.eObjectAttribute_Accessible, TObjectAttribute.eObjectAttribute_AreaColor, TObjectAttribute.eObjectAttribute_Color,
            TObjectAttribute.eObjectAttribute_EndAngle, TObjectAttribute.eObjectAttribute_ErrorKind, TObjectAttribute.eObjectAttribute_LineWidth,
            TObjectAttribute.eObjectAttribute_LocationX, TObjectAttribute.eObjectAttribute_LocationY, TObjectAttribute.eObjectAttribute_Radius,
            TObjectAttribute.eObjectAttribute_StartAngle, TObjectAttribute.eObjectAttribute_UnionIndex,
        };

        /// <summary>
        /// The arc set with SecondaryRadius added. Ellipse carries both radii too, but none of the
        /// angles.
        /// </summary>
        public static readonly TObjectAttribute[] cAttributes_EllipticalArc =
        {
            TObjectAttribute.eObjectAttribute_Accessible, TObjectAttribute.eObjectAttribute_AreaColor, TObjectAttribute.eObjectAttribute_Color,
            TObjectAttribute.eObjectAttribute_EndAngle, TObjectAttribute.eObjectAttribute_ErrorKind, TObjectAttribute.eObjectAttribute_LineWidth,
            TObjectAttribute.eObjectAttribute_LocationX, TObjectAttribute.eObjectAttribute_LocationY, TObjectAttribute.eObjectAttribute_Radius,
            TObjectAttribute.eObjectAttribute_SecondaryRadius, TObjectAttribute.eObjectAttribute_StartAngle, TObjectAttribute.eObjectAttribute_UnionIndex,
        };

        /// <summary>
        /// The rectangle set plus RoundRectangleCornerRadiusX and RoundRectangleCornerRadiusY. Each
        /// axis has its own attribute, so the two radii can hold different values.
        /// </summary>
        public static readonly TObjectAttribute[] cAttributes_RoundRectangle =
        {
            TObjectAttribute.eObjectAttribute_Accessible, TObjectAttribute.eObjectAttribute_AreaColor, TObjectAttribute.eObjectAttribute_Color,
            TObjectAttribute.eObjectAttribute_ErrorKind, TObjectAttribute.eObjectAttribute_LineStyle, TObjectAttribute.eObjectAttribute_LocationX,
            TObjectAttribute.eObjectAttribute_LocationY, TObjectAttribute.eObjectAttribute_RoundRectangleCornerRadiusX, TObjectAttribute.eObjectAttribute_RoundRectangleCornerRadiusY,
            TObjectAttribute.eObjectAttribute_Solid, TObjectAttribute.eObjectAttribute_Transparent, TObjectAttribute.eObjectAttribute_UnionIndex,
        };

        /// <summary>
        /// Adds FileName, ImageEmbed, ImageKeepAspect and Orientation, together with LineStyle,
        /// Solid, Transparent and TextFrameShowBorder. Of these, TextFrameShowBorder is shared only
        /// with TextFrame.
        /// </summary>
        public static readonly TObjectAttribute[] cAttributes_Image =
        {
            TObjectAttribute.eObjectAttribute_Accessible, TObjectAttribute.eObjectAttribute_AreaColor, TObjectAttribute.eObjectAttribute_Color,
            TObjectAttribute.eObjectAttribute_ErrorKind, TObjectAttribute.eObjectAttribute_FileName, TObjectAttribute.eObjectAttribute_ImageEmbed,
            TObjectAttribute.eObjectAttribute_ImageKeepAspect, TObjectAttribute.eObjectAttribute_LineStyle, TObjectAttribute.eObjectAttribute_LocationX,
            TObjectAttribute.eObjectAttribute_LocationY, TObjectAttribute.eObjectAttribute_Orientation, TObjectAttribute.eObjectAttribute_Solid,
            TObjectAttribute.eObjectAttribute_TextFrameShowBorder, TObjectAttribute.eObjectAttribute_Transparent, TObjectAttribute.eObjectAttribute_UnionIndex,
        };

        /// <summary>
        /// The arc set plus Solid. Unlike Ellipse it has no Transparent, and unlike EllipticalArc
        /// no SecondaryRadius.
        /// </summary>
        public static readonly TObjectAttribute[] cAttributes_Pie =
        {
            TObjectAttribute.eObjectAttribute_Accessible, TObjectAttribute.eObjectAttribute_AreaColor, TObjectAttribute.eObjectAttribute_Color,
            TObjectAttribute.eObjectAttribute_EndAngle, TObjectAttribute.eObjectAttribute_ErrorKind, TObjectAttribute.eObjectAttribute_LineWidth,
            TObjectAttribute.eObjectAttribute_LocationX, TObjectAttribute.eObjectAttribute_LocationY, TObjectAttribute.eObjectAttribute_Radius,
            TObjectAttribute.eObjectAttribute_Solid, TObjectAttribute.eObjectAttribute_StartAngle, TObjectAttribute.eObjectAttribute_UnionIndex,
        };

        /// <summary>
        /// Fifteen entries. The text-frame switches are TextFrameClipToRect, TextFrameShowBorder
        /// and TextFrameWordWrap. Alignment and TextColor cover the text, and LineStyle, Solid and
        /// Transparent cover the box.
        /// </summary>
        public static readonly TObjectAttribute[] cAttributes_TextFrame =
        {
            TObjectAttribute.eObjectAttribute_Accessible, TObjectAttribute.eObjectAttribute_Alignment, TObjectAttribute.eObjectAttribute_AreaColor,
            TObjectAttribute.eObjectAttribute_Color, TObjectAttribute.eObjectAttribute_ErrorKind, TObjectAttribute.eObjectAttribute_LineStyle,
            TObjectAttribute.eObjectAttribute_LocationX, TObjectAttribute.eObjectAttribute_LocationY, TObjectAttribute.eObjectAttribute_Solid,
            TObjectAttribute.eObjectAttribute_TextColor, TObjectAttribute.eObjectAttribute_TextFrameClipToRect, TObjectAttribute.eObjectAttribute_TextFrameShowBorder,
            TObjectAttribute.eObjectAttribute_TextFrameWordWrap, TObjectAttribute.eObjectAttribute_Transparent, TObjectAttribute.eObjectAttribute_UnionIndex,
        };

        /// <summary>
        /// Holds only the common seven. None of TextFrame's text or box attributes are listed for a
        /// rich text document.
        /// </summary>
        public static readonly TObjectAttribute[] cAttributes_RichTextDocument =
        {
            TObjectAttribute.eObjectAttribute_Accessible, TObjectAttribute.eObjectAttribute_AreaColor, TObjectAttribute.eObjectAttribute_Color,
            TObjectAttribute.eObjectAttribute_ErrorKind, TObjectAttribute.eObjectAttribute_LocationX, TObjectAttribute.eObjectAttribute_LocationY,
            TObjectAttribute.eObjectAttribute_UnionIndex,
        };

        /// <summary>
        /// Adds Radius, SecondaryRadius, LineWidth, Solid and Transparent. StartAngle and EndAngle
        /// are absent, because they appear only in the Arc, EllipticalArc and Pie lists.
        /// </summary>
        public static readonly TObjectAttribute[] cAttributes_Ellipse =
        {
            TObjectAttribute.eObjectAttribute_Accessible, TObjectAttribute.eObjectAttribute_AreaColor, TObjectAttribute.eObjectAttribute_Color,
            TObjectAttribute.eObjectAttribute_ErrorKind, TObjectAttribute.eObjectAttribute_LineWidth, TObjectAttribute.eObjectAttribute_LocationX,
            TObjectAttribute.eObjectAttribute_LocationY, TObjectAttribute.eObjectAttribute_Radius, TObjectAttribute.eObjectAttribute_SecondaryRadius,
            TObjectAttribute.eObjectAttribute_Solid, TObjectAttribute.eObjectAttribute_Transparent, TObjectAttribute.eObjectAttribute_UnionIndex,
        };

        /// <summary>
        /// Holds only the common seven. A junction lists no size attribute of its own.
        /// </summary>
        public static readonly TObjectAttribute[] cAttributes_Junction =
        {
            TObjectAttribute.eObjectAttribute_Accessible, TObjectAttribute.eObjectAttribute_AreaColor, TObjectAttribute.eObjectAttribute_Color,
            TObjectAttribute.eObjectAttribute_ErrorKind, TObjectAttribute.eObjectAttribute_LocationX, TObjectAttribute.eObjectAttribute_LocationY,
            TObjectAttribute.eObjectAttribute_UnionIndex,
        };

        /// <summary>
        /// Adds LineStyle, LineWidth, Solid and Transparent, plus SelectedVertex2_X and
        /// SelectedVertex2_Y. These two are the only vertex entries in any list; Polyline, Wire,
        /// Bus and Bezier have none.
        /// </summary>
        public static readonly TObjectAttribute[] cAttributes_Polygon =
        {
            TObjectAttribute.eObjectAttribute_Accessible, TObjectAttribute.eObjectAttribute_AreaColor, TObjectAttribute.eObjectAttribute_Color,
            TObjectAttribute.eObjectAttribute_ErrorKind, TObjectAttribute.eObjectAttribute_LineStyle, TObjectAttribute.eObjectAttribute_LineWidth,
            TObjectAttribute.eObjectAttribute_LocationX, TObjectAttribute.eObjectAttribute_LocationY, TObjectAttribute.eObjectAttribute_SelectedVertex2_X,
            TObjectAttribute.eObjectAttribute_SelectedVertex2_Y, TObjectAttribute.eObjectAttribute_Solid, TObjectAttribute.eObjectAttribute_Transparent,
            TObjectAttribute.eObjectAttribute_UnionIndex,
        };

        /// <summary>
        /// Adds StartLineShape, EndLineShape and LineShapeSize, none of which appear in any other
        /// list, along with LineStyle. It has no LineWidth, although Line and Polygon both do.
        /// </summary>
        public static readonly TObjectAttribute[] cAttributes_Polyline =
        {
            TObjectAttribute.eObjectAttribute_Accessible, TObjectAttribute.eObjectAttribute_AreaColor, TObjectAttribute.eObjectAttribute_Color,
            TObjectAttribute.eObjectAttribute_EndLineShape, TObjectAttribute.eObjectAttribute_ErrorKind, TObjectAttribute.eObjectAttribute_LineShapeSize,
            TObjectAttribute.eObjectAttribute_LineStyle, TObjectAttribute.eObjectAttribute_LocationX, TObjectAttribute.eObjectAttribute_LocationY,
            TObjectAttribute.eObjectAttribute_StartLineShape, TObjectAttribute.eObjectAttribute_UnionIndex,
        };

        /// <summary>
        /// The common seven plus LineStyle. No width attribute is listed for a wire.
        /// </summary>
        public static readonly TObjectAttribute[] cAttributes_Wire =
        {
            TObjectAttribute.eObjectAttribute_Accessible, TObjectAttribute.eObjectAttribute_AreaColor, TObjectAttribute.eObjectAttribute_Color,
            TObjectAttribute.eObjectAttribute_ErrorKind, TObjectAttribute.eObjectAttribute_LineStyle, TObjectAttribute.eObjectAttribute_LocationX,
            TObjectAttribute.eObjectAttribute_LocationY, TObjectAttribute.eObjectAttribute_UnionIndex,
        };

        /// <summary>
        /// Identical to the Wire list, eight entries, but kept as its own array so the two can
        /// diverge.
        /// </summary>
        public static readonly TObjectAttribute[] cAttributes_Bus =
        {
            TObjectAttribute.eObjectAttribute_Accessible, TObjectAttribute.eObjectAttribute_AreaColor, TObjectAttribute.eObjectAttribute_Color,
            TObjectAttribute.eObjectAttribute_ErrorKind, TObjectAttribute.eObjectAttribute_LineStyle, TObjectAttribute.eObjectAttribute_LocationX,
            TObjectAttribute.eObjectAttribute_LocationY, TObjectAttribute.eObjectAttribute_UnionIndex,
        };

        /// <summary>
        /// Also the common seven plus LineStyle, as for Wire and Bus. Unlike Polygon, it has no
        /// LineWidth.
        /// </summary>
        public static readonly TObjectAttribute[] cAttributes_Bezier =
        {
            TObjectAttribute.eObjectAttribute_Accessible, TObjectAttribute.eObjectAttribute_AreaColor, TObjectAttribute.eObjectAttribute_Color,
            TObjectAttribute.eObjectAttribute_ErrorKind, TObjectAttribute.eObjectAttribute_LineStyle, TObjectAttribute.eObjectAttribute_LocationX,
            TObjectAttribute.eObjectAttribute_LocationY, TObjectAttribute.eObjectAttribute_UnionIndex,
        };

        /// <summary>
        /// Adds IsMirrored, Orientation and VerticalJustification. NetLabel carries exactly the
        /// same ten entries.
        /// </summary>
        public static readonly TObjectAttribute[] cAttributes_Label =
        {
            TObjectAttribute.eObjectAttribute_Accessible, TObjectAttribute.eObjectAttribute_AreaColor, TObjectAttribute.eObjectAttribute_Color,
            TObjectAttribute.eObjectAttribute_ErrorKind, TObjectAttribute.eObjectAttribute_IsMirrored, TObjectAttribute.eObjectAttribute_LocationX,
            TObjectAttribute.eObjectAttribute_LocationY, TObjectAttribute.eObjectAttribute_Orientation, TObjectAttribute.eObjectAttribute_UnionIndex,
            TObjectAttribute.eObjectAttribute_VerticalJustification,
        };

        /// <summary>
        /// Adds Url, which no other list carries.
        /// </summary>
        public static readonly TObjectAttribute[] cAttributes_Hyperlink =
        {
            TObjectAttribute.eObjectAttribute_Accessible, TObjectAttribute.eObjectAttribute_AreaColor, TObjectAttribute.eObjectAttribute_Color,
            TObjectAttribute.eObjectAttribute_ErrorKind, TObjectAttribute.eObjectAttribute_LocationX, TObjectAttribute.eObjectAttribute_LocationY,
            TObjectAttribute.eObjectAttribute_UnionIndex, TObjectAttribute.eObjectAttribute_Url,
        };

        /// <summary>
        /// Identical to the Label list. No Name attribute is listed for a net label.
        /// </summary>
        public static readonly TObjectAttribute[] cAttributes_NetLabel =
        {
            TObjectAttribute.eObjectAttribute_Accessible, TObjectAttribute.eObjectAttribute_AreaColor, TObjectAttribute.eObjectAttribute_Color,
            TObjectAttribute.eObjectAttribute_ErrorKind, TObjectAttribute.eObjectAttribute_IsMirrored, TObjectAttribute.eObjectAttribute_LocationX,
            TObjectAttribute.eObjectAttribute_LocationY, TObjectAttribute.eObjectAttribute_Orientation, TObjectAttribute.eObjectAttribute_UnionIndex,
            TObjectAttribute.eObjectAttribute_VerticalJustification,
        };

        /// <summary>
        /// Adds TextAutoposition only. The Designator and SchComponentDesignator attributes sit on
        /// the component list, not here.
        /// </summary>
        public static readonly TObjectAttribute[] cAttributes_Designator =
        {
            TObjectAttribute.eObjectAttribute_Accessible, TObjectAttribute.eObjectAttribute_AreaColor, TObjectAttribute.eObjectAttribute_Color,
            TObjectAttribute.eObjectAttribute_ErrorKind, TObjectAttribute.eObjectAttribute_LocationX, TObjectAttribute.eObjectAttribute_LocationY,
            TObjectAttribute.eObjectAttribute_TextAutoposition, TObjectAttribute.eObjectAttribute_UnionIndex,
        };

        /// <summary>
        /// Twenty-nine entries. They add Designator, DesignatorLocked, PartIdLocked, Comment,
        /// Description, FileName, TargetFileName, DatabaseTableName, UseLibraryName, Revision,
        /// Vault, SymbolItem, ObjectId, AssignedKeyComponent, IsMirrored, Orientation, OwnerName
        /// and ShowHiddenPins. Comment, Designator and UseLibraryName each also have a
        /// SchComponent-prefixed twin, listed as a separate attribute alongside SchComponentKind.
        /// </summary>
        public static readonly TObjectAttribute[] cAttributes_SchComponent =
        {
            TObjectAttribute.eObjectAttribute_Accessible, TObjectAttribute.eObjectAttribute_AreaColor, TObjectAttribute.eObjectAttribute_AssignedKeyComponent,
            TObjectAttribute.eObjectAttribute_Color, TObjectAttribute.eObjectAttribute_Comment, TObjectAttribute.eObjectAttribute_DatabaseTableName,
            TObjectAttribute.eObjectAttribute_Description, TObjectAttribute.eObjectAttribute_Designator, TObjectAttribute.eObjectAttribute_DesignatorLocked,
            TObjectAttribute.eObjectAttribute_ErrorKind, TObjectAttribute.eObjectAttribute_FileName, TObjectAttribute.eObjectAttribute_IsMirrored,
            TObjectAttribute.eObjectAttribute_LocationX, TObjectAttribute.eObjectAttribute_LocationY, TObjectAttribute.eObjectAttribute_ObjectId,
            TObjectAttribute.eObjectAttribute_Orientation, TObjectAttribute.eObjectAttribute_OwnerName, TObjectAttribute.eObjectAttribute_PartIdLocked,
            TObjectAttribute.eObjectAttribute_Revision, TObjectAttribute.eObjectAttribute_SchComponentComment, TObjectAttribute.eObjectAttribute_SchComponentDesignator,
            TObjectAttribute.eObjectAttribute_SchComponentKind, TObjectAttribute.eObjectAttribute_SchComponentUseLibraryName, TObjectAttribute.eObjectAttribute_ShowHiddenPins,
            TObjectAttribute.eObjectAttribute_SymbolItem, TObjectAttribute.eObjectAttribute_TargetFileName, TObjectAttribute.eObjectAttribute_UnionIndex,
            TObjectAttribute.eObjectAttribute_UseLibraryName, TObjectAttribute.eObjectAttribute_Vault,
        };

        /// <summary>
        /// Adds ParameterName, ParameterValue, ParameterType and ParameterReadOnlyState, plus the
        /// database and library synchronize flags. It also adds the display switches IsHidden,
        /// ShowName, TextAutoposition and TextVerticalAnchor. ParameterReadOnlyState is shared with
        /// Pin and HarnessNoConnect.
        /// </summary>
        public static readonly TObjectAttribute[] cAttributes_Parameter =
        {
            TObjectAttribute.eObjectAttribute_Accessible, TObjectAttribute.eObjectAttribute_AreaColor, TObjectAttribute.eObjectAttribute_Color,
            TObjectAttribute.eObjectAttribute_ErrorKind, TObjectAttribute.eObjectAttribute_IsHidden, TObjectAttribute.eObjectAttribute_LocationX,
            TObjectAttribute.eObjectAttribute_LocationY, TObjectAttribute.eObjectAttribute_ParameterAllowDatabaseSynchronize, TObjectAttribute.eObjectAttribute_ParameterAllowLibrarySynchronize,
            TObjectAttribute.eObjectAttribute_ParameterName, TObjectAttribute.eObjectAttribute_ParameterReadOnlyState, TObjectAttribute.eObjectAttribute_ParameterType,
            TObjectAttribute.eObjectAttribute_ParameterValue, TObjectAttribute.eObjectAttribute_ShowName, TObjectAttribute.eObjectAttribute_TextAutoposition,
            TObjectAttribute.eObjectAttribute_TextVerticalAnchor, TObjectAttribute.eObjectAttribute_UnionIndex,
        };

        /// <summary>
        /// Adds Name, Orientation and OwnerName. None of the Parameter list's value, type or
        /// synchronize attributes are repeated here.
        /// </summary>
        public static readonly TObjectAttribute[] cAttributes_ParameterSet =
        {
            TObjectAttribute.eObjectAttribute_Accessible, TObjectAttribute.eObjectAttribute_AreaColor, TObjectAttribute.eObjectAttribute_Color,
            TObjectAttribute.eObjectAttribute_ErrorKind, TObjectAttribute.eObjectAttribute_LocationX, TObjectAttribute.eObjectAttribute_LocationY,
            TObjectAttribute.eObjectAttribute_Name, TObjectAttribute.eObjectAttribute_Orientation, TObjectAttribute.eObjectAttribute_OwnerName,
            TObjectAttribute.eObjectAttribute_UnionIndex,
        };

        /// <summary>
        /// Adds IsHidden, TextAutoposition and TextVerticalAnchor, the same display trio that
        /// Parameter uses. SheetFileName repeats this list and adds FileName.
        /// </summary>
        public static readonly TObjectAttribute[] cAttributes_SheetName =
        {
            TObjectAttribute.eObjectAttribute_Accessible, TObjectAttribute.eObjectAttribute_AreaColor, TObjectAttribute.eObjectAttribute_Color,
            TObjectAttribute.eObjectAttribute_ErrorKind, TObjectAttribute.eObjectAttribute_IsHidden, TObjectAttribute.eObjectAttribute_LocationX,
            TObjectAttribute.eObjectAttribute_LocationY, TObjectAttribute.eObjectAttribute_TextAutoposition, TObjectAttribute.eObjectAttribute_TextVerticalAnchor,
            TObjectAttribute.eObjectAttribute_UnionIndex,
        };

        /// <summary>
        /// The SheetName list plus FileName, which falls alphabetically between ErrorKind and
        /// IsHidden. HarnessConnectorType has the same display entries, with HarnessType in place
        /// of FileName.
        /// </summary>
        public static readonly TObjectAttribute[] cAttributes_SheetFileName =
        {
            TObjectAttribute.eObjectAttribute_Accessible, TObjectAttribute.eObjectAttribute_AreaColor, TObjectAttribute.eObjectAttribute_Color,
            TObjectAttribute.eObjectAttribute_ErrorKind, TObjectAttribute.eObjectAttribute_FileName, TObjectAttribute.eObjectAttribute_IsHidden,
            TObjectAttribute.eObjectAttribute_LocationX, TObjectAttribute.eObjectAttribute_LocationY, TObjectAttribute.eObjectAttribute_TextAutoposition,
            TObjectAttribute.eObjectAttribute_TextVerticalAnchor, TObjectAttribute.eObjectAttribute_UnionIndex,
        };

        /// <summary>
        /// Holds only the common seven. No size, margin or grid attribute is listed for the sheet
        /// itself.
        /// </summary>
        public static readonly TObjectAttribute[] cAttributes_Sheet =
        {
            TObjectAttribute.eObjectAttribute_Accessible, TObjectAttribute.eObjectAttribute_AreaColor, TObjectAttribute.eObjectAttribute_Color,
            TObjectAttribute.eObjectAttribute_ErrorKind, TObjectAttribute.eObjectAttribute_LocationX, TObjectAttribute.eObjectAttribute_LocationY,
            TObjectAttribute.eObjectAttribute_UnionIndex,
        };

        /// <summary>
        /// Holds only the common seven, the same as the Sheet list.
        /// </summary>
        public static readonly TObjectAttribute[] cAttributes_SchLib =
        {
            TObjectAttribute.eObjectAttribute_Accessible, TObjectAttribute.eObjectAttribute_AreaColor, TObjectAttribute.eObjectAttribute_Color,
            TObjectAttribute.eObjectAttribute_ErrorKind, TObjectAttribute.eObjectAttribute_LocationX, TObjectAttribute.eObjectAttribute_LocationY,
            TObjectAttribute.eObjectAttribute_UnionIndex,
        };

        /// <summary>
        /// Adds IeeeSymbol, SymbolScaleFactor, IsMirrored, Orientation and LineWidth. The defaults
        /// hold a scale of 100 for both unit systems in cDefaultIEESymbolScale.
        /// </summary>
        public static readonly TObjectAttribute[] cAttributes_Symbol =
        {
            TObjectAttribute.eObjectAttribute_Accessible, TObjectAttribute.eObjectAttribute_AreaColor, TObjectAttribute.eObjectAttribute_Color,
            TObjectAttribute.eObjectAttribute_ErrorKind, TObjectAttribute.eObjectAttribute_IeeeSymbol, TObjectAttribute.eObjectAttribute_IsMirrored,
            TObjectAttribute.eObjectAttribute_LineWidth, TObjectAttribute.eObjectAttribute_LocationX, TObjectAttribute.eObjectAttribute_LocationY,
            TObjectAttribute.eObjectAttribute_Orientation, TObjectAttribute.eObjectAttribute_SymbolScaleFactor, TObjectAttribute.eObjectAttribute_UnionIndex,
        };

        /// <summary>
        /// Adds NoERCSymbol, which appears in no other list, and Orientation.
        /// </summary>
        public static readonly TObjectAttribute[] cAttributes_NoERC =
        {
            TObjectAttribute.eObjectAttribute_Accessible, TObjectAttribute.eObjectAttribute_AreaColor, TObjectAttribute.eObjectAttribute_Color,
            TObjectAttribute.eObjectAttribute_ErrorKind, TObjectAttribute.eObjectAttribute_LocationX, TObjectAttribute.eObjectAttribute_LocationY,
            TObjectAttribute.eObjectAttribute_NoERCSymbol, TObjectAttribute.eObjectAttribute_Orientation, TObjectAttribute.eObjectAttribute_UnionIndex,
        };

        /// <summary>
        /// Holds only the common seven. ErrorKind is in every list, so nothing here sets the error
        /// marker apart.
        /// </summary>
        public static readonly TObjectAttribute[] cAttributes_ErrorMarker =
        {
            TObjectAttribute.eObjectAttribute_Accessible, TObjectAttribute.eObjectAttribute_AreaColor, TObjectAttribute.eObjectAttribute_Color,
            TObjectAttribute.eObjectAttribute_ErrorKind, TObjectAttribute.eObjectAttribute_LocationX, TObjectAttribute.eObjectAttribute_LocationY,
            TObjectAttribute.eObjectAttribute_UnionIndex,
        };

        /// <summary>
        /// The longest list, with 38 entries. Pin name and pin designator each get the same five
        /// display attributes: CustomColor, CustomPosition_RotationAnchor,
        /// CustomPosition_RotationRelative, FontMode and PositionMode. These are kept as parallel
        /// sets, so an edit to one is not mirrored in the other. The rest are the electrical,
        /// formal-type and IEEE-symbol settings, PinLength, PinPackageLength, PinPropagationDelay,
        /// PinSwapId_Pin, PinHiddenNetName, PinDefaultValue, Name, Description, OwnerName, Width
        /// and the show and hide switches.
        /// </summary>
        public static readonly TObjectAttribute[] cAttributes_Pin =
        {
            TObjectAttribute.eObjectAttribute_Accessible, TObjectAttribute.eObjectAttribute_AreaColor, TObjectAttribute.eObjectAttribute_Color,
            TObjectAttribute.eObjectAttribute_Description, TObjectAttribute.eObjectAttribute_ErrorKind, TObjectAttribute.eObjectAttribute_IsHidden,
            TObjectAttribute.eObjectAttribute_LocationX, TObjectAttribute.eObjectAttribute_LocationY, TObjectAttribute.eObjectAttribute_Name,
            TObjectAttribute.eObjectAttribute_Orientation, TObjectAttribute.eObjectAttribute_OwnerName, TObjectAttribute.eObjectAttribute_ParameterReadOnlyState,
            TObjectAttribute.eObjectAttribute_PinDefaultValue, TObjectAttribute.eObjectAttribute_PinDesignator_CustomColor, TObjectAttribute.eObjectAttribute_PinDesignator_CustomPosition_RotationAnchor,
            TObjectAttribute.eObjectAttribute_PinDesignator_CustomPosition_RotationRelative, TObjectAttribute.eObjectAttribute_PinDesignator_FontMode, TObjectAttribute.eObjectAttribute_PinDesignator_PositionMode,
            TObjectAttribute.eObjectAttribute_PinElectrical, TObjectAttribute.eObjectAttribute_PinFormalType, TObjectAttribute.eObjectAttribute_PinHiddenNetName,
            TObjectAttribute.eObjectAttribute_PinIeeeSymbolInnerEdge, TObjectAttribute.eObjectAttribute_PinIeeeSymbolLineWidth, TObjectAttribute.eObjectAttribute_PinIeeeSymbolOuterEdge,
            TObjectAttribute.eObjectAttribute_PinLength, TObjectAttribute.eObjectAttribute_PinName_CustomColor, TObjectAttribute.eObjectAttribute_PinName_CustomPosition_RotationAnchor,
            TObjectAttribute.eObjectAttribute_PinName_CustomPosition_RotationRelative, TObjectAttribute.eObjectAttribute_PinName_FontMode, TObjectAttribute.eObjectAttribute_PinName_PositionMode,
            TObjectAttribute.eObjectAttribute_PinPackageLength, TObjectAttribute.eObjectAttribute_PinPropagationDelay, TObjectAttribute.eObjectAttribute_PinSwapId_Pin,
            TObjectAttribute.eObjectAttribute_ShowDesignator, TObjectAttribute.eObjectAttribute_ShowName, TObjectAttribute.eObjectAttribute_TextAutoposition,
            TObjectAttribute.eObjectAttribute_UnionIndex, TObjectAttribute.eObjectAttribute_Width,
        };

        /// <summary>
        /// Adds Name, PortIOType, HarnessType, Alignment, TextColor, OwnerName, Width, Height and
        /// AutoSize. Height and AutoSize appear in no other list.
        /// </summary>
        public static readonly TObjectAttribute[] cAttributes_Port =
        {
            TObjectAttribute.eObjectAttribute_Accessible, TObjectAttribute.eObjectAttribute_Alignment, TObjectAttribute.eObjectAttribute_AreaColor,
            TObjectAttribute.eObjectAttribute_AutoSize, TObjectAttribute.eObjectAttribute_Color, TObjectAttribute.eObjectAttribute_ErrorKind,
            TObjectAttribute.eObjectAttribute_HarnessType, TObjectAttribute.eObjectAttribute_Height, TObjectAttribute.eObjectAttribute_LocationX,
            TObjectAttribute.eObjectAttribute_LocationY, TObjectAttribute.eObjectAttribute_Name, TObjectAttribute.eObjectAttribute_OwnerName,
            TObjectAttribute.eObjectAttribute_PortIOType, TObjectAttribute.eObjectAttribute_TextColor, TObjectAttribute.eObjectAttribute_UnionIndex,
            TObjectAttribute.eObjectAttribute_Width,
        };

        /// <summary>
        /// Adds PowerObjectStyle and PowerObjectShowNetName, neither of which appears in any other
        /// list.
        /// </summary>
        public static readonly TObjectAttribute[] cAttributes_PowerObject =
        {
            TObjectAttribute.eObjectAttribute_Accessible, TObjectAttribute.eObjectAttribute_AreaColor, TObjectAttribute.eObjectAttribute_Color,
            TObjectAttribute.eObjectAttribute_ErrorKind, TObjectAttribute.eObjectAttribute_LocationX, TObjectAttribute.eObjectAttribute_LocationY,
            TObjectAttribute.eObjectAttribute_PowerObjectShowNetName, TObjectAttribute.eObjectAttribute_PowerObjectStyle, TObjectAttribute.eObjectAttribute_UnionIndex,
        };

        /// <summary>
        /// Adds Name, OwnerName, PortIOType, ArrowKind, BusTextStyle, HarnessType, TextColor and
        /// SheetEntryDistanceFromTop. ArrowKind appears in no other list.
        /// </summary>
        public static readonly TObjectAttribute[] cAttributes_SheetEntry =
        {
            TObjectAttribute.eObjectAttribute_Accessible, TObjectAttribute.eObjectAttribute_AreaColor, TObjectAttribute.eObjectAttribute_ArrowKind,
            TObjectAttribute.eObjectAttribute_BusTextStyle, TObjectAttribute.eObjectAttribute_Color, TObjectAttribute.eObjectAttribute_ErrorKind,
            TObjectAttribute.eObjectAttribute_HarnessType, TObjectAttribute.eObjectAttribute_LocationX, TObjectAttribute.eObjectAttribute_LocationY,
            TObjectAttribute.eObjectAttribute_Name, TObjectAttribute.eObjectAttribute_OwnerName, TObjectAttribute.eObjectAttribute_PortIOType,
            TObjectAttribute.eObjectAttribute_SheetEntryDistanceFromTop, TObjectAttribute.eObjectAttribute_TextColor, TObjectAttribute.eObjectAttribute_UnionIndex,
        };

        /// <summary>
        /// Adds SheetName and SheetFileName as attributes of the symbol, along with
        /// ShowHiddenFields, Solid and OwnerName. It also carries the ObjectId, Revision and Vault
        /// trio that SchComponent and ReuseSheetSymbol have.
        /// </summary>
        public static readonly TObjectAttribute[] cAttributes_SheetSymbol =
        {
            TObjectAttribute.eObjectAttribute_Accessible, TObjectAttribute.eObjectAttribute_AreaColor, TObjectAttribute.eObjectAttribute_Color,
            TObjectAttribute.eObjectAttribute_ErrorKind, TObjectAttribute.eObjectAttribute_LocationX, TObjectAttribute.eObjectAttribute_LocationY,
            TObjectAttribute.eObjectAttribute_ObjectId, TObjectAttribute.eObjectAttribute_OwnerName, TObjectAttribute.eObjectAttribute_Revision,
            TObjectAttribute.eObjectAttribute_SheetFileName, TObjectAttribute.eObjectAttribute_SheetName, TObjectAttribute.eObjectAttribute_ShowHiddenFields,
            TObjectAttribute.eObjectAttribute_Solid, TObjectAttribute.eObjectAttribute_UnionIndex, TObjectAttribute.eObjectAttribute_Vault,
        };

        /// <summary>
        /// Holds only the common seven, the same as the Probe list.
        /// </summary>
        public static readonly TObjectAttribute[] cAttributes_TaskHolder =
        {
            TObjectAttribute.eObjectAttribute_Accessible, TObjectAttribute.eObjectAttribute_AreaColor, TObjectAttribute.eObjectAttribute_Color,
            TObjectAttribute.eObjectAttribute_ErrorKind, TObjectAttribute.eObjectAttribute_LocationX, TObjectAttribute.eObjectAttribute_LocationY,
            TObjectAttribute.eObjectAttribute_UnionIndex,
        };

        /// <summary>
        /// Holds only the common seven. It lists no name or style attribute, although Port and
        /// PowerObject, its companions in NetIdentifierObjectsArray, do.
        /// </summary>
        public static readonly TObjectAttribute[] cAttributes_CrossSheetConnector =
        {
            TObjectAttribute.eObjectAttribute_Accessible, TObjectAttribute.eObjectAttribute_AreaColor, TObjectAttribute.eObjectAttribute_Color,
            TObjectAttribute.eObjectAttribute_ErrorKind, TObjectAttribute.eObjectAttribute_LocationX, TObjectAttribute.eObjectAttribute_LocationY,
            TObjectAttribute.eObjectAttribute_UnionIndex,
        };

        /// <summary>
        /// Holds only the common seven. Blanket, its neighbour in AdditionalObjectsArray, also
        /// lists Collapsed and LineStyle.
        /// </summary>
        public static readonly TObjectAttribute[] cAttributes_CompileMask =
        {
            TObjectAttribute.eObjectAttribute_Accessible, TObjectAttribute.eObjectAttribute_AreaColor, TObjectAttribute.eObjectAttribute_Color,
            TObjectAttribute.eObjectAttribute_ErrorKind, TObjectAttribute.eObjectAttribute_LocationX, TObjectAttribute.eObjectAttribute_LocationY,
            TObjectAttribute.eObjectAttribute_UnionIndex,
        };

        /// <summary>
        /// Adds HarnessType, HarnessConnectorSide and HideHarnessConnectorType. The last two appear
        /// in no other list.
        /// </summary>
        public static readonly TObjectAttribute[] cAttributes_HarnessConnector =
        {
            TObjectAttribute.eObjectAttribute_Accessible, TObjectAttribute.eObjectAttribute_AreaColor, TObjectAttribute.eObjectAttribute_Color,
            TObjectAttribute.eObjectAttribute_ErrorKind, TObjectAttribute.eObjectAttribute_HarnessConnectorSide, TObjectAttribute.eObjectAttribute_HarnessType,
            TObjectAttribute.eObjectAttribute_HideHarnessConnectorType, TObjectAttribute.eObjectAttribute_LocationX, TObjectAttribute.eObjectAttribute_LocationY,
            TObjectAttribute.eObjectAttribute_UnionIndex,
        };

        /// <summary>
        /// Shares SheetEntryDistanceFromTop, BusTextStyle, Name, OwnerName, HarnessType and
        /// TextColor with SheetEntry, its companion in EntryObjectsArray. It lists no ArrowKind or
        /// PortIOType.
        /// </summary>
        public static readonly TObjectAttribute[] cAttributes_HarnessEntry =
        {
            TObjectAttribute.eObjectAttribute_Accessible, TObjectAttribute.eObjectAttribute_AreaColor, TObjectAttribute.eObjectAttribute_BusTextStyle,
            TObjectAttribute.eObjectAttribute_Color, TObjectAttribute.eObjectAttribute_ErrorKind, TObjectAttribute.eObjectAttribute_HarnessType,
            TObjectAttribute.eObjectAttribute_LocationX, TObjectAttribute.eObjectAttribute_LocationY, TObjectAttribute.eObjectAttribute_Name,
            TObjectAttribute.eObjectAttribute_OwnerName, TObjectAttribute.eObjectAttribute_SheetEntryDistanceFromTop, TObjectAttribute.eObjectAttribute_TextColor,
            TObjectAttribute.eObjectAttribute_UnionIndex,
        };

        /// <summary>
        /// Adds HarnessType and the display trio IsHidden, TextAutoposition and TextVerticalAnchor,
        /// placed in alphabetical order among the common seven.
        /// </summary>
        public static readonly TObjectAttribute[] cAttributes_HarnessConnectorType =
        {
            TObjectAttribute.eObjectAttribute_Accessible, TObjectAttribute.eObjectAttribute_AreaColor, TObjectAttribute.eObjectAttribute_Color,
            TObjectAttribute.eObjectAttribute_ErrorKind, TObjectAttribute.eObjectAttribute_HarnessType, TObjectAttribute.eObjectAttribute_IsHidden,
            TObjectAttribute.eObjectAttribute_LocationX, TObjectAttribute.eObjectAttribute_LocationY, TObjectAttribute.eObjectAttribute_TextAutoposition,
            TObjectAttribute.eObjectAttribute_TextVerticalAnchor, TObjectAttribute.eObjectAttribute_UnionIndex,
        };

        /// <summary>
        /// Holds only the common seven.
        /// </summary>
        public static readonly TObjectAttribute[] cAttributes_Harness =
        {
            TObjectAttribute.eObjectAttribute_Accessible, TObjectAttribute.eObjectAttribute_AreaColor, TObjectAttribute.eObjectAttribute_Color,
            TObjectAttribute.eObjectAttribute_ErrorKind, TObjectAttribute.eObjectAttribute_LocationX, TObjectAttribute.eObjectAttribute_LocationY,
            TObjectAttribute.eObjectAttribute_UnionIndex,
        };

        /// <summary>
        /// Adds Collapsed and LineStyle, the two entries it shares with Note. Unlike Note, it has
        /// no Solid or Transparent.
        /// </summary>
        public static readonly TObjectAttribute[] cAttributes_Blanket =
        {
            TObjectAttribute.eObjectAttribute_Accessible, TObjectAttribute.eObjectAttribute_AreaColor, TObjectAttribute.eObjectAttribute_Collapsed,
            TObjectAttribute.eObjectAttribute_Color, TObjectAttribute.eObjectAttribute_ErrorKind, TObjectAttribute.eObjectAttribute_LineStyle,
            TObjectAttribute.eObjectAttribute_LocationX, TObjectAttribute.eObjectAttribute_LocationY, TObjectAttribute.eObjectAttribute_UnionIndex,
        };

        /// <summary>
        /// Holds only the common seven.
        /// </summary>
        public static readonly TObjectAttribute[] cAttributes_RTFLink =
        {
            TObjectAttribute.eObjectAttribute_Accessible, TObjectAttribute.eObjectAttribute_AreaColor, TObjectAttribute.eObjectAttribute_Color,
            TObjectAttribute.eObjectAttribute_ErrorKind, TObjectAttribute.eObjectAttribute_LocationX, TObjectAttribute.eObjectAttribute_LocationY,
            TObjectAttribute.eObjectAttribute_UnionIndex,
        };

        /// <summary>
        /// Holds only the common seven.
        /// </summary>
        public static readonly TObjectAttribute[] cAttributes_HarnessWiringDiagram =
        {
            TObjectAttribute.eObjectAttribute_Accessible, TObjectAttribute.eObjectAttribute_AreaColor, TObjectAttribute.eObjectAttribute_Color,
            TObjectAttribute.eObjectAttribute_ErrorKind, TObjectAttribute.eObjectAttribute_LocationX, TObjectAttribute.eObjectAttribute_LocationY,
            TObjectAttribute.eObjectAttribute_UnionIndex,
        };

        /// <summary>
        /// Holds only the common seven.
        /// </summary>
        public static readonly TObjectAttribute[] cAttributes_HarnessLayoutDrawing =
        {
            TObjectAttribute.eObjectAttribute_Accessible, TObjectAttribute.eObjectAttribute_AreaColor, TObjectAttribute.eObjectAttribute_Color,
            TObjectAttribute.eObjectAttribute_ErrorKind, TObjectAttribute.eObjectAttribute_LocationX, TObjectAttribute.eObjectAttribute_LocationY,
            TObjectAttribute.eObjectAttribute_UnionIndex,
        };

        /// <summary>
        /// Adds Designator, DesignatorLocked and OwnerName, a small subset of what SchComponent
        /// lists.
        /// </summary>
        public static readonly TObjectAttribute[] cAttributes_HarnessComponent =
        {
            TObjectAttribute.eObjectAttribute_Accessible, TObjectAttribute.eObjectAttribute_AreaColor, TObjectAttribute.eObjectAttribute_Color,
            TObjectAttribute.eObjectAttribute_Designator, TObjectAttribute.eObjectAttribute_DesignatorLocked, TObjectAttribute.eObjectAttribute_ErrorKind,
            TObjectAttribute.eObjectAttribute_LocationX, TObjectAttribute.eObjectAttribute_LocationY, TObjectAttribute.eObjectAttribute_OwnerName,
            TObjectAttribute.eObjectAttribute_UnionIndex,
        };

        /// <summary>
        /// Adds Comment, Designator, DesignatorLocked, LineStyle, OwnerName and SchComponentKind.
        /// HarnessCable lists the same entries without LineStyle.
        /// </summary>
        public static readonly TObjectAttribute[] cAttributes_HarnessWire =
        {
            TObjectAttribute.eObjectAttribute_Accessible, TObjectAttribute.eObjectAttribute_AreaColor, TObjectAttribute.eObjectAttribute_Color,
            TObjectAttribute.eObjectAttribute_Comment, TObjectAttribute.eObjectAttribute_Designator, TObjectAttribute.eObjectAttribute_DesignatorLocked,
            TObjectAttribute.eObjectAttribute_ErrorKind, TObjectAttribute.eObjectAttribute_LineStyle, TObjectAttribute.eObjectAttribute_LocationX,
            TObjectAttribute.eObjectAttribute_LocationY, TObjectAttribute.eObjectAttribute_OwnerName, TObjectAttribute.eObjectAttribute_SchComponentKind,
            TObjectAttribute.eObjectAttribute_UnionIndex,
        };

        /// <summary>
        /// Adds HarnessSpliceStyle, which no other list carries. HarnessSpliceData holds only the
        /// common seven.
        /// </summary>
        public static readonly TObjectAttribute[] cAttributes_HarnessSplice =
        {
            TObjectAttribute.eObjectAttribute_Accessible, TObjectAttribute.eObjectAttribute_AreaColor, TObjectAttribute.eObjectAttribute_Color,
            TObjectAttribute.eObjectAttribute_ErrorKind, TObjectAttribute.eObjectAttribute_HarnessSpliceStyle, TObjectAttribute.eObjectAttribute_LocationX,
            TObjectAttribute.eObjectAttribute_LocationY, TObjectAttribute.eObjectAttribute_UnionIndex,
        };

        /// <summary>
        /// Adds Alignment, TextColor, SchComponentKind and ShowOnlyFirstLine. ShowOnlyFirstLine
        /// appears in no other list.
        /// </summary>
        public static readonly TObjectAttribute[] cAttributes_HarnessLayoutLabel =
        {
            TObjectAttribute.eObjectAttribute_Accessible, TObjectAttribute.eObjectAttribute_Alignment, TObjectAttribute.eObjectAttribute_AreaColor,
            TObjectAttribute.eObjectAttribute_Color, TObjectAttribute.eObjectAttribute_ErrorKind, TObjectAttribute.eObjectAttribute_LocationX,
            TObjectAttribute.eObjectAttribute_LocationY, TObjectAttribute.eObjectAttribute_SchComponentKind, TObjectAttribute.eObjectAttribute_ShowOnlyFirstLine,
            TObjectAttribute.eObjectAttribute_TextColor, TObjectAttribute.eObjectAttribute_UnionIndex,
        };

        /// <summary>
        /// Adds IsLengthSetManually and ShowBreakSymbol, neither of which appears in any other
        /// list.
        /// </summary>
        public static readonly TObjectAttribute[] cAttributes_HarnessBundle =
        {
            TObjectAttribute.eObjectAttribute_Accessible, TObjectAttribute.eObjectAttribute_AreaColor, TObjectAttribute.eObjectAttribute_Color,
            TObjectAttribute.eObjectAttribute_ErrorKind, TObjectAttribute.eObjectAttribute_IsLengthSetManually, TObjectAttribute.eObjectAttribute_LocationX,
            TObjectAttribute.eObjectAttribute_LocationY, TObjectAttribute.eObjectAttribute_ShowBreakSymbol, TObjectAttribute.eObjectAttribute_UnionIndex,
        };

        /// <summary>
        /// Adds Name and OwnerName only.
        /// </summary>
        public static readonly TObjectAttribute[] cAttributes_HarnessLogicalSignal =
        {
            TObjectAttribute.eObjectAttribute_Accessible, TObjectAttribute.eObjectAttribute_AreaColor, TObjectAttribute.eObjectAttribute_Color,
            TObjectAttribute.eObjectAttribute_ErrorKind, TObjectAttribute.eObjectAttribute_LocationX, TObjectAttribute.eObjectAttribute_LocationY,
            TObjectAttribute.eObjectAttribute_Name, TObjectAttribute.eObjectAttribute_OwnerName, TObjectAttribute.eObjectAttribute_UnionIndex,
        };

        /// <summary>
        /// Holds only the common seven.
        /// </summary>
        public static readonly TObjectAttribute[] cAttributes_HarnessPin =
        {
            TObjectAttribute.eObjectAttribute_Accessible, TObjectAttribute.eObjectAttribute_AreaColor, TObjectAttribute.eObjectAttribute_Color,
            TObjectAttribute.eObjectAttribute_ErrorKind, TObjectAttribute.eObjectAttribute_LocationX, TObjectAttribute.eObjectAttribute_LocationY,
            TObjectAttribute.eObjectAttribute_UnionIndex,
        };

        /// <summary>
        /// Holds only the common seven.
        /// </summary>
        public static readonly TObjectAttribute[] cAttributes_HarnessWireLabel =
        {
            TObjectAttribute.eObjectAttribute_Accessible, TObjectAttribute.eObjectAttribute_AreaColor, TObjectAttribute.eObjectAttribute_Color,
            TObjectAttribute.eObjectAttribute_ErrorKind, TObjectAttribute.eObjectAttribute_LocationX, TObjectAttribute.eObjectAttribute_LocationY,
            TObjectAttribute.eObjectAttribute_UnionIndex,
        };

        /// <summary>
        /// Adds Comment and OwnerName. Compared with HarnessWire, it has no designator, kind or
        /// line style entries.
        /// </summary>
        public static readonly TObjectAttribute[] cAttributes_HarnessWireData =
        {
            TObjectAttribute.eObjectAttribute_Accessible, TObjectAttribute.eObjectAttribute_AreaColor, TObjectAttribute.eObjectAttribute_Color,
            TObjectAttribute.eObjectAttribute_Comment, TObjectAttribute.eObjectAttribute_ErrorKind, TObjectAttribute.eObjectAttribute_LocationX,
            TObjectAttribute.eObjectAttribute_LocationY, TObjectAttribute.eObjectAttribute_OwnerName, TObjectAttribute.eObjectAttribute_UnionIndex,
        };

        /// <summary>
        /// Holds only the common seven.
        /// </summary>
        public static readonly TObjectAttribute[] cAttributes_HarnessSpliceData =
        {
            TObjectAttribute.eObjectAttribute_Accessible, TObjectAttribute.eObjectAttribute_AreaColor, TObjectAttribute.eObjectAttribute_Color,
            TObjectAttribute.eObjectAttribute_ErrorKind, TObjectAttribute.eObjectAttribute_LocationX, TObjectAttribute.eObjectAttribute_LocationY,
            TObjectAttribute.eObjectAttribute_UnionIndex,
        };

        /// <summary>
        /// Adds HarnessShieldStyle, Orientation and SchComponentKind. HarnessShieldData holds only
        /// the common seven.
        /// </summary>
        public static readonly TObjectAttribute[] cAttributes_HarnessShield =
        {
            TObjectAttribute.eObjectAttribute_Accessible, TObjectAttribute.eObjectAttribute_AreaColor, TObjectAttribute.eObjectAttribute_Color,
            TObjectAttribute.eObjectAttribute_ErrorKind, TObjectAttribute.eObjectAttribute_HarnessShieldStyle, TObjectAttribute.eObjectAttribute_LocationX,
            TObjectAttribute.eObjectAttribute_LocationY, TObjectAttribute.eObjectAttribute_Orientation, TObjectAttribute.eObjectAttribute_SchComponentKind,
            TObjectAttribute.eObjectAttribute_UnionIndex,
        };

        /// <summary>
        /// Adds Orientation only, giving the same eight entries as BasicContainer.
        /// </summary>
        public static readonly TObjectAttribute[] cAttributes_HarnessTwist =
        {
            TObjectAttribute.eObjectAttribute_Accessible, TObjectAttribute.eObjectAttribute_AreaColor, TObjectAttribute.eObjectAttribute_Color,
            TObjectAttribute.eObjectAttribute_ErrorKind, TObjectAttribute.eObjectAttribute_LocationX, TObjectAttribute.eObjectAttribute_LocationY,
            TObjectAttribute.eObjectAttribute_Orientation, TObjectAttribute.eObjectAttribute_UnionIndex,
        };

        /// <summary>
        /// Adds HarnessNoConnectStyle, Name, OwnerName, ShowName, TextColor and
        /// ParameterReadOnlyState. HarnessNoConnectData lists only the common seven.
        /// </summary>
        public static readonly TObjectAttribute[] cAttributes_HarnessNoConnect =
        {
            TObjectAttribute.eObjectAttribute_Accessible, TObjectAttribute.eObjectAttribute_AreaColor, TObjectAttribute.eObjectAttribute_Color,
            TObjectAttribute.eObjectAttribute_ErrorKind, TObjectAttribute.eObjectAttribute_HarnessNoConnectStyle, TObjectAttribute.eObjectAttribute_LocationX,
            TObjectAttribute.eObjectAttribute_LocationY, TObjectAttribute.eObjectAttribute_Name, TObjectAttribute.eObjectAttribute_OwnerName,
            TObjectAttribute.eObjectAttribute_ParameterReadOnlyState, TObjectAttribute.eObjectAttribute_ShowName, TObjectAttribute.eObjectAttribute_TextColor,
            TObjectAttribute.eObjectAttribute_UnionIndex,
        };

        /// <summary>
        /// Holds only the common seven, like the other harness data lists for splices, shields,
        /// twists and cables.
        /// </summary>
        public static readonly TObjectAttribute[] cAttributes_HarnessNoConnectData =
        {
            TObjectAttribute.eObjectAttribute_Accessible, TObjectAttribute.eObjectAttribute_AreaColor, TObjectAttribute.eObjectAttribute_Color,
            TObjectAttribute.eObjectAttribute_ErrorKind, TObjectAttribute.eObjectAttribute_LocationX, TObjectAttribute.eObjectAttribute_LocationY,
            TObjectAttribute.eObjectAttribute_UnionIndex,
        };

        /// <summary>
        /// Holds only the common seven.
        /// </summary>
        public static readonly TObjectAttribute[] cAttributes_HarnessShieldData =
        {
            TObjectAttribute.eObjectAttribute_Accessible, TObjectAttribute.eObjectAttribute_AreaColor, TObjectAttribute.eObjectAttribute_Color,
            TObjectAttribute.eObjectAttribute_ErrorKind, TObjectAttribute.eObjectAttribute_LocationX, TObjectAttribute.eObjectAttribute_LocationY,
            TObjectAttribute.eObjectAttribute_UnionIndex,
        };

        /// <summary>
        /// Holds only the common seven.
        /// </summary>
        public static readonly TObjectAttribute[] cAttributes_HarnessTwistData =
        {
            TObjectAttribute.eObjectAttribute_Accessible, TObjectAttribute.eObjectAttribute_AreaColor, TObjectAttribute.eObjectAttribute_Color,
            TObjectAttribute.eObjectAttribute_ErrorKind, TObjectAttribute.eObjectAttribute_LocationX, TObjectAttribute.eObjectAttribute_LocationY,
            TObjectAttribute.eObjectAttribute_UnionIndex,
        };

        /// <summary>
        /// The HarnessWire list without LineStyle: Comment, Designator, DesignatorLocked, OwnerName
        /// and SchComponentKind on top of the common seven.
        /// </summary>
        public static readonly TObjectAttribute[] cAttributes_HarnessCable =
        {
            TObjectAttribute.eObjectAttribute_Accessible, TObjectAttribute.eObjectAttribute_AreaColor, TObjectAttribute.eObjectAttribute_Color,
            TObjectAttribute.eObjectAttribute_Comment, TObjectAttribute.eObjectAttribute_Designator, TObjectAttribute.eObjectAttribute_DesignatorLocked,
            TObjectAttribute.eObjectAttribute_ErrorKind, TObjectAttribute.eObjectAttribute_LocationX, TObjectAttribute.eObjectAttribute_LocationY,
            TObjectAttribute.eObjectAttribute_OwnerName, TObjectAttribute.eObjectAttribute_SchComponentKind, TObjectAttribute.eObjectAttribute_UnionIndex,
        };

        /// <summary>
        /// Holds only the common seven.
        /// </summary>
        public static readonly TObjectAttribute[] cAttributes_HarnessCableData =
        {
            TObjectAttribute.eObjectAttribute_Accessible, TObjectAttribute.eObjectAttribute_AreaColor, TObjectAttribute.eObjectAttribute_Color,
            TObjectAttribute.eObjectAttribute_ErrorKind, TObjectAttribute.eObjectAttribute_LocationX, TObjectAttribute.eObjectAttribute_LocationY,
            TObjectAttribute.eObjectAttribute_UnionIndex,
        };

        /// <summary>
        /// Holds only the common seven. None of the Image list's FileName, ImageEmbed or
        /// ImageKeepAspect entries are listed here.
        /// </summary>
        public static readonly TObjectAttribute[] cAttributes_ImageParameter =
        {
            TObjectAttribute.eObjectAttribute_Accessible, TObjectAttribute.eObjectAttribute_AreaColor, TObjectAttribute.eObjectAttribute_Color,
            TObjectAttribute.eObjectAttribute_ErrorKind, TObjectAttribute.eObjectAttribute_LocationX, TObjectAttribute.eObjectAttribute_LocationY,
            TObjectAttribute.eObjectAttribute_UnionIndex,
        };

        /// <summary>
        /// Adds Orientation only.
        /// </summary>
        public static readonly TObjectAttribute[] cAttributes_BasicContainer =
        {
            TObjectAttribute.eObjectAttribute_Accessible, TObjectAttribute.eObjectAttribute_AreaColor, TObjectAttribute.eObjectAttribute_Color,
            TObjectAttribute.eObjectAttribute_ErrorKind, TObjectAttribute.eObjectAttribute_LocationX, TObjectAttribute.eObjectAttribute_LocationY,
            TObjectAttribute.eObjectAttribute_Orientation, TObjectAttribute.eObjectAttribute_UnionIndex,
        };

        /// <summary>
        /// Adds HarnessBrush, SchComponentKind and Transparent. This is the only list with
        /// Transparent but no Solid.
        /// </summary>
        public static readonly TObjectAttribute[] cAttributes_HarnessCovering =
        {
            TObjectAttribute.eObjectAttribute_Accessible, TObjectAttribute.eObjectAttribute_AreaColor, TObjectAttribute.eObjectAttribute_Color,
            TObjectAttribute.eObjectAttribute_ErrorKind, TObjectAttribute.eObjectAttribute_HarnessBrush, TObjectAttribute.eObjectAttribute_LocationX,
            TObjectAttribute.eObjectAttribute_LocationY, TObjectAttribute.eObjectAttribute_SchComponentKind, TObjectAttribute.eObjectAttribute_Transparent,
            TObjectAttribute.eObjectAttribute_UnionIndex,
        };

        /// <summary>
        /// Holds only the common seven.
        /// </summary>
        public static readonly TObjectAttribute[] cAttributes_HarnessWireBreak =
        {
            TObjectAttribute.eObjectAttribute_Accessible, TObjectAttribute.eObjectAttribute_AreaColor, TObjectAttribute.eObjectAttribute_Color,
            TObjectAttribute.eObjectAttribute_ErrorKind, TObjectAttribute.eObjectAttribute_LocationX, TObjectAttribute.eObjectAttribute_LocationY,
            TObjectAttribute.eObjectAttribute_UnionIndex,
        };

        /// <summary>
        /// Adds TextColor only.
        /// </summary>
        public static readonly TObjectAttribute[] cAttributes_FunctionalBlock =
        {
            TObjectAttribute.eObjectAttribute_Accessible, TObjectAttribute.eObjectAttribute_AreaColor, TObjectAttribute.eObjectAttribute_Color,
            TObjectAttribute.eObjectAttribute_ErrorKind, TObjectAttribute.eObjectAttribute_LocationX, TObjectAttribute.eObjectAttribute_LocationY,
            TObjectAttribute.eObjectAttribute_TextColor, TObjectAttribute.eObjectAttribute_UnionIndex,
        };

        /// <summary>
        /// Holds only the common seven. It has none of the TextFrame list's text or box entries.
        /// </summary>
        public static readonly TObjectAttribute[] cAttributes_FunctionalTextFrame =
        {
            TObjectAttribute.eObjectAttribute_Accessible, TObjectAttribute.eObjectAttribute_AreaColor, TObjectAttribute.eObjectAttribute_Color,
            TObjectAttribute.eObjectAttribute_ErrorKind, TObjectAttribute.eObjectAttribute_LocationX, TObjectAttribute.eObjectAttribute_LocationY,
            TObjectAttribute.eObjectAttribute_UnionIndex,
        };

        /// <summary>
        /// Adds LineStyle, Orientation, Solid and Transparent, which is the Rectangle list's
        /// outline-and-fill set plus Orientation.
        /// </summary>
        public static readonly TObjectAttribute[] cAttributes_SchematicBlock =
        {
            TObjectAttribute.eObjectAttribute_Accessible, TObjectAttribute.eObjectAttribute_AreaColor, TObjectAttribute.eObjectAttribute_Color,
            TObjectAttribute.eObjectAttribute_ErrorKind, TObjectAttribute.eObjectAttribute_LineStyle, TObjectAttribute.eObjectAttribute_LocationX,
            TObjectAttribute.eObjectAttribute_LocationY, TObjectAttribute.eObjectAttribute_Orientation, TObjectAttribute.eObjectAttribute_Solid,
            TObjectAttribute.eObjectAttribute_Transparent, TObjectAttribute.eObjectAttribute_UnionIndex,
        };

        /// <summary>
        /// Adds HarnessConnectionPointStyle, Name, OwnerName and ShowName.
        /// HarnessConnectionPointStyle appears in no other list.
        /// </summary>
        public static readonly TObjectAttribute[] cAttributes_HarnessLayoutConnectionPoint =
        {
            TObjectAttribute.eObjectAttribute_Accessible, TObjectAttribute.eObjectAttribute_AreaColor, TObjectAttribute.eObjectAttribute_Color,
            TObjectAttribute.eObjectAttribute_ErrorKind, TObjectAttribute.eObjectAttribute_HarnessConnectionPointStyle, TObjectAttribute.eObjectAttribute_LocationX,
            TObjectAttribute.eObjectAttribute_LocationY, TObjectAttribute.eObjectAttribute_Name, TObjectAttribute.eObjectAttribute_OwnerName,
            TObjectAttribute.eObjectAttribute_ShowName, TObjectAttribute.eObjectAttribute_UnionIndex,
        };

        /// <summary>
        /// Holds only the common seven.
        /// </summary>
        public static readonly TObjectAttribute[] cAttributes_ElectronicsSystemDesignDocument =
        {
            TObjectAttribute.eObjectAttribute_Accessible, TObjectAttribute.eObjectAttribute_AreaColor, TObjectAttribute.eObjectAttribute_Color,
            TObjectAttribute.eObjectAttribute_ErrorKind, TObjectAttribute.eObjectAttribute_LocationX, TObjectAttribute.eObjectAttribute_LocationY,
            TObjectAttribute.eObjectAttribute_UnionIndex,
        };

        /// <summary>
        /// Holds only the common seven.
        /// </summary>
        public static readonly TObjectAttribute[] cAttributes_FunctionalConnectionLine =
        {
            TObjectAttribute.eObjectAttribute_Accessible, TObjectAttribute.eObjectAttribute_AreaColor, TObjectAttribute.eObjectAttribute_Color,
            TObjectAttribute.eObjectAttribute_ErrorKind, TObjectAttribute.eObjectAttribute_LocationX, TObjectAttribute.eObjectAttribute_LocationY,
            TObjectAttribute.eObjectAttribute_UnionIndex,
        };

        /// <summary>
        /// Adds Description, ObjectId, Revision and Vault. Unlike SheetSymbol, it lists no
        /// SheetName, SheetFileName, ShowHiddenFields, Solid or OwnerName, although
        /// SheetSymbolObjectsArray groups the two kinds together.
        /// </summary>
        public static readonly TObjectAttribute[] cAttributes_ReuseSheetSymbol =
        {
            TObjectAttribute.eObjectAttribute_Accessible, TObjectAttribute.eObjectAttribute_AreaColor, TObjectAttribute.eObjectAttribute_Color,
            TObjectAttribute.eObjectAttribute_Description, TObjectAttribute.eObjectAttribute_ErrorKind, TObjectAttribute.eObjectAttribute_LocationX,
            TObjectAttribute.eObjectAttribute_LocationY, TObjectAttribute.eObjectAttribute_ObjectId, TObjectAttribute.eObjectAttribute_Revision,
            TObjectAttribute.eObjectAttribute_UnionIndex, TObjectAttribute.eObjectAttribute_Vault,
        };
    }
}
