/*
 * Turns PCB design values into display strings for a comparison context. Each class derives from
 * PcbValueConverter<T> or PcbPropertyOnLayerConverter<T> and overrides ToString(value,
 * IPcbComparisonContext). The enumeration converters ignore the context, map each listed member to
 * a fixed label and fall back to "Unknown" for any other value. Coordinate, area and counter-hole
 * converters read the context's length unit, and the point and rectangle converters also subtract
 * the context's OriginX and OriginY so positions are shown relative to that origin. The custom pad
 * shape converters render a per-layer region or arc as geometry JSON or as a geometry hash, then
 * hash the combined string the base class builds. Several converters return null when the value is
 * absent, such as a null primitive or an LSM value without HasValue.
 */
using Melnotro.Edp.Classes;
using Melnotro.Edp.Interfaces;
using Melnotro.Dxp.Classes;
using TeldeZa.Contracts.Diff;
using TeldeZa.Pcb.Context;
using TeldeZa.Pcb.Helpers;
using TeldeZa.Pcb.Types;
using TeldeZa.Helpers;
using Basic;
using Newtonsoft.Json;
using RT_CircuitSimulation;
using RT_LibCompLinks;
using RT_PCB;
using RT_PCB.CustomPad;
using RT_Workspace;
using Rt_DesignRuleCheckerSetup;
using Rt_DesignRuleCheckerSetup.Interfaces;
using Rt_LayerStackManager.Interfaces;
using System;
using System.Drawing;
using System.Globalization;
using System.Linq;
using EDP;

namespace TeldeZa.Pcb.Converters
{
    #region DX Enum converters

    /// <summary>
    /// Labels for the four accordion modes. Any other value reaches default and returns "Unknown"
    /// rather than throwing, including an integer cast to the enum outside its defined members.
    /// </summary>
    class PcbAccordionModeConverter : PcbValueConverter<TAccordionMode>
    {
        public override string ToString(TAccordionMode value, IPcbComparisonContext context)
        {
            switch (value)
            {
                case TAccordionMode.eAccordionMode_Accordion:
                    return $"Accordion";
                case TAccordionMode.eAccordionMode_Trombone:
                    return $"Trombone";
                case TAccordionMode.eAccordionMode_Sawtooth:
                    return $"Sawtooth";
                case TAccordionMode.eAccordionMode_Root:
                    return $"Root";
                default:
                    return "Unknown";
            };
        }
    }

    /// <summary>
    /// Maps the three accordion corner styles. The two mitered styles produce labels that differ
    /// only in their final word, "Lines" versus "Arcs".
    /// </summary>
    class PcbAccordionStyleConverter : PcbValueConverter<TAccordionStyle>
    {
        public override string ToString(TAccordionStyle value, IPcbComparisonContext context)
        {
            switch (value)
            {
                case TAccordionStyle.asMittered45DegreeLines:
                    return $"Mitired Lines";
                case TAccordionStyle.asMitteredArcs:
                    return $"Mitired Arcs";
                case TAccordionStyle.asRounded:
                    return $"Rounded";
                default:
                    return "Unknown";
            };
        }
    }

    /// <summary>
    /// Most direction members map to compass labels. Out and In are the exceptions: they read as
    /// movement relative to the center ("Always from Center", "Towards Center"), so the text does
    /// not echo those member names.
    /// </summary>
    class PcbBGAFanoutDirectionConverter : PcbValueConverter<TBGAFanoutDirection>
    {
        public override string ToString(TBGAFanoutDirection value, IPcbComparisonContext context)
        {
            switch (value)
            {
                case TBGAFanoutDirection.eBGAFanoutDirection_Out:
                    return $"Always from Center";
                case TBGAFanoutDirection.eBGAFanoutDirection_NE:
                    return $"North-East";
                case TBGAFanoutDirection.eBGAFanoutDirection_SE:
                    return $"South-East";
                case TBGAFanoutDirection.eBGAFanoutDirection_SW:
                    return $"South-West";
                case TBGAFanoutDirection.eBGAFanoutDirection_NW:
                    return $"North-West";
                case TBGAFanoutDirection.eBGAFanoutDirection_In:
                    return $"Towards Center";
                default:
                    return "Unknown";
            };
        }
    }

    /// <summary>
    /// Only two via placement modes are listed, so every other value returns "Unknown".
    /// </summary>
    class PcbBGAFanoutViaModeConverter : PcbValueConverter<TBGAFanoutViaMode>
    {
        public override string ToString(TBGAFanoutViaMode value, IPcbComparisonContext context)
        {
            switch (value)
            {
                case TBGAFanoutViaMode.eBGAFanoutVia_Closest:
                    return $"Close To Pad";
                case TBGAFanoutViaMode.eBGAFanoutVia_Centered:
                    return $"Centerd Between Pads";
                default:
                    return "Unknown";
            };
        }
    }

