/*
 * Holds fixed strings: an IDX version value, design-summary names, property names for arcs,
 * ellipses, parabolas, splines, parts, components, holes, vias, board areas and keepouts, and the
 * texts for a few property values. Every member is a public const string. C# copies each value
 * into any assembly that uses it at compile time, so changing a value means rebuilding those
 * assemblies as well.
 */
using Mechatronic.ComponentModel;
using System.ComponentModel;

namespace Melnotro.Designer.Mechatronic
{
    public class IdxUtils
    {
        #region Constants

        /// <summary>
        /// Being a string, the version compares as text, so "6.0" and "6" are different values.
        /// </summary>
        public const string CurrentIdxVersion = "6.0";

        /// <summary>
        /// Prefixed names such as IDX_VERSION or AD_BOARD_ORIGIN sit in the same group as plain
        /// ones such as BoardColor and IsRF20, so a prefix does not tell which group a name belongs
        /// to.
        /// </summary>
        public const string DesignSummaryIdxVersion = "IDX_VERSION";
        public const string DesignSummaryExternalSourceName = "IDX_DESIGN_SUMMARY";
        public const string DesignSummaryUnitsPropertyName = "IDX_DESIGN_UNITS";
        public const string DesignSummaryDesignFileName = "IDX_DESIGN_FILE";
        public const string DesignSummaryBoardColor = "BoardColor";
        public const string DesignSummaryBoardCoreColor = "BoardCoreColor";
        public const string DesignSummaryBoardCoreOpacity = "BoardCoreOpacity";
        public const string DesignSummaryCopperLayers = "BoardCopperLayers";
        public const string DesignSummaryLayers = "BoardLayers";
        public const string DesignSummarySplitLines = "BoardSplitLines";
        public const string DesignSummaryRegions = "BoardRegions";
        public const string DesignSummaryBendingLines = "BoardBendingLines";
        public const string DesignSummaryIsRF20 = "IsRF20";
        public const string DesignSummaryPushComment = "PUSH_COMMENT";
        public const string DesignSummaryADWorkflowState = "AD_EDMD_WORKFLOW_STATE";
        public const string DesignSummaryADLayersExportMode = "AD_LAYERS_EXPORT_MODE";
        public const string DesignSummaryADCopperExportFeatures = "AD_COPPER_EXPORT_FEATURES";
        public const string DesignSummaryADCollaborationFlags = "AD_COLLABORATION_FLAGS";
        public const string DesignSummaryADChanges = "AD_EDMD_CHANGES";
        public const string DesignSummaryCoordinateSystemTranslation = "AD_COORDINATE_SYSTEM_TRANSLATION";
        public const string DesignSummaryBoardOrigin = "AD_BOARD_ORIGIN";
        public const string DesignSummaryOffsetMcadToEcadBoardOrigin = "AD_OFFSET_BOARD_ORIGIN_MCAD_TO_ECAD";
        /// <summary>
        /// The three unit texts are distinct only in their suffix (MIL, MM, AD_COORD), so any
        /// comparison has to use the full string.
        /// </summary>
        public const string DesignSummaryUnitsMil = "IDX_DESIGN_SUMMARY_UNITS_MIL";
        public const string DesignSummaryUnitsMm = "IDX_DESIGN_SUMMARY_UNITS_MM";
        public const string DesignSummaryUnitsCoord = "IDX_DESIGN_SUMMARY_UNITS_AD_COORD";
        public const string DesignSummaryVariantName = "IDX_DESIGN_SUMMARY_VARIANT_NAME";
        public const string DesignSummaryVariantId = "IDX_DESIGN_SUMMARY_VARIANT_ID";

        /// <summary>
        /// The two subtype names differ only in their last digit; code that builds them by hand
        /// must match the digit exactly.
        /// </summary>
        public const string ChangesInstructionHistoryPropertyName = "IDX_HISTORY";
        public const string ChangesInstructionTransactionType = "IDX_TRANSACTION_TYPE";
        public const string ChangesInstructionTransactionSubtype1 = "IDX_TRANSACTION_SUBTYPE1";
        public const string ChangesInstructionTransactionSubtype2 = "IDX_TRANSACTION_SUBTYPE2";

