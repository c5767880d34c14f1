/*
 * Builds the static lookup data of Consts once, in its static constructor. Each label table is
 * filled in a local Dictionary, wrapped in a ReadOnlyDictionary and stored in a static field; the
 * tables map enum values to display labels, filter names, filter-expression text, or default 3-D
 * colour and opacity numbers. The other fields are plain arrays that group enum values into sets:
 * file-format families by version, rule-scope kinds, rule kinds in several named sets and
 * categories, object kinds and electrical layers. No input is read. A few entries copy their text
 * from other Consts members rather than literals.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Threading.Tasks;

using RT_PCB;


namespace xPCBTypes
{
    public partial class Consts
    {
        /// <summary>
        /// Runs once, before the first access to any static member of Consts, and the runtime lets
        /// only one thread run it while others wait. Every table below is filled with
        /// Dictionary.Add or a collection initializer, and both throw ArgumentException on a
        /// repeated key. An exception here surfaces as TypeInitializationException and leaves the
        /// whole type unusable for the rest of the process. Adding a duplicate key to any one table
        /// therefore breaks every caller of Consts, not just the users of that table.
        /// </summary>
        static Consts()
        {
            // Each of the version 3, 4 and 5 families holds three formats in the order binary,
            // library, ASCII. No format value is listed in two of these arrays, so finding a value
            // in one of them places it in exactly one version family.
            cAdvPCBFormats_Version3 = new TAdvPCBFileFormatVersion[] {
			TAdvPCBFileFormatVersion.eAdvPCBFormat_Binary_V3,
			TAdvPCBFileFormatVersion.eAdvPCBFormat_Library_V3,
			TAdvPCBFileFormatVersion.eAdvPCBFormat_ASCII_V3,
		};
            // Same three-entry layout as version 3. Keeping binary, library and ASCII in the same
            // positions means that indices 0, 1 and 2 hold the same kind of format in each of the
            // version 3, 4 and 5 arrays.
            cAdvPCBFormats_Version4 = new TAdvPCBFileFormatVersion[] {
			TAdvPCBFileFormatVersion.eAdvPCBFormat_Binary_V4,
			TAdvPCBFileFormatVersion.eAdvPCBFormat_Library_V4,
			TAdvPCBFileFormatVersion.eAdvPCBFormat_ASCII_V4
		};
            // Version 5 keeps the three-entry layout. The version 6 array that follows is the
            // first to hold more than three formats.
            cAdvPCBFormats_Version5 = new TAdvPCBFileFormatVersion[] {
			TAdvPCBFileFormatVersion.eAdvPCBFormat_Binary_V5,
			TAdvPCBFileFormatVersion.eAdvPCBFormat_Library_V5,
			TAdvPCBFileFormatVersion.eAdvPCBFormat_ASCII_V5
		};
            // Six formats: the usual binary, library and ASCII entries at indices 0 to 2, then
            // three further binary variants. Code that assumes three entries per family would not
            // see the last three binary variants of this family.
            cAdvPCBFormats_Version6 = new TAdvPCBFileFormatVersion[] {
			TAdvPCBFileFormatVersion.eAdvPCBFormat_Binary_V6,
			TAdvPCBFileFormatVersion.eAdvPCBFormat_Library_V6,
			TAdvPCBFileFormatVersion.eAdvPCBFormat_ASCII_V6,
			TAdvPCBFileFormatVersion.eAdvPCBFormat_Binary_V6_CS,
			TAdvPCBFileFormatVersion.eAdvPCBFormat_Binary_V6_CM,
			TAdvPCBFileFormatVersion.eAdvPCBFormat_Binary_V6_PCBWorks
		};


            // Labels for the four lengthener styles. Three of them are spelled the same as the
            // corner-style labels further down (90-Degree, 45-Degree, Round). The two tables are
            // keyed by different enum types, so a TLengthenerStyle value cannot be looked up in
            // the corner-style table, or the other way round.
            Dictionary<TLengthenerStyle, string> LengthenerStyleDict = new Dictionary<TLengthenerStyle, string>();
            LengthenerStyleDict.Add(TLengthenerStyle.eLengthenerStyle_90, "90-Degree");
            LengthenerStyleDict.Add(TLengthenerStyle.eLengthenerStyle_45, "45-Degree");
            LengthenerStyleDict.Add(TLengthenerStyle.eLengthenerStyle_Round, "Round");
            // The mitered style has no corner-style counterpart, and its label drops the angle:
            // eLengthenerStyle_Mitered90 is shown as just Mitered.
            LengthenerStyleDict.Add(TLengthenerStyle.eLengthenerStyle_Mitered90, "Mitered");

            // Wrapping the local dictionary gives the field no Add or Remove. The local variable
            // is not stored anywhere else, so once the constructor returns the content cannot
            // change. The same build-then-wrap pattern is used for every label table in this
            // method. Looking up a value that is not one of the four keys throws
            // KeyNotFoundException from the indexer, so callers that may pass other values should
            // use TryGetValue.
            cLengthenerStyleStrings = new ReadOnlyDictionary<TLengthenerStyle, string>(LengthenerStyleDict);


            // Only the top and bottom sides have labels. With just these two keys, any other
            // TTestpointAllowedSide value makes the indexer of cTestPointSideString throw.
            Dictionary<TTestpointAllowedSide, string> TestPointSideDict = new Dictionary<TTestpointAllowedSide, string>();
            TestPointSideDict.Add(TTestpointAllowedSide.eAllowTopSide, "Allow Top");
            TestPointSideDict.Add(TTestpointAllowedSide.eAllowBottomSide, "Allow Bottom");

            // The field name ends in the singular String, unlike most neighbouring label fields,
            // which end in Strings. A search for the plural form will not find it.
            cTestPointSideString = new ReadOnlyDictionary<TTestpointAllowedSide, string>(TestPointSideDict);

            // Display names for board object kinds, including eNoObject. Callers that look up an
            // object kind not listed here get KeyNotFoundException from the indexer. Every kind in
            // the object-kind arrays further down has a name here.
            Dictionary<TObjectId, string> ObjectIdDict = new Dictionary<TObjectId, string>();
            ObjectIdDict.Add(TObjectId.eNoObject, "NoObject");
            ObjectIdDict.Add(TObjectId.eArcObject, "Arc");
            ObjectIdDict.Add(TObjectId.ePadObject, "Pad");
            ObjectIdDict.Add(TObjectId.eViaObject, "Via");
            ObjectIdDict.Add(TObjectId.eTrackObject, "Track");
            ObjectIdDict.Add(TObjectId.eTextObject, "Text");
            ObjectIdDict.Add(TObjectId.eFillObject, "Fill");
            // eConnectionObject is in both LayerIndependantObjects and PrimitiveObjects further
            // down, but not in cExplorableObjectKinds.
            ObjectIdDict.Add(TObjectId.eConnectionObject, "Connection");
            ObjectIdDict.Add(TObjectId.eNetObject, "Net");
            ObjectIdDict.Add(TObjectId.eComponentObject, "Component");
            ObjectIdDict.Add(TObjectId.ePolyObject, "Poly");
            // ePolyObject is labelled Poly, and eRegionObject is labelled PolyRegion rather than
            // Region. Text built from this table therefore does not echo the member name for
            // regions.
            ObjectIdDict.Add(TObjectId.eRegionObject, "PolyRegion");
            // Here eComponentBodyObject keeps the label ComponentBody. The viewable-object table
            // further down labels its component-body ID as 3D Body, so the two tables give
            // different text for related keys.
            ObjectIdDict.Add(TObjectId.eComponentBodyObject, "ComponentBody");
            ObjectIdDict.Add(TObjectId.eDimensionObject, "Dimension");
            ObjectIdDict.Add(TObjectId.eCoordinateObject, "Coordinate");
            ObjectIdDict.Add(TObjectId.eClassObject, "Class");
            ObjectIdDict.Add(TObjectId.eRuleObject, "Rule");
            ObjectIdDict.Add(TObjectId.eFromToObject, "FromTo");
            ObjectIdDict.Add(TObjectId.eDifferentialPairObject, "DifferentialPair");
            ObjectIdDict.Add(TObjectId.eViolationObject, "Violation");
            // These are two separate kinds. The object-kind arrays further down put them in
            // different groups: eEmbeddedObject in LayerIndependantObjects, and
            // eEmbeddedBoardObject in PrimitiveObjects and cExplorableObjectKinds.
            ObjectIdDict.Add(TObjectId.eEmbeddedObject, "Embedded");
            ObjectIdDict.Add(TObjectId.eEmbeddedBoardObject, "EmbeddedBoard");
            ObjectIdDict.Add(TObjectId.eSplitPlaneObject, "SplitPlane");
            // eTraceObject and eSpareViaObject have labels here but appear in none of the
            // object-kind arrays in this method.
            ObjectIdDict.Add(TObjectId.eTraceObject, "Trace");
            ObjectIdDict.Add(TObjectId.eSpareViaObject, "SpareVia");
            // The text Board is also the name of eScopeKindBoard in the rule-scope table. Finding
            // a label by its text alone cannot tell which of the two enums it came from.
            ObjectIdDict.Add(TObjectId.eBoardObject, "Board");
            // eBoardOutlineObject is in no object-kind array in this method, while eBoardObject is
            // in LayerIndependantObjects.
            ObjectIdDict.Add(TObjectId.eBoardOutlineObject, "BoardOutline");

            // 27 keys in all, eNoObject included. cExplorableObjectKinds further down lists 19 of
            // them.
            cObjectIdStrings = new ReadOnlyDictionary<TObjectId, string>(ObjectIdDict);


            // Names for the 41 rule-scope kinds. Most are the member name with the eScopeKind
            // prefix removed, for example eScopeKindNetClass gives NetClass. The lines where the
            // name differs are commented below.
            Dictionary<TScopeKind, string> RuleScopeDict = new Dictionary<TScopeKind, string>();
            RuleScopeDict.Add(TScopeKind.eScopeKindBoard, "Board");
            RuleScopeDict.Add(TScopeKind.eScopeKindLayerClass, "LayerClass");
            RuleScopeDict.Add(TScopeKind.eScopeKindLayer, "Layer");
            RuleScopeDict.Add(TScopeKind.eScopeKindObjectKind, "ObjectKind");
            RuleScopeDict.Add(TScopeKind.eScopeKindFootprint, "Footprint");
            RuleScopeDict.Add(TScopeKind.eScopeKindComponentClass, "ComponentClass");
            RuleScopeDict.Add(TScopeKind.eScopeKindComponent, "Component");
            RuleScopeDict.Add(TScopeKind.eScopeKindNetClass, "NetClass");
            RuleScopeDict.Add(TScopeKind.eScopeKindNet, "Net");
            RuleScopeDict.Add(TScopeKind.eScopeKindFromToClass, "FromToClass");
            RuleScopeDict.Add(TScopeKind.eScopeKindFromTo, "FromTo");
            RuleScopeDict.Add(TScopeKind.eScopeKindPadClass, "PadClass");
            RuleScopeDict.Add(TScopeKind.eScopeKindPadSpec, "PadSpec");
            // eScopeKindPadSpec and eScopeKindViaSpec are grouped only in cRuleScopeKind_Simple,
            // together with Board and InPolygon.
            RuleScopeDict.Add(TScopeKind.eScopeKindViaSpec, "ViaSpec");
            RuleScopeDict.Add(TScopeKind.eScopeKindFootprintPad, "FootprintPad");
            RuleScopeDict.Add(TScopeKind.eScopeKindPad, "Pad");
            RuleScopeDict.Add(TScopeKind.eScopeKindRegion, "Region");
            // eScopeKindSignalClass is named xSignal, not SignalClass. Building the name by
            // stripping the eScopeKind prefix would give a different string for this kind.
            RuleScopeDict.Add(TScopeKind.eScopeKindSignalClass, "xSignal");
            RuleScopeDict.Add(TScopeKind.eScopeKindLayerStackRegion, "LayerStackRegion");
            RuleScopeDict.Add(TScopeKind.eScopeKindDiffPair, "DiffPair");
            RuleScopeDict.Add(TScopeKind.eScopeKindDiffPairClass, "DiffPairClass");
            RuleScopeDict.Add(TScopeKind.eScopeKindPackage, "Package");
            RuleScopeDict.Add(TScopeKind.eScopeKindDrillPair, "DrillPair");
            // The name for eScopeKindInPolygon is read from cExpression_InPolygon rather than
            // written as a literal. The table keeps the value that member has when this line runs.
            // Static field initializers run before the static constructor body, so the member is
            // already set if it is a field.
            RuleScopeDict.Add(TScopeKind.eScopeKindInPolygon, cExpression_InPolygon);
            RuleScopeDict.Add(TScopeKind.eScopeKindPadType, "PadType");
            // eScopeKindWithinRoom likewise takes its text from cExpression_WithinRoom, read once
            // at this point.
            RuleScopeDict.Add(TScopeKind.eScopeKindWithinRoom, cExpression_WithinRoom);
            RuleScopeDict.Add(TScopeKind.eScopeKindNetAndLayer, "NetAndLayer");
            // The value is spelled NetAndFootprint with a lower-case p, while the enum member and
            // the FootPrintAndLayer name below use FootPrint. A case-sensitive comparison must use
            // the exact text given here.
            RuleScopeDict.Add(TScopeKind.eScopeKindNetAndFootPrint, "NetAndFootprint");
            RuleScopeDict.Add(TScopeKind.eScopeKindLayerAndDiffPairClass, "LayerAndDiffPairClass");
            RuleScopeDict.Add(TScopeKind.eScopeKindPackageAndComponentClass, "PackageAndComponentClass");
            RuleScopeDict.Add(TScopeKind.eScopeKindFootPrintAndLayer, "FootPrintAndLayer");
            RuleScopeDict.Add(TScopeKind.eScopeKindNetAndPadType, "NetAndPadType");
            RuleScopeDict.Add(TScopeKind.eScopeKindPolygonAndLayer, "PolygonAndLayer");
            RuleScopeDict.Add(TScopeKind.eScopeKindPadClassAndLayer, "PadClassAndLayer");
            RuleScopeDict.Add(TScopeKind.eScopeKindObjectKindAndLayer, "ObjectKindAndLayer");
            RuleScopeDict.Add(TScopeKind.eScopeKindNetAndDrillPair, "NetAndDrillPair");
            RuleScopeDict.Add(TScopeKind.eScopeKindNetClassAndDrillPair, "NetClassAndDrillPair");
            // Like eScopeKindSignalClass, this kind's name carries the x prefix:
            // xSignalClassAndLayer.
            RuleScopeDict.Add(TScopeKind.eScopeKindSignalClassAndLayer, "xSignalClassAndLayer");
            RuleScopeDict.Add(TScopeKind.eScopeKindComponentAndLayer, "ComponentAndLayer");
            RuleScopeDict.Add(TScopeKind.eScopeKindPackageAndLayer, "PackageAndLayer");
            // eScopeKindAdvanced belongs to cRuleScopeKind_Default but to none of the Simple,
            // Single or Dual arrays below.
            RuleScopeDict.Add(TScopeKind.eScopeKindAdvanced, "Advanced");

            // Six of the 41 named kinds belong to none of the Default, Simple, Single or Dual
            // arrays that follow: LayerClass, FromToClass, FromTo, FootprintPad, Pad and Region. A
            // membership test against those four arrays returns false for each of them.
            cRuleScopeStrings = new ReadOnlyDictionary<TScopeKind, string>(RuleScopeDict);


            // Six scope kinds: four plain ones (Board, Net, NetClass, Layer), one And kind
            // (NetAndLayer) and eScopeKindAdvanced. Board is also in cRuleScopeKind_Simple and
            // NetAndLayer in cRuleScopeKind_Dual, so this array overlaps the others and a kind can
            // be in more than one grouping.
            cRuleScopeKind_Default = new TScopeKind[] {
                    TScopeKind.eScopeKindBoard,
                    TScopeKind.eScopeKindNet,
                    TScopeKind.eScopeKindNetClass,
                    TScopeKind.eScopeKindLayer,
                    TScopeKind.eScopeKindNetAndLayer,
                    TScopeKind.eScopeKindAdvanced,
                };


            // Four kinds. eScopeKindBoard is also in the Default array, but none of these four is
            // in Single or Dual. Simple, Single and Dual share no kind with one another.
            cRuleScopeKind_Simple = new TScopeKind[] {
                    TScopeKind.eScopeKindBoard,
                    TScopeKind.eScopeKindViaSpec,
                    TScopeKind.eScopeKindPadSpec,
                    TScopeKind.eScopeKindInPolygon,
                };


            // Sixteen kinds, none with And in its name: the plain kinds such as Net, Layer,
            // Footprint and Package, and the class kinds NetClass, PadClass, DiffPairClass,
            // ComponentClass and SignalClass.
            cRuleScopeKind_Single = new TScopeKind[] {
                    TScopeKind.eScopeKindNet,
                    TScopeKind.eScopeKindLayer,
                    TScopeKind.eScopeKindObjectKind,
                    TScopeKind.eScopeKindFootprint,
                    TScopeKind.eScopeKindDiffPair,
                    TScopeKind.eScopeKindPackage,
                    TScopeKind.eScopeKindComponent,
                    TScopeKind.eScopeKindLayerStackRegion,
                    TScopeKind.eScopeKindDrillPair,
                    TScopeKind.eScopeKindPadType,
                    TScopeKind.eScopeKindWithinRoom,
                    TScopeKind.eScopeKindNetClass,
                    TScopeKind.eScopeKindPadClass,
                    TScopeKind.eScopeKindDiffPairClass,
                    TScopeKind.eScopeKindComponentClass,
                    TScopeKind.eScopeKindSignalClass,
                };


            // All fourteen And kinds from the rule-scope name table, in the order they were added
            // there, from NetAndLayer to PackageAndLayer. A new And kind added to the name table
            // stays out of this grouping until it is also listed here.
            cRuleScopeKind_Dual = new TScopeKind[] {
                    TScopeKind.eScopeKindNetAndLayer,
                    TScopeKind.eScopeKindNetAndFootPrint,
                    TScopeKind.eScopeKindLayerAndDiffPairClass,
                    TScopeKind.eScopeKindPackageAndComponentClass,
                    TScopeKind.eScopeKindFootPrintAndLayer,
                    TScopeKind.eScopeKindNetAndPadType,
                    TScopeKind.eScopeKindPolygonAndLayer,
                    TScopeKind.eScopeKindPadClassAndLayer,
                    TScopeKind.eScopeKindObjectKindAndLayer,
                    TScopeKind.eScopeKindNetAndDrillPair,
                    TScopeKind.eScopeKindNetClassAndDrillPair,
                    TScopeKind.eScopeKindSignalClassAndLayer,
                    TScopeKind.eScopeKindComponentAndLayer,
                    TScopeKind.eScopeKindPackageAndLayer,
                };



            // Only two rule-layer kinds have names: "SameLayer" and "AdjacentLayers".
            Dictionary<TRuleLayerKind, string> RuleLayerKindDict = new Dictionary<TRuleLayerKind, string>();
            RuleLayerKindDict.Add(TRuleLayerKind.eRuleLayerKind_SameLayer, "SameLayer");
            // The name is plural, AdjacentLayers, while the enum member is singular,
            // eRuleLayerKind_AdjacentLayer.
            RuleLayerKindDict.Add(TRuleLayerKind.eRuleLayerKind_AdjacentLayer, "AdjacentLayers");

            cRuleLayerKindStrings = new ReadOnlyDictionary<TRuleLayerKind, string>(RuleLayerKindDict);

            // Three corner styles, labelled like the first three lengthener styles; this table has
            // no mitered entry.
            Dictionary<TCornerStyle, string> CornerStyleDict = new Dictionary<TCornerStyle, string>();
            CornerStyleDict.Add(TCornerStyle.eCornerStyle_90, "90-Degree");
            CornerStyleDict.Add(TCornerStyle.eCornerStyle_45, "45-Degree");
            CornerStyleDict.Add(TCornerStyle.eCornerStyle_Round, "Round");

            cCornerStyleStrings = new ReadOnlyDictionary<TCornerStyle, string>(CornerStyleDict);



            Dictionary<TNetScope, string> NetScopeDict = new Dictionary<TNetScope, string>();
            // Labels are short forms that do not always match the member name:
            // eNetScope_DifferentNetsOnly is DifferentNets.
            NetScopeDict.Add(TNetScope.eNetScope_DifferentNetsOnly, "DifferentNets");
            NetScopeDict.Add(TNetScope.eNetScope_SameNetOnly, "SameNetOnly");
            NetScopeDict.Add(TNetScope.eNetScope_AnyNet, "AnyNet");
            // eNetScope_DifferentDiffPairsOnly becomes DifferentPairs, dropping Diff as well as
            // Only.
            NetScopeDict.Add(TNetScope.eNetScope_DifferentDiffPairsOnly, "DifferentPairs");
            // eNetScope_SameDiffPairOnly is labelled in the plural, SameDiffPairs.
            NetScopeDict.Add(TNetScope.eNetScope_SameDiffPairOnly, "SameDiffPairs");

            cNetScopeStrings = new ReadOnlyDictionary<TNetScope, string>(NetScopeDict);


            // Seven topologies. The three daisy-chain variants use the prefix Daisy_ with an
            // underscore, so a lookup returns text such as Daisy_Simple, not a spaced phrase.
            Dictionary<TNetTopology, string> NetTopologyDict = new Dictionary<TNetTopology, string>();
            NetTopologyDict.Add(TNetTopology.eNetTopology_Shortest, "Shortest");
            NetTopologyDict.Add(TNetTopology.eNetTopology_Horizontal, "Horizontal");
            NetTopologyDict.Add(TNetTopology.eNetTopology_Vertical, "Vertical");
            NetTopologyDict.Add(TNetTopology.eNetTopology_DaisyChain_Simple, "Daisy_Simple");
            NetTopologyDict.Add(TNetTopology.eNetTopology_DaisyChain_MidDriven, "Daisy_MidDriven");
            NetTopologyDict.Add(TNetTopology.eNetTopology_DaisyChain_Balanced, "Daisy_Balanced");
            NetTopologyDict.Add(TNetTopology.eNetTopology_Starburst, "Starburst");

            cNetTopologyStrings = new ReadOnlyDictionary<TNetTopology, string>(NetTopologyDict);


            // TPlaneConnectStyle here and TPlaneConnectionStyle below are different enum types
            // whose three values get the same three labels: Relief, Direct and NoConnect. The
            // entries are added in a different order in each table, but lookups are by key, so the
            // order does not change any result.
            Dictionary<TPlaneConnectStyle, string> PlaneConnectStyleDict = new Dictionary<TPlaneConnectStyle, string>();
            PlaneConnectStyleDict.Add(TPlaneConnectStyle.eReliefConnectToPlane, "Relief");
            PlaneConnectStyleDict.Add(TPlaneConnectStyle.eDirectConnectToPlane, "Direct");
            PlaneConnectStyleDict.Add(TPlaneConnectStyle.eNoConnect, "NoConnect");

            cPlaneConnectStyleStrings = new ReadOnlyDictionary<TPlaneConnectStyle, string>(PlaneConnectStyleDict);


            // Keyed by TPlaneConnectionStyle, not TPlaneConnectStyle. The key type is fixed, so
            // passing a value of the other enum does not compile.
            Dictionary<TPlaneConnectionStyle, string> PlaneConnectionStyleDict = new Dictionary<TPlaneConnectionStyle, string>();
            PlaneConnectionStyleDict.Add(TPlaneConnectionStyle.ePlaneNoConnect, "NoConnect");
            PlaneConnectionStyleDict.Add(TPlaneConnectionStyle.ePlaneReliefConnect, "Relief");
            PlaneConnectionStyleDict.Add(TPlaneConnectionStyle.ePlaneDirectConnect, "Direct");

            cPlaneConnectionStyleStrings = new ReadOnlyDictionary<TPlaneConnectionStyle, string>(PlaneConnectionStyleDict);


            // Seven units. The labels are full words (Mils, Inches, Millimeters), unlike the short
            // mm and mil labels in cUnitStrings further down. The table also holds two angle
            // units.
            Dictionary<TDimensionUnit, string> DimensionUnitDict = new Dictionary<TDimensionUnit, string>();
            DimensionUnitDict.Add(TDimensionUnit.eMils, "Mils");
            DimensionUnitDict.Add(TDimensionUnit.eInches, "Inches");
            DimensionUnitDict.Add(TDimensionUnit.eMillimeters, "Millimeters");
            DimensionUnitDict.Add(TDimensionUnit.eCentimeters, "Centimeters");
            DimensionUnitDict.Add(TDimensionUnit.eDegrees, "Degrees");
            DimensionUnitDict.Add(TDimensionUnit.eRadians, "Radians");
            // eAutomaticUnit is labelled Automatic, the same word used for eTextAuto in the
            // text-position table and for eRLRouteAuto in the routing-layer table.
            DimensionUnitDict.Add(TDimensionUnit.eAutomaticUnit, "Automatic");

            cDimensionUnitStrings = new ReadOnlyDictionary<TDimensionUnit, string>(DimensionUnitDict);


            // Ten positions. Seven labels start with Aligned followed by a spaced hyphen.
            // eTextAuto, eTextUniDirectional and eTextManual have one-word labels.
            Dictionary<TDimensionTextPosition, string> DimensionTextPositionDict = new Dictionary<TDimensionTextPosition, string>();
            DimensionTextPositionDict.Add(TDimensionTextPosition.eTextAuto, "Automatic");
            DimensionTextPositionDict.Add(TDimensionTextPosition.eTextCenter, "Aligned - Center");
            DimensionTextPositionDict.Add(TDimensionTextPosition.eTextTop, "Aligned - Top");
            DimensionTextPositionDict.Add(TDimensionTextPosition.eTextBottom, "Aligned - Bottom");
            DimensionTextPositionDict.Add(TDimensionTextPosition.eTextRight, "Aligned - Right");
            DimensionTextPositionDict.Add(TDimensionTextPosition.eTextLeft, "Aligned - Left");
            DimensionTextPositionDict.Add(TDimensionTextPosition.eTextInsideRight, "Aligned - Inside Right");
            DimensionTextPositionDict.Add(TDimensionTextPosition.eTextInsideLeft, "Aligned - Inside Left");
            // The member is spelled UniDirectional, but the label is Unidirectional with a
            // lower-case d.
            DimensionTextPositionDict.Add(TDimensionTextPosition.eTextUniDirectional, "Unidirectional");
            DimensionTextPositionDict.Add(TDimensionTextPosition.eTextManual, "Manual");

            cDimensionTextPositionStrings = new ReadOnlyDictionary<TDimensionTextPosition, string>(DimensionTextPositionDict);


            // Arrow-position names: inside and outside.
            Dictionary<TDimensionArrowPosition, string> DimensionArrowPositionDict = new Dictionary<TDimensionArrowPosition, string>();
            DimensionArrowPositionDict.Add(TDimensionArrowPosition.eInside, "Inside");
            DimensionArrowPositionDict.Add(TDimensionArrowPosition.eOutside, "Outside");

            cDimensionArrowPositionStrings = new ReadOnlyDictionary<TDimensionArrowPosition, string>(DimensionArrowPositionDict);


            // Component-style names. The unknown style is shown as "Unknown". The filter
            // expression for the same style further down is "All".
            Dictionary<TComponentStyle, string> ComponentStyleDict = new Dictionary<TComponentStyle, string>();
            ComponentStyleDict.Add(TComponentStyle.eComponentStyle_Unknown, "Unknown");
            ComponentStyleDict.Add(TComponentStyle.eComponentStyle_Small, "Small");
            // The SMT variants put SMT first in the label (SMT Small, SMT SIP), where the member
            // names carry SMT or SM inside the name.
            ComponentStyleDict.Add(TComponentStyle.eComponentStyle_SmallSMT, "SMT Small");
            ComponentStyleDict.Add(TComponentStyle.eComponentStyle_Edge, "Edge");
            ComponentStyleDict.Add(TComponentStyle.eComponentStyle_DIP, "DIP");
            ComponentStyleDict.Add(TComponentStyle.eComponentStyle_SIP, "SIP");
            ComponentStyleDict.Add(TComponentStyle.eComponentStyle_SMSIP, "SMT SIP");
            // eComponentStyle_SMDIP is labelled SOIC, not a form of its member name. Its filter
            // expression further down is IsSOIC, so both tables use that name.
            ComponentStyleDict.Add(TComponentStyle.eComponentStyle_SMDIP, "SOIC");
            ComponentStyleDict.Add(TComponentStyle.eComponentStyle_LCC, "LCC");
            ComponentStyleDict.Add(TComponentStyle.eComponentStyle_BGA, "BGA");
            ComponentStyleDict.Add(TComponentStyle.eComponentStyle_PGA, "PGA");

            // Eleven styles. cExpression_ComponentStyle further down has the same eleven keys, so
            // any style that resolves here also resolves there.
            cComponentStyleStrings = new ReadOnlyDictionary<TComponentStyle, string>(ComponentStyleDict);


            // Four relief angles, added in the order 45, 90, 0, 135 rather than in numeric order.
            // Lookups are by key, so this order matters only to code that enumerates the table.
            Dictionary<TPolygonReliefAngle, string> PolygonReliefAngle = new Dictionary<TPolygonReliefAngle, string>();
            PolygonReliefAngle.Add(TPolygonReliefAngle.ePolygonReliefAngle_45, "45 Angle");
            PolygonReliefAngle.Add(TPolygonReliefAngle.ePolygonReliefAngle_90, "90 Angle");
            PolygonReliefAngle.Add(TPolygonReliefAngle.ePolygonReliefAngle_0, "0 Angle");
            PolygonReliefAngle.Add(TPolygonReliefAngle.ePolygonReliefAngle_135, "135 Angle");

            // The field name has no Strings suffix, unlike the other label tables, though it too
            // maps each angle to its label, such as 45 Angle.
            cPolygonReliefAngle = new ReadOnlyDictionary<TPolygonReliefAngle, string>(PolygonReliefAngle);

            // Ten rule categories with labels shorter than the member names:
            // eRuleCategory_PasteAndSolderMask is Mask, eRuleCategory_PowerPlane is Plane,
            // eRuleCategory_OtherManufacturing is Manufacturing and
            // eRuleCategory_ComponentPlacement is Placement. Two labels contain a space: High
            // Speed and Signal Integrity.
            Dictionary<TRuleCategory, string> RuleCategoryDict = new Dictionary<TRuleCategory, string>();
            RuleCategoryDict.Add(TRuleCategory.eRuleCategory_Electrical, "Electrical");
            RuleCategoryDict.Add(TRuleCategory.eRuleCategory_Routing, "Routing");
            RuleCategoryDict.Add(TRuleCategory.eRuleCategory_SMT, "SMT");
            RuleCategoryDict.Add(TRuleCategory.eRuleCategory_PasteAndSolderMask, "Mask");
            RuleCategoryDict.Add(TRuleCategory.eRuleCategory_PowerPlane, "Plane");
            RuleCategoryDict.Add(TRuleCategory.eRuleCategory_Testpoint, "Testpoint");
            RuleCategoryDict.Add(TRuleCategory.eRuleCategory_OtherManufacturing, "Manufacturing");
            RuleCategoryDict.Add(TRuleCategory.eRuleCategory_HighSpeed, "High Speed");
            RuleCategoryDict.Add(TRuleCategory.eRuleCategory_ComponentPlacement, "Placement");
            RuleCategoryDict.Add(TRuleCategory.eRuleCategory_SignalIntegrity, "Signal Integrity");

            cRuleCategoryStrings = new ReadOnlyDictionary<TRuleCategory, string>(RuleCategoryDict);



            // Eleven pad shapes whose names look alike but map to different labels: eRounded is
            // Round, eRoundRectShape is RoundRect and eRoundedRectangular is Rounded Rectangle.
            // Each must be matched by its own key, not by a label that looks similar.
            Dictionary<TShape, string> padShapeDict = new Dictionary<TShape, string>();
            padShapeDict.Add(TShape.eNoShape, "NoShape");
            padShapeDict.Add(TShape.eRounded, "Round");
            padShapeDict.Add(TShape.eRectangular, "Rectangular");
            padShapeDict.Add(TShape.eOctagonal, "Octagonal");
            padShapeDict.Add(TShape.eCircleShape, "Circle");
            // Arc is also the label of eArcObject in the object-kind table, a key of a different
            // enum.
            padShapeDict.Add(TShape.eArcShape, "Arc");
            padShapeDict.Add(TShape.eTerminator, "Terminator");
            padShapeDict.Add(TShape.eRoundRectShape, "RoundRect");
            padShapeDict.Add(TShape.eRotatedRectShape, "RotatedRect");
            padShapeDict.Add(TShape.eRoundedRectangular, "Rounded Rectangle");
            // The variants of eCustomShape are named separately in cPadCusomShapeSubKindStrings,
            // keyed by TShapeSubKind.
            padShapeDict.Add(TShape.eCustomShape, "Custom Shape");

            cPadShapeStrings = new ReadOnlyDictionary<TShape, string>(padShapeDict);


            // Six custom-shape sub-kinds, eNoKind included. eRoundedRectangle here and
            // eRoundedRectangular in the pad-shape table both map to Rounded Rectangle, although
            // they are values of different enums.
            Dictionary<TShapeSubKind, string> padCustomShapeSubKinds = new Dictionary<TShapeSubKind, string>();
            padCustomShapeSubKinds.Add(TShapeSubKind.eNoKind, "");
            padCustomShapeSubKinds.Add(TShapeSubKind.eOctagonalFinger, "Octagonal Finger");
            padCustomShapeSubKinds.Add(TShapeSubKind.eRoundedFinger, "Rounded Finger");
            padCustomShapeSubKinds.Add(TShapeSubKind.eRoundedRectangle, "Rounded Rectangle");
            padCustomShapeSubKinds.Add(TShapeSubKind.eChamferedRectangle, "Chamfered Rectangle");
            padCustomShapeSubKinds.Add(TShapeSubKind.eDonut, "Donut");

            // The field name is spelled cPadCusomShapeSubKindStrings; references must use that
            // exact spelling.
            cPadCusomShapeSubKindStrings = new ReadOnlyDictionary<TShapeSubKind, string>(padCustomShapeSubKinds);

            // Three daisy-chain pad roles, labelled with the member name minus the eDaisyChain
            // prefix. Terminator is also the label of eTerminator in the pad-shape table. The
            // field is named cDaisyChainPadStyleStrings, while the enum is TDaisyChainStyle.
            Dictionary<TDaisyChainStyle, string> DaisyChainStyleDict = new Dictionary<TDaisyChainStyle, string>();
            DaisyChainStyleDict.Add(TDaisyChainStyle.eDaisyChainLoad, "Load");
            DaisyChainStyleDict.Add(TDaisyChainStyle.eDaisyChainTerminator, "Terminator");
            DaisyChainStyleDict.Add(TDaisyChainStyle.eDaisyChainSource, "Source");

            cDaisyChainPadStyleStrings = new ReadOnlyDictionary<TDaisyChainStyle, string>(DaisyChainStyleDict);

            // Six hatch styles. Four labels end in Hatch (90-Degree, 45-Degree, Vertical,
            // Horizontal); ePolyNoHatch is No Hatching and ePolySolid is Solid.
            Dictionary<TPolyHatchStyle, string> PolyHatchStyleDict = new Dictionary<TPolyHatchStyle, string>();
            PolyHatchStyleDict.Add(TPolyHatchStyle.ePolyHatch90, "90-Degree Hatch");
            PolyHatchStyleDict.Add(TPolyHatchStyle.ePolyHatch45, "45-Degree Hatch");
            PolyHatchStyleDict.Add(TPolyHatchStyle.ePolyVHatch, "Vertical Hatch");
            PolyHatchStyleDict.Add(TPolyHatchStyle.ePolyHHatch, "Horizontal Hatch");
            PolyHatchStyleDict.Add(TPolyHatchStyle.ePolyNoHatch, "No Hatching");
            PolyHatchStyleDict.Add(TPolyHatchStyle.ePolySolid, "Solid");

            cPolyHatchStyleStrings = new ReadOnlyDictionary<TPolyHatchStyle, string>(PolyHatchStyleDict);

            // Three string types, each labelled with the member name after eStringType_.
            Dictionary<TStringType, string> StringTypeDict = new Dictionary<TStringType, string>();
            StringTypeDict.Add(TStringType.eStringType_Free, "Free");
            StringTypeDict.Add(TStringType.eStringType_Designator, "Designator");
            StringTypeDict.Add(TStringType.eStringType_Comment, "Comment");

            cStringTypeStrings = new ReadOnlyDictionary<TStringType, string>(StringTypeDict);

            // Two units with short lower-case abbreviations, mm and mil. These differ from the
            // Mils and Millimeters labels of the dimension-unit table, which is keyed by another
            // enum.
            Dictionary<TUnit, string> UnitStringDict = new Dictionary<TUnit, string>();
            UnitStringDict.Add(TUnit.eMetric, "mm");
            UnitStringDict.Add(TUnit.eImperial, "mil");

            cUnitStrings = new ReadOnlyDictionary<TUnit, string>(UnitStringDict);


            // Three polygon types. eSignalLayerPolygon is simply Polygon, eSplitPlanePolygon is
            // Split Plane with a space, and eCoverlayOutlinePolygon is CoverlayOutline without
            // one.
            Dictionary<TPolygonType, string> PolygonTypeDict = new Dictionary<TPolygonType, string>();
            PolygonTypeDict.Add(TPolygonType.eSignalLayerPolygon, "Polygon");
            PolygonTypeDict.Add(TPolygonType.eSplitPlanePolygon, "Split Plane");
            PolygonTypeDict.Add(TPolygonType.eCoverlayOutlinePolygon, "CoverlayOutline");

            // The field is named cPolygonType, with neither Strings nor a plural, though it holds
            // labels like its neighbours.
            cPolygonType = new ReadOnlyDictionary<TPolygonType, string>(PolygonTypeDict);

            // Twelve routing-layer directions. eRLLayerNotUsed is Not Used, eRLRouteSingleLayer is
            // Any and eRLRouteAuto is Automatic; the other labels name a direction, an angle or a
            // clock position.
            Dictionary<TRouteLayer, string> RoutingLayerStringsDict = new Dictionary<TRouteLayer, string>();
            RoutingLayerStringsDict.Add(TRouteLayer.eRLLayerNotUsed, "Not Used");
            RoutingLayerStringsDict.Add(TRouteLayer.eRLRouteHorizontal, "Horizontal");
            RoutingLayerStringsDict.Add(TRouteLayer.eRLRouteVertical, "Vertical");
            // eRLRouteSingleLayer maps to Any, a label that does not echo the member name.
            RoutingLayerStringsDict.Add(TRouteLayer.eRLRouteSingleLayer, "Any");
            // Clock positions are listed for 1, 2, 4 and 5 only. Only the twelve listed
            // TRouteLayer values resolve; any other value makes the indexer throw.
            RoutingLayerStringsDict.Add(TRouteLayer.eRLRoute_1_OClock, "1 O\"Clock");
            RoutingLayerStringsDict.Add(TRouteLayer.eRLRoute_2_OClock, "2 O\"Clock");
            RoutingLayerStringsDict.Add(TRouteLayer.eRLRoute_4_OClock, "4 O\"Clock");
            RoutingLayerStringsDict.Add(TRouteLayer.eRLRoute_5_OClock, "5 O\"Clock");
            RoutingLayerStringsDict.Add(TRouteLayer.eRLRoute_45_Up, "45 Up");
            RoutingLayerStringsDict.Add(TRouteLayer.eRLRoute_45_Down, "45 Down");
            // eRLRouteFanout is labelled Fan Out, as two words.
            RoutingLayerStringsDict.Add(TRouteLayer.eRLRouteFanout, "Fan Out");
            RoutingLayerStringsDict.Add(TRouteLayer.eRLRouteAuto, "Automatic");

            cRoutingLayerStrings = new ReadOnlyDictionary<TRouteLayer, string>(RoutingLayerStringsDict);

            // Via-style names. The through-hole style is shown as "Through Hole". The no-via
            // entry is also given a name, so enumerating this table yields four items, not three.
            Dictionary<TRouteVia, string> RouteViaStyleStringsDict = new Dictionary<TRouteVia, string>();
            RouteViaStyleStringsDict.Add(TRouteVia.eViaThruHole, "Through Hole");
            // The two blind/buried styles share the prefix Blind Buried and differ only in the
            // text in parentheses: adjacent layers versus any layer pair.
            RouteViaStyleStringsDict.Add(TRouteVia.eViaBlindBuriedPair, "Blind Buried (Adjacent Layers)");
            RouteViaStyleStringsDict.Add(TRouteVia.eViaBlindBuriedAny, "Blind Buried (Any Layer Pair)");
            RouteViaStyleStringsDict.Add(TRouteVia.eViaNone, "xxx");

            cRouteViaStrings = new ReadOnlyDictionary<TRouteVia, string>(RouteViaStyleStringsDict);

            // Three sources of thermal-relief definitions. The members use the trd prefix rather
            // than the e prefix of the other enums here. Each label ends in profile, and only the
            // default one omits the word type.
            Dictionary<TThermalReliefDefinedType, string> ThermalReliefDefinedTypeDict = new Dictionary<TThermalReliefDefinedType, string>();
            ThermalReliefDefinedTypeDict.Add(TThermalReliefDefinedType.trdRule, "Rule type profile");
            ThermalReliefDefinedTypeDict.Add(TThermalReliefDefinedType.trdUser, "User type profile");
            ThermalReliefDefinedTypeDict.Add(TThermalReliefDefinedType.trdDefault, "Default profile");

            cThermalReliefDefinedTypeStrings = new ReadOnlyDictionary<TThermalReliefDefinedType, string>(ThermalReliefDefinedTypeDict);


            // Six kinds. SpatialGroupObjects below holds five of them, all except eNetObject, so a
            // net is in this group set but not in the spatial one. No kind here is in
            // PrimitiveObjects.
            GroupObjects = new TObjectId[] {
                TObjectId.eComponentObject,
                TObjectId.ePolyObject,
                TObjectId.eSplitPlaneObject,
                TObjectId.eNetObject,
                TObjectId.eDimensionObject,
                TObjectId.eCoordinateObject,
            };


            // The same kinds as GroupObjects without eNetObject, listed in a different order with
            // polygon first. Code that indexes by position rather than testing membership would
            // get different kinds from the two arrays.
            SpatialGroupObjects = new TObjectId[] {
                TObjectId.ePolyObject,
                TObjectId.eComponentObject,
                TObjectId.eSplitPlaneObject,
                TObjectId.eDimensionObject,
                TObjectId.eCoordinateObject,
            };


            // Ten kinds. The field name is spelled LayerIndependantObjects. eViaObject,
            // eConnectionObject and eRuleObject are also in PrimitiveObjects, so the two arrays
            // overlap, and membership in one says nothing about the other.
            LayerIndependantObjects = new TObjectId[] {
                TObjectId.eViaObject,
                TObjectId.eConnectionObject,
                TObjectId.eNetObject,
                TObjectId.eDifferentialPairObject,
                TObjectId.eClassObject,
                TObjectId.eViolationObject,
                TObjectId.eRuleObject,
                TObjectId.eEmbeddedObject,
                TObjectId.eFromToObject,
                TObjectId.eBoardObject,
            };


            // Eleven kinds. Besides the drawn primitives, it includes eRuleObject and
            // eEmbeddedBoardObject; eEmbeddedObject is in LayerIndependantObjects instead. No kind
            // here is in GroupObjects.
            PrimitiveObjects = new TObjectId[] {
                TObjectId.eArcObject,	TObjectId.ePadObject,	        TObjectId.eViaObject,
                TObjectId.eTrackObject,	TObjectId.eConnectionObject,	TObjectId.eTextObject,
                TObjectId.eFillObject,	TObjectId.eRuleObject,  TObjectId.eEmbeddedBoardObject,
                TObjectId.eRegionObject, TObjectId.eComponentBodyObject
            };


            // 39 rule kinds. It includes eRule_Wirebonding, eRule_Creepage and
            // eRule_ZAxisClearance. It leaves out eRule_BrokenNets, eRule_BackDrilling and the
            // routing topology, priority and corner-style kinds; BrokenNets and topology are in
            // cDefaultBatchRuleSet, and priority and corner style are in UnaryRuleSet.
            OnLineRuleSet = new TRuleKind[] {
	                TRuleKind.eRule_Clearance,
	                TRuleKind.eRule_MaxMinWidth,
	                TRuleKind.eRule_RoutingViaStyle,
	                TRuleKind.eRule_ShortCircuit,
	                TRuleKind.eRule_SMDToCorner,
	                TRuleKind.eRule_SMDNeckDown,
	                TRuleKind.eRule_SMDToPlane,
	                TRuleKind.eRule_MinimumAnnularRing,
	                TRuleKind.eRule_AcuteAngle,
	                TRuleKind.eRule_MaxMinHoleSize,
	                TRuleKind.eRule_UnconnectedPin,
	                TRuleKind.eRule_LayerPair,
	                TRuleKind.eRule_TestPointUsage,
	                TRuleKind.eRule_TestPointStyle,
	                TRuleKind.eRule_AssyTestPointUsage,
	                TRuleKind.eRule_AssyTestPointStyle,
	                TRuleKind.eRule_MaxMinHeight,
	                TRuleKind.eRule_ParallelSegment,
	                TRuleKind.eRule_MaxMinLength,
	                TRuleKind.eRule_MatchedLengths,
	                TRuleKind.eRule_DaisyChainStubLength,
	                TRuleKind.eRule_MaximumViaCount,
	                TRuleKind.eRule_ViasUnderSMD,
	                TRuleKind.eRule_ConfinementConstraint,
	                TRuleKind.eRule_ComponentClearance,
	                TRuleKind.eRule_DifferentialPairsRouting,
	                TRuleKind.eRule_HoleToHoleClearance,
	                TRuleKind.eRule_MinimumSolderMaskSliver,
	                TRuleKind.eRule_SilkToSolderMaskClearance,
	                TRuleKind.eRule_SilkToSilkClearance,
	                TRuleKind.eRule_NetAntennae,
	                TRuleKind.eRule_RoutingLayers,
	                TRuleKind.eRule_SMDPADEntry,
	                TRuleKind.eRule_ModifiedPolygon,
	                TRuleKind.eRule_BoardOutlineClearance,
	                TRuleKind.eRule_Creepage,
	                TRuleKind.eRule_RoutingNeckDown,
	                TRuleKind.eRule_Wirebonding,
	                TRuleKind.eRule_ZAxisClearance
                };


            // Two kinds, both also in OnLineRuleSet. A test against this array is false for every
            // rule kind except clearance and board-outline clearance.
            InteractiveRuleSet = new TRuleKind[] {
	                TRuleKind.eRule_Clearance,
	                TRuleKind.eRule_BoardOutlineClearance
                };


            // 55 rule kinds. None of them is also in BinaryRuleSet, so a kind found in one of the
            // two is never found in the other. Some kinds are in neither, for example
            // eRule_Wirebonding, eRule_FanoutControl and eRule_SilkToBoardRegion, so a kind
            // missing from BinaryRuleSet is not thereby in this one.
            UnaryRuleSet = new TRuleKind[] {
	                TRuleKind.eRule_MaxMinWidth,
	                TRuleKind.eRule_MatchedLengths,
	                TRuleKind.eRule_MaxMinLength,
	                TRuleKind.eRule_DaisyChainStubLength,
	                TRuleKind.eRule_PowerPlaneConnectStyle,
	                TRuleKind.eRule_RoutingTopology,
	                TRuleKind.eRule_RoutingPriority,
	                TRuleKind.eRule_RoutingLayers,
	                TRuleKind.eRule_RoutingCornerStyle,
	                TRuleKind.eRule_RoutingViaStyle,
	                TRuleKind.eRule_PowerPlaneClearance,
	                TRuleKind.eRule_SolderMaskExpansion,
	                TRuleKind.eRule_PasteMaskExpansion,
	                TRuleKind.eRule_BrokenNets,
	                TRuleKind.eRule_ViasUnderSMD,
	                TRuleKind.eRule_MaximumViaCount,
	                TRuleKind.eRule_MinimumAnnularRing,
	                TRuleKind.eRule_ConfinementConstraint,
	                TRuleKind.eRule_SMDToCorner,
	                TRuleKind.eRule_AcuteAngle,
	                TRuleKind.eRule_ComponentRotations,
	                TRuleKind.eRule_PermittedLayers,
	                TRuleKind.eRule_NetsToIgnore,
	                TRuleKind.eRule_Overshoot_FallingEdge,
	                TRuleKind.eRule_Overshoot_RisingEdge,
	                TRuleKind.eRule_Undershoot_FallingEdge,
	                TRuleKind.eRule_Undershoot_RisingEdge,
	                TRuleKind.eRule_MaxMinImpedance,
	                TRuleKind.eRule_SignalTopValue,
	                TRuleKind.eRule_SignalBaseValue,
	                TRuleKind.eRule_FlightTime_RisingEdge,
	                TRuleKind.eRule_FlightTime_FallingEdge,
	                TRuleKind.eRule_MaxSlope_RisingEdge,
	                TRuleKind.eRule_MaxSlope_FallingEdge,
	                TRuleKind.eRule_TestPointStyle,
	                TRuleKind.eRule_TestPointUsage,
	                TRuleKind.eRule_AssyTestPointStyle,
	                TRuleKind.eRule_AssyTestPointUsage,
	                TRuleKind.eRule_UnconnectedPin,
	                TRuleKind.eRule_SMDNeckDown,
	                TRuleKind.eRule_SMDToPlane,
	                TRuleKind.eRule_MaxMinHoleSize,
	                TRuleKind.eRule_LayerStack,
	                TRuleKind.eRule_SignalStimulus,
	                TRuleKind.eRule_SupplyNets,
	                TRuleKind.eRule_LayerPair,
	                TRuleKind.eRule_MaxMinHeight,
	                TRuleKind.eRule_DifferentialPairsRouting,
	                TRuleKind.eRule_NetAntennae,
	                TRuleKind.eRule_SMDPADEntry,
	                TRuleKind.eRule_ModifiedPolygon,
	                TRuleKind.eRule_BoardOutlineClearance,
	                TRuleKind.eRule_BackDrilling,
	                TRuleKind.eRule_ReturnPath,
	                TRuleKind.eRule_RoutingNeckDown,
                };


            // Eleven kinds, none of them in UnaryRuleSet. eRule_PolygonConnectStyle is here
            // although it is in neither OnLineRuleSet nor cDefaultBatchRuleSet.
            BinaryRuleSet = new TRuleKind[]
                    {
	                TRuleKind.eRule_Clearance,
	                TRuleKind.eRule_ParallelSegment,
	                TRuleKind.eRule_ShortCircuit,
	                TRuleKind.eRule_ComponentClearance,
	                TRuleKind.eRule_PolygonConnectStyle,
	                TRuleKind.eRule_HoleToHoleClearance,
	                TRuleKind.eRule_MinimumSolderMaskSliver,
	                TRuleKind.eRule_SilkToSolderMaskClearance,
	                TRuleKind.eRule_SilkToSilkClearance,
	                TRuleKind.eRule_Creepage,
	                TRuleKind.eRule_ZAxisClearance
                    };


            // Five kinds. eRule_ComponentClearance is also in BinaryRuleSet and the other four are
            // in UnaryRuleSet, so this set cuts across the unary and binary split rather than
            // forming a third part of it.
            GroupRuleSet = new TRuleKind[] { TRuleKind.eRule_ComponentClearance, TRuleKind.eRule_PermittedLayers, TRuleKind.eRule_ConfinementConstraint, TRuleKind.eRule_MaxMinHeight, TRuleKind.eRule_ModifiedPolygon };


            // 32 kinds. Compared with OnLineRuleSet, it adds eRule_BrokenNets, eRule_BackDrilling,
            // eRule_PermittedLayers and eRule_RoutingTopology, and leaves out
            // eRule_ComponentClearance, eRule_Creepage, eRule_RoutingLayers and the four
            // test-point kinds. Neither set can be derived from the other, so each has to be
            // edited on its own.
            cDefaultBatchRuleSet = new TRuleKind[]
                    {
                        TRuleKind.eRule_Clearance,
                        TRuleKind.eRule_ParallelSegment,
                        TRuleKind.eRule_MaxMinWidth,
                        TRuleKind.eRule_MaxMinLength,
                        TRuleKind.eRule_MatchedLengths,
                        TRuleKind.eRule_DaisyChainStubLength,
                        TRuleKind.eRule_ShortCircuit,
                        TRuleKind.eRule_BrokenNets,
                        TRuleKind.eRule_MaximumViaCount,
                        TRuleKind.eRule_UnconnectedPin,
                        TRuleKind.eRule_SMDToPlane,
                        TRuleKind.eRule_SMDNeckDown,
                        TRuleKind.eRule_MaxMinHoleSize,
                        TRuleKind.eRule_MinimumAnnularRing,
                        TRuleKind.eRule_AcuteAngle,
                        TRuleKind.eRule_ConfinementConstraint,
                        TRuleKind.eRule_SMDToCorner,
                        TRuleKind.eRule_MaxMinHeight,
                        TRuleKind.eRule_HoleToHoleClearance,
                        TRuleKind.eRule_MinimumSolderMaskSliver,
                        TRuleKind.eRule_SilkToSolderMaskClearance,
                        TRuleKind.eRule_SilkToSilkClearance,
                        TRuleKind.eRule_NetAntennae,
                        TRuleKind.eRule_SMDPADEntry,
                        TRuleKind.eRule_ModifiedPolygon,
                        TRuleKind.eRule_BoardOutlineClearance,
                        TRuleKind.eRule_BackDrilling,
                        TRuleKind.eRule_PermittedLayers,
                        TRuleKind.eRule_RoutingTopology,
                        TRuleKind.eRule_RoutingNeckDown,
                        TRuleKind.eRule_Wirebonding,
                        TRuleKind.eRule_ZAxisClearance
                    };

            // 42 kinds. They match the first 42 entries of cOldRuleSection at the end of this
            // method, in the same order. A change made to one list but not the other breaks that
            // match.
            kVersion3Rules = new TRuleKind[]
                    {
                        TRuleKind.eRule_Clearance,
                        TRuleKind.eRule_ParallelSegment,
                        TRuleKind.eRule_MaxMinWidth,
                        TRuleKind.eRule_MaxMinLength,
                        TRuleKind.eRule_MatchedLengths,
                        TRuleKind.eRule_DaisyChainStubLength,
                        TRuleKind.eRule_PowerPlaneConnectStyle,
                        TRuleKind.eRule_RoutingTopology,
                        TRuleKind.eRule_RoutingPriority,
                        TRuleKind.eRule_RoutingLayers,
                        TRuleKind.eRule_RoutingCornerStyle,
                        TRuleKind.eRule_RoutingViaStyle,
                        TRuleKind.eRule_PowerPlaneClearance,
                        TRuleKind.eRule_SolderMaskExpansion,
                        TRuleKind.eRule_PasteMaskExpansion,
                        TRuleKind.eRule_ShortCircuit,
                        TRuleKind.eRule_BrokenNets,
                        TRuleKind.eRule_ViasUnderSMD,
                        TRuleKind.eRule_MaximumViaCount,
                        TRuleKind.eRule_MinimumAnnularRing,
                        TRuleKind.eRule_PolygonConnectStyle,
                        TRuleKind.eRule_AcuteAngle,
                        TRuleKind.eRule_ConfinementConstraint,
                        TRuleKind.eRule_SMDToCorner,
                        TRuleKind.eRule_ComponentClearance,
                        TRuleKind.eRule_ComponentRotations,
                        TRuleKind.eRule_PermittedLayers,
                        TRuleKind.eRule_NetsToIgnore,
                        TRuleKind.eRule_SignalStimulus,
                        TRuleKind.eRule_Overshoot_FallingEdge,
                        TRuleKind.eRule_Overshoot_RisingEdge,
                        TRuleKind.eRule_Undershoot_FallingEdge,
                        TRuleKind.eRule_Undershoot_RisingEdge,
                        TRuleKind.eRule_MaxMinImpedance,
                        TRuleKind.eRule_SignalTopValue,
                        TRuleKind.eRule_SignalBaseValue,
                        TRuleKind.eRule_FlightTime_RisingEdge,
                        TRuleKind.eRule_FlightTime_FallingEdge,
                        TRuleKind.eRule_LayerStack,
                        TRuleKind.eRule_MaxSlope_RisingEdge,
                        TRuleKind.eRule_MaxSlope_FallingEdge,
                        TRuleKind.eRule_SupplyNets,
                    };

            // Four kinds: clearance, width, length and matched lengths. All four are also in
            // OnLineRuleSet and in cDefaultBatchRuleSet.
            c3DSupportedDRCRules = new TRuleKind[]
                    {
	                    TRuleKind.eRule_Clearance,
                        TRuleKind.eRule_MaxMinWidth,
	                    TRuleKind.eRule_MaxMinLength,
	                    TRuleKind.eRule_MatchedLengths,
                    };


            // One kind, eRule_SilkToBoardRegion. It is listed in cOldRuleSection but in none of
            // the online, batch, unary, binary, group or category arrays in this method.
            cObsoleteRules = new TRuleKind[] { TRuleKind.eRule_SilkToBoardRegion };

            // Filter-expression text for each component style, keyed like cComponentStyleStrings.
            // Most values are a single predicate name such as IsDIP or IsBGA. Small styles compare
            // the pin count instead.
            Dictionary<TComponentStyle, string> ComponentStyleExpressionDict = new Dictionary<TComponentStyle, string>();
            ComponentStyleExpressionDict.Add(TComponentStyle.eComponentStyle_Unknown, "All");
            // Worked case for the comparison in this text: a component with 4 pins satisfies
            // CompPinCount < 5, and one with 5 pins does not.
            ComponentStyleExpressionDict.Add(TComponentStyle.eComponentStyle_Small, "(CompPinCount < 5)");
            ComponentStyleExpressionDict.Add(TComponentStyle.eComponentStyle_SmallSMT, "(IsSMTComponent And (CompPinCount < 5)");
            // eComponentStyle_Edge uses IsEdgeConnector, a predicate name that is not the member
            // name, while its display label is just Edge.
            ComponentStyleExpressionDict.Add(TComponentStyle.eComponentStyle_Edge, "IsEdgeConnector");
            ComponentStyleExpressionDict.Add(TComponentStyle.eComponentStyle_DIP, "IsDIP");
            ComponentStyleExpressionDict.Add(TComponentStyle.eComponentStyle_SIP, "IsSIP");
            // The predicate names for SIP, SMSIP, DIP, LCC, BGA and PGA are Is followed by the
            // member suffix, for example IsSMSIP for eComponentStyle_SMSIP.
            ComponentStyleExpressionDict.Add(TComponentStyle.eComponentStyle_SMSIP, "IsSMSIP");
            // eComponentStyle_SMDIP uses IsSOIC, which matches its display label SOIC rather than
            // its member name.
            ComponentStyleExpressionDict.Add(TComponentStyle.eComponentStyle_SMDIP, "IsSOIC");
            ComponentStyleExpressionDict.Add(TComponentStyle.eComponentStyle_LCC, "IsLCC");
            ComponentStyleExpressionDict.Add(TComponentStyle.eComponentStyle_BGA, "IsBGA");
            ComponentStyleExpressionDict.Add(TComponentStyle.eComponentStyle_PGA, "IsPGA");

            cExpression_ComponentStyle = new ReadOnlyDictionary<TComponentStyle, string>(ComponentStyleExpressionDict);

            // Three pad/via types for test points. The through-hole label here is Thru Hole,
            // whereas the via-style table above spells it Through Hole.
            Dictionary<TTestPoint_PadViaType, string> PVtStrings = new Dictionary<TTestPoint_PadViaType, string>();
            PVtStrings.Add(TTestPoint_PadViaType.ePadType_ThruHole, "Thru Hole");
            PVtStrings.Add(TTestPoint_PadViaType.ePadType_SMD, "SMD");
            PVtStrings.Add(TTestPoint_PadViaType.ePadType_Via, "Via");

            cTestPoint_PadViaType_Strings = new ReadOnlyDictionary<TTestPoint_PadViaType, string>(PVtStrings);

            // Three display states. eGraphicalView_Masked is labelled Mask, not Masked, while the
            // other two labels match their member names.
            Dictionary<TNormalMaskDimKind, string> MaskDimStrings = new Dictionary<TNormalMaskDimKind, string>();
            MaskDimStrings.Add(TNormalMaskDimKind.eGraphicalView_Normal, "Normal");
            MaskDimStrings.Add(TNormalMaskDimKind.eGraphicalView_Masked, "Mask");
            MaskDimStrings.Add(TNormalMaskDimKind.eGraphicalView_Dim, "Dim");

            cMaskDimHighlightStrings = new ReadOnlyDictionary<TNormalMaskDimKind, string>(MaskDimStrings);

            // Seven kinds. It contains ePolyObject and eTextObject, which are not in
            // ObjectsDynamicallyAssignableByNet further down, and it leaves out eFillObject, which
            // is in that array.
            cDefaultScalableObjects = new TObjectId[] {
                TObjectId.eArcObject,
                TObjectId.eTrackObject,
                TObjectId.ePolyObject,
                TObjectId.eTextObject,
                TObjectId.eRegionObject,
                TObjectId.ePadObject,
                TObjectId.eViaObject,
            };

            // Seven kinds. This array and the eight after it, down to cPlacementRules, share no
            // rule kind, so each kind listed in them belongs to exactly one of these nine category
            // arrays; together they hold 54 kinds.
            cElectricalRules = new TRuleKind[] {
                TRuleKind.eRule_Clearance,
                TRuleKind.eRule_ShortCircuit,
                TRuleKind.eRule_BrokenNets,
                TRuleKind.eRule_UnconnectedPin,
                TRuleKind.eRule_ModifiedPolygon,
                TRuleKind.eRule_Creepage,
                TRuleKind.eRule_ZAxisClearance
            };


            // Ten kinds, including eRule_FanoutControl and eRule_Wirebonding, which are in neither
            // UnaryRuleSet nor BinaryRuleSet.
            cRoutingRules = new TRuleKind[] {
                TRuleKind.eRule_RoutingLayers,
                TRuleKind.eRule_MaxMinWidth,
                TRuleKind.eRule_RoutingNeckDown,
                TRuleKind.eRule_RoutingViaStyle,
                TRuleKind.eRule_RoutingTopology,
                TRuleKind.eRule_RoutingPriority,
                TRuleKind.eRule_RoutingCornerStyle,
                TRuleKind.eRule_FanoutControl,
                TRuleKind.eRule_DifferentialPairsRouting,
                TRuleKind.eRule_Wirebonding
            };


            // Four SMD kinds, all in OnLineRuleSet and all in cDefaultBatchRuleSet.
            cSMTRules = new TRuleKind[] {
                TRuleKind.eRule_SMDToCorner,
                TRuleKind.eRule_SMDToPlane,
                TRuleKind.eRule_SMDNeckDown,
                TRuleKind.eRule_SMDPADEntry,
            };


            // Two mask-expansion kinds; neither is in OnLineRuleSet or cDefaultBatchRuleSet.
            cMaskRules = new TRuleKind[] {
                TRuleKind.eRule_SolderMaskExpansion,
                TRuleKind.eRule_PasteMaskExpansion,
            };


            // Three kinds; eRule_PolygonConnectStyle is grouped with the two power-plane kinds. It
            // is the only one of the three that is in BinaryRuleSet.
            cPlaneRules = new TRuleKind[] {
                TRuleKind.eRule_PowerPlaneClearance,
                TRuleKind.eRule_PolygonConnectStyle,
                TRuleKind.eRule_PowerPlaneConnectStyle,
            };


            // Four test-point kinds: style and usage, each in a fabrication and an assembly form.
            // All four are in OnLineRuleSet, and none is in cDefaultBatchRuleSet.
            cTestpointRules = new TRuleKind[] {
                TRuleKind.eRule_TestPointStyle,
                TRuleKind.eRule_TestPointUsage,
                TRuleKind.eRule_AssyTestPointStyle,
                TRuleKind.eRule_AssyTestPointUsage,
            };


            // Ten kinds. eRule_BoardOutlineClearance is one of them, and it is also one of the two
            // kinds in InteractiveRuleSet.
            cManufacturingRules = new TRuleKind[] {
                TRuleKind.eRule_MinimumAnnularRing,
                TRuleKind.eRule_AcuteAngle,
                TRuleKind.eRule_MaxMinHoleSize,
                TRuleKind.eRule_LayerPair,
                TRuleKind.eRule_HoleToHoleClearance,
                TRuleKind.eRule_MinimumSolderMaskSliver,
                TRuleKind.eRule_SilkToSolderMaskClearance,
                TRuleKind.eRule_SilkToSilkClearance,
                TRuleKind.eRule_NetAntennae,
                TRuleKind.eRule_BoardOutlineClearance,
            };


            // Eight kinds. eRule_ReturnPath is in neither OnLineRuleSet nor cDefaultBatchRuleSet,
            // and eRule_ParallelSegment is the only one that is in BinaryRuleSet.
            cHighSpeedRules = new TRuleKind[] {
                TRuleKind.eRule_ParallelSegment,
                TRuleKind.eRule_MaxMinLength,
                TRuleKind.eRule_MatchedLengths,
                TRuleKind.eRule_DaisyChainStubLength,
                TRuleKind.eRule_ViasUnderSMD,
                TRuleKind.eRule_MaximumViaCount,
                TRuleKind.eRule_BackDrilling,
                TRuleKind.eRule_ReturnPath
            };


            // Six kinds. eRule_ComponentClearance is in BinaryRuleSet, while the other five are in
            // UnaryRuleSet.
            cPlacementRules = new TRuleKind[] {
                TRuleKind.eRule_ComponentClearance,
                TRuleKind.eRule_ComponentRotations,
                TRuleKind.eRule_PermittedLayers,
                TRuleKind.eRule_NetsToIgnore,
                TRuleKind.eRule_ConfinementConstraint,
                TRuleKind.eRule_MaxMinHeight,
            };


            // 48 layers: index 0 is the top layer, indices 1 to 30 are mid layers 1 to 30, index
            // 31 is the bottom layer and indices 32 to 47 are internal planes 1 to 16. The 30 mid
            // layers match the MidLayer1 to MidLayer30 attributes in the pad tables below.
            V6_ElectricalLayers = new TV6_Layer[] {
                TV6_Layer.eV6_TopLayer,
                TV6_Layer.eV6_MidLayer1,
                TV6_Layer.eV6_MidLayer2,
                TV6_Layer.eV6_MidLayer3,
                TV6_Layer.eV6_MidLayer4,
                TV6_Layer.eV6_MidLayer5,
                TV6_Layer.eV6_MidLayer6,
                TV6_Layer.eV6_MidLayer7,
                TV6_Layer.eV6_MidLayer8,
                TV6_Layer.eV6_MidLayer9,
                TV6_Layer.eV6_MidLayer10,
                TV6_Layer.eV6_MidLayer11,
                TV6_Layer.eV6_MidLayer12,
                TV6_Layer.eV6_MidLayer13,
                TV6_Layer.eV6_MidLayer14,
                TV6_Layer.eV6_MidLayer15,
                TV6_Layer.eV6_MidLayer16,
                TV6_Layer.eV6_MidLayer17,
                TV6_Layer.eV6_MidLayer18,
                TV6_Layer.eV6_MidLayer19,
                TV6_Layer.eV6_MidLayer20,
                TV6_Layer.eV6_MidLayer21,
                TV6_Layer.eV6_MidLayer22,
                TV6_Layer.eV6_MidLayer23,
                TV6_Layer.eV6_MidLayer24,
                TV6_Layer.eV6_MidLayer25,
                TV6_Layer.eV6_MidLayer26,
                TV6_Layer.eV6_MidLayer27,
                TV6_Layer.eV6_MidLayer28,
                TV6_Layer.eV6_MidLayer29,
                TV6_Layer.eV6_MidLayer30,
                TV6_Layer.eV6_BottomLayer,
                TV6_Layer.eV6_InternalPlane1,
                TV6_Layer.eV6_InternalPlane2,
                TV6_Layer.eV6_InternalPlane3,
                TV6_Layer.eV6_InternalPlane4,
                TV6_Layer.eV6_InternalPlane5,
                TV6_Layer.eV6_InternalPlane6,
                TV6_Layer.eV6_InternalPlane7,
                TV6_Layer.eV6_InternalPlane8,
                TV6_Layer.eV6_InternalPlane9,
                TV6_Layer.eV6_InternalPlane10,
                TV6_Layer.eV6_InternalPlane11,
                TV6_Layer.eV6_InternalPlane12,
                TV6_Layer.eV6_InternalPlane13,
                TV6_Layer.eV6_InternalPlane14,
                TV6_Layer.eV6_InternalPlane15,
                TV6_Layer.eV6_InternalPlane16
            };


            // 19 of the 27 object kinds named in cObjectIdStrings. It leaves out eNoObject,
            // eConnectionObject, eEmbeddedObject, eSplitPlaneObject, eTraceObject,
            // eSpareViaObject, eBoardObject and eBoardOutlineObject.
            cExplorableObjectKinds = new TObjectId[] {
                TObjectId.eArcObject, TObjectId.ePadObject, TObjectId.eViaObject,
                TObjectId.eTrackObject, TObjectId.eTextObject, TObjectId.eFillObject,
                TObjectId.eNetObject, TObjectId.eComponentObject, TObjectId.ePolyObject,
                TObjectId.eRegionObject, TObjectId.eComponentBodyObject, TObjectId.eDimensionObject,
                TObjectId.eCoordinateObject, TObjectId.eClassObject, TObjectId.eRuleObject,
                TObjectId.eFromToObject, TObjectId.eDifferentialPairObject, TObjectId.eViolationObject,
                TObjectId.eEmbeddedBoardObject
            };


            // Attribute labels meant to be read, with spaces and sometimes a different word from
            // the member name: Name is Designator, Comment is Component Comment and HoleDiameter
            // is Hole Size. Per-layer pad entries cover the all-layers and plain forms, top, mid
            // layers 1 to 30 and bottom. Shape and size entries add paste and solder-mask top and
            // bottom, donut entries add the same four mask layers, and corner-radius entries stop
            // at the bottom layer.
            Dictionary<TPrimitiveAttribute, String> cPrimitiveAttributeStrings_ExplorerDict = new Dictionary<TPrimitiveAttribute, string>()
            {
	                {TPrimitiveAttribute.ObjectKind,                "Object Kind"},
	                {TPrimitiveAttribute.StringType,                "String Type"},
	                {TPrimitiveAttribute.Layer,                     "Layer"},
	                {TPrimitiveAttribute.Restricted,                "Restricted for Layer"},
	                {TPrimitiveAttribute.Net,                       "Net"},
	                {TPrimitiveAttribute.Component,                 "Component"},
	                {TPrimitiveAttribute.X1,                        "X1"},
	                {TPrimitiveAttribute.Y1,                        "Y1"},
	                {TPrimitiveAttribute.X2,                        "X2"},
	                {TPrimitiveAttribute.Y2,                        "Y2"},
	                {TPrimitiveAttribute.Width,                     "Width"},
                    {TPrimitiveAttribute.Height,                    "Height"},
	                {TPrimitiveAttribute.Keepout,                   "Keepout"},
	                {TPrimitiveAttribute.KeepoutRestrictionsVia,    "Keepout Restriction - Via"},
	                {TPrimitiveAttribute.KeepoutRestrictionsTrack,  "Keepout Restriction - Track"},
	                {TPrimitiveAttribute.KeepoutRestrictionsCopper, "Keepout Restriction - Copper"},
	                {TPrimitiveAttribute.KeepoutRestrictionsSMDPad, "Keepout Restriction - SMD Pad"},
	                {TPrimitiveAttribute.KeepoutRestrictionsTHPad,  "Keepout Restriction - TH Pad"},
	                {TPrimitiveAttribute.Locked,                    "Locked" },
	                {TPrimitiveAttribute.Color,                     "Color"},
	                {TPrimitiveAttribute.NetNodes,                  "Nodes"},
	                {TPrimitiveAttribute.Hide,                      "Hide" },
	                {TPrimitiveAttribute.Name,                      "Designator"},
	                {TPrimitiveAttribute.ShowName,                  "Show Designator"},
	                {TPrimitiveAttribute.AutoAssignedName,          "Auto Assigned Name"},
	                {TPrimitiveAttribute.Comment,                   "Component Comment"},
	                {TPrimitiveAttribute.ShowComment,               "Show Comment"},
	                {TPrimitiveAttribute.ComponentStringsLocked,    "Lock Strings"},
	                {TPrimitiveAttribute.ComponentFlippedOnLayer,   "Flipped On Layer"},
	                {TPrimitiveAttribute.ComponentType,             "Component Type"},
	                {TPrimitiveAttribute.Footprint,                 "Footprint"},
	                {TPrimitiveAttribute.ChannelOffset,             "Channel Offset"},
	                {TPrimitiveAttribute.Rotation,                  "Rotation"},
	                {TPrimitiveAttribute.LockPrimitives,            "Lock Primitives"},
	                {TPrimitiveAttribute.StringText,                "String"},
	                {TPrimitiveAttribute.TextHeight,                "Text Height"},
	                {TPrimitiveAttribute.TextWidth,                 "Text Width"},
	                {TPrimitiveAttribute.StrokeFont,                "Stroke Font"},
	                {TPrimitiveAttribute.AutoPosition,              "Autoposition"},
	                {TPrimitiveAttribute.Mirror,                    "Mirror"},
	                {TPrimitiveAttribute.ViaDiameter,               "Via Diameter"},
	                {TPrimitiveAttribute.HoleDiameter,              "Hole Size"},
	                {TPrimitiveAttribute.HolePositiveTolerance,     "Hole Tolerance (+)"},
	                {TPrimitiveAttribute.HoleNegativeTolerance,     "Hole Tolerance (-)"},
	                {TPrimitiveAttribute.Pad_PinLength,             "Pin/Pkg Length"},
	                {TPrimitiveAttribute.StartLayer,                "Start Layer"},
	                {TPrimitiveAttribute.StopLayer,                 "Stop Layer"},
	                {TPrimitiveAttribute.DrillPair,                 "Drill Pair"},
	                {TPrimitiveAttribute.TestpointTop,              "Testpoint - Top"},
	                {TPrimitiveAttribute.TestpointBottom,           "Testpoint - Bottom"},
	                {TPrimitiveAttribute.TestpointFabTop,           "Fabrication Testpoint - Top"},
	                {TPrimitiveAttribute.TestpointFabBottom,        "Fabrication Testpoint - Bottom"},
	                {TPrimitiveAttribute.TestpointAssyTop,          "Assembly Testpoint - Top"},
	                {TPrimitiveAttribute.TestpointAssyBottom,       "Assembly Testpoint - Bottom"},
	                {TPrimitiveAttribute.SolderMaskTentingTop,      "Solder Mask Tenting - Top"},
	                {TPrimitiveAttribute.SolderMaskTentingBottom,   "Solder Mask Tenting - Bottom"},
	                {TPrimitiveAttribute.SolderMaskOverride,        "Solder Mask Override"},
	                {TPrimitiveAttribute.UseSeparateSolderMaskExpansion, "Use Separate Solder Mask Expansion"},
	                {TPrimitiveAttribute.SolderMaskExpansion,       "Solder Mask Expansion"},
	                {TPrimitiveAttribute.SolderMaskExpansionTop,    "Solder Mask Expansion - Top"},
	                {TPrimitiveAttribute.SolderMaskExpansionBottom, "Solder Mask Expansion - Bottom"},
	                {TPrimitiveAttribute.SolderMaskExpansionMode,   "Solder Mask Expansion Mode"},
	                {TPrimitiveAttribute.SolderMaskExpansionFromHoleEdge,"Apply Solder Mask Expansion From The Hole Edge"},
	                {TPrimitiveAttribute.PadElectricalType,         "Electrical Type"},
	                {TPrimitiveAttribute.PadIsPlated,               "Plated"},
	                {TPrimitiveAttribute.PasteMaskOverride,         "Paste Mask Override"},
	                {TPrimitiveAttribute.PasteMaskEnabled,          "Paste Mask Enabled"},
	                {TPrimitiveAttribute.PasteMaskEnabledTop,       "Paste Mask Enabled - Top"},
	                {TPrimitiveAttribute.PasteMaskEnabledBottom,    "Paste Mask Enabled - Bottom"},
	                {TPrimitiveAttribute.PasteMaskExpansion,        "Paste Mask Expansion"},
	                {TPrimitiveAttribute.PasteMaskUsePercent,       "Paste Mask Uses Percent"},
	                {TPrimitiveAttribute.PasteMaskPercent,          "Paste Mask Percent"},
	                {TPrimitiveAttribute.PasteMaskExpansionMode,    "Paste Mask Expansion Mode"},
	                {TPrimitiveAttribute.ArcRadius,                 "Radius"},
	                {TPrimitiveAttribute.ArcStartAngle,             "Start Angle"},
	                {TPrimitiveAttribute.ArcStopAngle,              "Stop Angle"},
	                {TPrimitiveAttribute.CoordinateDimensionSize,   "Size (Coord/Dimen)"},
	                {TPrimitiveAttribute.CoordinateDimensionLineWidth,"Line Width (Coord/Dimen)"},
	                {TPrimitiveAttribute.CoordinateDimensionUnitStyle,"Unit Style"},
	                {TPrimitiveAttribute.PolygonPourOverSameNet,    "Pour Over Same Net"},
	                {TPrimitiveAttribute.PolygonRemoveDeadCopper,   "Remove Dead Copper"},
	                {TPrimitiveAttribute.PolygonGridSize,           "Grid Size"},
	                {TPrimitiveAttribute.PolygonTrackWidth,         "Track Width"},
	                {TPrimitiveAttribute.PolygonHatchingStyle,      "Hatching Style"},
	                {TPrimitiveAttribute.PolygonSurroundPads,       "Surround Pads With"},
	                {TPrimitiveAttribute.PolygonMinimumPrimitiveSize,"Minimum Primitive Size"},
	                {TPrimitiveAttribute.PolygonRemoveIslandsByArea,"Remove Islands By Area"},
	                {TPrimitiveAttribute.PolygonIslandAreaThreshold,"Island Area Threshold"},
	                {TPrimitiveAttribute.PolygonRemoveNarrowNecks,  "Remove Narrow Necks"},
	                {TPrimitiveAttribute.PolygonNeckWidthThreshold, "Neck Width Threshold"},
	                {TPrimitiveAttribute.PolygonArcApproximation,  "Arc Approximation"},
	                {TPrimitiveAttribute.RuleEnabled,              "Rule Enabled"},
	                {TPrimitiveAttribute.RulePriority,             "Rule Priority"},
	                {TPrimitiveAttribute.RuleScope1,               "Scope 1"},
	                {TPrimitiveAttribute.RuleScope2,               "Scope 2"},
	                {TPrimitiveAttribute.RuleAttributes,           "Rule Attributes"},
	                {TPrimitiveAttribute.RuleComment,              "Rule Comment"},
	                {TPrimitiveAttribute.RuleType,                 "Rule Type"},
	                {TPrimitiveAttribute.ClassType,                "Class Type"},
	                {TPrimitiveAttribute.ClassMembers,             "Class Members"},
	                {TPrimitiveAttribute.RuleCategory,             "Rule Category"},
	                {TPrimitiveAttribute.ViolatingPrimitive1,      "Primitive 1"},
	                {TPrimitiveAttribute.ViolatingPrimitive2,      "Primitive 2"},
	                {TPrimitiveAttribute.ViolationDescription,     "Violation Description"},
	                {TPrimitiveAttribute.FromToPad1,               "From Pad"},
	                {TPrimitiveAttribute.FromToPad2,               "To Pad"},
	                {TPrimitiveAttribute.PositiveNet,              "Positive Net"},
	                {TPrimitiveAttribute.NegativeNet,              "Negative Net"},
	                {TPrimitiveAttribute.GatherControl,            "Gather Control"},
	                {TPrimitiveAttribute.PadStackSettings,         "PadStack Settings"},
	                {TPrimitiveAttribute.DimensionTextFormat,      "Dimension Format"},
	                {TPrimitiveAttribute.DimensionTextUnit,        "Dimension Unit"},
	                {TPrimitiveAttribute.DimensionTextPrecision,   "Dimension Precision"},
	                {TPrimitiveAttribute.DimensionTextPrefix,      "Dimension Prefix"},
	                {TPrimitiveAttribute.DimensionTextSuffix,      "Dimension Suffix"},
	                {TPrimitiveAttribute.DimensionTextLineWidth,   "Dimension Text Line Width"},
	                {TPrimitiveAttribute.DimensionTextHeight,      "Dimension Text Height"},
	                {TPrimitiveAttribute.DimensionTextGap,         "Dimension Text Gap"},
	                {TPrimitiveAttribute.DimensionTextFont,        "Dimension Font"},
	                {TPrimitiveAttribute.DimensionTextPosition,    "Dimension Text Position"},
                    {TPrimitiveAttribute.DimensionArrowSize,       "Arrow Size"},
	                {TPrimitiveAttribute.DimensionArrowLineWidth,  "Arrow Line Width"},
	                {TPrimitiveAttribute.DimensionArrowPosition,   "Arrow Position"},
	                {TPrimitiveAttribute.DimensionArrowLength,     "Arrow Length"},
	                {TPrimitiveAttribute.DimensionArrowGap,        "Arrow Gap"},
	                {TPrimitiveAttribute.LeaderDimensionDot,       "Dot"},
	                {TPrimitiveAttribute.LeaderDimensionDotSize,   "Dot Size"},
	                {TPrimitiveAttribute.DimensionExtensionOffset, "Extension Offset"},
	                {TPrimitiveAttribute.DimensionExtensionLineWidth, "Extension Line Width"},
	                {TPrimitiveAttribute.DimensionExtensionPickGap,"Extension Pick Gap"},
	                {TPrimitiveAttribute.LeaderDimensionShape,     "Leader Shape"},
	                {TPrimitiveAttribute.RadialDimensionAngularStep,"Angular Step"},
	                {TPrimitiveAttribute.PadStackMode,             "Stack Mode"},
	                {TPrimitiveAttribute.PadShape_AllLayers,       "Shape (All Layers)"},
	                {TPrimitiveAttribute.PadXSize_AllLayers,       "X Size (All Layers)"},
	                {TPrimitiveAttribute.PadYSize_AllLayers,       "Y Size (All Layers)"},
	                {TPrimitiveAttribute.PadShape,                 "Shape"},
	                {TPrimitiveAttribute.PadXSize,                 "X Size"},
	                {TPrimitiveAttribute.PadYSize,                 "Y Size"},
	                {TPrimitiveAttribute.PadShape_TopLayer,        "Shape (Top Layer)"},
	                {TPrimitiveAttribute.PadXSize_TopLayer,        "X Size (Top Layer)"},
	                {TPrimitiveAttribute.PadYSize_TopLayer,        "Y Size (Top Layer)"},
	                {TPrimitiveAttribute.PadShape_MidLayer1,       "Shape (Mid Layer 1)"},
	                {TPrimitiveAttribute.PadXSize_MidLayer1,       "X Size (Mid Layer 1)"},
	                {TPrimitiveAttribute.PadYSize_MidLayer1,       "Y Size (Mid Layer 1)"},
	                {TPrimitiveAttribute.PadShape_MidLayer2,       "Shape (Mid Layer 2)"},
	                {TPrimitiveAttribute.PadXSize_MidLayer2,       "X Size (Mid Layer 2)"},
	                {TPrimitiveAttribute.PadYSize_MidLayer2,       "Y Size (Mid Layer 2)"},
	                {TPrimitiveAttribute.PadShape_MidLayer3,       "Shape (Mid Layer 3)"},
	                {TPrimitiveAttribute.PadXSize_MidLayer3,       "X Size (Mid Layer 3)"},
	                {TPrimitiveAttribute.PadYSize_MidLayer3,       "Y Size (Mid Layer 3)"},
	                {TPrimitiveAttribute.PadShape_MidLayer4,       "Shape (Mid Layer 4)"},
	                {TPrimitiveAttribute.PadXSize_MidLayer4,       "X Size (Mid Layer 4)"},
	                {TPrimitiveAttribute.PadYSize_MidLayer4,       "Y Size (Mid Layer 4)"},
	                {TPrimitiveAttribute.PadShape_MidLayer5,       "Shape (Mid Layer 5)"},
	                {TPrimitiveAttribute.PadXSize_MidLayer5,       "X Size (Mid Layer 5)"},
	                {TPrimitiveAttribute.PadYSize_MidLayer5,       "Y Size (Mid Layer 5)"},
	                {TPrimitiveAttribute.PadShape_MidLayer6,       "Shape (Mid Layer 6)"},
	                {TPrimitiveAttribute.PadXSize_MidLayer6,       "X Size (Mid Layer 6)"},
	                {TPrimitiveAttribute.PadYSize_MidLayer6,       "Y Size (Mid Layer 6)"},
	                {TPrimitiveAttribute.PadShape_MidLayer7,       "Shape (Mid Layer 7)"},
	                {TPrimitiveAttribute.PadXSize_MidLayer7,       "X Size (Mid Layer 7)"},
	                {TPrimitiveAttribute.PadYSize_MidLayer7,       "Y Size (Mid Layer 7)"},
	                {TPrimitiveAttribute.PadShape_MidLayer8,       "Shape (Mid Layer 8)"},
	                {TPrimitiveAttribute.PadXSize_MidLayer8,       "X Size (Mid Layer 8)"},
	                {TPrimitiveAttribute.PadYSize_MidLayer8,       "Y Size (Mid Layer 8)"},
	                {TPrimitiveAttribute.PadShape_MidLayer9,       "Shape (Mid Layer 9)"},
	                {TPrimitiveAttribute.PadXSize_MidLayer9,       "X Size (Mid Layer 9)"},
	                {TPrimitiveAttribute.PadYSize_MidLayer9,       "Y Size (Mid Layer 9)"},
	                {TPrimitiveAttribute.PadShape_MidLayer10,      "Shape (Mid Layer 10)"},
	                {TPrimitiveAttribute.PadXSize_MidLayer10,      "X Size (Mid Layer 10)"},
	                {TPrimitiveAttribute.PadYSize_MidLayer10,      "Y Size (Mid Layer 10)"},
	                {TPrimitiveAttribute.PadShape_MidLayer11,      "Shape (Mid Layer 11)"},
	                {TPrimitiveAttribute.PadXSize_MidLayer11,      "X Size (Mid Layer 11)"},
	                {TPrimitiveAttribute.PadYSize_MidLayer11,      "Y Size (Mid Layer 11)"},
	                {TPrimitiveAttribute.PadShape_MidLayer12,      "Shape (Mid Layer 12)"},
	                {TPrimitiveAttribute.PadXSize_MidLayer12,      "X Size (Mid Layer 12)"},
	                {TPrimitiveAttribute.PadYSize_MidLayer12,      "Y Size (Mid Layer 12)"},
	                {TPrimitiveAttribute.PadShape_MidLayer13,      "Shape (Mid Layer 13)"},
	                {TPrimitiveAttribute.PadXSize_MidLayer13,      "X Size (Mid Layer 13)"},
	                {TPrimitiveAttribute.PadYSize_MidLayer13,      "Y Size (Mid Layer 13)"},
	                {TPrimitiveAttribute.PadShape_MidLayer14,      "Shape (Mid Layer 14)"},
	                {TPrimitiveAttribute.PadXSize_MidLayer14,      "X Size (Mid Layer 14)"},
	                {TPrimitiveAttribute.PadYSize_MidLayer14,      "Y Size (Mid Layer 14)"},
	                {TPrimitiveAttribute.PadShape_MidLayer15,      "Shape (Mid Layer 15)"},
	                {TPrimitiveAttribute.PadXSize_MidLayer15,      "X Size (Mid Layer 15)"},
	                {TPrimitiveAttribute.PadYSize_MidLayer15,      "Y Size (Mid Layer 15)"},
	                {TPrimitiveAttribute.PadShape_MidLayer16,      "Shape (Mid Layer 16)"},
	                {TPrimitiveAttribute.PadXSize_MidLayer16,      "X Size (Mid Layer 16)"},
	                {TPrimitiveAttribute.PadYSize_MidLayer16,      "Y Size (Mid Layer 16)"},
	                {TPrimitiveAttribute.PadShape_MidLayer17,      "Shape (Mid Layer 17)"},
	                {TPrimitiveAttribute.PadXSize_MidLayer17,      "X Size (Mid Layer 17)"},
	                {TPrimitiveAttribute.PadYSize_MidLayer17,      "Y Size (Mid Layer 17)"},
	                {TPrimitiveAttribute.PadShape_MidLayer18,      "Shape (Mid Layer 18)"},
	                {TPrimitiveAttribute.PadXSize_MidLayer18,      "X Size (Mid Layer 18)"},
	                {TPrimitiveAttribute.PadYSize_MidLayer18,      "Y Size (Mid Layer 18)"},
	                {TPrimitiveAttribute.PadShape_MidLayer19,      "Shape (Mid Layer 19)"},
	                {TPrimitiveAttribute.PadXSize_MidLayer19,      "X Size (Mid Layer 19)"},
	                {TPrimitiveAttribute.PadYSize_MidLayer19,      "Y Size (Mid Layer 19)"},
	                {TPrimitiveAttribute.PadShape_MidLayer20,      "Shape (Mid Layer 20)"},
	                {TPrimitiveAttribute.PadXSize_MidLayer20,      "X Size (Mid Layer 20)"},
	                {TPrimitiveAttribute.PadYSize_MidLayer20,      "Y Size (Mid Layer 20)"},
	                {TPrimitiveAttribute.PadShape_MidLayer21,      "Shape (Mid Layer 21)"},
	                {TPrimitiveAttribute.PadXSize_MidLayer21,      "X Size (Mid Layer 21)"},
	                {TPrimitiveAttribute.PadYSize_MidLayer21,      "Y Size (Mid Layer 21)"},
	                {TPrimitiveAttribute.PadShape_MidLayer22,      "Shape (Mid Layer 22)"},
	                {TPrimitiveAttribute.PadXSize_MidLayer22,      "X Size (Mid Layer 22)"},
	                {TPrimitiveAttribute.PadYSize_MidLayer22,      "Y Size (Mid Layer 22)"},
	                {TPrimitiveAttribute.PadShape_MidLayer23,      "Shape (Mid Layer 23)"},
	                {TPrimitiveAttribute.PadXSize_MidLayer23,      "X Size (Mid Layer 23)"},
	                {TPrimitiveAttribute.PadYSize_MidLayer23,      "Y Size (Mid Layer 23)"},
	                {TPrimitiveAttribute.PadShape_MidLayer24,      "Shape (Mid Layer 24)"},
	                {TPrimitiveAttribute.PadXSize_MidLayer24,      "X Size (Mid Layer 24)"},
	                {TPrimitiveAttribute.PadYSize_MidLayer24,      "Y Size (Mid Layer 24)"},
	                {TPrimitiveAttribute.PadShape_MidLayer25,      "Shape (Mid Layer 25)"},
	                {TPrimitiveAttribute.PadXSize_MidLayer25,      "X Size (Mid Layer 25)"},
	                {TPrimitiveAttribute.PadYSize_MidLayer25,      "Y Size (Mid Layer 25)"},
	                {TPrimitiveAttribute.PadShape_MidLayer26,      "Shape (Mid Layer 26)"},
	                {TPrimitiveAttribute.PadXSize_MidLayer26,      "X Size (Mid Layer 26)"},
	                {TPrimitiveAttribute.PadYSize_MidLayer26,      "Y Size (Mid Layer 26)"},
	                {TPrimitiveAttribute.PadShape_MidLayer27,      "Shape (Mid Layer 27)"},
	                {TPrimitiveAttribute.PadXSize_MidLayer27,      "X Size (Mid Layer 27)"},
	                {TPrimitiveAttribute.PadYSize_MidLayer27,      "Y Size (Mid Layer 27)"},
	                {TPrimitiveAttribute.PadShape_MidLayer28,      "Shape (Mid Layer 28)"},
	                {TPrimitiveAttribute.PadXSize_MidLayer28,      "X Size (Mid Layer 28)"},
	                {TPrimitiveAttribute.PadYSize_MidLayer28,      "Y Size (Mid Layer 28)"},
	                {TPrimitiveAttribute.PadShape_MidLayer29,      "Shape (Mid Layer 29)"},
	                {TPrimitiveAttribute.PadXSize_MidLayer29,      "X Size (Mid Layer 29)"},
	                {TPrimitiveAttribute.PadYSize_MidLayer29,      "Y Size (Mid Layer 29)"},
	                {TPrimitiveAttribute.PadShape_MidLayer30,      "Shape (Mid Layer 30)"},
	                {TPrimitiveAttribute.PadXSize_MidLayer30,      "X Size (Mid Layer 30)"},
	                {TPrimitiveAttribute.PadYSize_MidLayer30,      "Y Size (Mid Layer 30)"},
	                {TPrimitiveAttribute.PadShape_BottomLayer,     "Shape (Bottom Layer)"},
	                {TPrimitiveAttribute.PadXSize_BottomLayer,     "X Size (Bottom Layer)"},
	                {TPrimitiveAttribute.PadYSize_BottomLayer,     "Y Size (Bottom Layer)"},
	                {TPrimitiveAttribute.PadShape_PasteTopLayer,   "Shape (Paste Mask Top Layer)"},
	                {TPrimitiveAttribute.PadXSize_PasteTopLayer,   "X Size (Paste Mask Top Layer)"},
	                {TPrimitiveAttribute.PadYSize_PasteTopLayer,   "Y Size (Paste Mask Top Layer)"},
	                {TPrimitiveAttribute.PadShape_PasteBottomLayer,"Shape (Paste Mask Bottom Layer)"},
	                {TPrimitiveAttribute.PadXSize_PasteBottomLayer,"X Size (Paste Mask Bottom Layer)"},
	                {TPrimitiveAttribute.PadYSize_PasteBottomLayer,"Y Size (Paste Mask Bottom Layer)"},
	                {TPrimitiveAttribute.PadShape_SolderTopLayer,  "Shape (Solder Mask Top Layer)"},
	                {TPrimitiveAttribute.PadXSize_SolderTopLayer,  "X Size (Solder Mask Top Layer)"},
	                {TPrimitiveAttribute.PadYSize_SolderTopLayer,  "Y Size (Solder Mask Top Layer)"},
	                {TPrimitiveAttribute.PadShape_SolderBottomLayer,"Shape (Solder Mask Bottom Layer)"},
	                {TPrimitiveAttribute.PadXSize_SolderBottomLayer,"X Size (Solder Mask Bottom Layer)"},
	                {TPrimitiveAttribute.PadYSize_SolderBottomLayer,"Y Size (Solder Mask Bottom Layer)"},
	                {TPrimitiveAttribute.SwapPadID,                "Swap Pad ID"},
	                {TPrimitiveAttribute.SwapPartID,               "Swap Part ID"},
	                {TPrimitiveAttribute.OwnerPartID,              "Owner Part ID"},
	                {TPrimitiveAttribute.EmbeddedBoard_RowCount,   "Row Count"},
	                {TPrimitiveAttribute.EmbeddedBoard_ColCount,   "Col Count"},
	                {TPrimitiveAttribute.EmbeddedBoard_RowSpacing, "Row Spacing"},
	                {TPrimitiveAttribute.EmbeddedBoard_ColumnSpacing,"Column Spacing"},
	                {TPrimitiveAttribute.EmbeddedBoard_OriginMode, "Link To Embedded Board Origin"},
	                {TPrimitiveAttribute.EmbeddedBoard_DocumentName,"Embedded Document Name"},
	                {TPrimitiveAttribute.IsCutoutRegion,           "Cutout"},
	                {TPrimitiveAttribute.CavityHeight,             "Cavity Height"},
	                {TPrimitiveAttribute.BodyProjection,           "Body Projection"},
	                {TPrimitiveAttribute.UseTrueTypeFonts,         "Use TrueType Fonts"},
	                {TPrimitiveAttribute.FontName,                 "TrueType Font Name"},
	                {TPrimitiveAttribute.IsBold,                   "Bold"},
	                {TPrimitiveAttribute.IsItalic,                 "Italic"},
	                {TPrimitiveAttribute.RemoveLoops,              "Remove Loops"},
	                {TPrimitiveAttribute.IsTextInverted,           "Inverted"},
	                {TPrimitiveAttribute.InvertedTextBorder,       "Inverted Border Width"},
	                {TPrimitiveAttribute.EnablePinSwapping,        "Enable Pin Swapping"},
	                {TPrimitiveAttribute.EnablePartSwapping,       "Enable Part Swapping"},

	                {TPrimitiveAttribute.DrillType,                "Drill Type"},
	                {TPrimitiveAttribute.HoleType,                 "Hole Type"},
	                {TPrimitiveAttribute.SlotHoleLength,           "Hole Length"},
	                {TPrimitiveAttribute.HoleRotation,             "Hole Rotation"},
	                {TPrimitiveAttribute.InvertedRectangleWidth,   "Bounding Rectangle Width"},
	                {TPrimitiveAttribute.InvertedRectangleHeight,  "Bounding Rectangle Height"},
	                {TPrimitiveAttribute.UseInvertedRectangle,     "Use Inverted Rectangle"},
	                {TPrimitiveAttribute.InvertedTextJustification,"Text Justification"},
	                {TPrimitiveAttribute.TextOffsetFromInvertedRectangle,  "Inverted Text Offset"},
	                {TPrimitiveAttribute.PolygonIgnoreViolations,  "Ignore On-Line Violations"},
	                {TPrimitiveAttribute.Pad_CornerRadius_AllLayers,                        "Pad Corner Radius (%) (All Layers)" },
	                {TPrimitiveAttribute.Pad_CornerRadius_UsesPercent_AllLayers,            "Pad Corner Radius Uses Percent (All Layers)" },
	                {TPrimitiveAttribute.Pad_CornerRadius_Value_AllLayers,                  "Pad Corner Radius Size (All Layers)" },
	                {TPrimitiveAttribute.PadCornerRadius,                                   "Pad Corner Radius (%)" },
	                {TPrimitiveAttribute.PadCornerRadius_UsesPercent,                       "Pad Corner Radius Uses Percent" },
	                {TPrimitiveAttribute.PadCornerRadius_Value,                             "Pad Corner Radius Size" },
	                {TPrimitiveAttribute.Pad_CornerRadius_TopLayer,                         "Pad Corner Radius (%) (Top Layer)" },
	                {TPrimitiveAttribute.Pad_CornerRadius_UsesPercent_TopLayer,             "Pad Corner Radius Uses Percent (Top Layer)" },
	                {TPrimitiveAttribute.Pad_CornerRadius_Value_TopLayer,                   "Pad Corner Radius Size (Top Layer)" },
	                {TPrimitiveAttribute.Pad_CornerRadius_MidLayer1,                        "Pad Corner Radius (%) (Mid Layer 1)" },
	                {TPrimitiveAttribute.Pad_CornerRadius_UsesPercent_MidLayer1,            "Pad Corner Radius Uses Percent (Mid Layer 1)" },
	                {TPrimitiveAttribute.Pad_CornerRadius_Value_MidLayer1,                  "Pad Corner Radius Size (Mid Layer 1)" },
	                {TPrimitiveAttribute.Pad_CornerRadius_MidLayer2,                        "Pad Corner Radius (%) (Mid Layer 2)" },
	                {TPrimitiveAttribute.Pad_CornerRadius_UsesPercent_MidLayer2,            "Pad Corner Radius Uses Percent (Mid Layer 2)" },
	                {TPrimitiveAttribute.Pad_CornerRadius_Value_MidLayer2,                  "Pad Corner Radius Size (Mid Layer 2)" },
	                {TPrimitiveAttribute.Pad_CornerRadius_MidLayer3,                        "Pad Corner Radius (%) (Mid Layer 3)" },
	                {TPrimitiveAttribute.Pad_CornerRadius_UsesPercent_MidLayer3,            "Pad Corner Radius Uses Percent (Mid Layer 3)" },
	                {TPrimitiveAttribute.Pad_CornerRadius_Value_MidLayer3,                  "Pad Corner Radius Size (Mid Layer 3)" },
	                {TPrimitiveAttribute.Pad_CornerRadius_MidLayer4,                        "Pad Corner Radius (%) (Mid Layer 4)" },
	                {TPrimitiveAttribute.Pad_CornerRadius_UsesPercent_MidLayer4,            "Pad Corner Radius Uses Percent (Mid Layer 4)" },
	                {TPrimitiveAttribute.Pad_CornerRadius_Value_MidLayer4,                  "Pad Corner Radius Size (Mid Layer 4)" },
	                {TPrimitiveAttribute.Pad_CornerRadius_MidLayer5,                        "Pad Corner Radius (%) (Mid Layer 5)" },
	                {TPrimitiveAttribute.Pad_CornerRadius_UsesPercent_MidLayer5,            "Pad Corner Radius Uses Percent (Mid Layer 5)" },
	                {TPrimitiveAttribute.Pad_CornerRadius_Value_MidLayer5,                  "Pad Corner Radius Size (Mid Layer 5)" },
	                {TPrimitiveAttribute.Pad_CornerRadius_MidLayer6,                        "Pad Corner Radius (%) (Mid Layer 6)" },
	                {TPrimitiveAttribute.Pad_CornerRadius_UsesPercent_MidLayer6,            "Pad Corner Radius Uses Percent (Mid Layer 6)" },
	                {TPrimitiveAttribute.Pad_CornerRadius_Value_MidLayer6,                  "Pad Corner Radius Size (Mid Layer 6)" },
	                {TPrimitiveAttribute.Pad_CornerRadius_MidLayer7,                        "Pad Corner Radius (%) (Mid Layer 7)" },
	                {TPrimitiveAttribute.Pad_CornerRadius_UsesPercent_MidLayer7,            "Pad Corner Radius Uses Percent (Mid Layer 7)" },
	                {TPrimitiveAttribute.Pad_CornerRadius_Value_MidLayer7,                  "Pad Corner Radius Size (Mid Layer 7)" },
	                {TPrimitiveAttribute.Pad_CornerRadius_MidLayer8,                        "Pad Corner Radius (%) (Mid Layer 8)" },
	                {TPrimitiveAttribute.Pad_CornerRadius_UsesPercent_MidLayer8,            "Pad Corner Radius Uses Percent (Mid Layer 8)" },
	                {TPrimitiveAttribute.Pad_CornerRadius_Value_MidLayer8,                  "Pad Corner Radius Size (Mid Layer 8)" },
	                {TPrimitiveAttribute.Pad_CornerRadius_MidLayer9,                        "Pad Corner Radius (%) (Mid Layer 9)" },
	                {TPrimitiveAttribute.Pad_CornerRadius_UsesPercent_MidLayer9,            "Pad Corner Radius Uses Percent (Mid Layer 9)" },
	                {TPrimitiveAttribute.Pad_CornerRadius_Value_MidLayer9,                  "Pad Corner Radius Size (Mid Layer 9)" },
	                {TPrimitiveAttribute.Pad_CornerRadius_MidLayer10,                       "Pad Corner Radius (%) (Mid Layer 10)" },
	                {TPrimitiveAttribute.Pad_CornerRadius_UsesPercent_MidLayer10,           "Pad Corner Radius Uses Percent (Mid Layer 10)" },
	                {TPrimitiveAttribute.Pad_CornerRadius_Value_MidLayer10,                 "Pad Corner Radius Size (Mid Layer 10)" },
	                {TPrimitiveAttribute.Pad_CornerRadius_MidLayer11,                       "Pad Corner Radius (%) (Mid Layer 11)" },
	                {TPrimitiveAttribute.Pad_CornerRadius_UsesPercent_MidLayer11,           "Pad Corner Radius Uses Percent (Mid Layer 11)" },
	                {TPrimitiveAttribute.Pad_CornerRadius_Value_MidLayer11,                 "Pad Corner Radius Size (Mid Layer 11)" },
	                {TPrimitiveAttribute.Pad_CornerRadius_MidLayer12,                       "Pad Corner Radius (%) (Mid Layer 12)" },
	                {TPrimitiveAttribute.Pad_CornerRadius_UsesPercent_MidLayer12,           "Pad Corner Radius Uses Percent (Mid Layer 12)" },
	                {TPrimitiveAttribute.Pad_CornerRadius_Value_MidLayer12,                 "Pad Corner Radius Size (Mid Layer 12)" },
	                {TPrimitiveAttribute.Pad_CornerRadius_MidLayer13,                       "Pad Corner Radius (%) (Mid Layer 13)" },
	                {TPrimitiveAttribute.Pad_CornerRadius_UsesPercent_MidLayer13,           "Pad Corner Radius Uses Percent (Mid Layer 13)" },
	                {TPrimitiveAttribute.Pad_CornerRadius_Value_MidLayer13,                 "Pad Corner Radius Size (Mid Layer 13)" },
	                {TPrimitiveAttribute.Pad_CornerRadius_MidLayer14,                       "Pad Corner Radius (%) (Mid Layer 14)" },
	                {TPrimitiveAttribute.Pad_CornerRadius_UsesPercent_MidLayer14,           "Pad Corner Radius Uses Percent (Mid Layer 14)" },
	                {TPrimitiveAttribute.Pad_CornerRadius_Value_MidLayer14,                 "Pad Corner Radius Size (Mid Layer 14)" },
	                {TPrimitiveAttribute.Pad_CornerRadius_MidLayer15,                       "Pad Corner Radius (%) (Mid Layer 15)" },
	                {TPrimitiveAttribute.Pad_CornerRadius_UsesPercent_MidLayer15,           "Pad Corner Radius Uses Percent (Mid Layer 15)" },
	                {TPrimitiveAttribute.Pad_CornerRadius_Value_MidLayer15,                 "Pad Corner Radius Size (Mid Layer 15)" },
	                {TPrimitiveAttribute.Pad_CornerRadius_MidLayer16,                       "Pad Corner Radius (%) (Mid Layer 16)" },
	                {TPrimitiveAttribute.Pad_CornerRadius_UsesPercent_MidLayer16,           "Pad Corner Radius Uses Percent (Mid Layer 16)" },
	                {TPrimitiveAttribute.Pad_CornerRadius_Value_MidLayer16,                 "Pad Corner Radius Size (Mid Layer 16)" },
	                {TPrimitiveAttribute.Pad_CornerRadius_MidLayer17,                       "Pad Corner Radius (%) (Mid Layer 17)" },
	                {TPrimitiveAttribute.Pad_CornerRadius_UsesPercent_MidLayer17,           "Pad Corner Radius Uses Percent (Mid Layer 17)" },
	                {TPrimitiveAttribute.Pad_CornerRadius_Value_MidLayer17,                 "Pad Corner Radius Size (Mid Layer 17)" },
	                {TPrimitiveAttribute.Pad_CornerRadius_MidLayer18,                       "Pad Corner Radius (%) (Mid Layer 18)" },
	                {TPrimitiveAttribute.Pad_CornerRadius_UsesPercent_MidLayer18,           "Pad Corner Radius Uses Percent (Mid Layer 18)" },
	                {TPrimitiveAttribute.Pad_CornerRadius_Value_MidLayer18,                 "Pad Corner Radius Size (Mid Layer 18)" },
	                {TPrimitiveAttribute.Pad_CornerRadius_MidLayer19,                       "Pad Corner Radius (%) (Mid Layer 19)" },
	                {TPrimitiveAttribute.Pad_CornerRadius_UsesPercent_MidLayer19,           "Pad Corner Radius Uses Percent (Mid Layer 19)" },
	                {TPrimitiveAttribute.Pad_CornerRadius_Value_MidLayer19,                 "Pad Corner Radius Size (Mid Layer 19)" },
	                {TPrimitiveAttribute.Pad_CornerRadius_MidLayer20,                       "Pad Corner Radius (%) (Mid Layer 20)" },
	                {TPrimitiveAttribute.Pad_CornerRadius_UsesPercent_MidLayer20,           "Pad Corner Radius Uses Percent (Mid Layer 20)" },
	                {TPrimitiveAttribute.Pad_CornerRadius_Value_MidLayer20,                 "Pad Corner Radius Size (Mid Layer 20)" },
	                {TPrimitiveAttribute.Pad_CornerRadius_MidLayer21,                       "Pad Corner Radius (%) (Mid Layer 21)" },
	                {TPrimitiveAttribute.Pad_CornerRadius_UsesPercent_MidLayer21,           "Pad Corner Radius Uses Percent (Mid Layer 21)" },
	                {TPrimitiveAttribute.Pad_CornerRadius_Value_MidLayer21,                 "Pad Corner Radius Size (Mid Layer 21)" },
	                {TPrimitiveAttribute.Pad_CornerRadius_MidLayer22,                       "Pad Corner Radius (%) (Mid Layer 22)" },
	                {TPrimitiveAttribute.Pad_CornerRadius_UsesPercent_MidLayer22,           "Pad Corner Radius Uses Percent (Mid Layer 22)" },
	                {TPrimitiveAttribute.Pad_CornerRadius_Value_MidLayer22,                 "Pad Corner Radius Size (Mid Layer 22)" },
	                {TPrimitiveAttribute.Pad_CornerRadius_MidLayer23,                       "Pad Corner Radius (%) (Mid Layer 23)" },
	                {TPrimitiveAttribute.Pad_CornerRadius_UsesPercent_MidLayer23,           "Pad Corner Radius Uses Percent (Mid Layer 23)" },
	                {TPrimitiveAttribute.Pad_CornerRadius_Value_MidLayer23,                 "Pad Corner Radius Size (Mid Layer 23)" },
	                {TPrimitiveAttribute.Pad_CornerRadius_MidLayer24,                       "Pad Corner Radius (%) (Mid Layer 24)" },
	                {TPrimitiveAttribute.Pad_CornerRadius_UsesPercent_MidLayer24,           "Pad Corner Radius Uses Percent (Mid Layer 24)" },
	                {TPrimitiveAttribute.Pad_CornerRadius_Value_MidLayer24,                 "Pad Corner Radius Size (Mid Layer 24)" },
	                {TPrimitiveAttribute.Pad_CornerRadius_MidLayer25,                       "Pad Corner Radius (%) (Mid Layer 25)" },
	                {TPrimitiveAttribute.Pad_CornerRadius_UsesPercent_MidLayer25,           "Pad Corner Radius Uses Percent (Mid Layer 25)" },
	                {TPrimitiveAttribute.Pad_CornerRadius_Value_MidLayer25,                 "Pad Corner Radius Size (Mid Layer 25)" },
	                {TPrimitiveAttribute.Pad_CornerRadius_MidLayer26,                       "Pad Corner Radius (%) (Mid Layer 26)" },
	                {TPrimitiveAttribute.Pad_CornerRadius_UsesPercent_MidLayer26,           "Pad Corner Radius Uses Percent (Mid Layer 26)" },
	                {TPrimitiveAttribute.Pad_CornerRadius_Value_MidLayer26,                 "Pad Corner Radius Size (Mid Layer 26)" },
	                {TPrimitiveAttribute.Pad_CornerRadius_MidLayer27,                       "Pad Corner Radius (%) (Mid Layer 27)" },
	                {TPrimitiveAttribute.Pad_CornerRadius_UsesPercent_MidLayer27,           "Pad Corner Radius Uses Percent (Mid Layer 27)" },
	                {TPrimitiveAttribute.Pad_CornerRadius_Value_MidLayer27,                 "Pad Corner Radius Size (Mid Layer 27)" },
	                {TPrimitiveAttribute.Pad_CornerRadius_MidLayer28,                       "Pad Corner Radius (%) (Mid Layer 28)" },
	                {TPrimitiveAttribute.Pad_CornerRadius_UsesPercent_MidLayer28,           "Pad Corner Radius Uses Percent (Mid Layer 28)" },
	                {TPrimitiveAttribute.Pad_CornerRadius_Value_MidLayer28,                 "Pad Corner Radius Size (Mid Layer 28)" },
	                {TPrimitiveAttribute.Pad_CornerRadius_MidLayer29,                       "Pad Corner Radius (%) (Mid Layer 29)" },
	                {TPrimitiveAttribute.Pad_CornerRadius_UsesPercent_MidLayer29,           "Pad Corner Radius Uses Percent (Mid Layer 29)" },
	                {TPrimitiveAttribute.Pad_CornerRadius_Value_MidLayer29,                 "Pad Corner Radius Size (Mid Layer 29)" },
	                {TPrimitiveAttribute.Pad_CornerRadius_MidLayer30,                       "Pad Corner Radius (%) (Mid Layer 30)" },
	                {TPrimitiveAttribute.Pad_CornerRadius_UsesPercent_MidLayer30,           "Pad Corner Radius Uses Percent (Mid Layer 30)" },
	                {TPrimitiveAttribute.Pad_CornerRadius_Value_MidLayer30,                 "Pad Corner Radius Size (Mid Layer 30)" },
	                {TPrimitiveAttribute.Pad_CornerRadius_BottomLayer,                      "Pad Corner Radius (%) (Bottom Layer)" },
	                {TPrimitiveAttribute.Pad_CornerRadius_UsesPercent_BottomLayer,          "Pad Corner Radius Uses Percent (Bottom Layer)" },
	                {TPrimitiveAttribute.Pad_CornerRadius_Value_BottomLayer,                "Pad Corner Radius Size (Bottom Layer)" },
	                {TPrimitiveAttribute.BodyColor3DOverride,       "Override Color"},
	                {TPrimitiveAttribute.BodyColor3D,               "Body 3-D Color"},
	                {TPrimitiveAttribute.BodyColor3DOpacity,        "Body 3-D Color Opacity"},
	                {TPrimitiveAttribute.TextKind,                  "Text Kind"},
	                {TPrimitiveAttribute.BarCodeFullWidth,          "BarCode Full Width"},
	                {TPrimitiveAttribute.BarCodeFullHeight,         "BarCode Full Height"},
	                {TPrimitiveAttribute.BarCodeXMargin,            "BarCode X Margin"},
	                {TPrimitiveAttribute.BarCodeYMargin,            "BarCode Y Margin"},
	                {TPrimitiveAttribute.BarCodeMinWidth,           "BarCode Min Width"},
	                {TPrimitiveAttribute.BarCodeType,               "BarCode Type"},
	                {TPrimitiveAttribute.BarCodeRenderMode,         "BarCode Render Mode"},
	                {TPrimitiveAttribute.BarCodeInverted,           "BarCode Inverted"},
	                {TPrimitiveAttribute.BarCodeFontName,           "BarCode Text Font Name"},
	                {TPrimitiveAttribute.BarCodeShowText,           "BarCode Show Text"},
	                {TPrimitiveAttribute.Pad_JumperID,              "Pad Jumper ID"},
	                {TPrimitiveAttribute.PadXOffset,                "Pad X Offset"},
	                {TPrimitiveAttribute.PadYOffset,                "Pad Y Offset"},
	                {TPrimitiveAttribute.ModelType,                 "Model Type"},
	                {TPrimitiveAttribute.ModelRotationX,            "Model Rotation X"},
	                {TPrimitiveAttribute.ModelRotationY,            "Model Rotation Y"},
	                {TPrimitiveAttribute.ModelRotationZ,            "Model Rotation Z"},
	                {TPrimitiveAttribute.ModelZ,                    "Model Z"},
	                {TPrimitiveAttribute.StandoffHeight,            "Model Standoff Height (Extruded)"},
	                {TPrimitiveAttribute.OverallHeight,             "Model Overall Height (Extruded)"},
	                {TPrimitiveAttribute.ModelCylinderSphereRadius, "Model Radius (Cylinder/Sphere)"},
	                {TPrimitiveAttribute.ModelCylinderHeight,       "Model Height (Cylinder)"},
	                {TPrimitiveAttribute.ModelChecksum,             "Model Checksum"},
	                {TPrimitiveAttribute.Identifier,                "Identifier"},
	                {TPrimitiveAttribute.IsModified,                "IsModified"},
	                {TPrimitiveAttribute.MaxAmplitude,              "Max Amplitude"},
                    {TPrimitiveAttribute.AmplitudeIncrement,        "Amplitude Increment"},
	                {TPrimitiveAttribute.Gap,                       "Gap"},
                    {TPrimitiveAttribute.GapIncrement,              "Gap Increment"},
                    {TPrimitiveAttribute.Style,                     "Style"},
                    {TPrimitiveAttribute.HideJumpers,               "Hide Jumpers"},
                    {TPrimitiveAttribute.PadViaLibrary,             "Library"            },
                    {TPrimitiveAttribute.PadViaLibraryTemplate,     "Library Template"   },
                    {TPrimitiveAttribute.PadViaLinkedToTemplate,    "Linked To Library"  },
                    {TPrimitiveAttribute.Text,                      "Text"               },
                    {TPrimitiveAttribute.InvertedBorderSpaceType,   "Border Space Type"  },
                    {TPrimitiveAttribute.IsWaived,				    "Is Waived"		     },
	                {TPrimitiveAttribute.WaiveAuthor,			    "Author Of Waive"	},
	                {TPrimitiveAttribute.WaiveReason,			    "Reason To Waive"	},
                    {TPrimitiveAttribute.PadViaCustomThermalProfile, "Custom Thermal Relief" },
                    {TPrimitiveAttribute.PropagationDelay,          "Propagation Delay" },
                    {TPrimitiveAttribute.Area,                      "Area" },
                    {TPrimitiveAttribute.CornerMode,                "Corner Mode" },
                    {TPrimitiveAttribute.ChamferFilletSize,         "Chamfer/Fillet Size" },
                    {TPrimitiveAttribute.TrackWidth,                "Track Width" },
                    {TPrimitiveAttribute.OptimalVoidRotation,       "Optimal Void Rotation"},
                    {TPrimitiveAttribute.IPC4761ViaType,            "IPC 4761 Via Type"},
                    {TPrimitiveAttribute.TentingSide,               "Tenting Side"},
                    {TPrimitiveAttribute.TentingMaterial,           "Tenting Material"},
                    {TPrimitiveAttribute.CoveringSide,              "Covering Side"},
                    {TPrimitiveAttribute.CoveringMaterial,          "Covering Material"},
                    {TPrimitiveAttribute.PluggingSide,              "Plugging Side"},
                    {TPrimitiveAttribute.PluggingMaterial,          "Plugging Material"},
                    {TPrimitiveAttribute.FillingSide,               "Filling Side"},
                    {TPrimitiveAttribute.FillingMaterial,           "Filling Material"},
                    {TPrimitiveAttribute.CappingSide,               "Capping Side"},
                    {TPrimitiveAttribute.CappingMaterial,           "Capping Material"},
                    {TPrimitiveAttribute.TopCounterholeDepth,       "Top Counterhole Depth"},
                    {TPrimitiveAttribute.TopCounterholeAngle,       "Top Counterhole Angle"},
                    {TPrimitiveAttribute.BottomCounterholeDepth,    "Bottom Counterhole Depth"},
                    {TPrimitiveAttribute.BottomCounterholeAngle,    "Bottom Counterhole Angle"},
                    {TPrimitiveAttribute.PadDonutOuterDiameter_AllLayers,           "Pad Donut Outer Diameter(All Layers)"            },
	                {TPrimitiveAttribute.PadDonutWidth_AllLayers,                   "Pad Donut Width(All Layers)"                     },
	                {TPrimitiveAttribute.PadDonutOuterDiameter,                     "Pad Donut Outer Diameter"                        },
	                {TPrimitiveAttribute.PadDonutWidth ,                            "Pad Donut Width"                                 },
	                {TPrimitiveAttribute.PadDonutOuterDiameter_TopLayer,            "Pad Donut Outer Diameter(Top Layer)"             },
	                {TPrimitiveAttribute.PadDonutWidth_TopLayer,                    "Pad Donut Width(Top Layer)"                      },
	                {TPrimitiveAttribute.PadDonutOuterDiameter_MidLayer1,           "Pad Donut Outer Diameter(Mid Layer 1)"           },
	                {TPrimitiveAttribute.PadDonutWidth_MidLayer1,                   "Pad Donut Width(Mid Layer 1)"                    },
	                {TPrimitiveAttribute.PadDonutOuterDiameter_MidLayer2,           "Pad Donut Outer Diameter(Mid Layer 2)"           },
	                {TPrimitiveAttribute.PadDonutWidth_MidLayer2,                   "Pad Donut Width(Mid Layer 2)"                    },
	                {TPrimitiveAttribute.PadDonutOuterDiameter_MidLayer3,           "Pad Donut Outer Diameter(Mid Layer 3)"           },
	                {TPrimitiveAttribute.PadDonutWidth_MidLayer3,                   "Pad Donut Width(Mid Layer 3)"                    },
	                {TPrimitiveAttribute.PadDonutOuterDiameter_MidLayer4,           "Pad Donut Outer Diameter(Mid Layer 4)"           },
	                {TPrimitiveAttribute.PadDonutWidth_MidLayer4,                   "Pad Donut Width(Mid Layer 4)"                    },
	                {TPrimitiveAttribute.PadDonutOuterDiameter_MidLayer5,           "Pad Donut Outer Diameter(Mid Layer 5)"           },
	                {TPrimitiveAttribute.PadDonutWidth_MidLayer5,                   "Pad Donut Width(Mid Layer 5)"                    },
	                {TPrimitiveAttribute.PadDonutOuterDiameter_MidLayer6,           "Pad Donut Outer Diameter(Mid Layer 6)"           },
	                {TPrimitiveAttribute.PadDonutWidth_MidLayer6,                   "Pad Donut Width(Mid Layer 6)"                    },
	                {TPrimitiveAttribute.PadDonutOuterDiameter_MidLayer7,           "Pad Donut Outer Diameter(Mid Layer 7)"           },
	                {TPrimitiveAttribute.PadDonutWidth_MidLayer7,                   "Pad Donut Width(Mid Layer 7)"                    },
	                {TPrimitiveAttribute.PadDonutOuterDiameter_MidLayer8,           "Pad Donut Outer Diameter(Mid Layer 8)"           },
	                {TPrimitiveAttribute.PadDonutWidth_MidLayer8,                   "Pad Donut Width(Mid Layer 8)"                    },
	                {TPrimitiveAttribute.PadDonutOuterDiameter_MidLayer9,           "Pad Donut Outer Diameter(Mid Layer 9)"           },
	                {TPrimitiveAttribute.PadDonutWidth_MidLayer9,                   "Pad Donut Width(Mid Layer 9)"                    },
	                {TPrimitiveAttribute.PadDonutOuterDiameter_MidLayer10,          "Pad Donut Outer Diameter(Mid Layer 10)"          },
	                {TPrimitiveAttribute.PadDonutWidth_MidLayer10,                  "Pad Donut Width(Mid Layer 10)"                   },
	                {TPrimitiveAttribute.PadDonutOuterDiameter_MidLayer11,          "Pad Donut Outer Diameter(Mid Layer 11)"          },
	                {TPrimitiveAttribute.PadDonutWidth_MidLayer11,                  "Pad Donut Width(Mid Layer 11)"                   },
	                {TPrimitiveAttribute.PadDonutOuterDiameter_MidLayer12,          "Pad Donut Outer Diameter(Mid Layer 12)"          },
	                {TPrimitiveAttribute.PadDonutWidth_MidLayer12,                  "Pad Donut Width(Mid Layer 12)"                   },
	                {TPrimitiveAttribute.PadDonutOuterDiameter_MidLayer13,          "Pad Donut Outer Diameter(Mid Layer 13)"          },
	                {TPrimitiveAttribute.PadDonutWidth_MidLayer13,                  "Pad Donut Width(Mid Layer 13)"                   },
	                {TPrimitiveAttribute.PadDonutOuterDiameter_MidLayer14,          "Pad Donut Outer Diameter(Mid Layer 14)"          },
	                {TPrimitiveAttribute.PadDonutWidth_MidLayer14,                  "Pad Donut Width(Mid Layer 14)"                   },
	                {TPrimitiveAttribute.PadDonutOuterDiameter_MidLayer15,          "Pad Donut Outer Diameter(Mid Layer 15)"          },
	                {TPrimitiveAttribute.PadDonutWidth_MidLayer15,                  "Pad Donut Width(Mid Layer 15)"                   },
	                {TPrimitiveAttribute.PadDonutOuterDiameter_MidLayer16,          "Pad Donut Outer Diameter(Mid Layer 16)"          },
	                {TPrimitiveAttribute.PadDonutWidth_MidLayer16,                  "Pad Donut Width(Mid Layer 16)"                   },
	                {TPrimitiveAttribute.PadDonutOuterDiameter_MidLayer17,          "Pad Donut Outer Diameter(Mid Layer 17)"          },
	                {TPrimitiveAttribute.PadDonutWidth_MidLayer17,                  "Pad Donut Width(Mid Layer 17)"                   },
	                {TPrimitiveAttribute.PadDonutOuterDiameter_MidLayer18,          "Pad Donut Outer Diameter(Mid Layer 18)"          },
	                {TPrimitiveAttribute.PadDonutWidth_MidLayer18,                  "Pad Donut Width(Mid Layer 18)"                   },
	                {TPrimitiveAttribute.PadDonutOuterDiameter_MidLayer19,          "Pad Donut Outer Diameter(Mid Layer 19)"          },
	                {TPrimitiveAttribute.PadDonutWidth_MidLayer19,                  "Pad Donut Width(Mid Layer 19)"                   },
	                {TPrimitiveAttribute.PadDonutOuterDiameter_MidLayer20,          "Pad Donut Outer Diameter(Mid Layer 20)"          },
	                {TPrimitiveAttribute.PadDonutWidth_MidLayer20,                  "Pad Donut Width(Mid Layer 20)"                   },
	                {TPrimitiveAttribute.PadDonutOuterDiameter_MidLayer21,          "Pad Donut Outer Diameter(Mid Layer 21)"          },
	                {TPrimitiveAttribute.PadDonutWidth_MidLayer21,                  "Pad Donut Width(Mid Layer 21)"                   },
	                {TPrimitiveAttribute.PadDonutOuterDiameter_MidLayer22,          "Pad Donut Outer Diameter(Mid Layer 22)"          },
	                {TPrimitiveAttribute.PadDonutWidth_MidLayer22,                  "Pad Donut Width(Mid Layer 22)"                   },
	                {TPrimitiveAttribute.PadDonutOuterDiameter_MidLayer23,          "Pad Donut Outer Diameter(Mid Layer 23)"          },
	                {TPrimitiveAttribute.PadDonutWidth_MidLayer23,                  "Pad Donut Width(Mid Layer 23)"                   },
	                {TPrimitiveAttribute.PadDonutOuterDiameter_MidLayer24,          "Pad Donut Outer Diameter(Mid Layer 24)"          },
	                {TPrimitiveAttribute.PadDonutWidth_MidLayer24,                  "Pad Donut Width(Mid Layer 24)"                   },
	                {TPrimitiveAttribute.PadDonutOuterDiameter_MidLayer25,          "Pad Donut Outer Diameter(Mid Layer 25)"          },
	                {TPrimitiveAttribute.PadDonutWidth_MidLayer25,                  "Pad Donut Width(Mid Layer 25)"                   },
	                {TPrimitiveAttribute.PadDonutOuterDiameter_MidLayer26,          "Pad Donut Outer Diameter(Mid Layer 26)"          },
	                {TPrimitiveAttribute.PadDonutWidth_MidLayer26,                  "Pad Donut Width(Mid Layer 26)"                   },
	                {TPrimitiveAttribute.PadDonutOuterDiameter_MidLayer27,          "Pad Donut Outer Diameter(Mid Layer 27)"          },
	                {TPrimitiveAttribute.PadDonutWidth_MidLayer27,                  "Pad Donut Width(Mid Layer 27)"                   },
	                {TPrimitiveAttribute.PadDonutOuterDiameter_MidLayer28,          "Pad Donut Outer Diameter(Mid Layer 28)"          },
	                {TPrimitiveAttribute.PadDonutWidth_MidLayer28,                  "Pad Donut Width(Mid Layer 28)"                   },
	                {TPrimitiveAttribute.PadDonutOuterDiameter_MidLayer29,          "Pad Donut Outer Diameter(Mid Layer 29)"          },
	                {TPrimitiveAttribute.PadDonutWidth_MidLayer29,                  "Pad Donut Width(Mid Layer 29)"                   },
	                {TPrimitiveAttribute.PadDonutOuterDiameter_MidLayer30,          "Pad Donut Outer Diameter(Mid Layer 30)"          },
	                {TPrimitiveAttribute.PadDonutWidth_MidLayer30,                  "Pad Donut Width(Mid Layer 30)"                   },
	                {TPrimitiveAttribute.PadDonutOuterDiameter_BottomLayer,         "Pad Donut Outer Diameter(Bottom Layer)"          },
	                {TPrimitiveAttribute.PadDonutWidth_BottomLayer,                 "Pad Donut Width(Bottom Layer)"                   },
	                {TPrimitiveAttribute.PadDonutOuterDiameter_TopPasteLayer,       "Pad Donut Outer Diameter(Top Paste Layer)"       },
	                {TPrimitiveAttribute.PadDonutWidth_TopPasteLayer,               "Pad Donut Width(Top Paste Layer)"                },
	                {TPrimitiveAttribute.PadDonutOuterDiameter_BottomPasteLayer,    "Pad Donut Outer Diameter(Bottom Paste Layer)"    },
	                {TPrimitiveAttribute.PadDonutWidth_BottomPasteLayer,            "Pad Donut Width(Bottom Paste Layer)"             },
	                {TPrimitiveAttribute.PadDonutOuterDiameter_TopSolderLayer,      "Pad Donut Outer Diameter(Top Solder Layer)"      },
	                {TPrimitiveAttribute.PadDonutWidth_TopSolderLayer,              "Pad Donut Width(Top Solder Layer)"               },
	                {TPrimitiveAttribute.PadDonutOuterDiameter_BottomSolderLayer,   "Pad Donut Outer Diameter(Bottom Solder Layer)"   },
                    { TPrimitiveAttribute.PadDonutWidth_BottomSolderLayer,          "Pad Donut Width(Bottom Solder Layer)"                            },
                    { TPrimitiveAttribute.DieBondType,                              "Die Bond Type"                                                   },
                    { TPrimitiveAttribute.LoopHeight,                               "Loop Height"                                                     },
                    { TPrimitiveAttribute.Length3D,                                 "Length 3D"                                                       },
                    { TPrimitiveAttribute.Diameter,                                 "Diameter"                                                        },
                    { TPrimitiveAttribute.AlphaAngle,                               "Alpha Angle"                                                     },
                    { TPrimitiveAttribute.BetaAngle,                                "Beta Angle"                                                      },
            };

            // Looking up an attribute that has no entry throws KeyNotFoundException. A new
            // TPrimitiveAttribute member needs a line in this table, and another in the filter
            // table below, before either indexer is called with it.
            cPrimitiveAttributeStrings_Explorer = new ReadOnlyDictionary<TPrimitiveAttribute, string>(cPrimitiveAttributeStrings_ExplorerDict);

            // The same attributes named in compact form, mostly the member name itself without
            // spaces, such as HoleDiameter or PadShape_MidLayer1. Name and Comment keep their
            // member names here instead of the Designator and Component Comment labels used above.
            Dictionary<TPrimitiveAttribute, String> cPrimitiveAttributeStrings_FilterDict = new Dictionary<TPrimitiveAttribute, string>()
            {
                {TPrimitiveAttribute.ObjectKind,                  "ObjectKind"},
                {TPrimitiveAttribute.StringType,                  "StringType"},
                {TPrimitiveAttribute.Layer,                       "Layer"},
                {TPrimitiveAttribute.Restricted,                  "Restricted"},
                {TPrimitiveAttribute.Net,                         "Net"},
                {TPrimitiveAttribute.Component,                   "Component"},
                {TPrimitiveAttribute.X1,                          "X1"},
                {TPrimitiveAttribute.Y1,                          "Y1"},
                {TPrimitiveAttribute.X2,                          "X2"},
                {TPrimitiveAttribute.Y2,                          "Y2"},
                {TPrimitiveAttribute.Width,                       "Width"},
                {TPrimitiveAttribute.Height,                      "Height"},
                {TPrimitiveAttribute.Keepout,                     "Keepout"},
                {TPrimitiveAttribute.KeepoutRestrictionsVia,      "KeepoutRestrictionsVia"},
                {TPrimitiveAttribute.KeepoutRestrictionsTrack,    "KeepoutRestrictionsTrack"},
                {TPrimitiveAttribute.KeepoutRestrictionsCopper,   "KeepoutRestrictionsCopper"},
                {TPrimitiveAttribute.KeepoutRestrictionsSMDPad,   "KeepoutRestrictionsSMDPad"},
                {TPrimitiveAttribute.KeepoutRestrictionsTHPad,    "KeepoutRestrictionsTHPad"},
                {TPrimitiveAttribute.Locked,                      "Locked"},
                {TPrimitiveAttribute.Color,                       "Color"},
                {TPrimitiveAttribute.NetNodes,                    "NetNodes"},
                {TPrimitiveAttribute.Hide,                        "Hide"},
                {TPrimitiveAttribute.Name,                        "Name"},
                {TPrimitiveAttribute.ShowName,                    "ShowName"},
                {TPrimitiveAttribute.AutoAssignedName,            "AutoAssignedName"},
                {TPrimitiveAttribute.Comment,                     "Comment"},
                {TPrimitiveAttribute.ShowComment,                 "ShowComment"},
                {TPrimitiveAttribute.ComponentStringsLocked,      "ComponentStringsLocked"},
                {TPrimitiveAttribute.ComponentFlippedOnLayer,     "ComponentFlippedOnLayer"},
                {TPrimitiveAttribute.ComponentType,               "ComponentType"},
                {TPrimitiveAttribute.Footprint,                   "Footprint"},
                {TPrimitiveAttribute.ChannelOffset,               "ChannelOffset"},
                {TPrimitiveAttribute.Rotation,                    "Rotation"},
                {TPrimitiveAttribute.LockPrimitives,              "LockPrimitives"},
                {TPrimitiveAttribute.StringText,                  "StringText"},
                {TPrimitiveAttribute.TextHeight,                  "TextHeight"},
                {TPrimitiveAttribute.TextWidth,                   "TextWidth"},
                {TPrimitiveAttribute.StrokeFont,                  "StrokeFont"},
                {TPrimitiveAttribute.AutoPosition,                "AutoPosition"},
                {TPrimitiveAttribute.Mirror,                      "Mirror"},
                {TPrimitiveAttribute.ViaDiameter,                 "ViaDiameter"},
                {TPrimitiveAttribute.HoleDiameter,                "HoleDiameter"},
                {TPrimitiveAttribute.HolePositiveTolerance,       "HolePositiveTolerance"},
                {TPrimitiveAttribute.HoleNegativeTolerance,       "HoleNegativeTolerance"},
                {TPrimitiveAttribute.Pad_PinLength,               "Pad_PinLength"},
                {TPrimitiveAttribute.StartLayer,                  "StartLayer"},
                {TPrimitiveAttribute.StopLayer,                   "StopLayer"},
                {TPrimitiveAttribute.DrillPair,                   "DrillPair"},
                {TPrimitiveAttribute.TestpointTop,                "TestpointTop"},
                {TPrimitiveAttribute.TestpointBottom,             "TestpointBottom"},
                {TPrimitiveAttribute.TestpointFabTop,             "TestpointFabTop"},
                {TPrimitiveAttribute.TestpointFabBottom,          "TestpointFabBottom"},
                {TPrimitiveAttribute.TestpointAssyTop,            "TestpointAssyTop"},
                {TPrimitiveAttribute.TestpointAssyBottom,         "TestpointAssyBottom"},
                {TPrimitiveAttribute.SolderMaskTentingTop,        "SolderMaskTentingTop"},
                {TPrimitiveAttribute.SolderMaskTentingBottom,     "SolderMaskTentingBottom"},
                {TPrimitiveAttribute.SolderMaskOverride,          "SolderMaskOverride"},
                {TPrimitiveAttribute.UseSeparateSolderMaskExpansion,"UseSeparateSolderMaskExpansion"},
                {TPrimitiveAttribute.SolderMaskExpansion,         "SolderMaskExpansion"},
                {TPrimitiveAttribute.SolderMaskExpansionTop,      "SolderMaskExpansionTop"},
                {TPrimitiveAttribute.SolderMaskExpansionBottom,   "SolderMaskExpansionBottom"},
                {TPrimitiveAttribute.SolderMaskExpansionMode,     "SolderMaskExpansionMode"},
                {TPrimitiveAttribute.SolderMaskExpansionFromHoleEdge,"SolderMaskExpansionFromHoleEdge"},
                {TPrimitiveAttribute.PadElectricalType,           "PadElectricalType"},
                {TPrimitiveAttribute.PadIsPlated,                 "PadIsPlated"},
                {TPrimitiveAttribute.PasteMaskOverride,           "PasteMaskOverride"},
                {TPrimitiveAttribute.PasteMaskEnabled,            "PasteMaskEnabled"},
                {TPrimitiveAttribute.PasteMaskEnabledTop,         "PasteMaskEnabledTop"},
                {TPrimitiveAttribute.PasteMaskEnabledBottom,      "PasteMaskEnabledBottom"},
                {TPrimitiveAttribute.PasteMaskExpansion,          "PasteMaskExpansion"},
                {TPrimitiveAttribute.PasteMaskUsePercent,         "PasteMaskUsePercent"},
                {TPrimitiveAttribute.PasteMaskPercent,            "PasteMaskPercent"},
                {TPrimitiveAttribute.PasteMaskExpansionMode,      "PasteMaskExpansionMode"},
                {TPrimitiveAttribute.ArcRadius,                   "ArcRadius"},
                {TPrimitiveAttribute.ArcStartAngle,               "ArcStartAngle"},
                {TPrimitiveAttribute.ArcStopAngle,                "ArcStopAngle"},
                {TPrimitiveAttribute.CoordinateDimensionSize,     "CoordinateDimensionSize"},
                {TPrimitiveAttribute.CoordinateDimensionLineWidth,"CoordinateDimensionLineWidth"},
                {TPrimitiveAttribute.CoordinateDimensionUnitStyle,"CoordinateDimensionUnitStyle"},
                {TPrimitiveAttribute.PolygonPourOverSameNet,      "PolygonPourOverSameNet"},
                {TPrimitiveAttribute.PolygonRemoveDeadCopper,     "PolygonRemoveDeadCopper"},
                {TPrimitiveAttribute.PolygonGridSize,             "PolygonGridSize"},
                {TPrimitiveAttribute.PolygonTrackWidth,           "PolygonTrackWidth"},
                {TPrimitiveAttribute.PolygonHatchingStyle,        "PolygonHatchingStyle"},
                {TPrimitiveAttribute.PolygonSurroundPads,         "PolygonSurroundPads"},
                {TPrimitiveAttribute.PolygonMinimumPrimitiveSize, "PolygonMinimumPrimitiveSize"},
                {TPrimitiveAttribute.PolygonRemoveIslandsByArea,  "PolygonRemoveIslandsByArea"},
                {TPrimitiveAttribute.PolygonIslandAreaThreshold,  "PolygonIslandAreaThreshold"},
                {TPrimitiveAttribute.PolygonRemoveNarrowNecks,    "PolygonRemoveNarrowNecks"},
                {TPrimitiveAttribute.PolygonNeckWidthThreshold,   "PolygonNeckWidthThreshold"},
                {TPrimitiveAttribute.PolygonArcApproximation,      "PolygonArcApproximation"},
                {TPrimitiveAttribute.RuleEnabled,                  "RuleEnabled"},
                {TPrimitiveAttribute.RulePriority,                 "RulePriority"},
                {TPrimitiveAttribute.RuleScope1,                   "RuleScope1"},
                {TPrimitiveAttribute.RuleScope2,                   "RuleScope2"},
                {TPrimitiveAttribute.RuleAttributes,               "RuleAttributes"},
                {TPrimitiveAttribute.RuleComment,                  "RuleComment"},
                {TPrimitiveAttribute.RuleType,                     "RuleType"},
                {TPrimitiveAttribute.ClassType,                    "ClassType"},
                {TPrimitiveAttribute.ClassMembers,                 "ClassMembers"},
                {TPrimitiveAttribute.RuleCategory,                 "RuleCategory"},
                {TPrimitiveAttribute.ViolatingPrimitive1,          "ViolatingPrimitive1"},
                {TPrimitiveAttribute.ViolatingPrimitive2,          "ViolatingPrimitive2"},
                {TPrimitiveAttribute.ViolationDescription,         "ViolationDescription"},
                {TPrimitiveAttribute.FromToPad1,                   "FromToPad1"},
                {TPrimitiveAttribute.FromToPad2,                   "FromToPad2"},
                {TPrimitiveAttribute.PositiveNet,                  "Positive Net"},
                {TPrimitiveAttribute.NegativeNet,                  "Negative Net"},
                {TPrimitiveAttribute.GatherControl,                "Gather Control"},
                {TPrimitiveAttribute.PadStackSettings,             "PadStackSettings"},
                {TPrimitiveAttribute.DimensionTextFormat,          "DimensionTextFormat"},
                {TPrimitiveAttribute.DimensionTextUnit,            "DimensionTextUnit"},
                {TPrimitiveAttribute.DimensionTextPrecision,       "DimensionTextPrecision"},
                {TPrimitiveAttribute.DimensionTextPrefix,          "DimensionTextPrefix"},
                {TPrimitiveAttribute.DimensionTextSuffix,          "DimensionTextSuffix"},
                {TPrimitiveAttribute.DimensionTextLineWidth,       "DimensionTextLineWidth"},
                {TPrimitiveAttribute.DimensionTextHeight,          "DimensionTextHeight"},
                {TPrimitiveAttribute.DimensionTextGap,             "DimensionTextGap"},
                {TPrimitiveAttribute.DimensionTextFont,            "DimensionTextFont"},
                {TPrimitiveAttribute.DimensionTextPosition,        "DimensionTextPosition"},
                {TPrimitiveAttribute.DimensionArrowSize,           "DimensionArrowSize"},
                {TPrimitiveAttribute.DimensionArrowLineWidth,      "DimensionArrowLineWidth"},
                {TPrimitiveAttribute.DimensionArrowPosition,       "DimensionArrowPosition"},
                {TPrimitiveAttribute.DimensionArrowLength,         "DimensionArrowLength"},
                {TPrimitiveAttribute.DimensionArrowGap,            "DimensionArrowGap"},
                {TPrimitiveAttribute.LeaderDimensionDot,           "LeaderDimensionDot"},
                {TPrimitiveAttribute.LeaderDimensionDotSize,       "LeaderDimensionDotSize"},
                {TPrimitiveAttribute.DimensionExtensionOffset,     "DimensionExtensionOffset"},
                {TPrimitiveAttribute.DimensionExtensionLineWidth,  "DimensionExtensionLineWidth"},
                {TPrimitiveAttribute.DimensionExtensionPickGap,    "DimensionExtensionPickGap"},
                {TPrimitiveAttribute.LeaderDimensionShape,         "LeaderDimensionShape"},
                {TPrimitiveAttribute.RadialDimensionAngularStep,   "RadialDimensionAngularStep"},
                {TPrimitiveAttribute.PadStackMode,                 "PadStackMode"},
                {TPrimitiveAttribute.PadShape_AllLayers,           "PadShape_AllLayers"},
                {TPrimitiveAttribute.PadXSize_AllLayers,           "PadXSize_AllLayers"},
                {TPrimitiveAttribute.PadYSize_AllLayers,           "PadYSize_AllLayers"},
                {TPrimitiveAttribute.PadShape,                     "PadShape"},
                {TPrimitiveAttribute.PadXSize,                     "PadXSize"},
                {TPrimitiveAttribute.PadYSize,                     "PadYSize"},
                {TPrimitiveAttribute.PadShape_TopLayer,            "PadShape_TopLayer"},
                {TPrimitiveAttribute.PadXSize_TopLayer,            "PadXSize_TopLayer"},
                {TPrimitiveAttribute.PadYSize_TopLayer,            "PadYSize_TopLayer"},
                {TPrimitiveAttribute.PadShape_MidLayer1,           "PadShape_MidLayer1"},
                {TPrimitiveAttribute.PadXSize_MidLayer1,           "PadXSize_MidLayer1"},
                {TPrimitiveAttribute.PadYSize_MidLayer1,           "PadYSize_MidLayer1"},
                {TPrimitiveAttribute.PadShape_MidLayer2,           "PadShape_MidLayer2"},
                {TPrimitiveAttribute.PadXSize_MidLayer2,           "PadXSize_MidLayer2"},
                {TPrimitiveAttribute.PadYSize_MidLayer2,           "PadYSize_MidLayer2"},
                {TPrimitiveAttribute.PadShape_MidLayer3,           "PadShape_MidLayer3"},
                {TPrimitiveAttribute.PadXSize_MidLayer3,           "PadXSize_MidLayer3"},
                {TPrimitiveAttribute.PadYSize_MidLayer3,           "PadYSize_MidLayer3"},
                {TPrimitiveAttribute.PadShape_MidLayer4,           "PadShape_MidLayer4"},
                {TPrimitiveAttribute.PadXSize_MidLayer4,           "PadXSize_MidLayer4"},
                {TPrimitiveAttribute.PadYSize_MidLayer4,           "PadYSize_MidLayer4"},
                {TPrimitiveAttribute.PadShape_MidLayer5,           "PadShape_MidLayer5"},
                {TPrimitiveAttribute.PadXSize_MidLayer5,           "PadXSize_MidLayer5"},
                {TPrimitiveAttribute.PadYSize_MidLayer5,           "PadYSize_MidLayer5"},
                {TPrimitiveAttribute.PadShape_MidLayer6,           "PadShape_MidLayer6"},
                {TPrimitiveAttribute.PadXSize_MidLayer6,           "PadXSize_MidLayer6"},
                {TPrimitiveAttribute.PadYSize_MidLayer6,           "PadYSize_MidLayer6"},
                {TPrimitiveAttribute.PadShape_MidLayer7,           "PadShape_MidLayer7"},
                {TPrimitiveAttribute.PadXSize_MidLayer7,           "PadXSize_MidLayer7"},
                {TPrimitiveAttribute.PadYSize_MidLayer7,           "PadYSize_MidLayer7"},
                {TPrimitiveAttribute.PadShape_MidLayer8,           "PadShape_MidLayer8"},
                {TPrimitiveAttribute.PadXSize_MidLayer8,           "PadXSize_MidLayer8"},
                {TPrimitiveAttribute.PadYSize_MidLayer8,           "PadYSize_MidLayer8"},
                {TPrimitiveAttribute.PadShape_MidLayer9,           "PadShape_MidLayer9"},
                {TPrimitiveAttribute.PadXSize_MidLayer9,           "PadXSize_MidLayer9"},
                {TPrimitiveAttribute.PadYSize_MidLayer9,           "PadYSize_MidLayer9"},
                {TPrimitiveAttribute.PadShape_MidLayer10,          "PadShape_MidLayer10"},
                {TPrimitiveAttribute.PadXSize_MidLayer10,          "PadXSize_MidLayer10"},
                {TPrimitiveAttribute.PadYSize_MidLayer10,          "PadYSize_MidLayer10"},
                {TPrimitiveAttribute.PadShape_MidLayer11,          "PadShape_MidLayer11"},
                {TPrimitiveAttribute.PadXSize_MidLayer11,          "PadXSize_MidLayer11"},
                {TPrimitiveAttribute.PadYSize_MidLayer11,          "PadYSize_MidLayer11"},
                {TPrimitiveAttribute.PadShape_MidLayer12,          "PadShape_MidLayer12"},
                {TPrimitiveAttribute.PadXSize_MidLayer12,          "PadXSize_MidLayer12"},
                {TPrimitiveAttribute.PadYSize_MidLayer12,          "PadYSize_MidLayer12"},
                {TPrimitiveAttribute.PadShape_MidLayer13,          "PadShape_MidLayer13"},
                {TPrimitiveAttribute.PadXSize_MidLayer13,          "PadXSize_MidLayer13"},
                {TPrimitiveAttribute.PadYSize_MidLayer13,          "PadYSize_MidLayer13"},
                {TPrimitiveAttribute.PadShape_MidLayer14,          "PadShape_MidLayer14"},
                {TPrimitiveAttribute.PadXSize_MidLayer14,          "PadXSize_MidLayer14"},
                {TPrimitiveAttribute.PadYSize_MidLayer14,          "PadYSize_MidLayer14"},
                {TPrimitiveAttribute.PadShape_MidLayer15,          "PadShape_MidLayer15"},
                {TPrimitiveAttribute.PadXSize_MidLayer15,          "PadXSize_MidLayer15"},
                {TPrimitiveAttribute.PadYSize_MidLayer15,          "PadYSize_MidLayer15"},
                {TPrimitiveAttribute.PadShape_MidLayer16,          "PadShape_MidLayer16"},
                {TPrimitiveAttribute.PadXSize_MidLayer16,          "PadXSize_MidLayer16"},
                {TPrimitiveAttribute.PadYSize_MidLayer16,          "PadYSize_MidLayer16"},
                {TPrimitiveAttribute.PadShape_MidLayer17,          "PadShape_MidLayer17"},
                {TPrimitiveAttribute.PadXSize_MidLayer17,          "PadXSize_MidLayer17"},
                {TPrimitiveAttribute.PadYSize_MidLayer17,          "PadYSize_MidLayer17"},
                {TPrimitiveAttribute.PadShape_MidLayer18,          "PadShape_MidLayer18"},
                {TPrimitiveAttribute.PadXSize_MidLayer18,          "PadXSize_MidLayer18"},
                {TPrimitiveAttribute.PadYSize_MidLayer18,          "PadYSize_MidLayer18"},
                {TPrimitiveAttribute.PadShape_MidLayer19,          "PadShape_MidLayer19"},
                {TPrimitiveAttribute.PadXSize_MidLayer19,          "PadXSize_MidLayer19"},
                {TPrimitiveAttribute.PadYSize_MidLayer19,          "PadYSize_MidLayer19"},
                {TPrimitiveAttribute.PadShape_MidLayer20,          "PadShape_MidLayer20"},
                {TPrimitiveAttribute.PadXSize_MidLayer20,          "PadXSize_MidLayer20"},
                {TPrimitiveAttribute.PadYSize_MidLayer20,          "PadYSize_MidLayer20"},
                {TPrimitiveAttribute.PadShape_MidLayer21,          "PadShape_MidLayer21"},
                {TPrimitiveAttribute.PadXSize_MidLayer21,          "PadXSize_MidLayer21"},
                {TPrimitiveAttribute.PadYSize_MidLayer21,          "PadYSize_MidLayer21"},
                {TPrimitiveAttribute.PadShape_MidLayer22,          "PadShape_MidLayer22"},
                {TPrimitiveAttribute.PadXSize_MidLayer22,          "PadXSize_MidLayer22"},
                {TPrimitiveAttribute.PadYSize_MidLayer22,          "PadYSize_MidLayer22"},
                {TPrimitiveAttribute.PadShape_MidLayer23,          "PadShape_MidLayer23"},
                {TPrimitiveAttribute.PadXSize_MidLayer23,          "PadXSize_MidLayer23"},
                {TPrimitiveAttribute.PadYSize_MidLayer23,          "PadYSize_MidLayer23"},
                {TPrimitiveAttribute.PadShape_MidLayer24,          "PadShape_MidLayer24"},
                {TPrimitiveAttribute.PadXSize_MidLayer24,          "PadXSize_MidLayer24"},
                {TPrimitiveAttribute.PadYSize_MidLayer24,          "PadYSize_MidLayer24"},
                {TPrimitiveAttribute.PadShape_MidLayer25,          "PadShape_MidLayer25"},
                {TPrimitiveAttribute.PadXSize_MidLayer25,          "PadXSize_MidLayer25"},
                {TPrimitiveAttribute.PadYSize_MidLayer25,          "PadYSize_MidLayer25"},
                {TPrimitiveAttribute.PadShape_MidLayer26,          "PadShape_MidLayer26"},
                {TPrimitiveAttribute.PadXSize_MidLayer26,          "PadXSize_MidLayer26"},
                {TPrimitiveAttribute.PadYSize_MidLayer26,          "PadYSize_MidLayer26"},
                {TPrimitiveAttribute.PadShape_MidLayer27,          "PadShape_MidLayer27"},
                {TPrimitiveAttribute.PadXSize_MidLayer27,          "PadXSize_MidLayer27"},
                {TPrimitiveAttribute.PadYSize_MidLayer27,          "PadYSize_MidLayer27"},
                {TPrimitiveAttribute.PadShape_MidLayer28,          "PadShape_MidLayer28"},
                {TPrimitiveAttribute.PadXSize_MidLayer28,          "PadXSize_MidLayer28"},
                {TPrimitiveAttribute.PadYSize_MidLayer28,          "PadYSize_MidLayer28"},
                {TPrimitiveAttribute.PadShape_MidLayer29,          "PadShape_MidLayer29"},
                {TPrimitiveAttribute.PadXSize_MidLayer29,          "PadXSize_MidLayer29"},
                {TPrimitiveAttribute.PadYSize_MidLayer29,          "PadYSize_MidLayer29"},
                {TPrimitiveAttribute.PadShape_MidLayer30,          "PadShape_MidLayer30"},
                {TPrimitiveAttribute.PadXSize_MidLayer30,          "PadXSize_MidLayer30"},
                {TPrimitiveAttribute.PadYSize_MidLayer30,          "PadYSize_MidLayer30"},
                {TPrimitiveAttribute.PadShape_BottomLayer,         "PadShape_BottomLayer"},
                {TPrimitiveAttribute.PadXSize_BottomLayer,         "PadXSize_BottomLayer"},
                {TPrimitiveAttribute.PadYSize_BottomLayer,         "PadYSize_BottomLayer"},
                {TPrimitiveAttribute.PadShape_PasteTopLayer,       "PadShape_PasteTopLayer"},
                {TPrimitiveAttribute.PadXSize_PasteTopLayer,       "PadXSize_PasteTopLayer"},
                {TPrimitiveAttribute.PadYSize_PasteTopLayer,       "PadYSize_PasteTopLayer"},
                {TPrimitiveAttribute.PadShape_PasteBottomLayer,    "PadShape_PasteBottomLayer"},
                {TPrimitiveAttribute.PadXSize_PasteBottomLayer,    "PadXSize_PasteBottomLayer"},
                {TPrimitiveAttribute.PadYSize_PasteBottomLayer,    "PadYSize_PasteBottomLayer"},
                {TPrimitiveAttribute.PadShape_SolderTopLayer,      "PadShape_SolderTopLayer"},
                {TPrimitiveAttribute.PadXSize_SolderTopLayer,      "PadXSize_SolderTopLayer"},
                {TPrimitiveAttribute.PadYSize_SolderTopLayer,      "PadYSize_SolderTopLayer"},
                {TPrimitiveAttribute.PadShape_SolderBottomLayer,   "PadShape_SolderBottomLayer"},
                {TPrimitiveAttribute.PadXSize_SolderBottomLayer,   "PadXSize_SolderBottomLayer"},
                {TPrimitiveAttribute.PadYSize_SolderBottomLayer,   "PadYSize_SolderBottomLayer"},
                {TPrimitiveAttribute.SwapPadID,                    "SwapPadID"},
                {TPrimitiveAttribute.SwapPartID,                   "SwapPartID"},
                {TPrimitiveAttribute.OwnerPartID,                  "OwnerPartID"},
                {TPrimitiveAttribute.EmbeddedBoard_RowCount,       "EmbeddedBoard_RowCount"},
                {TPrimitiveAttribute.EmbeddedBoard_ColCount,       "EmbeddedBoard_ColCount"},
                {TPrimitiveAttribute.EmbeddedBoard_RowSpacing,     "EmbeddedBoard_RowSpacing"},
                {TPrimitiveAttribute.EmbeddedBoard_ColumnSpacing,  "EmbeddedBoard_ColumnSpacing"},
                {TPrimitiveAttribute.EmbeddedBoard_OriginMode,     "EmbeddedBoard_OriginMode"},
                {TPrimitiveAttribute.EmbeddedBoard_DocumentName,   "EmbeddedBoard_DocumentName"},
                {TPrimitiveAttribute.IsCutoutRegion,               "IsCutoutRegion"},
                {TPrimitiveAttribute.CavityHeight,                 "CavityHeight"},
                {TPrimitiveAttribute.BodyProjection,               "BodyProjection"},
                {TPrimitiveAttribute.UseTrueTypeFonts,             "UseTrueTypeFonts"},
                {TPrimitiveAttribute.FontName,                     "FontName"},
                {TPrimitiveAttribute.IsBold,                       "IsBold"},
                {TPrimitiveAttribute.IsItalic,                     "IsItalic"},
                {TPrimitiveAttribute.RemoveLoops,                  "RemoveLoops"},
                {TPrimitiveAttribute.IsTextInverted,               "IsTextInverted"},
                {TPrimitiveAttribute.InvertedTextBorder,           "InvertedTextBorder"},
                {TPrimitiveAttribute.EnablePinSwapping,            "EnablePinSwapping"},
                {TPrimitiveAttribute.EnablePartSwapping,           "EnablePartSwapping"},
                {TPrimitiveAttribute.DrillType,                    "DrillType"},
                {TPrimitiveAttribute.HoleType,                     "HoleType"},
                {TPrimitiveAttribute.SlotHoleLength,               "SlotHoleLength"},
                {TPrimitiveAttribute.HoleRotation,                 "HoleRotation"},
                {TPrimitiveAttribute.InvertedRectangleWidth,       "InvertedRectangleWidth"},
                {TPrimitiveAttribute.InvertedRectangleHeight,      "InvertedRectangleHeight"},
                {TPrimitiveAttribute.UseInvertedRectangle,         "UseInvertedRectangle"},
                {TPrimitiveAttribute.InvertedTextJustification,    "InvertedTextJustification"},
                {TPrimitiveAttribute.TextOffsetFromInvertedRectangle,"TextOffsetFromInvertedRectangle"},
                {TPrimitiveAttribute.PolygonIgnoreViolations,      "PolygonIgnoreViolations"},
                {TPrimitiveAttribute.Pad_CornerRadius_AllLayers,                        "Pad_CornerRadius_AllLayers"},
                {TPrimitiveAttribute.Pad_CornerRadius_UsesPercent_AllLayers,            "Pad_CornerRadius_UsesPercent_AllLayers"},
                {TPrimitiveAttribute.Pad_CornerRadius_Value_AllLayers,                  "Pad_CornerRadius_Value_AllLayers"},
                {TPrimitiveAttribute.PadCornerRadius,                                   "PadCornerRadius"},
                {TPrimitiveAttribute.PadCornerRadius_UsesPercent,			            "PadCornerRadius_UsesPercent"},
                {TPrimitiveAttribute.PadCornerRadius_Value,						        "PadCornerRadius_Value"},
                {TPrimitiveAttribute.Pad_CornerRadius_TopLayer,                         "Pad_CornerRadius_TopLayer"},
                {TPrimitiveAttribute.Pad_CornerRadius_UsesPercent_TopLayer,             "Pad_CornerRadius_UsesPercent_TopLayer"},
                {TPrimitiveAttribute.Pad_CornerRadius_Value_TopLayer,                   "Pad_CornerRadius_Value_TopLayer"},
                {TPrimitiveAttribute.Pad_CornerRadius_MidLayer1,                        "Pad_CornerRadius_MidLayer1"},
                {TPrimitiveAttribute.Pad_CornerRadius_UsesPercent_MidLayer1,            "Pad_CornerRadius_UsesPercent_MidLayer1"},
                {TPrimitiveAttribute.Pad_CornerRadius_Value_MidLayer1,                  "Pad_CornerRadius_Value_MidLayer1"},
                {TPrimitiveAttribute.Pad_CornerRadius_MidLayer2,                        "Pad_CornerRadius_MidLayer2"},
                {TPrimitiveAttribute.Pad_CornerRadius_UsesPercent_MidLayer2,            "Pad_CornerRadius_UsesPercent_MidLayer2"},
                {TPrimitiveAttribute.Pad_CornerRadius_Value_MidLayer2,                  "Pad_CornerRadius_Value_MidLayer2"},
                {TPrimitiveAttribute.Pad_CornerRadius_MidLayer3,                        "Pad_CornerRadius_MidLayer3"},
                {TPrimitiveAttribute.Pad_CornerRadius_UsesPercent_MidLayer3,            "Pad_CornerRadius_UsesPercent_MidLayer3"},
                {TPrimitiveAttribute.Pad_CornerRadius_Value_MidLayer3,                  "Pad_CornerRadius_Value_MidLayer3"},
                {TPrimitiveAttribute.Pad_CornerRadius_MidLayer4,                        "Pad_CornerRadius_MidLayer4"},
                {TPrimitiveAttribute.Pad_CornerRadius_UsesPercent_MidLayer4,            "Pad_CornerRadius_UsesPercent_MidLayer4"},
                {TPrimitiveAttribute.Pad_CornerRadius_Value_MidLayer4,                  "Pad_CornerRadius_Value_MidLayer4"},
                {TPrimitiveAttribute.Pad_CornerRadius_MidLayer5,                        "Pad_CornerRadius_MidLayer5"},
                {TPrimitiveAttribute.Pad_CornerRadius_UsesPercent_MidLayer5,            "Pad_CornerRadius_UsesPercent_MidLayer5"},
                {TPrimitiveAttribute.Pad_CornerRadius_Value_MidLayer5,                  "Pad_CornerRadius_Value_MidLayer5"},
                {TPrimitiveAttribute.Pad_CornerRadius_MidLayer6,                        "Pad_CornerRadius_MidLayer6"},
                {TPrimitiveAttribute.Pad_CornerRadius_UsesPercent_MidLayer6,            "Pad_CornerRadius_UsesPercent_MidLayer6"},
                {TPrimitiveAttribute.Pad_CornerRadius_Value_MidLayer6,                  "Pad_CornerRadius_Value_MidLayer6"},
                {TPrimitiveAttribute.Pad_CornerRadius_MidLayer7,                        "Pad_CornerRadius_MidLayer7"},
                {TPrimitiveAttribute.Pad_CornerRadius_UsesPercent_MidLayer7,            "Pad_CornerRadius_UsesPercent_MidLayer7"},
                {TPrimitiveAttribute.Pad_CornerRadius_Value_MidLayer7,                  "Pad_CornerRadius_Value_MidLayer7"},
                {TPrimitiveAttribute.Pad_CornerRadius_MidLayer8,                        "Pad_CornerRadius_MidLayer8"},
                {TPrimitiveAttribute.Pad_CornerRadius_UsesPercent_MidLayer8,            "Pad_CornerRadius_UsesPercent_MidLayer8"},
                {TPrimitiveAttribute.Pad_CornerRadius_Value_MidLayer8,                  "Pad_CornerRadius_Value_MidLayer8"},
                {TPrimitiveAttribute.Pad_CornerRadius_MidLayer9,                        "Pad_CornerRadius_MidLayer9"},
                {TPrimitiveAttribute.Pad_CornerRadius_UsesPercent_MidLayer9,            "Pad_CornerRadius_UsesPercent_MidLayer9"},
                {TPrimitiveAttribute.Pad_CornerRadius_Value_MidLayer9,                  "Pad_CornerRadius_Value_MidLayer9"},
                {TPrimitiveAttribute.Pad_CornerRadius_MidLayer10,                       "Pad_CornerRadius_MidLayer10"},
                {TPrimitiveAttribute.Pad_CornerRadius_UsesPercent_MidLayer10,           "Pad_CornerRadius_UsesPercent_MidLayer10"},
                {TPrimitiveAttribute.Pad_CornerRadius_Value_MidLayer10,                 "Pad_CornerRadius_Value_MidLayer10"},
                {TPrimitiveAttribute.Pad_CornerRadius_MidLayer11,                       "Pad_CornerRadius_MidLayer11"},
                {TPrimitiveAttribute.Pad_CornerRadius_UsesPercent_MidLayer11,           "Pad_CornerRadius_UsesPercent_MidLayer11"},
                {TPrimitiveAttribute.Pad_CornerRadius_Value_MidLayer11,                 "Pad_CornerRadius_Value_MidLayer11"},
                {TPrimitiveAttribute.Pad_CornerRadius_MidLayer12,                       "Pad_CornerRadius_MidLayer12"},
                {TPrimitiveAttribute.Pad_CornerRadius_UsesPercent_MidLayer12,           "Pad_CornerRadius_UsesPercent_MidLayer12"},
                {TPrimitiveAttribute.Pad_CornerRadius_Value_MidLayer12,                 "Pad_CornerRadius_Value_MidLayer12"},
                {TPrimitiveAttribute.Pad_CornerRadius_MidLayer13,                       "Pad_CornerRadius_MidLayer13"},
                {TPrimitiveAttribute.Pad_CornerRadius_UsesPercent_MidLayer13,           "Pad_CornerRadius_UsesPercent_MidLayer13"},
                {TPrimitiveAttribute.Pad_CornerRadius_Value_MidLayer13,                 "Pad_CornerRadius_Value_MidLayer13"},
                {TPrimitiveAttribute.Pad_CornerRadius_MidLayer14,                       "Pad_CornerRadius_MidLayer14"},
                {TPrimitiveAttribute.Pad_CornerRadius_UsesPercent_MidLayer14,           "Pad_CornerRadius_UsesPercent_MidLayer14"},
                {TPrimitiveAttribute.Pad_CornerRadius_Value_MidLayer14,                 "Pad_CornerRadius_Value_MidLayer14"},
                {TPrimitiveAttribute.Pad_CornerRadius_MidLayer15,                       "Pad_CornerRadius_MidLayer15"},
                {TPrimitiveAttribute.Pad_CornerRadius_UsesPercent_MidLayer15,           "Pad_CornerRadius_UsesPercent_MidLayer15"},
                {TPrimitiveAttribute.Pad_CornerRadius_Value_MidLayer15,                 "Pad_CornerRadius_Value_MidLayer15"},
                {TPrimitiveAttribute.Pad_CornerRadius_MidLayer16,                       "Pad_CornerRadius_MidLayer16"},
                {TPrimitiveAttribute.Pad_CornerRadius_UsesPercent_MidLayer16,           "Pad_CornerRadius_UsesPercent_MidLayer16"},
                {TPrimitiveAttribute.Pad_CornerRadius_Value_MidLayer16,                 "Pad_CornerRadius_Value_MidLayer16"},
                {TPrimitiveAttribute.Pad_CornerRadius_MidLayer17,                       "Pad_CornerRadius_MidLayer17"},
                {TPrimitiveAttribute.Pad_CornerRadius_UsesPercent_MidLayer17,           "Pad_CornerRadius_UsesPercent_MidLayer17"},
                {TPrimitiveAttribute.Pad_CornerRadius_Value_MidLayer17,                 "Pad_CornerRadius_Value_MidLayer17"},
                {TPrimitiveAttribute.Pad_CornerRadius_MidLayer18,                       "Pad_CornerRadius_MidLayer18"},
                {TPrimitiveAttribute.Pad_CornerRadius_UsesPercent_MidLayer18,           "Pad_CornerRadius_UsesPercent_MidLayer18"},
                {TPrimitiveAttribute.Pad_CornerRadius_Value_MidLayer18,                 "Pad_CornerRadius_Value_MidLayer18"},
                {TPrimitiveAttribute.Pad_CornerRadius_MidLayer19,                       "Pad_CornerRadius_MidLayer19"},
                {TPrimitiveAttribute.Pad_CornerRadius_UsesPercent_MidLayer19,           "Pad_CornerRadius_UsesPercent_MidLayer19"},
                {TPrimitiveAttribute.Pad_CornerRadius_Value_MidLayer19,                 "Pad_CornerRadius_Value_MidLayer19"},
                {TPrimitiveAttribute.Pad_CornerRadius_MidLayer20,                       "Pad_CornerRadius_MidLayer20"},
                {TPrimitiveAttribute.Pad_CornerRadius_UsesPercent_MidLayer20,           "Pad_CornerRadius_UsesPercent_MidLayer20"},
                {TPrimitiveAttribute.Pad_CornerRadius_Value_MidLayer20,                 "Pad_CornerRadius_Value_MidLayer20"},
                {TPrimitiveAttribute.Pad_CornerRadius_MidLayer21,                       "Pad_CornerRadius_MidLayer21"},
                {TPrimitiveAttribute.Pad_CornerRadius_UsesPercent_MidLayer21,           "Pad_CornerRadius_UsesPercent_MidLayer21"},
                {TPrimitiveAttribute.Pad_CornerRadius_Value_MidLayer21,                 "Pad_CornerRadius_Value_MidLayer21"},
                {TPrimitiveAttribute.Pad_CornerRadius_MidLayer22,                       "Pad_CornerRadius_MidLayer22"},
                {TPrimitiveAttribute.Pad_CornerRadius_UsesPercent_MidLayer22,           "Pad_CornerRadius_UsesPercent_MidLayer22"},
                {TPrimitiveAttribute.Pad_CornerRadius_Value_MidLayer22,                 "Pad_CornerRadius_Value_MidLayer22"},
                {TPrimitiveAttribute.Pad_CornerRadius_MidLayer23,                       "Pad_CornerRadius_MidLayer23"},
                {TPrimitiveAttribute.Pad_CornerRadius_UsesPercent_MidLayer23,           "Pad_CornerRadius_UsesPercent_MidLayer23"},
                {TPrimitiveAttribute.Pad_CornerRadius_Value_MidLayer23,                 "Pad_CornerRadius_Value_MidLayer23"},
                {TPrimitiveAttribute.Pad_CornerRadius_MidLayer24,                       "Pad_CornerRadius_MidLayer24"},
                {TPrimitiveAttribute.Pad_CornerRadius_UsesPercent_MidLayer24,           "Pad_CornerRadius_UsesPercent_MidLayer24"},
                {TPrimitiveAttribute.Pad_CornerRadius_Value_MidLayer24,                 "Pad_CornerRadius_Value_MidLayer24"},
                {TPrimitiveAttribute.Pad_CornerRadius_MidLayer25,                       "Pad_CornerRadius_MidLayer25"},
                {TPrimitiveAttribute.Pad_CornerRadius_UsesPercent_MidLayer25,           "Pad_CornerRadius_UsesPercent_MidLayer25"},
                {TPrimitiveAttribute.Pad_CornerRadius_Value_MidLayer25,                 "Pad_CornerRadius_Value_MidLayer25"},
                {TPrimitiveAttribute.Pad_CornerRadius_MidLayer26,                       "Pad_CornerRadius_MidLayer26"},
                {TPrimitiveAttribute.Pad_CornerRadius_UsesPercent_MidLayer26,           "Pad_CornerRadius_UsesPercent_MidLayer26"},
                {TPrimitiveAttribute.Pad_CornerRadius_Value_MidLayer26,                 "Pad_CornerRadius_Value_MidLayer26"},
                {TPrimitiveAttribute.Pad_CornerRadius_MidLayer27,                       "Pad_CornerRadius_MidLayer27"},
                {TPrimitiveAttribute.Pad_CornerRadius_UsesPercent_MidLayer27,           "Pad_CornerRadius_UsesPercent_MidLayer27"},
                {TPrimitiveAttribute.Pad_CornerRadius_Value_MidLayer27,                 "Pad_CornerRadius_Value_MidLayer27"},
                {TPrimitiveAttribute.Pad_CornerRadius_MidLayer28,                       "Pad_CornerRadius_MidLayer28"},
                {TPrimitiveAttribute.Pad_CornerRadius_UsesPercent_MidLayer28,           "Pad_CornerRadius_UsesPercent_MidLayer28"},
                {TPrimitiveAttribute.Pad_CornerRadius_Value_MidLayer28,                 "Pad_CornerRadius_Value_MidLayer28"},
                {TPrimitiveAttribute.Pad_CornerRadius_MidLayer29,                        "Pad_CornerRadius_MidLayer29"},
                {TPrimitiveAttribute.Pad_CornerRadius_UsesPercent_MidLayer29,            "Pad_CornerRadius_UsesPercent_MidLayer29"},
                {TPrimitiveAttribute.Pad_CornerRadius_Value_MidLayer29,                  "Pad_CornerRadius_Value_MidLayer29"},
                {TPrimitiveAttribute.Pad_CornerRadius_MidLayer30,                        "Pad_CornerRadius_MidLayer30"},
                {TPrimitiveAttribute.Pad_CornerRadius_UsesPercent_MidLayer30,            "Pad_CornerRadius_UsesPercent_MidLayer30"},
                {TPrimitiveAttribute.Pad_CornerRadius_Value_MidLayer30,                  "Pad_CornerRadius_Value_MidLayer30"},
                {TPrimitiveAttribute.Pad_CornerRadius_BottomLayer,                       "Pad_CornerRadius_BottomLayer"},
                {TPrimitiveAttribute.Pad_CornerRadius_UsesPercent_BottomLayer,           "Pad_CornerRadius_UsesPercent_BottomLayer"},
                {TPrimitiveAttribute.Pad_CornerRadius_Value_BottomLayer,                 "Pad_CornerRadius_Value_BottomLayer"},
                {TPrimitiveAttribute.BodyColor3DOverride,         "BodyColor3DOverride"},
                {TPrimitiveAttribute.BodyColor3D,                 "BodyColor3D"},
                {TPrimitiveAttribute.BodyColor3DOpacity,          "BodyColor3DOpacity"},
                {TPrimitiveAttribute.TextKind,                    "TextKind"},
                {TPrimitiveAttribute.BarCodeFullWidth,            "BarCodeFullWidth"},
                {TPrimitiveAttribute.BarCodeFullHeight,           "BarCodeFullHeight"},
                {TPrimitiveAttribute.BarCodeXMargin,              "BarCodeXMargin"},
                {TPrimitiveAttribute.BarCodeYMargin,              "BarCodeYMargin"},
                {TPrimitiveAttribute.BarCodeMinWidth,             "BarCodeMinWidth"},
                {TPrimitiveAttribute.BarCodeType,                 "BarCodeType"},
                {TPrimitiveAttribute.BarCodeRenderMode,           "BarCodeRenderMode"},
                {TPrimitiveAttribute.BarCodeInverted,             "BarCodeInverted"},
                {TPrimitiveAttribute.BarCodeFontName,             "BarCodeFontName"},
                {TPrimitiveAttribute.BarCodeShowText,             "BarCodeShowText"},
                {TPrimitiveAttribute.Pad_JumperID,                "Pad_JumperID"},
                {TPrimitiveAttribute.PadXOffset,                  "PadXOffset"},
                {TPrimitiveAttribute.PadYOffset,                  "PadYOffset"},
                {TPrimitiveAttribute.ModelType,                   "ModelType"},
                {TPrimitiveAttribute.ModelRotationX,              "ModelRotationX"},
                {TPrimitiveAttribute.ModelRotationY,              "ModelRotationY"},
                {TPrimitiveAttribute.ModelRotationZ,              "ModelRotationZ"},
                {TPrimitiveAttribute.ModelZ,                      "ModelZ"},
                {TPrimitiveAttribute.StandoffHeight,              "StandoffHeight"},
                {TPrimitiveAttribute.OverallHeight,               "OverallHeight"},
                {TPrimitiveAttribute.ModelCylinderSphereRadius,   "ModelCylinderSphereRadius"},
                {TPrimitiveAttribute.ModelCylinderHeight,         "ModelCylinderHeight"},
                {TPrimitiveAttribute.ModelChecksum,               "ModelChecksum"},
                {TPrimitiveAttribute.Identifier,                  "Identifier"},
                {TPrimitiveAttribute.IsModified,                  "IsModified"},
                {TPrimitiveAttribute.MaxAmplitude,                "MaxAmplitude"},
                {TPrimitiveAttribute.AmplitudeIncrement,          "AmplitudeIncrement"},
                {TPrimitiveAttribute.Gap,                         "Gap"},
                {TPrimitiveAttribute.GapIncrement,                "GapIncrement"},
                {TPrimitiveAttribute.Style,                       "Style"},
                {TPrimitiveAttribute.HideJumpers,                 "HideJumpers"},
                {TPrimitiveAttribute.PadViaLibrary,               "PadViaLibrary"},
                {TPrimitiveAttribute.PadViaLibraryTemplate,       "PadViaLibraryTemplate"},
                {TPrimitiveAttribute.PadViaLinkedToTemplate,      "PadViaLinkedToTemplate"},
                {TPrimitiveAttribute.Text,                        "Text"},
                {TPrimitiveAttribute.InvertedBorderSpaceType,     "InvertedBorderSpaceType"},
	            {TPrimitiveAttribute.IsWaived,					  "IsWaived"		},
	            {TPrimitiveAttribute.WaiveAuthor,				  "WaiveAuthor"		},
	            {TPrimitiveAttribute.WaiveReason,				  "WaiveReason"	},
                {TPrimitiveAttribute.PadViaCustomThermalProfile,  "PadViaCustomThermalProfile"},
                {TPrimitiveAttribute.PropagationDelay,            "PropagationDelay"},
                {TPrimitiveAttribute.Area,                        "Area"},
                {TPrimitiveAttribute.CornerMode,                  "CornerMode"},
                {TPrimitiveAttribute.ChamferFilletSize,           "ChamferFilletSize"},
                {TPrimitiveAttribute.TrackWidth,                  "TrackWidth"},
                {TPrimitiveAttribute.OptimalVoidRotation,         "OptimalVoidRotation"},
                {TPrimitiveAttribute.IPC4761ViaType,              "IPC4761ViaType"},
                {TPrimitiveAttribute.TentingSide,                 "TentingSide"},
                {TPrimitiveAttribute.TentingMaterial,             "TentingMaterial"},
                {TPrimitiveAttribute.CoveringSide,                "CoveringSide"},
                {TPrimitiveAttribute.CoveringMaterial,            "CoveringMaterial"},
                {TPrimitiveAttribute.PluggingSide,                "PluggingSide"},
                {TPrimitiveAttribute.PluggingMaterial,            "PluggingMaterial"},
                {TPrimitiveAttribute.FillingSide,                 "FillingSide"},
                {TPrimitiveAttribute.FillingMaterial,             "FillingMaterial"},
                {TPrimitiveAttribute.CappingSide,                 "CappingSide"},
                {TPrimitiveAttribute.CappingMaterial,             "CappingMaterial"},
                {TPrimitiveAttribute.TopCounterholeDepth,         "TopCounterholeDepth"},
                {TPrimitiveAttribute.TopCounterholeAngle,         "TopCounterholeAngle"},
                {TPrimitiveAttribute.BottomCounterholeDepth,      "BottomCounterholeDepth"},
                {TPrimitiveAttribute.BottomCounterholeAngle,      "BottomCounterholeAngle"},
                {TPrimitiveAttribute.PadDonutOuterDiameter_AllLayers,         "PadDonutOuterDiameter_AllLayers"},
	            {TPrimitiveAttribute.PadDonutWidth_AllLayers,                 "PadDonutWidth_AllLayers"},
	            {TPrimitiveAttribute.PadDonutOuterDiameter,                   "PadDonutOuterDiameter"},
	            {TPrimitiveAttribute.PadDonutWidth  ,                         "PadDonutWidth"},
	            {TPrimitiveAttribute.PadDonutOuterDiameter_TopLayer,          "PadDonutOuterDiameter_TopLayer"},
	            {TPrimitiveAttribute.PadDonutWidth_TopLayer,                  "PadDonutWidth_TopLayer"},
	            {TPrimitiveAttribute.PadDonutOuterDiameter_MidLayer1,         "PadDonutOuterDiameter_MidLayer1"},
	            {TPrimitiveAttribute.PadDonutWidth_MidLayer1,                 "PadDonutWidth_MidLayer1"},
	            {TPrimitiveAttribute.PadDonutOuterDiameter_MidLayer2,         "PadDonutOuterDiameter_MidLayer2"},
	            {TPrimitiveAttribute.PadDonutWidth_MidLayer2,                 "PadDonutWidth_MidLayer2"},
	            {TPrimitiveAttribute.PadDonutOuterDiameter_MidLayer3,         "PadDonutOuterDiameter_MidLayer3"},
	            {TPrimitiveAttribute.PadDonutWidth_MidLayer3,                 "PadDonutWidth_MidLayer3"},
	            {TPrimitiveAttribute.PadDonutOuterDiameter_MidLayer4,         "PadDonutOuterDiameter_MidLayer4"},
	            {TPrimitiveAttribute.PadDonutWidth_MidLayer4,                 "PadDonutWidth_MidLayer4"},
	            {TPrimitiveAttribute.PadDonutOuterDiameter_MidLayer5,         "PadDonutOuterDiameter_MidLayer5"},
	            {TPrimitiveAttribute.PadDonutWidth_MidLayer5,                 "PadDonutWidth_MidLayer5"},
	            {TPrimitiveAttribute.PadDonutOuterDiameter_MidLayer6,         "PadDonutOuterDiameter_MidLayer6"},
	            {TPrimitiveAttribute.PadDonutWidth_MidLayer6,                 "PadDonutWidth_MidLayer6"},
	            {TPrimitiveAttribute.PadDonutOuterDiameter_MidLayer7,         "PadDonutOuterDiameter_MidLayer7"},
	            {TPrimitiveAttribute.PadDonutWidth_MidLayer7,                 "PadDonutWidth_MidLayer7"},
	            {TPrimitiveAttribute.PadDonutOuterDiameter_MidLayer8,         "PadDonutOuterDiameter_MidLayer8"},
	            {TPrimitiveAttribute.PadDonutWidth_MidLayer8,                 "PadDonutWidth_MidLayer8"},
	            {TPrimitiveAttribute.PadDonutOuterDiameter_MidLayer9,         "PadDonutOuterDiameter_MidLayer9"},
	            {TPrimitiveAttribute.PadDonutWidth_MidLayer9,                 "PadDonutWidth_MidLayer9"},
	            {TPrimitiveAttribute.PadDonutOuterDiameter_MidLayer10,        "PadDonutOuterDiameter_MidLayer10"},
	            {TPrimitiveAttribute.PadDonutWidth_MidLayer10,                "PadDonutWidth_MidLayer10"},
	            {TPrimitiveAttribute.PadDonutOuterDiameter_MidLayer11,        "PadDonutOuterDiameter_MidLayer11"},
	            {TPrimitiveAttribute.PadDonutWidth_MidLayer11,                "PadDonutWidth_MidLayer11"},
	            {TPrimitiveAttribute.PadDonutOuterDiameter_MidLayer12,        "PadDonutOuterDiameter_MidLayer12"},
	            {TPrimitiveAttribute.PadDonutWidth_MidLayer12,                "PadDonutWidth_MidLayer12"},
	            {TPrimitiveAttribute.PadDonutOuterDiameter_MidLayer13,        "PadDonutOuterDiameter_MidLayer13"},
	            {TPrimitiveAttribute.PadDonutWidth_MidLayer13,                "PadDonutWidth_MidLayer13"},
	            {TPrimitiveAttribute.PadDonutOuterDiameter_MidLayer14,        "PadDonutOuterDiameter_MidLayer14"},
	            {TPrimitiveAttribute.PadDonutWidth_MidLayer14,                "PadDonutWidth_MidLayer14"},
	            {TPrimitiveAttribute.PadDonutOuterDiameter_MidLayer15,        "PadDonutOuterDiameter_MidLayer15"},
	            {TPrimitiveAttribute.PadDonutWidth_MidLayer15,                "PadDonutWidth_MidLayer15"},
	            {TPrimitiveAttribute.PadDonutOuterDiameter_MidLayer16,        "PadDonutOuterDiameter_MidLayer16"},
	            {TPrimitiveAttribute.PadDonutWidth_MidLayer16,                "PadDonutWidth_MidLayer16"},
	            {TPrimitiveAttribute.PadDonutOuterDiameter_MidLayer17,        "PadDonutOuterDiameter_MidLayer17"},
	            {TPrimitiveAttribute.PadDonutWidth_MidLayer17,                "PadDonutWidth_MidLayer17"},
	            {TPrimitiveAttribute.PadDonutOuterDiameter_MidLayer18,        "PadDonutOuterDiameter_MidLayer18"},
	            {TPrimitiveAttribute.PadDonutWidth_MidLayer18,                "PadDonutWidth_MidLayer18"},
	            {TPrimitiveAttribute.PadDonutOuterDiameter_MidLayer19,        "PadDonutOuterDiameter_MidLayer19"},
	            {TPrimitiveAttribute.PadDonutWidth_MidLayer19,                "PadDonutWidth_MidLayer19"},
	            {TPrimitiveAttribute.PadDonutOuterDiameter_MidLayer20,        "PadDonutOuterDiameter_MidLayer20"},
	            {TPrimitiveAttribute.PadDonutWidth_MidLayer20,                "PadDonutWidth_MidLayer20"},
	            {TPrimitiveAttribute.PadDonutOuterDiameter_MidLayer21,        "PadDonutOuterDiameter_MidLayer21"},
	            {TPrimitiveAttribute.PadDonutWidth_MidLayer21,                "PadDonutWidth_MidLayer21"},
	            {TPrimitiveAttribute.PadDonutOuterDiameter_MidLayer22,        "PadDonutOuterDiameter_MidLayer22"},
	            {TPrimitiveAttribute.PadDonutWidth_MidLayer22,                "PadDonutWidth_MidLayer22"},
	            {TPrimitiveAttribute.PadDonutOuterDiameter_MidLayer23,        "PadDonutOuterDiameter_MidLayer23"},
	            {TPrimitiveAttribute.PadDonutWidth_MidLayer23,                "PadDonutWidth_MidLayer23"},
	            {TPrimitiveAttribute.PadDonutOuterDiameter_MidLayer24,        "PadDonutOuterDiameter_MidLayer24"},
	            {TPrimitiveAttribute.PadDonutWidth_MidLayer24,                "PadDonutWidth_MidLayer24"},
	            {TPrimitiveAttribute.PadDonutOuterDiameter_MidLayer25,        "PadDonutOuterDiameter_MidLayer25"},
	            {TPrimitiveAttribute.PadDonutWidth_MidLayer25,                "PadDonutWidth_MidLayer25"},
	            {TPrimitiveAttribute.PadDonutOuterDiameter_MidLayer26,        "PadDonutOuterDiameter_MidLayer26"},
	            {TPrimitiveAttribute.PadDonutWidth_MidLayer26,                "PadDonutWidth_MidLayer26"},
	            {TPrimitiveAttribute.PadDonutOuterDiameter_MidLayer27,        "PadDonutOuterDiameter_MidLayer27"},
	            {TPrimitiveAttribute.PadDonutWidth_MidLayer27,                "PadDonutWidth_MidLayer27"},
	            {TPrimitiveAttribute.PadDonutOuterDiameter_MidLayer28,        "PadDonutOuterDiameter_MidLayer28"},
	            {TPrimitiveAttribute.PadDonutWidth_MidLayer28,                "PadDonutWidth_MidLayer28"},
	            {TPrimitiveAttribute.PadDonutOuterDiameter_MidLayer29,        "PadDonutOuterDiameter_MidLayer29"},
	            {TPrimitiveAttribute.PadDonutWidth_MidLayer29,                "PadDonutWidth_MidLayer29"},
	            {TPrimitiveAttribute.PadDonutOuterDiameter_MidLayer30,        "PadDonutOuterDiameter_MidLayer30"},
	            {TPrimitiveAttribute.PadDonutWidth_MidLayer30,                "PadDonutWidth_MidLayer30"},
	            {TPrimitiveAttribute.PadDonutOuterDiameter_BottomLayer,       "PadDonutOuterDiameter_BottomLayer"},
	            {TPrimitiveAttribute.PadDonutWidth_BottomLayer,               "PadDonutWidth_BottomLayer"},
	            {TPrimitiveAttribute.PadDonutOuterDiameter_TopPasteLayer,     "PadDonutOuterDiameter_TopPasteLayer"},
	            {TPrimitiveAttribute.PadDonutWidth_TopPasteLayer,             "PadDonutWidth_TopPasteLayer"},
	            {TPrimitiveAttribute.PadDonutOuterDiameter_BottomPasteLayer,  "PadDonutOuterDiameter_BottomPasteLayer"},
	            {TPrimitiveAttribute.PadDonutWidth_BottomPasteLayer,          "PadDonutWidth_BottomPasteLayer"},
	            {TPrimitiveAttribute.PadDonutOuterDiameter_TopSolderLayer,    "PadDonutOuterDiameter_TopSolderLayer"},
	            {TPrimitiveAttribute.PadDonutWidth_TopSolderLayer,            "PadDonutWidth_TopSolderLayer"},
	            {TPrimitiveAttribute.PadDonutOuterDiameter_BottomSolderLayer, "PadDonutOuterDiameter_BottomSolderLayer"},
                {TPrimitiveAttribute.PadDonutWidth_BottomSolderLayer,         "PadDonutWidth_BottomSolderLayer"},
                {TPrimitiveAttribute.DieBondType,                             "DieBondType"},
                {TPrimitiveAttribute.LoopHeight,                              "LoopHeight"},
                {TPrimitiveAttribute.Length3D,                                "Length3D"},
                {TPrimitiveAttribute.Diameter,                                "Diameter"},
                {TPrimitiveAttribute.AlphaAngle,                              "AlphaAngle"},
                {TPrimitiveAttribute.BetaAngle,                               "BetaAngle"},
            };

            // The explorer and filter tables are separate dictionaries, so one attribute usually
            // has different text in each. Turning a shown label into a filter name has to go back
            // through the enum key.
            cPrimitiveAttributeStrings_Filter = new ReadOnlyDictionary<TPrimitiveAttribute, String>(cPrimitiveAttributeStrings_FilterDict);


            // Six kinds: arc, pad, via, track, fill and region. Text, polygon and component kinds
            // are not in it.
            ObjectsDynamicallyAssignableByNet = new TObjectId[] {
                TObjectId.eArcObject,
                TObjectId.ePadObject,
                TObjectId.eViaObject,
                TObjectId.eTrackObject,
                TObjectId.eFillObject,
                TObjectId.eRegionObject,
            };

            // Labels for viewable object IDs, a finer key than TObjectId: there are ten separate
            // dimension kinds, and each rule kind has its own ID. Most rule labels end in Rule,
            // but some do not, such as SMD Entry, Modified Polygon, Board Outline Clearance and
            // Return Path. A text test for a trailing Rule does not find every rule entry.
            Dictionary<TViewableObjectID, String> cViewableObjectIDStrings_Dict = new Dictionary<TViewableObjectID, String>()
            {
                {TViewableObjectID.eViewableObject_None,                        "None"},
                {TViewableObjectID.eViewableObject_Arc,                         "Arc"},
                {TViewableObjectID.eViewableObject_Pad,                         "Pad"},
                {TViewableObjectID.eViewableObject_Via,                         "Via"},
                {TViewableObjectID.eViewableObject_Track,                       "Track"},
                {TViewableObjectID.eViewableObject_Text,                        "Text"},
                {TViewableObjectID.eViewableObject_Fill,                        "Fill"},
                {TViewableObjectID.eViewableObject_Connection,                  "Connection"},
                {TViewableObjectID.eViewableObject_Net,                         "Net"},
                {TViewableObjectID.eViewableObject_Component,                   "Component"},
                {TViewableObjectID.eViewableObject_Poly,                        "Poly"},
                {TViewableObjectID.eViewableObject_LinearDimension,             "Linear Dimension"},
                {TViewableObjectID.eViewableObject_AngularDimension,            "Angular Dimension"},
                {TViewableObjectID.eViewableObject_RadialDimension,             "Radial Dimension"},
                {TViewableObjectID.eViewableObject_LeaderDimension,             "Leader Dimension"},
                {TViewableObjectID.eViewableObject_DatumDimension,              "Datum Dimension"},
                {TViewableObjectID.eViewableObject_BaselineDimension,           "Baseline Dimension"},
                {TViewableObjectID.eViewableObject_CenterDimension,             "Center Dimension"},
                {TViewableObjectID.eViewableObject_OriginalDimension,           "Original Dimension"},
                {TViewableObjectID.eViewableObject_LinearDiameterDimension,     "Linear Diameter Dimension"},
                {TViewableObjectID.eViewableObject_RadialDiameterDimension,     "Radial Diameter Dimension"},
                {TViewableObjectID.eViewableObject_Coordinate,                  "Coordinate"},
                {TViewableObjectID.eViewableObject_Class,                       "Class"},
                {TViewableObjectID.eViewableObject_Rule_Clearance,               "Clearance Rule"},
                {TViewableObjectID.eViewableObject_Rule_ParallelSegment,         "Parallel Segment Rule"},
                {TViewableObjectID.eViewableObject_Rule_MaxMinWidth,             "Max Min Width Rule"},
                {TViewableObjectID.eViewableObject_Rule_MaxMinLength,            "Max Min Length Rule"},
                {TViewableObjectID.eViewableObject_Rule_MatchedLengths,           "Matched Lengths Rule"},
                {TViewableObjectID.eViewableObject_Rule_DaisyChainStubLength,    "Daisy Chain Stub Length Rule"},
                {TViewableObjectID.eViewableObject_Rule_PowerPlaneConnectStyle,  "Power Plane Connect Style Rule"},
                {TViewableObjectID.eViewableObject_Rule_RoutingTopology,         "Routing Topology Rule"},
                {TViewableObjectID.eViewableObject_Rule_RoutingPriority,         "Routing Priority Rule"},
                {TViewableObjectID.eViewableObject_Rule_RoutingLayers,           "Routing Layers Rule"},
                {TViewableObjectID.eViewableObject_Rule_RoutingCornerStyle,      "Routing Corner Style Rule"},
                {TViewableObjectID.eViewableObject_Rule_RoutingViaStyle,         "Routing Via Style Rule"},
                {TViewableObjectID.eViewableObject_Rule_PowerPlaneClearance,     "Power Plane Clearance Rule"},
                {TViewableObjectID.eViewableObject_Rule_SolderMaskExpansion,     "Solder Mask Expansion Rule"},
                {TViewableObjectID.eViewableObject_Rule_PasteMaskExpansion,      "Paste Mask Expansion Rule"},
                {TViewableObjectID.eViewableObject_Rule_ShortCircuit,            "Short Circuit Rule"},
                {TViewableObjectID.eViewableObject_Rule_BrokenNets,              "Broken Nets Rule"},
                {TViewableObjectID.eViewableObject_Rule_ViasUnderSMD,            "Vias Under SMD Rule"},
                {TViewableObjectID.eViewableObject_Rule_MaximumViaCount,         "Maximum Via Count Rule"},
                {TViewableObjectID.eViewableObject_Rule_MinimumAnnularRing,      "Minimum Annular Ring Rule"},
                {TViewableObjectID.eViewableObject_Rule_PolygonConnectStyle,     "Polygon Connect Style Rule"},
                {TViewableObjectID.eViewableObject_Rule_AcuteAngle,              "Acute Angle Rule"},
                {TViewableObjectID.eViewableObject_Rule_ConfinementConstraint,   "Confinement Constraint Rule"},
                {TViewableObjectID.eViewableObject_Rule_SMDToCorner,             "SMD To Corner Rule"},
                {TViewableObjectID.eViewableObject_Rule_ComponentClearance,      "Component Clearance Rule"},
                {TViewableObjectID.eViewableObject_Rule_ComponentRotations,      "Component Rotations Rule"},
                {TViewableObjectID.eViewableObject_Rule_PermittedLayers,         "Permitted Layers Rule"},
                {TViewableObjectID.eViewableObject_Rule_NetsToIgnore,            "Nets To Ignore Rule"},
                {TViewableObjectID.eViewableObject_Rule_SignalStimulus,          "Signal Stimulus Rule"},
                {TViewableObjectID.eViewableObject_Rule_Overshoot_FallingEdge,    "Overshoot Falling Edge Rule"},
                {TViewableObjectID.eViewableObject_Rule_Overshoot_RisingEdge,     "Overshoot Rising Edge Rule"},
                {TViewableObjectID.eViewableObject_Rule_Undershoot_FallingEdge,   "Undershoot Falling Edge Rule"},
                {TViewableObjectID.eViewableObject_Rule_Undershoot_RisingEdge,    "Undershoot Rising Edge Rule"},
                {TViewableObjectID.eViewableObject_Rule_MaxMinImpedance,         "Max Min Impedance Rule"},
                {TViewableObjectID.eViewableObject_Rule_SignalTopValue,          "Signal Top Value Rule"},
                {TViewableObjectID.eViewableObject_Rule_SignalBaseValue,         "Signal Base Value Rule"},
                {TViewableObjectID.eViewableObject_Rule_FlightTime_RisingEdge,    "Flight Time Rising Edge Rule"},
                {TViewableObjectID.eViewableObject_Rule_FlightTime_FallingEdge,   "Flight Time Falling Edge Rule"},
                {TViewableObjectID.eViewableObject_Rule_LayerStack,              "Layer Stack Rule"},
                {TViewableObjectID.eViewableObject_Rule_MaxSlope_RisingEdge,      "Max Slope Rising Edge Rule"},
                {TViewableObjectID.eViewableObject_Rule_MaxSlope_FallingEdge,     "Max Slope Falling Edge Rule"},
                {TViewableObjectID.eViewableObject_Rule_SupplyNets,              "Supply Nets Rule"},
                {TViewableObjectID.eViewableObject_Rule_MaxMinHoleSize,          "Max Min Hole Size Rule"},
                {TViewableObjectID.eViewableObject_Rule_TestPointStyle,          "Bare-board Fabrication Test Point Style Rule"},
                {TViewableObjectID.eViewableObject_Rule_TestPointUsage,          "Bare-board Fabrication Test Point Usage Rule"},
                {TViewableObjectID.eViewableObject_Rule_UnconnectedPin,          "Unconnected Pin Rule"},
                {TViewableObjectID.eViewableObject_Rule_SMDToPlane,              "SMD To Plane Rule"},
                {TViewableObjectID.eViewableObject_Rule_SMDNeckDown,             "SMD Neck Down Rule"},
                {TViewableObjectID.eViewableObject_Rule_LayerPair,               "Layer Pair Rule"},
                {TViewableObjectID.eViewableObject_Rule_FanoutControl,           "Fanout Control Rule"},
                {TViewableObjectID.eViewableObject_Rule_MaxMinHeight,            "Max Min Height Rule"},
                {TViewableObjectID.eViewableObject_Rule_DifferentialPairs,"Differential Pairs Rule"},
                {TViewableObjectID.eViewableObject_Rule_HoleToHoleClearance,     "Hole To Hole Clearance Rule"},
                {TViewableObjectID.eViewableObject_Rule_MinimumSolderMaskSliver, "Minimum Solder Mask Sliver Rule"},
                {TViewableObjectID.eViewableObject_Rule_SilkToSolderMaskClearance,"Silk To Solder Mask Clearance Rule"},
                {TViewableObjectID.eViewableObject_Rule_SilkToSilkClearance,     "Silk To Silk Clearance Rule"},
                {TViewableObjectID.eViewableObject_Rule_NetAntennae,             "Net Antennae Rule"},
                {TViewableObjectID.eViewableObject_FromTo,                      "From To"},
                {TViewableObjectID.eViewableObject_DifferentialPair,            "Differential Pair"},
                {TViewableObjectID.eViewableObject_Violation,                   "Violation"},
                {TViewableObjectID.eViewableObject_Board,                       "Board"},
                {TViewableObjectID.eViewableObject_BoardOutline,                "Board Outline"},
                {TViewableObjectID.eViewableObject_Group,                       "Group"},
                {TViewableObjectID.eViewableObject_Clipboard,                   "Clipboard"},
                {TViewableObjectID.eViewableObject_SplitPlane,                  "Split Plane"},
                {TViewableObjectID.eViewableObject_EmbeddedBoard,               "Embedded Board"},
                {TViewableObjectID.eViewableObject_Region,                      "Region"},
                {TViewableObjectID.eViewableObject_ComponentBody,                      "3D Body"},
                {TViewableObjectID.eViewableObject_Rule_AssyTestPointStyle,      "In-circuit Assembly Test Point Style Rule"},
                {TViewableObjectID.eViewableObject_Rule_AssyTestPointUsage,      "In-circuit Assembly Test Point Usage Rule"},
                {TViewableObjectID.eViewableObject_OwnerDraw,         "Owner draw component"},
                {TViewableObjectID.eViewableObject_DrillTable,                  "Drill Table"},
                {TViewableObjectID.eViewableObject_ViaStitching,                "Via Stitching"},
                {TViewableObjectID.eViewableObject_LayerStackTable,             "Layer Stack Table"},
                {TViewableObjectID.eViewableObject_Viewport,                  "Design View"},
                {TViewableObjectID.eViewableObject_BoardRegion,                 "Board Region"},
                {TViewableObjectID.eViewableObject_Rule_SilkToBoardRegion,       "Silk To Board Region Clearance Rule            "},
                {TViewableObjectID.eViewableObject_AccordionObject,             "Accordion Object"},
                {TViewableObjectID.eViewableObject_OLEObject,                   "OLE Object"},
                {TViewableObjectID.eViewableObject_Rule_SMDPADEntry,             "SMD Entry"},
                {TViewableObjectID.eViewableObject_ViaShielding,            "Via Shielding"},
                {TViewableObjectID.eViewableObject_Rule_UnpouredPolygon,         "Modified Polygon"},
                {TViewableObjectID.eViewableObject_MultilineText,               "Multiline Text"},
                {TViewableObjectID.eViewableObject_Rule_BoardOutlineClearance,   "Board Outline Clearance"},
                {TViewableObjectID.eViewableObject_CoverlayPoly,                "Coverlay Poly"},
                {TViewableObjectID.eViewableObject_PinPair,                     "Pin Pair"},
                {TViewableObjectID.eViewableObject_Rule_BackDrilling,                "Max Via Stub Length (BackDrilling rule)"},
                {TViewableObjectID.eViewableObject_StackedVia,             "Stacked Via"},
                {TViewableObjectID.eViewableObject_StaggeredVia,           "Staggered Via"},
                {TViewableObjectID.eViewableObject_Rule_Creepage,        "Creepage Rule"},
                {TViewableObjectID.eViewableObject_Rule_ReturnPath,                  "Return Path"},
                {TViewableObjectID.eViewableObject_Rectangle,                   "Rectangle"},
                {TViewableObjectID.eViewableObject_Rule_RoutingNeckDown,         "Routing Neck-Down Rule"},
                {TViewableObjectID.eViewableObject_Wirebond,                    "Bond Wire"},
                {TViewableObjectID.eViewableObject_Rule_Wirebonding,             "Wire Bonding Rule"},
                {TViewableObjectID.eViewableObject_ReuseBlock,                  "Reuse Block"},
                {TViewableObjectID.eViewableObject_Rule_ZAxisClearance,          "Z-Axis Clearance Rule"}
            };

            // Some labels here do not follow the member names:
            // eViewableObject_Rule_UnpouredPolygon is Modified Polygon, eViewableObject_Viewport
            // is Design View, eViewableObject_ComponentBody is 3D Body and
            // eViewableObject_Rule_BackDrilling is Max Via Stub Length (BackDrilling rule).
            cViewableObjectIDStrings = new ReadOnlyDictionary<TViewableObjectID, String>(cViewableObjectIDStrings_Dict);

            // Short names for rule-scope object kinds. This table has the same eight keys as
            // cScopeObjectIdStrings below, and it names eRuleObject_None NoObject, the same text
            // cObjectIdStrings gives eNoObject.
            Dictionary<TScopeObjectId, String> cRuleObjectStrings_Dict = new Dictionary<TScopeObjectId, string>()
            {
                {TScopeObjectId.eRuleObject_None,                    "NoObject" },
	            {TScopeObjectId.eRuleObject_Wire,                   "Wire" },
	            {TScopeObjectId.eRuleObject_Pin,                     "Pin" },
	            {TScopeObjectId.eRuleObject_Smd,                  "Smd" },
	            {TScopeObjectId.eRuleObject_Via,                     "Via" },
	            {TScopeObjectId.eRuleObject_Fill,                    "Fill" },
	            {TScopeObjectId.eRuleObject_Polygon,                 "Polygon" },
	            {TScopeObjectId.eRuleObject_KeepOut,                  "Keep-Out" },

            };

            // The two scope-object tables share keys but differ in text: Wire here is Track/Arc
            // there, Pin is Thru-Hole Pad, Smd is Smd Pad, and NoObject is None. Only Via, Fill,
            // Polygon and Keep-Out read the same in both, so callers must pick the table that
            // matches where the text is shown.
            cRuleObjectStrings = new ReadOnlyDictionary<TScopeObjectId, String>(cRuleObjectStrings_Dict);

            // Display names for the scope object kinds. The keep-out kind is shown as "Keep-Out" in
            // both tables.
            Dictionary<TScopeObjectId, String> cScopeObjectIdStrings_Dict = new Dictionary<TScopeObjectId, string>()
            {
                {TScopeObjectId.eRuleObject_None,                    "None" },
	            {TScopeObjectId.eRuleObject_Wire,                   "Track/Arc" },
	            {TScopeObjectId.eRuleObject_Pin,                     "Thru-Hole Pad" },
	            {TScopeObjectId.eRuleObject_Smd,                  "Smd Pad" },
	            {TScopeObjectId.eRuleObject_Via,                     "Via" },
	            {TScopeObjectId.eRuleObject_Fill,                    "Fill" },
	            {TScopeObjectId.eRuleObject_Polygon,                 "Polygon" },
	            {TScopeObjectId.eRuleObject_KeepOut,                  "Keep-Out" },

            };

            cScopeObjectIdStrings = new ReadOnlyDictionary<TScopeObjectId, String>(cScopeObjectIdStrings_Dict);

            // Unit display names: "Imperial", "Metric" and "Both".
            Dictionary<TViewDisplayUnitsType, String> cViewDisplayUnits_Dict = new Dictionary<TViewDisplayUnitsType, String>()
            {
                {TViewDisplayUnitsType.eViewUnits_Imperial,   "Imperial" },
	            {TViewDisplayUnitsType.eViewUnits_Metric,   "Metric" },
	            {TViewDisplayUnitsType.eViewUnits_Both,           "Both" },
            };

            cUnitsDisplayNames = new ReadOnlyDictionary<TViewDisplayUnitsType, String>(cViewDisplayUnits_Dict);

            // Four draw modes. eViewDrawFull is labelled Final rather than Full; the other three
            // match their member names.
            Dictionary<TDrawModeEx, String> cDrawModesDisplay_Dict = new Dictionary<TDrawModeEx, String>()
            {
                {TDrawModeEx.eViewDrawFull,            "Final" },
	            {TDrawModeEx.eViewDrawDraft,            "Draft" },
	            {TDrawModeEx.eViewDrawHidden,           "Hidden" },
	            {TDrawModeEx.eViewDrawMultiple,         "Multiple" },
            };

            cDrawModesDisplay = new ReadOnlyDictionary<TDrawModeEx, String>(cDrawModesDisplay_Dict);

            // Every value is read from a cSingleLayer_ member, not written as a literal. The table
            // keeps the string each member holds when this line runs. eNotSingleLayerMode takes
            // cSingleLayer_ShowAll.
            Dictionary<TSingleLayerMode, String> cSingleLayerModeIDs_Dict = new Dictionary<TSingleLayerMode, String>()
            {
                {TSingleLayerMode.eGrayScaleOtherLayers,       cSingleLayer_GrayScale },
	            {TSingleLayerMode.eMonochromeOtherLayers,      cSingleLayer_Monochrome },
	            {TSingleLayerMode.eHideOtherLayers,            cSingleLayer_Hide },
	            {TSingleLayerMode.eNotSingleLayerMode,         cSingleLayer_ShowAll },
            };

            cSingleLayerModeIDs = new ReadOnlyDictionary<TSingleLayerMode, String>(cSingleLayerModeIDs_Dict);


            // Three accordion styles. The members use the as prefix and spell Mittered with a
            // double t, while the labels spell it Mitered; references must use the member
            // spelling.
            Dictionary<TAccordionStyle, String> cAccordionStyleStrings_Dict = new Dictionary<TAccordionStyle, String>()
            {
                {TAccordionStyle.asMittered45DegreeLines,      "Mitered with Lines" },
	            {TAccordionStyle.asMitteredArcs,       "Mitered with Arcs" },
	            {TAccordionStyle.asRounded,           "Rounded" },
            };

            cAccordionStyleStrings = new ReadOnlyDictionary<TAccordionStyle, String>(cAccordionStyleStrings_Dict);

            // Three plane draw modes. ePlaneDrawInvertedNetColoured is labelled Solid Net Colored.
            // The members use the spelling Coloured and the labels use Colored. The first member
            // is spelled ePlaneDrawoOutlineLayerColoured, and references must match that spelling.
            Dictionary<TPlaneDrawMode, String> cPlaneDrawModeIds_Dict = new Dictionary<TPlaneDrawMode, String>()
            {
                {TPlaneDrawMode.ePlaneDrawoOutlineLayerColoured,       "Outlined Layer Colored" },
	            {TPlaneDrawMode.ePlaneDrawOutlineNetColoured,         "Outlined Net Colored" },
	            {TPlaneDrawMode.ePlaneDrawInvertedNetColoured,         "Solid Net Colored" },
            };

            cPlaneDrawModeIds = new ReadOnlyDictionary<TPlaneDrawMode, String>(cPlaneDrawModeIds_Dict);

            // Three options for showing net names on tracks, labelled in title case with spaces.
            // Only these three keys resolve.
            Dictionary<TDisplayNetNamesOnTracksKind, String> cDisplayNetNamesOnTracksIds_Dict = new Dictionary<TDisplayNetNamesOnTracksKind, String>()
            {
                {TDisplayNetNamesOnTracksKind.eNetNamesDisplay_DoNotDisplay,        "Do Not Display" },
	            {TDisplayNetNamesOnTracksKind.eNetNamesDisplay_SingleAndCentered,   "Single and Centered" },
	            {TDisplayNetNamesOnTracksKind.eNetNamesDisplay_Repeated,            "Repeated" },
            };

            cDisplayNetNamesOnTracksIds = new ReadOnlyDictionary<TDisplayNetNamesOnTracksKind, String>(cDisplayNetNamesOnTracksIds_Dict);

            // Default colour value for each 3-D configuration colour kind, stored as UInt32.
            // Several kinds share a value: Gold and Wire, BoardEdge and ComponentBody, DieLeadWire
            // and WireBondSilver; Epoxy, DieMaterial, Solder and Copper are all zero. Each key
            // holds its own copy of the number, so changing one entry of a pair leaves the other
            // as it was.
            Dictionary<T3DConfigurationColorKind, UInt32> cDefault3DConfigurationColors_Dict = new Dictionary<T3DConfigurationColorKind, UInt32>()
        {
            {T3DConfigurationColorKind.kColorKind_DieAttachingPad,   0xffffff},
	        {T3DConfigurationColorKind.kColorKind_Epoxy,             0},
	        {T3DConfigurationColorKind.kColorKind_DieMaterial,       0},
	        {T3DConfigurationColorKind.kColorKind_Gold,              0x327824},
	        {T3DConfigurationColorKind.kColorKind_Wire,              0x327824},
	        {T3DConfigurationColorKind.kColorKind_WireBondMetal,     0x24A9C1},
	        {T3DConfigurationColorKind.kColorKind_BoardEdge,         0xFAFAFA}, 
            {T3DConfigurationColorKind.kColorKind_ComponentBody,     0xFAFAFA}, 
            {T3DConfigurationColorKind.kColorKind_Solder,            0},
            {T3DConfigurationColorKind.kColorKind_Copper,            0},
	        {T3DConfigurationColorKind.kColorKind_DieLeadWire,       0x434343},
	        {T3DConfigurationColorKind.kColorKind_WireBondSilver,    0x434343}
    };

            // Twelve kinds, the same twelve keys as the opacity table that follows, so a kind that
            // resolves in one table also resolves in the other.
            cDefault3DConfigurationColors = new ReadOnlyDictionary<T3DConfigurationColorKind, UInt32>(cDefault3DConfigurationColors_Dict);



            // Default opacity for each colour kind, as a double. Only 1.0, 0.6, 0.5 and 0.0 occur:
            // Epoxy and DieMaterial have 0.5, Gold and Wire 0.6, DieLeadWire and WireBondSilver
            // 0.0, and the other six kinds 1.0. Solder and Copper share a zero colour value with
            // Epoxy and DieMaterial but have a different opacity.
            Dictionary<T3DConfigurationColorKind, double> cDefault3DConfigurationColorsOpacity_Dict = new Dictionary<T3DConfigurationColorKind, double>()
        {
            {T3DConfigurationColorKind.kColorKind_DieAttachingPad,   1.0},
	        {T3DConfigurationColorKind.kColorKind_Epoxy,             0.5},
	        {T3DConfigurationColorKind.kColorKind_DieMaterial,       0.5},
	        {T3DConfigurationColorKind.kColorKind_Gold,              0.6},
	        {T3DConfigurationColorKind.kColorKind_Wire,              0.6},
	        {T3DConfigurationColorKind.kColorKind_WireBondMetal,     1.0},
	        {T3DConfigurationColorKind.kColorKind_BoardEdge,         1.0},
	        {T3DConfigurationColorKind.kColorKind_ComponentBody,     1.0},
	        {T3DConfigurationColorKind.kColorKind_Solder,            1.0},
            {T3DConfigurationColorKind.kColorKind_Copper,            1.0},
	        {T3DConfigurationColorKind.kColorKind_DieLeadWire,       0.0},
	        {T3DConfigurationColorKind.kColorKind_WireBondSilver,    0.0}
        };

            cDefault3DConfigurationColorsOpacity = new ReadOnlyDictionary<T3DConfigurationColorKind, Double>(cDefault3DConfigurationColorsOpacity_Dict);


            // Additional colour types that can be set. eColorNotDefined is left out because it
            // marks a colour that is not defined, even though the name table below gives it an
            // entry.
            ValidAdditionalColorType = new TAdditionalColorType[]
            {
                TAdditionalColorType.eHighlightColor,
                TAdditionalColorType.eRouteGuideColor,
                TAdditionalColorType.eBoardLineColor,
                TAdditionalColorType.eBoardAreaColor,
                TAdditionalColorType.eSheetLineColor,
                TAdditionalColorType.eSheetAreaColor,
                TAdditionalColorType.eWorkspaceColor1,
                TAdditionalColorType.eWorkspaceColor2,
                TAdditionalColorType.eFirstDimensionLine,
                TAdditionalColorType.eSecondDimensionLine,
                TAdditionalColorType.eAreaRectangleSelection,
                TAdditionalColorType.eTouchRectangleSelection,
                TAdditionalColorType.eWaivedDRCErrorMarkers,
                TAdditionalColorType.eWaivedViolationMarkers,
                TAdditionalColorType.eSectionViewColorAxisX,
                TAdditionalColorType.eSectionViewColorAxisY,
                TAdditionalColorType.eSectionViewColorAxisZ
            };

            // Names of additional colours. The eColorNotDefined entry returns an error marker
            // string instead of throwing when that value is looked up. Insertion order puts it
            // between the selection colours and the waived markers.
            Dictionary<TAdditionalColorType, String> cAdditionalColorStrings_Dict = new Dictionary<TAdditionalColorType, String>()
            {
                {TAdditionalColorType.eHighlightColor,                      "HighlightColor"},
                {TAdditionalColorType.eRouteGuideColor,                     "RouteGuideColor"},
                {TAdditionalColorType.eBoardLineColor,                      "BoardLineColor"},
                {TAdditionalColorType.eBoardAreaColor,                      "BoardAreaColor"},
                {TAdditionalColorType.eSheetLineColor,                      "SheetLineColor"},
                {TAdditionalColorType.eSheetAreaColor,                      "SheetAreaColor"},
                {TAdditionalColorType.eWorkspaceColor1,                     "WorkspaceColor1"},
                {TAdditionalColorType.eWorkspaceColor2,                     "WorkspaceColor2"},
                {TAdditionalColorType.eFirstDimensionLine,                  "FirstDimensionLine"},
                {TAdditionalColorType.eSecondDimensionLine,                 "SecondDimensionLine"},
                {TAdditionalColorType.eAreaRectangleSelection,              "AreaRectangleSelection"},
                {TAdditionalColorType.eTouchRectangleSelection,             "TouchRectangleSelection"},
                {TAdditionalColorType.eColorNotDefined,             "ERR_WorkspaceColor_NOT_DEFINED"},
                {TAdditionalColorType.eWaivedDRCErrorMarkers,               "WaivedDRCErrorMarkers"},
                {TAdditionalColorType.eWaivedViolationMarkers,              "WaivedViolationMarkers"},
                {TAdditionalColorType.eSectionViewColorAxisX,               "SectionViewXAxisColor"},
                {TAdditionalColorType.eSectionViewColorAxisY,               "SectionViewYAxisColor"},
                {TAdditionalColorType.eSectionViewColorAxisZ,               "SectionViewZAxisColor"}
            };

            // The section-view labels order their words differently from the members:
            // eSectionViewColorAxisX is SectionViewXAxisColor, and likewise for Y and Z. This
            // table has 18 keys, one more than ValidAdditionalColorType has entries.
            cAdditionalColorStrings = new ReadOnlyDictionary<TAdditionalColorType, String>(cAdditionalColorStrings_Dict);

            // Five colour pairs, each naming two of the additional colours in one label. The
            // workspace pair is labelled Start/End, while its two colours are eWorkspaceColor1 and
            // eWorkspaceColor2.
            Dictionary<TAdditionalColorPairType, String> cAdditionalColorPairStrings_Dict = new Dictionary<TAdditionalColorPairType, String>()
            {
                {TAdditionalColorPairType.eBoardColor,               "Board Line/Area Color"},
                {TAdditionalColorPairType.eSheetColor,               "Sheet Line/Area Color"},
                {TAdditionalColorPairType.eWorkspaceColor,           "Workspace Start/End Color"},
                {TAdditionalColorPairType.eDimensionLineColor,    "First/Second Dimension Line Color"},
                {TAdditionalColorPairType.eSelectionColor, "Area/Touch Rectangle Selection Color"}
            };

            cAdditionalColorPairStrings = new ReadOnlyDictionary<TAdditionalColorPairType, String>(cAdditionalColorPairStrings_Dict);

            // Four accordion modes, each label ending in Object. The local dictionary is spelled
            // cAccordoinMode_Dict and the field cAccordionMode.
            Dictionary<TAccordionMode, String> cAccordoinMode_Dict = new Dictionary<TAccordionMode, String>()
            {
                {TAccordionMode.eAccordionMode_Accordion,   "Accordion Object"},
                {TAccordionMode.eAccordionMode_Trombone,     "Trombone Object" },
                {TAccordionMode.eAccordionMode_Sawtooth,  "Sawtooth Object" },
                {TAccordionMode.eAccordionMode_Root,     "Root Object" },
            };

            // Written with the full namespace, but this is the same ReadOnlyDictionary type used
            // elsewhere in the method, already in scope through the using directive.
            cAccordionMode = new System.Collections.ObjectModel.ReadOnlyDictionary<TAccordionMode, String>(cAccordoinMode_Dict);

            // Labels for thirteen class member kinds. Most end in Class, but eClassMemberKind_xNet
            // is just xNet. eClassMemberKind_Component is labelled Components Class, in the
            // plural, and eClassMemberKind_ObjectClass is labelled Structure Class.
            Dictionary<TClassMemberKind, string> ObjectClassDict = new Dictionary<TClassMemberKind, string>();
            ObjectClassDict.Add(TClassMemberKind.eClassMemberKind_Net, "Net Class");
            ObjectClassDict.Add(TClassMemberKind.eClassMemberKind_Component, "Components Class");
            ObjectClassDict.Add(TClassMemberKind.eClassMemberKind_FromTo, "FromTo Class");
            ObjectClassDict.Add(TClassMemberKind.eClassMemberKind_Pad, "Pad Class");
            ObjectClassDict.Add(TClassMemberKind.eClassMemberKind_Layer, "Layer Class");
            ObjectClassDict.Add(TClassMemberKind.eClassMemberKind_DesignChannel, "Design Channel Class");
            ObjectClassDict.Add(TClassMemberKind.eClassMemberKind_DifferentialPair, "Differential Pair Class");
            ObjectClassDict.Add(TClassMemberKind.eClassMemberKind_Polygon, "Polygon Class");
            ObjectClassDict.Add(TClassMemberKind.eClassMemberKind_SplitPlane, "SplitPlane Class");
            ObjectClassDict.Add(TClassMemberKind.eClassMemberKind_ObjectClass, "Structure Class");
            ObjectClassDict.Add(TClassMemberKind.eClassMemberKind_Signal, "Signal Class");
            ObjectClassDict.Add(TClassMemberKind.eClassMemberKind_xNet, "xNet");
            ObjectClassDict.Add(TClassMemberKind.eClassMemberKind_xNetClass, "xNet Class");

            cObjectClassStrings = new ReadOnlyDictionary<TClassMemberKind, string>(ObjectClassDict);

            // 67 entries. The first 42 are kVersion3Rules in the same order; the rest add later
            // kinds, including eRule_SilkToBoardRegion from cObsoleteRules. eRule_Wirebonding,
            // eRule_ZAxisClearance and eRule_RoutingNeckDown are not in this array, though all
            // three are in OnLineRuleSet.
            cOldRuleSection = new TRuleKind[]
                    {
                        TRuleKind.eRule_Clearance,
                        TRuleKind.eRule_ParallelSegment,
                        TRuleKind.eRule_MaxMinWidth,
                        TRuleKind.eRule_MaxMinLength,
                        TRuleKind.eRule_MatchedLengths,
                        TRuleKind.eRule_DaisyChainStubLength,
                        TRuleKind.eRule_PowerPlaneConnectStyle,
                        TRuleKind.eRule_RoutingTopology,
                        TRuleKind.eRule_RoutingPriority,
                        TRuleKind.eRule_RoutingLayers,
                        TRuleKind.eRule_RoutingCornerStyle,
                        TRuleKind.eRule_RoutingViaStyle,
                        TRuleKind.eRule_PowerPlaneClearance,
                        TRuleKind.eRule_SolderMaskExpansion,
                        TRuleKind.eRule_PasteMaskExpansion,
                        TRuleKind.eRule_ShortCircuit,
                        TRuleKind.eRule_BrokenNets,
                        TRuleKind.eRule_ViasUnderSMD,
                        TRuleKind.eRule_MaximumViaCount,
                        TRuleKind.eRule_MinimumAnnularRing,
                        TRuleKind.eRule_PolygonConnectStyle,
                        TRuleKind.eRule_AcuteAngle,
                        TRuleKind.eRule_ConfinementConstraint,
                        TRuleKind.eRule_SMDToCorner,
                        TRuleKind.eRule_ComponentClearance,
                        TRuleKind.eRule_ComponentRotations,
                        TRuleKind.eRule_PermittedLayers,
                        TRuleKind.eRule_NetsToIgnore,
                        TRuleKind.eRule_SignalStimulus,
                        TRuleKind.eRule_Overshoot_FallingEdge,
                        TRuleKind.eRule_Overshoot_RisingEdge,
                        TRuleKind.eRule_Undershoot_FallingEdge,
                        TRuleKind.eRule_Undershoot_RisingEdge,
                        TRuleKind.eRule_MaxMinImpedance,
                        TRuleKind.eRule_SignalTopValue,
                        TRuleKind.eRule_SignalBaseValue,
                        TRuleKind.eRule_FlightTime_RisingEdge,
                        TRuleKind.eRule_FlightTime_FallingEdge,
                        TRuleKind.eRule_LayerStack,
                        TRuleKind.eRule_MaxSlope_RisingEdge,
                        TRuleKind.eRule_MaxSlope_FallingEdge,
                        TRuleKind.eRule_SupplyNets,
                        TRuleKind.eRule_MaxMinHoleSize,
                        TRuleKind.eRule_TestPointStyle,
                        TRuleKind.eRule_TestPointUsage,
                        TRuleKind.eRule_UnconnectedPin,
                        TRuleKind.eRule_SMDToPlane,
                        TRuleKind.eRule_SMDNeckDown,
                        TRuleKind.eRule_LayerPair,
                        TRuleKind.eRule_FanoutControl,
                        TRuleKind.eRule_MaxMinHeight,
                        TRuleKind.eRule_DifferentialPairsRouting,
                        TRuleKind.eRule_HoleToHoleClearance,
                        TRuleKind.eRule_MinimumSolderMaskSliver,
                        TRuleKind.eRule_SilkToSolderMaskClearance,
                        TRuleKind.eRule_SilkToSilkClearance,
                        TRuleKind.eRule_NetAntennae,
                        TRuleKind.eRule_AssyTestPointStyle,
                        TRuleKind.eRule_AssyTestPointUsage,
	                    TRuleKind.eRule_SilkToBoardRegion,
	                    TRuleKind.eRule_SMDPADEntry,
	                    TRuleKind.eRule_None,
	                    TRuleKind.eRule_ModifiedPolygon,
	                    TRuleKind.eRule_BoardOutlineClearance,
	                    TRuleKind.eRule_BackDrilling,
	                    TRuleKind.eRule_Creepage,
	                    TRuleKind.eRule_ReturnPath
                    };
        }
    }
}
