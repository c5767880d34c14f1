/*
 * Declares, as one part of the partial class Consts, the shared lookup tables of the PCB types:
 * enum-to-text dictionaries, arrays of rule kinds, object IDs and layers, and a few keyword
 * constants. The static readonly fields get their values only in the static constructor of the
 * other part, which runs once before any member of Consts is first used. Every caller shares the
 * same instances and only reads from them.
 */
using System.Collections.ObjectModel;

using RT_PCB;


namespace xPCBTypes
{
    public partial class Consts
    {
        // Expression keywords for the in-polygon and within-room rule scopes. They are const so
        // they hold their values before the static constructor reads them.
        public const string cExpression_InPolygon = "InPolygon";
        /// <summary>
        /// Const strings are copied into each calling assembly at compile time, so changing one
        /// needs those assemblies rebuilt before they see the new text.
        /// </summary>
        public const string cExpression_WithinRoom = "WithinRoom";

        // Names of the single-layer modes, read by the static constructor into cSingleLayerModeIDs.
        public const string cSingleLayer_GrayScale = "Gray Scale Other Layers";
        public const string cSingleLayer_Monochrome = "Monochrome Other Layers";
        public const string cSingleLayer_Hide = "Hide Other Layers";
        public const string cSingleLayer_ShowAll = "Show All Layers";