    /// <summary>
    /// Top and Bottom only. A value that is neither yields "Unknown" rather than being treated as
    /// either side.
    /// </summary>
    class PcbBoardSideConverter : PcbValueConverter<TBoardSide>
    {
        public override string ToString(TBoardSide value, IPcbComparisonContext context)
        {
            switch (value)
            {
                case TBoardSide.eBoardSide_Top:
                    return $"Top";
                case TBoardSide.eBoardSide_Bottom:
                    return $"Bottom";
                default:
                    return "Unknown";
            };
        }
    }

    /// <summary>
    /// Labels mostly repeat the member suffix, with one exception: eClassMemberKind_Polygon is
    /// shown as "PolygonPour". The xNet and xNetClass labels keep their lower-case first letter.
    /// </summary>
    class PcbClassMemberKindConverter : PcbValueConverter<TClassMemberKind>
    {
        public override string ToString(TClassMemberKind value, IPcbComparisonContext context)
        {
            switch (value)
            {
                case TClassMemberKind.eClassMemberKind_Net:
                    return $"Net";
                case TClassMemberKind.eClassMemberKind_Component:
                    return $"Component";
                case TClassMemberKind.eClassMemberKind_FromTo:
                    return $"FromTo";
                case TClassMemberKind.eClassMemberKind_Pad:
                    return $"Pad";
                case TClassMemberKind.eClassMemberKind_Layer:
                    return $"Layer";
                case TClassMemberKind.eClassMemberKind_DesignChannel:
                    return $"DesignChannel";
                case TClassMemberKind.eClassMemberKind_DifferentialPair:
                    return $"DifferentialPair";
                case TClassMemberKind.eClassMemberKind_Polygon:
                    return $"PolygonPour";
                case TClassMemberKind.eClassMemberKind_SplitPlane:
                    return $"SplitPlane";
                case TClassMemberKind.eClassMemberKind_ObjectClass:
                    return $"ObjectClass";
                case TClassMemberKind.eClassMemberKind_XSignal:
                    return $"XSignal";
                case TClassMemberKind.eClassMemberKind_xNet:
                    return $"xNet";
                case TClassMemberKind.eClassMemberKind_xNetClass:
                    return $"xNetClass";
                default:
                    return "Unknown";
            };
        }
    }

    /// <summary>
    /// Several clearance object ids collapse to one label. Track, Arc and Arc45 all return "Track",
    /// and Polygon, PolygonPour and Dissolved all return "Copper". For example,
    /// eObjectClearanceID_Arc and eObjectClearanceID_Track produce the identical string "Track", so
    /// the text alone cannot tell members of one group apart.
    /// </summary>
    class PcbClearanceMatrixObjectClearanceIdConverter : PcbValueConverter<TObjectClearanceId>
    {
        public override string ToString(TObjectClearanceId value, IPcbComparisonContext context)
        {
            switch (value)
            {
                case TObjectClearanceId.eObjectClearanceID_Track:
                case TObjectClearanceId.eObjectClearanceID_Arc:
                case TObjectClearanceId.eObjectClearance_Arc45:
                    return $"Track";
                case TObjectClearanceId.eObjectClearanceID_SMDPad:
                    return $"SMDPad";
                case TObjectClearanceId.eObjectClearanceID_THPad:
                    return $"THPad";
                case TObjectClearanceId.eObjectClearanceID_Via:
                    return $"Via";
                case TObjectClearanceId.eObjectClearance_Polygon:
                case TObjectClearanceId.eObjectClearance_PolygonPour:
                case TObjectClearanceId.eObjectClearance_Dissolved:
                    return $"Copper";
                case TObjectClearanceId.eObjectClearanceID_Hole:
                    return $"Hole";
                case TObjectClearanceId.eObjectClearanceID_OutlineEdge:
                    return $"OutlineEdge";
                case TObjectClearanceId.eObjectClearanceID_CavityEdge:
                    return $"CavityEdge";
                case TObjectClearanceId.eObjectClearanceID_CutoutEdge:
                    return $"CutoutEdge";
                case TObjectClearanceId.eObjectClearanceID_SplitBarrier:
                    return $"SplitBarrier";
                case TObjectClearanceId.eObjectClearanceID_SplitContinuation:
                    return $"SplitContinuation";

                default:
                    return "Unknown";
            };
        }
    }