        public const string HoleAssociatedPartPropertyName = "ICMIDX_ATTRIBUTE_HOLE_ASSOCIATED_PART";

        public const string MessagesSourceName = "MESSAGES_SOURCE";

        /// <summary>
        /// Several geometry kinds reuse the same text. CenterX and CenterY appear for arcs and
        /// ellipses. StartPointX through EndPointY appear for arcs, parabolas and splines.
        /// Clockwise appears for arcs and ellipses. So a property name alone does not show which
        /// kind of curve it came from.
        /// </summary>
        public const string ArcPropertyNameCenterX = "CenterX";
        public const string ArcPropertyNameCenterY = "CenterY";
        public const string ArcPropertyNameStartAngle = "StartAngle";
        public const string ArcPropertyNameEndAngle = "EndAngle";
        public const string ArcPropertyNameStartPointX = "StartPointX";
        public const string ArcPropertyNameStartPointY = "StartPointY";
        public const string ArcPropertyNameEndPointX = "EndPointX";
        public const string ArcPropertyNameEndPointY = "EndPointY";
        public const string ArcPropertyNameRadius = "Radius";
        public const string ArcPropertyNameClockwise = "Clockwise";

        /// <summary>
        /// The three part names all begin with ComponentBody, but each is a separate exact string,
        /// and none is a prefix of another.
        /// </summary>
        public const string PartPropertyNameComponentBodyModelData = "ComponentBodyModelData";
        public const string PartPropertyNameComponentBodyModelFileHash = "ComponentBodyModelFileHash";
        public const string PartPropertyNameComponentBodyIsEcadProvidesRaw3dModel = "ComponentBodyIsEcadProvidesRaw3dModel";

        public const string ComponentTypePropertyNameItemGuid = "ComponentTypeItemGuid";
        public const string ComponentTypePropertyNameRevisionGuid = "ComponentTypeRevisionGuid";

        /// <summary>
        /// The Free3dBody rotation and standoff names use an underscore after Free3dBody, unlike
        /// IsFree3dBody, so the two forms are not interchangeable.
        /// </summary>
        public const string ComponentPropertyNameIsFree3dBody = "IsFree3dBody";
        public const string ComponentPropertyNameIsLocked = "IsLocked";
        public const string ComponentPropertyNameIsMcadUsesOwn3dModel = "IsMcadUsesOwn3dModel";
        public const string ComponentPropertyNameDeepening = "Deepening";
        public const string ComponentPropertyNameIsFromLocalPcbLibrary = "IsFromLocalPcbLibrary";
        public const string ComponentPropertyNameFree3dBodyRotationX = "Free3dBody_RotationX";
        public const string ComponentPropertyNameFree3dBodyRotationY = "Free3dBody_RotationY";
        public const string ComponentPropertyNameFree3dBodyRotationZ = "Free3dBody_RotationZ";
        public const string ComponentPropertyNameFree3dBodyStandoffHeight = "Free3dBody_StandoffHeight";

        /// <summary>
        /// Ellipse names describe a centre plus one point on each axis, and separate arc start and
        /// end points. IsEllipticalArc is a distinct name from the geometry names that follow.
        /// </summary>
        public const string EllipsePropertyNameIsEllipticalArc = "IsEllipticalArc";
        public const string EllipsePropertyNameCenterX = "CenterX";
        public const string EllipsePropertyNameCenterY = "CenterY";
        public const string EllipsePropertyNameMajorAxisPointX = "MajorAxisPointX";
        public const string EllipsePropertyNameMajorAxisPointY = "MajorAxisPointY";
        public const string EllipsePropertyNameMinorAxisPointX = "MinorAxisPointX";
        public const string EllipsePropertyNameMinorAxisPointY = "MinorAxisPointY";
        public const string EllipsePropertyNameArcStartPointX = "ArcStartPointX";
        public const string EllipsePropertyNameArcStartPointY = "ArcStartPointY";
        public const string EllipsePropertyNameArcEndPointX = "ArcEndPointX";
        public const string EllipsePropertyNameArcEndPointY = "ArcEndPointY";
        public const string EllipsePropertyNameClockwise = "Clockwise";