        // Tables the static constructor in Consts.cs fills.
        public static readonly TAdvPCBFileFormatVersion[] cAdvPCBFormats_Version3;
        /// <summary>
        /// These are four separate arrays, one per format version named, and a caller picks the
        /// array by version; nothing ties their lengths together.
        /// </summary>
        public static readonly TAdvPCBFileFormatVersion[] cAdvPCBFormats_Version4;
        public static readonly TAdvPCBFileFormatVersion[] cAdvPCBFormats_Version5;
        public static readonly TAdvPCBFileFormatVersion[] cAdvPCBFormats_Version6;
        /// <summary>
        /// For an enum value the constructor left out, the indexer of these enum-to-text tables
        /// throws KeyNotFoundException, while TryGetValue returns false.
        /// </summary>
        public static readonly ReadOnlyDictionary<TLengthenerStyle, string> cLengthenerStyleStrings;
        public static readonly ReadOnlyDictionary<TTestpointAllowedSide, string> cTestPointSideString;
        /// <summary>
        /// ReadOnlyDictionary offers callers no Add or Remove, so a table's content is whatever the
        /// static constructor put in.
        /// </summary>
        public static readonly ReadOnlyDictionary<TObjectId, string> cObjectIdStrings;
        public static readonly ReadOnlyDictionary<TScopeKind, string> cRuleScopeStrings;
        /// <summary>
        /// The readonly keyword fixes which array the field refers to, not its elements. All
        /// readers see the same array, so writing an element changes it for every caller.
        /// </summary>
        public static readonly TScopeKind[] cRuleScopeKind_Default;
        public static readonly TScopeKind[] cRuleScopeKind_Simple;
        public static readonly TScopeKind[] cRuleScopeKind_Single;
        public static readonly TScopeKind[] cRuleScopeKind_Dual;
        public static readonly ReadOnlyDictionary<TRuleLayerKind, string> cRuleLayerKindStrings;
        public static readonly ReadOnlyDictionary<TCornerStyle, string> cCornerStyleStrings;
        public static readonly ReadOnlyDictionary<TNetScope, string> cNetScopeStrings;
        public static readonly ReadOnlyDictionary<TNetTopology, string> cNetTopologyStrings;
        public static readonly ReadOnlyDictionary<TPlaneConnectStyle, string> cPlaneConnectStyleStrings;
        public static readonly ReadOnlyDictionary<TPlaneConnectionStyle, string> cPlaneConnectionStyleStrings;
        public static readonly ReadOnlyDictionary<TDimensionUnit, string> cDimensionUnitStrings;
        public static readonly ReadOnlyDictionary<TDimensionTextPosition, string> cDimensionTextPositionStrings;
        public static readonly ReadOnlyDictionary<TDimensionArrowPosition, string> cDimensionArrowPositionStrings;
        public static readonly ReadOnlyDictionary<TComponentStyle, string> cComponentStyleStrings;
        public static readonly ReadOnlyDictionary<TPolygonReliefAngle, string> cPolygonReliefAngle;
        public static readonly ReadOnlyDictionary<TRuleCategory, string> cRuleCategoryStrings;
        public static readonly ReadOnlyDictionary<TShape, string> cPadShapeStrings;
        public static readonly ReadOnlyDictionary<TShapeSubKind, string> cPadCusomShapeSubKindStrings;
        public static readonly ReadOnlyDictionary<TDaisyChainStyle, string> cDaisyChainPadStyleStrings;
        public static readonly ReadOnlyDictionary<TPolyHatchStyle, string> cPolyHatchStyleStrings;
        public static readonly ReadOnlyDictionary<TStringType, string> cStringTypeStrings;
        public static readonly ReadOnlyDictionary<TUnit, string> cUnitStrings;
        public static readonly ReadOnlyDictionary<TPolygonType, string> cPolygonType;
        public static readonly ReadOnlyDictionary<TRouteLayer, string> cRoutingLayerStrings;
        public static readonly ReadOnlyDictionary<TRouteVia, string> cRouteViaStrings;
        public static readonly ReadOnlyDictionary<TThermalReliefDefinedType, string> cThermalReliefDefinedTypeStrings;
        /// <summary>
        /// These object-ID arrays are used as sets. A membership test on an array walks it from the
        /// start, and the type does not stop an ID from appearing twice.
        /// </summary>
        public static readonly TObjectId[] GroupObjects;
        public static readonly TObjectId[] SpatialGroupObjects;
        public static readonly TObjectId[] LayerIndependantObjects;
        public static readonly TObjectId[] PrimitiveObjects;
        /// <summary>
        /// The array type allows one TRuleKind to sit in several of these rule-kind arrays at once.
        /// </summary>
        public static readonly TRuleKind[] OnLineRuleSet;
        public static readonly TRuleKind[] InteractiveRuleSet;
        public static readonly TRuleKind[] UnaryRuleSet;
        public static readonly TRuleKind[] BinaryRuleSet;
        public static readonly TRuleKind[] GroupRuleSet;
        public static readonly TRuleKind[] cDefaultBatchRuleSet;
        public static readonly TRuleKind[] kVersion3Rules;
        public static readonly TRuleKind[] c3DSupportedDRCRules;
        public static readonly TRuleKind[] cObsoleteRules;
        /// <summary>
        /// This table is keyed by TComponentStyle like cComponentStyleStrings, but it is a separate
        /// table, so the texts of one can change without touching the other.
        /// </summary>
        public static readonly ReadOnlyDictionary<TComponentStyle, string> cExpression_ComponentStyle;
        public static readonly ReadOnlyDictionary<TTestPoint_PadViaType, string> cTestPoint_PadViaType_Strings;
        public static readonly ReadOnlyDictionary<TNormalMaskDimKind, string> cMaskDimHighlightStrings;
        public static readonly TObjectId[] cDefaultScalableObjects;
        public static readonly TRuleKind[] cElectricalRules;
        public static readonly TRuleKind[] cRoutingRules;
        public static readonly TRuleKind[] cSMTRules;
        public static readonly TRuleKind[] cMaskRules;
        public static readonly TRuleKind[] cPlaneRules;
        public static readonly TRuleKind[] cTestpointRules;
        public static readonly TRuleKind[] cManufacturingRules;
        public static readonly TRuleKind[] cHighSpeedRules;
        public static readonly TRuleKind[] cPlacementRules;
        /// <summary>
        /// Array of TV6_Layer values, kept in the order the static constructor writes them.
        /// </summary>
        public static readonly TV6_Layer[] V6_ElectricalLayers;
        public static readonly TObjectId[] cExplorableObjectKinds;
        /// <summary>
        /// Two tables for the same TPrimitiveAttribute keys, one named for the explorer and one for
        /// the filter; each is looked up on its own.
        /// </summary>
        public static readonly ReadOnlyDictionary<TPrimitiveAttribute, string> cPrimitiveAttributeStrings_Explorer;
        public static readonly ReadOnlyDictionary<TPrimitiveAttribute, string> cPrimitiveAttributeStrings_Filter;
        public static readonly TObjectId[] ObjectsDynamicallyAssignableByNet;
        public static readonly ReadOnlyDictionary<TViewableObjectID, string> cViewableObjectIDStrings;
        /// <summary>
        /// cRuleObjectStrings and cScopeObjectIdStrings share the key type TScopeObjectId but are
        /// distinct dictionaries, so a key present in one need not be present in the other.
        /// </summary>
        public static readonly ReadOnlyDictionary<TScopeObjectId, string> cRuleObjectStrings;
        public static readonly ReadOnlyDictionary<TScopeObjectId, string> cScopeObjectIdStrings;
        public static readonly ReadOnlyDictionary<TViewDisplayUnitsType, string> cUnitsDisplayNames;
        public static readonly ReadOnlyDictionary<TDrawModeEx, string> cDrawModesDisplay;
        public static readonly ReadOnlyDictionary<TSingleLayerMode, string> cSingleLayerModeIDs;
        public static readonly ReadOnlyDictionary<TAccordionStyle, string> cAccordionStyleStrings;
        public static readonly ReadOnlyDictionary<TPlaneDrawMode, string> cPlaneDrawModeIds;
        public static readonly ReadOnlyDictionary<TDisplayNetNamesOnTracksKind, string> cDisplayNetNamesOnTracksIds;
        /// <summary>
        /// Colors and their opacities are two dictionaries with the same key type. A kind in one
        /// has an entry in the other only if the static constructor adds both.
        /// </summary>
        public static readonly ReadOnlyDictionary<T3DConfigurationColorKind, uint> cDefault3DConfigurationColors;
        public static readonly ReadOnlyDictionary<T3DConfigurationColorKind, double> cDefault3DConfigurationColorsOpacity;
        public static readonly TAdditionalColorType[] ValidAdditionalColorType;
        public static readonly ReadOnlyDictionary<TAdditionalColorType, string> cAdditionalColorStrings;
        public static readonly ReadOnlyDictionary<TAdditionalColorPairType, string> cAdditionalColorPairStrings;
        public static readonly ReadOnlyDictionary<TAccordionMode, string> cAccordionMode;
        public static readonly ReadOnlyDictionary<TClassMemberKind, string> cObjectClassStrings;
        /// <summary>
        /// Adding a field here needs a matching assignment in the static constructor; otherwise the
        /// field stays null for every reader.
        /// </summary>
        public static readonly TRuleKind[] cOldRuleSection;
    }
}