    /// <summary>
    /// Angles get a "deg" suffix with no space, e.g. eCornerStyle_45 gives "45deg". This is the
    /// same suffix PcbAngleConverter appends to numeric angles.
    /// </summary>
    class PcbCornerStyleConverter : PcbValueConverter<TCornerStyle>
    {
        public override string ToString(TCornerStyle value, IPcbComparisonContext context)
        {
            switch (value)
            {
                case TCornerStyle.eCornerStyle_90:
                    return $"90deg";
                case TCornerStyle.eCornerStyle_45:
                    return $"45deg";
                case TCornerStyle.eCornerStyle_Round:
                    return $"Round";
                default:
                    return "Unknown";
            };
        }
    }

    /// <summary>
    /// Three daisy-chain roles, each shown without the "eDaisyChain" prefix of its member name.
    /// </summary>
    class PcbDaisyChainStyleConverter : PcbValueConverter<TDaisyChainStyle>
    {
        public override string ToString(TDaisyChainStyle value, IPcbComparisonContext context)
        {

            switch (value)
            {
                case TDaisyChainStyle.eDaisyChainLoad:
                    return $"Load";
                case TDaisyChainStyle.eDaisyChainTerminator:
                    return $"Terminator";
                case TDaisyChainStyle.eDaisyChainSource:
                    return $"Source";
                default:
                    return "Unknown";
            };
        }
    }

    /// <summary>
    /// Two arrow positions; anything else is "Unknown".
    /// </summary>
    class PcbDimensionArrowPositionConverter : PcbValueConverter<TDimensionArrowPosition>
    {
        public override string ToString(TDimensionArrowPosition value, IPcbComparisonContext context)
        {
            switch (value)
            {
                case TDimensionArrowPosition.eInside:
                    return $"Inside";
                case TDimensionArrowPosition.eOutside:
                    return $"Outside";
                default:
                    return "Unknown";
            };
        }
    }

    /// <summary>
    /// eNoDimension is a listed member and returns "No Dimension". That is distinct from the
    /// "Unknown" fallback, which covers only values outside the eleven listed kinds.
    /// </summary>
    class PcbDimensionKindConverter : PcbValueConverter<TDimensionKind>
    {
        public override string ToString(TDimensionKind value, IPcbComparisonContext context)
        {
            switch (value)
            {
                case TDimensionKind.eNoDimension:
                    return $"No Dimension";
                case TDimensionKind.eLinearDimension:
                    return $"Linear Dimension";
                case TDimensionKind.eAngularDimension:
                    return $"Angular Dimension";
                case TDimensionKind.eRadialDimension:
                    return $"Radial Dimension";
                case TDimensionKind.eLeaderDimension:
                    return $"Leader Dimension";
                case TDimensionKind.eDatumDimension:
                    return $"Datum Dimension";
                case TDimensionKind.eBaselineDimension:
                    return $"Baseline Dimension";
                case TDimensionKind.eCenterDimension:
                    return $"Center Dimension";
                case TDimensionKind.eOriginalDimension:
                    return $"Original Dimension";
                case TDimensionKind.eLinearDiameterDimension:
                    return $"Linear Diameter Dimension";
                case TDimensionKind.eRadialDiameterDimension:
                    return $"Radial Diameter Dimension";
                default:
                    return "Unknown";
            };
        }
    }

    /// <summary>
    /// Every label keeps a "Text " prefix, so eTextAuto becomes "Text Auto". Ten positions are
    /// listed, eTextManual among them.
    /// </summary>
    class PcbDimensionTextPositionConverter : PcbValueConverter<TDimensionTextPosition>
    {
        public override string ToString(TDimensionTextPosition value, IPcbComparisonContext context)
        {
            switch (value)
            {
                case TDimensionTextPosition.eTextAuto:
                    return $"Text Auto";
                case TDimensionTextPosition.eTextCenter:
                    return $"Text Center";
                case TDimensionTextPosition.eTextTop:
                    return $"Text Top";
                case TDimensionTextPosition.eTextBottom:
                    return $"Text Bottom";
                case TDimensionTextPosition.eTextRight:
                    return $"Text Right";
                case TDimensionTextPosition.eTextLeft:
                    return $"Text Left";
                case TDimensionTextPosition.eTextInsideRight:
                    return $"Text Inside Right";
                case TDimensionTextPosition.eTextInsideLeft:
                    return $"Text Inside Left";
                case TDimensionTextPosition.eTextUniDirectional:
                    return $"Text UniDirectional";
                case TDimensionTextPosition.eTextManual:
                    return $"Text Manual";
                default:
                    return "Unknown";
            };
        }
    }