        public const string ParabolaPropertyNameApexX = "ApexX";
        public const string ParabolaPropertyNameApexY = "ApexY";
        public const string ParabolaPropertyNameFocusX = "FocusX";
        public const string ParabolaPropertyNameFocusY = "FocusY";
        public const string ParabolaPropertyNameStartPointX = "StartPointX";
        public const string ParabolaPropertyNameStartPointY = "StartPointY";
        public const string ParabolaPropertyNameEndPointX = "EndPointX";
        public const string ParabolaPropertyNameEndPointY = "EndPointY";

        public const string SplinePropertyNameOrder = "Order";
        public const string SplinePropertyNameClosed = "Closed";
        public const string SplinePropertyNameKnots = "Knots";
        public const string SplinePropertyNameControlPoints = "ContolPoints";
        public const string SplinePropertyNameHandles = "Handles";
        public const string SplinePropertyNameStartPointX = "StartPointX";
        public const string SplinePropertyNameStartPointY = "StartPointY";
        public const string SplinePropertyNameEndPointX = "EndPointX";
        public const string SplinePropertyNameEndPointY = "EndPointY";

        /// <summary>
        /// Hole names are mixed-case words like the other geometry names, not upper-case tokens
        /// like the keepout side values.
        /// </summary>
        public const string HolePropertyNameIsCutout = "IsCutout";
        public const string HolePropertyNameHoleType = "HoleType";
        public const string HolePropertyNameHoleDiameter = "HoleDiameter";
        public const string HolePropertyNameHoleWidth = "HoleWidth";
        public const string HolePropertyNameHoleHeight = "HoleHeight";

        /// <summary>
        /// Via start and end layers are named by text, while the location and diameter names carry
        /// numbers.
        /// </summary>
        public const string ViaPropertyNameLocationX = "LocationX";
        public const string ViaPropertyNameLocationY = "LocationY";
        public const string ViaPropertyNameCopperDiameter = "CopperDiameter";
        public const string ViaPropertyNameStartLayerName = "StartLayerName";
        public const string ViaPropertyNameEndLayerName = "EndLayerName";

        public const string PartPropertyNameProperties = "Properties";

        public const string BoardRegionNameProperty = "BoardRegion";

        /// <summary>
        /// SIDE and its three texts TOP, BOTTOM and ALL are upper case, unlike most names here, so
        /// case-sensitive comparisons must use them exactly as written.
        /// </summary>
        public const string KeepoutPropertySide = "SIDE";
        public const string KeepoutPropertySideTop = "TOP";
        public const string KeepoutPropertySideBottom = "BOTTOM";
        public const string KeepoutPropertySideAll = "ALL";

        /// <summary>
        /// Five restriction names share the Restricts prefix, one per restricted object kind, each
        /// a separate string.
        /// </summary>
        public const string BoardAreaPropertyRestrictsVia = "RestrictsVia";
        public const string BoardAreaPropertyRestrictsTrack = "RestrictsTrack";
        public const string BoardAreaPropertyRestrictsCopper = "RestrictsCopper";
        public const string BoardAreaPropertyRestrictsSMDPad = "RestrictsSMDPad";
        public const string BoardAreaPropertyRestrictsTHPad = "RestrictsTHPad";

        /// <summary>
        /// Comment and Uid are plain words and could collide with the same text under another
        /// group, since nothing here scopes them.
        /// </summary>
        public const string BoardAreaPropertyComment = "Comment";
        public const string BoardAreaPropertyUid = "Uid";

        /// <summary>
        /// The text "Name" is the whole value, so it matches any property called Name wherever this
        /// constant is used.
        /// </summary>
        public const string KeepoutPropertyName = "Name";


        #endregion Constants

        #region Variables

        /// <summary>
        /// True and false are the texts "1" and "0", not "true" and "false"; any comparison against
        /// them must match that text exactly.
        /// </summary>
        public const string True = "1";
        public const string False = "0";

        #endregion Variables
    }
}