    /// <summary>
    /// Covers both length units (mils, inches, millimeters, centimeters) and angle units (degrees,
    /// radians), plus eAutomaticUnit as "Automatic Unit". The labels are full words, not
    /// abbreviations.
    /// </summary>
    class PcbDimensionUnitConverter : PcbValueConverter<TDimensionUnit>
    {
        public override string ToString(TDimensionUnit value, IPcbComparisonContext context)
        {
            switch (value)
            {
                case TDimensionUnit.eMils:
                    return $"Mils";
                case TDimensionUnit.eInches:
                    return $"Inches";
                case TDimensionUnit.eMillimeters:
                    return $"Millimeters";
                case TDimensionUnit.eCentimeters:
                    return $"Centimeters";
                case TDimensionUnit.eDegrees:
                    return $"Degrees";
                case TDimensionUnit.eRadians:
                    return $"Radians";
                case TDimensionUnit.eAutomaticUnit:
                    return $"Automatic Unit";
                default:
                    return "Unknown";
            };
        }
    }

    /// <summary>
    /// Two labels differ from their member names: MicroViaDrill is shown as "Micro Via" and
    /// CounterHole as "Counter Hole".
    /// </summary>
    class PcbDrillLayerPairTypeConverter : PcbValueConverter<TDrillLayerPairType>
    {
        public override string ToString(TDrillLayerPairType value, IPcbComparisonContext context)
        {
            switch (value)
            {
                case TDrillLayerPairType.Regular:
                    return $"Regular";
                case TDrillLayerPairType.MicroViaDrill:
                    return $"Micro Via";
                case TDrillLayerPairType.Backdrill:
                    return $"Backdrill";
                case TDrillLayerPairType.CounterHole:
                    return $"Counter Hole";
                default:
                    return "Unknown";
            };
        }
    }

    /// <summary>
    /// Three drill symbol styles, each mapped to its plural name.
    /// </summary>
    class PcbDrillSymbolKindConverter : PcbValueConverter<TDrillSymbol>
    {
        public override string ToString(TDrillSymbol value, IPcbComparisonContext context)
        {
            switch (value)
            {
                case TDrillSymbol.eSymbols:
                    return $"Symbols";
                case TDrillSymbol.eNumbers:
                    return $"Numbers";
                case TDrillSymbol.eLetters:
                    return $"Letters";
                default:
                    return "Unknown";
            };
        }
    }

    /// <summary>
    /// Labels are table headings rather than member names, e.g. ctHitCount shows as "Count",
    /// ctToolSize as "Hole Size" and ctLayerPairIndex as "Drill Layer Pair". The one long
    /// enumeration-style member, eDrillTableColumnType_ViaPadComponentsList, shows as "Via/Pad".
    /// Tolerance has three separate entries: combined, "(+)" and "(-)".
    /// </summary>
    class PcbDrillTableColumnTypeConverter : PcbValueConverter<TDrillTableColumnType>
    {
        public override string ToString(TDrillTableColumnType value, IPcbComparisonContext context)
        {
            switch (value)
            {
                case TDrillTableColumnType.ctSymbol:
                    return $"Symbol";
                case TDrillTableColumnType.ctHitCount:
                    return $"Count";
                case TDrillTableColumnType.ctToolSize:
                    return $"Hole Size";
                case TDrillTableColumnType.ctLength:
                    return $"Hole Length";
                case TDrillTableColumnType.ctRoutPathLength:
                    return $"Rout Path Length";
                case TDrillTableColumnType.ctPlated:
                    return $"Plated";
                case TDrillTableColumnType.ctHoleType:
                    return $"Hole Type";
                case TDrillTableColumnType.ctCustom:
                    return $"Custom Column";
                case TDrillTableColumnType.ctLayerPairIndex:
                    return $"Drill Layer Pair";
                case TDrillTableColumnType.eDrillTableColumnType_ViaPadComponentsList:
                    return $"Via/Pad";
                case TDrillTableColumnType.ctPadShape:
                    return $"Pad Shape";
                case TDrillTableColumnType.ctTemplateName:
                    return $"Template";
                case TDrillTableColumnType.ctTemplateDescription:
                    return $"Description";
                case TDrillTableColumnType.ctHoleTolerance:
                    return $"Hole Tolerance";
                case TDrillTableColumnType.ctHolePositiveTolerance:
                    return $"Hole Tolerance (+)";
                case TDrillTableColumnType.ctHoleNegativeTolerance:
                    return $"Hole Tolerance (-)";
                case TDrillTableColumnType.ctViaStructureType:
                    return $"Via Type";
                case TDrillTableColumnType.ctViaStructureFeature:
                    return $"Via Feature";
                case TDrillTableColumnType.ctCounterHoleDepth:
                    return $"Counterhole Depth";
                case TDrillTableColumnType.ctCounterHoleAngle:
                    return $"Counterhole Angle";
                default:
                    return "Unknown";
            };
        }
    }

    /// <summary>
    /// Three drill table layouts, with the "dts" prefix dropped and the rest spelled out as words.
    /// </summary>
    class PcbDrillTableStyleConverter : PcbValueConverter<TDrillTableStyle>
    {
        public override string ToString(TDrillTableStyle value, IPcbComparisonContext context)
        {
            switch (value)
            {
                case TDrillTableStyle.dtsSelectedLayerPairOnly:
                    return $"Selected Layer Pair Only";
                case TDrillTableStyle.dtsAllLayerPairsInOneTable:
                    return $"All Layer Pairs In One Table";
                case TDrillTableStyle.dtsAllLayerPairsInSeparateTables:
                    return $"All Layer Pairs In Separate Tables";
                default:
                    return "Unknown";
            };
        }
    }

    /// <summary>
    /// Two origin modes for an embedded board; other values give "Unknown".
    /// </summary>
    class PcbEmbeddedBoardOriginModeConverter : PcbValueConverter<TEmbeddedBoardOriginMode>
    {
        public override string ToString(TEmbeddedBoardOriginMode value, IPcbComparisonContext context)
        {
            switch (value)
            {
                case TEmbeddedBoardOriginMode.eOriginMode_BoardOrigin:
                    return $"Board Origin";
                case TEmbeddedBoardOriginMode.eOriginMode_BottomLeft:
                    return $"Bottom Left";
                default:
                    return "Unknown";
            };
        }
    }

    /// <summary>
    /// eFanoutDirection_None shows as "Disable" rather than "None", and Alternating is expanded to
    /// "Alternating In and Out".
    /// </summary>
    class PcbFanoutDirectionConverter : PcbValueConverter<TFanoutDirection>
    {
        public override string ToString(TFanoutDirection value, IPcbComparisonContext context)
        {
            switch (value)
            {
                case TFanoutDirection.eFanoutDirection_None:
                    return $"Disable";
                case TFanoutDirection.eFanoutDirection_InOnly:
                    return $"In Only";
                case TFanoutDirection.eFanoutDirection_OutOnly:
                    return $"Out Only";
                case TFanoutDirection.eFanoutDirection_InThenOut:
                    return $"In Then Out";
                case TFanoutDirection.eFanoutDirection_OutThenIn:
                    return $"Out Then In";
                case TFanoutDirection.eFanoutDirection_Alternating:
                    return $"Alternating In and Out";
                default:
                    return "Unknown";
            };
        }
    }

    /// <summary>
    /// Five fanout styles; BGA keeps its abbreviation as the label.
    /// </summary>
    class PcbFanoutStyleConverter : PcbValueConverter<TFanoutStyle>
    {
        public override string ToString(TFanoutStyle value, IPcbComparisonContext context)
        {
            switch (value)
            {
                case TFanoutStyle.eFanoutStyle_Auto:
                    return $"Auto";
                case TFanoutStyle.eFanoutStyle_Rows:
                    return $"Inline Roes";
                case TFanoutStyle.eFanoutStyle_Staggered:
                    return $"Staggered Rows";
                case TFanoutStyle.eFanoutStyle_BGA:
                    return $"BGA";
                case TFanoutStyle.eFanoutStyle_UnderPads:
                    return $"Under Pads";
                default:
                    return "Unknown";
            };
        }
    }

    /// <summary>
    /// The label lists the two sort keys in the same order as the member name, e.g.
    /// eSortOrder_Size_Count gives "Size, Count".
    /// </summary>
    class PcbHoleSortOrderConverter : PcbValueConverter<THoleSortOrder>
    {
        public override string ToString(THoleSortOrder value, IPcbComparisonContext context)
        {
            switch (value)
            {
                case THoleSortOrder.eSortOrder_Size_Count:
                    return $"Size, Count";
                case THoleSortOrder.eSortOrder_Count_Size:
                    return $"Count, Size";
                default:
                    return "Unknown";
            };
        }
    }

    /// <summary>
    /// Round, slot and square holes. Each label is the member name without its leading "e".
    /// </summary>
    class PcbHoleTypeModeConverter : PcbValueConverter<TExtendedHoleType>
    {
        public override string ToString(TExtendedHoleType value, IPcbComparisonContext context)
        {
            switch (value)
            {
                case TExtendedHoleType.eRoundHole:
                    return $"RoundHole";
                case TExtendedHoleType.eSlotHole:
                    return $"SlotHole";
                case TExtendedHoleType.eSquareHole:
                    return $"SquareHole";
                default:
                    return "Unknown";
            };
        }
    }

    /// <summary>
    /// Seven layer stack table columns. eLayerNumber is shown as "Layer", not as a number heading.
    /// </summary>
    class PcbLayerStackTableColumnTypeConverter : PcbValueConverter<TLayerStackTableColumnType>
    {
        public override string ToString(TLayerStackTableColumnType value, IPcbComparisonContext context)
        {
            switch (value)
            {
                case TLayerStackTableColumnType.eLayerNumber:
                    return $"Layer";
                case TLayerStackTableColumnType.eLayerName:
                    return $"Name";
                case TLayerStackTableColumnType.eLayerMaterial:
                    return $"Material";
                case TLayerStackTableColumnType.eLayerThickness:
                    return $"Thickness";
                case TLayerStackTableColumnType.eLayerConstant:
                    return $"Constant";
                case TLayerStackTableColumnType.eLayerGerber:
                    return $"Gerber";
                case TLayerStackTableColumnType.eSubstack:
                    return $"Substack";
                default:
                    return "Unknown";
            };
        }
    }

    /// <summary>
    /// Via span types from the layer stack interfaces. Each label spells out the kind and ends with
    /// "Via".
    /// </summary>
    class LsmViaSpanTypeConverter : PcbValueConverter<TLsmSdkViaSpanType>
    {
        public override string ToString(TLsmSdkViaSpanType value, IPcbComparisonContext context)
        {
            switch (value)
            {
                case TLsmSdkViaSpanType.LsmViaSpanType_ThruVia:
                    return $"Through Via";
                case TLsmSdkViaSpanType.LsmViaSpanType_BlindVia:
                    return $"Blind Via";
                case TLsmSdkViaSpanType.LsmViaSpanType_BuriedVia:
                    return $"Buried Via";
                case TLsmSdkViaSpanType.LsmViaSpanType_StackedMicroVia:
                    return $"Stacked Micro Via";
                case TLsmSdkViaSpanType.LsmViaSpanType_SkipMicroVia:
                    return $"Skip Micro Via";
                default:
                    return "Unknown";
            };
        }
    }

    /// <summary>
    /// RoughnessModel_NoRoughness appears as "Flat Conductors". The other five models are shown by
    /// name, with the two modified models prefixed "Modified".
    /// </summary>
    class LsmRoughnessModelTypeConverter : PcbValueConverter<TRoughnessModelType>
    {
        public override string ToString(TRoughnessModelType value, IPcbComparisonContext context)
        {
            switch (value)
            {
                case TRoughnessModelType.RoughnessModel_NoRoughness:
                    return $"Flat Conductors";
                case TRoughnessModelType.RoughnessModel_MHammerstad:
                    return $"Modified Hammerstad";
                case TRoughnessModelType.RoughnessModel_HuraySnowball:
                    return $"Huray Snowball";
                case TRoughnessModelType.RoughnessModel_MGroiss:
                    return $"Modified Groiss";
                case TRoughnessModelType.RoughnessModel_Hemispherical:
                    return $"Hemispherical";
                case TRoughnessModelType.RoughnessModel_HurayBracken:
                    return $"Huray-Bracken";
                default:
                    return "Unknown";
            };
        }
    }

    /// <summary>
    /// The two net-tie kinds differ by BOM inclusion: eComponentKind_NetTie_BOM gives "Net Tie (In
    /// BOM)", while eComponentKind_NetTie_NoBOM gives plain "Net Tie". The standard kinds are
    /// marked the other way round: Standard_NoBOM carries a "(No BOM)" suffix and plain Standard
    /// does not.
    /// </summary>
    class PcbComponentKindConverter : PcbValueConverter<TComponentKind>
    {
        public override string ToString(TComponentKind value, IPcbComparisonContext context)
        {
            switch (value)
            {
                case TComponentKind.eComponentKind_Standard:
                    return $"Standard";
                case TComponentKind.eComponentKind_Mechanical:
                    return $"Mechanical";
                case TComponentKind.eComponentKind_Graphical:
                    return $"Graphical";
                case TComponentKind.eComponentKind_NetTie_BOM:
                    return $"Net Tie (In BOM)";
                case TComponentKind.eComponentKind_NetTie_NoBOM:
                    return $"Net Tie";
                case TComponentKind.eComponentKind_Standard_NoBOM:
                    return $"Standard (No BOM)";
                case TComponentKind.eComponentKind_Jumper:
                    return $"Jumper";
                default:
                    return "Unknown";
            };
        }
    }

    #endregion

    /// <summary>
    /// Lists the layers a viewport reports as visible as one string. The string follows the order
    /// in which GetVisibleLayersAsList returns them.
    /// </summary>
    class DesignViewVisibleLayersConverter : PcbValueConverter<RT_PCB.IPCB_Viewport>
    {
        public override string ToString(RT_PCB.IPCB_Viewport designView, IPcbComparisonContext context)
        {
            var layers = designView.GetVisibleLayersAsList();
            // A null list becomes a null result rather than an empty string. An empty list reaches
            // string.Join and gives "".
            if (layers is null) return null;

            // Short layer names are joined with ", ", e.g. two layers whose short names are A and
            // B give "A, B".
            return string.Join(", ", layers.Select(l => l.ToStringShort()));
        }
    }

    /// <summary>
    /// Identifies a primitive by its descriptor string; a null primitive yields null instead of a
    /// label.
    /// </summary>
    class PcbHandleConverter : PcbValueConverter<IPCB_Primitive>
    {
        public override string ToString(IPCB_Primitive prim, IPcbComparisonContext context)
        {
            if (prim is null) return null;
            return prim.GetState_DescriptorString();
        }
    }

    class PcbAngleConverter : PcbValueConverter<double>
    {
        public override string ToString(double value, IPcbComparisonContext context)
        {
            // "0.##" keeps at most two decimals and drops trailing zeros, and the invariant
            // culture fixes "." as the separator. For example, 45.678 gives "45.68deg" and 90.0
            // gives "90deg".
            return value.ToString("0.##", CultureInfo.InvariantCulture) + "deg";
        }
    }

    class PcbAreaConverter : PcbValueConverter<double>
    {
        public override string ToString(double value, IPcbComparisonContext context)
        {
            // Area is formatted by MathHelper.CoordAreaToStr in the context's length unit. The
            // last argument is a fixed 1, whereas the point and rectangle converters pass the
            // unit's DecimalDigits().
            return MathHelper.CoordAreaToStr(value, context.LengthUnit, 1);
        }
    }

    class PcbCelsiusTemperatureValueConverter : PcbValueConverter<double>
    {
        public override string ToString(double value, IPcbComparisonContext context)
        {
            // Default invariant formatting with no precision limit and no space before the unit,
            // e.g. 21.5 gives "21.5°C" and 25.0 gives "25°C".
            return value.ToString(CultureInfo.InvariantCulture) + "°C";
        }
    }

    class PcbCounterHoleConverter : PcbValueConverter<IPCB_CounterHoleParams>
    {
        public override string ToString(IPCB_CounterHoleParams value, IPcbComparisonContext context)
        {
            // Absent parameters give null, which stays distinct from any description text.
            if (value is null) return null;

            // The context's length unit is converted with ToPcbUnit before it is passed, so the
            // description follows the comparison's unit setting.
            return value.GetDescription(context.LengthUnit.ToPcbUnit());
        }
    }

    /// <summary>
    /// Formats a point as "x, y" in the context's length unit, optionally relative to the context
    /// origin.
    /// </summary>
    class PcbCoordPointConverter : PcbValueConverter<Point>
    {
        /// <summary>
        /// Fixed at construction. When true (the default), both axes are measured from the context
        /// origin; when false, raw coordinates are printed.
        /// </summary>
        public bool UseOrigin { get; }

        public PcbCoordPointConverter(bool useOrigin = true)
        {
            UseOrigin = useOrigin;
        }

        public override string ToString(Point value, IPcbComparisonContext context)
        {
            // Both axes share one precision, taken from the length unit's DecimalDigits().
            int dec = context.LengthUnit.DecimalDigits();
            // Example: with UseOrigin true, OriginX 10000 and a point X of 15000, the value
            // formatted is 5000; with UseOrigin false it is 15000. Y is handled the same way with
            // OriginY.
            int originX = UseOrigin ? context.OriginX : 0;
            int originY = UseOrigin ? context.OriginY : 0;
            return MathHelper.CoordToStr(value.X - originX, context.LengthUnit, dec)
                + ", "
                + MathHelper.CoordToStr(value.Y - originY, context.LengthUnit, dec);
        }
    }

    /// <summary>
    /// Unlike the point converter, a rectangle has no option: its corners are always shifted by the
    /// context origin.
    /// </summary>
    class PcbCoordRectConverter : PcbValueConverter<TCoordRect>
    {
        public override string ToString(TCoordRect value, IPcbComparisonContext context)
        {
            int dec = context.LengthUnit.DecimalDigits();
            // The four values are emitted in the order x1, y1, x2, y2, each formatted with the
            // unit's DecimalDigits() and separated by ", ".
            return $"{MathHelper.CoordToStr(value.x1 - context.OriginX, context.LengthUnit, dec)}, {MathHelper.CoordToStr(value.y1 - context.OriginY, context.LengthUnit, dec)}, {MathHelper.CoordToStr(value.x2 - context.OriginX, context.LengthUnit, dec)}, {MathHelper.CoordToStr(value.y2 - context.OriginY, context.LengthUnit, dec)}";
        }
    }

    class PcbImpedanceConverter : PcbValueConverter<double>
    {
        public override string ToString(double value, IPcbComparisonContext context)
        {
            // The value is interpolated with the current culture and no format string, then "Ohm"
            // is appended without a space, e.g. 50 gives "50Ohm". Unlike the angle and temperature
            // converters, the decimal separator therefore follows the current culture.
            return $"{value}" + "Ohm";
        }
    }

    class PcbLayerDescrConverter : PcbValueConverter<PcbLayerDescription>
    {
        public override string ToString(PcbLayerDescription value, IPcbComparisonContext context)
        {
            // Only the layer's Name is shown; no other member of the description affects the
            // output.
            return value.Name;
        }
    }

    class PcbLayerV7Converter : PcbValueConverter<TV7_Layer>
    {
        public override string ToString(TV7_Layer value, IPcbComparisonContext context)
        {
            // A single layer in its short textual form.
            return value.ToStringShort();
        }
    }

    /// <summary>
    /// Converts the custom pad shape region a primitive has on each layer. The callback handed to
    /// the base class looks up the region for a primitive and layer. This class only decides how
    /// one region becomes text and post-processes the base result.
    /// </summary>
    class PcbCustomPadShapeRegionOnLayerConverter : PcbPropertyOnLayerConverter<IPCB_Region>
    {
        public PcbCustomPadShapeRegionOnLayerConverter(Func<IPCB_Primitive, TV7_Layer, IPCB_Region> propOnLayerCallback)
            : base(propOnLayerCallback)
        {
        }

        protected override string ValueToString(IPCB_Region value, IPcbComparisonContext context, bool userRepresentation)
        {
            // userRepresentation false selects the full geometry as JSON, and true selects the
            // geometry hash. In both branches a null region yields null.
            if (userRepresentation is false)
            {
                if (value is null) return null;
                return value.GetGeometryJsonString();
            }
            else
            {
                if (value is null) return null;
                return value.GetGeometryHash();
            }
        }

        public override string ToString(IPCB_Primitive prim, IPcbComparisonContext context)
        {
            // The combined string built by the base class is passed through
            // GeometryHasher.GetSHA256Hash, so callers receive a hash of it rather than the
            // per-layer text.
            return GeometryHasher.GetSHA256Hash(base.ToString(prim, context));
        }
    }

    /// <summary>
    /// The arc counterpart of the region converter. Only the element type differs: the callback
    /// returns an IPCB_Arc per primitive and layer.
    /// </summary>
    class PcbCustomPadShapeArcOnLayerConverter : PcbPropertyOnLayerConverter<IPCB_Arc>
    {
        public PcbCustomPadShapeArcOnLayerConverter(Func<IPCB_Primitive, TV7_Layer, IPCB_Arc> propOnLayerCallback)
            : base(propOnLayerCallback)
        {
        }

        protected override string ValueToString(IPCB_Arc value, IPcbComparisonContext context, bool userRepresentation)
        {
            // false gives the arc geometry as JSON, and true gives its geometry hash. A null arc
            // yields null in either branch.
            if (userRepresentation is false)
            {
                if (value is null) return null;
                return value.GetGeometryJsonString();
            }
            else
            {
                if (value is null) return null;
                return value.GetGeometryHash();
            }
        }

        public override string ToString(IPCB_Primitive prim, IPcbComparisonContext context)
        {
            // As with regions, the base class's combined text is hashed by
            // GeometryHasher.GetSHA256Hash before it is returned.
            return GeometryHasher.GetSHA256Hash(base.ToString(prim, context));
        }
    }

    #region Metric converters

    class LsmNullableDoubleConverter : PcbValueConverter<TLsmSdkNullableDouble>
    {
        public override string ToString(TLsmSdkNullableDouble value, IPcbComparisonContext context)
        {
            // A value without HasValue becomes null rather than zero. A present value is formatted
            // by ToStringNetFx with the invariant culture.
            if (value.HasValue is false) return null;
            return value.Value.ToStringNetFx(CultureInfo.InvariantCulture);
        }
    }

    class LsmLengthValueConverter : PcbValueConverter<TLsmSdkLengthValue>
    {
        public override string ToString(TLsmSdkLengthValue value, IPcbComparisonContext context)
        {
            if (value.HasValue is false) return null;
            // The number is followed directly by the short string of the value's own LengthUnit,
            // not the context's unit. A length therefore keeps the unit it was stored in, and an
            // absent value gives null.
            return $"{value.Value}" + value.LengthUnit.AsShortString();
        }
    }

    class LsmMassValueConverter : PcbValueConverter<TLsmSdkMassValue>
    {
        public override string ToString(TLsmSdkMassValue value, IPcbComparisonContext context)
        {
            if (value.HasValue is false) return null;
            // Same pattern for mass: null when HasValue is false, otherwise the number followed by
            // the value's own MassUnit short string.
            return $"{value.Value}" + value.MassUnit.AsShortString();
        }
    }

    #endregion

}
