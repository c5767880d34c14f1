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

namespace TeldeZa.Pcb.Converters
{
    #region DX Enum converters

    /// <summary>
    /// Each converter in this region maps one enum to fixed display text. A value with no case,
    /// such as one added to the enum later, falls back to "Unknown".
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

    class PcbAccordionStyleConverter : PcbValueConverter<TAccordionStyle>
    {
        public override string ToString(TAccordionStyle value, IPcbComparisonContext context)
        {
            switch (value)
            {
                case TAccordionStyle.eAccordionStyle_Mitered:
                    return $"Mitired Lines";
                case TAccordionStyle.eAccordionStyle_MiteredCurved:
                    return $"Mitired Arcs";
                case TAccordionStyle.eAccordionStyle_Rounded:
                    return $"Rounded";
                default:
                    return "Unknown";
            };
        }
    }

    class PcbBGAFanoutDirectionConverter : PcbValueConverter<TBGAFanoutDirection>
    {
        public override string ToString(TBGAFanoutDirection value, IPcbComparisonContext context)
        {
            switch (value)
            {
                case TBGAFanoutDirection.eBGAFanoutDirection_AlwaysFromCenter:
                    return $"Always from Center";
                case TBGAFanoutDirection.eBGAFanoutDirection_NorthEast:
                    return $"North-East";
                case TBGAFanoutDirection.eBGAFanoutDirection_SouthEast:
                    return $"South-East";
                case TBGAFanoutDirection.eBGAFanoutDirection_SouthWest:
                    return $"South-West";
                case TBGAFanoutDirection.eBGAFanoutDirection_NorthWest:
                    return $"North-West";
                case TBGAFanoutDirection.eBGAFanoutDirection_TowardsCenter:
                    return $"Towards Center";
                default:
                    return "Unknown";
            };
        }
    }

    class PcbBGAFanoutViaModeConverter : PcbValueConverter<TBGAFanoutViaMode>
    {
        public override string ToString(TBGAFanoutViaMode value, IPcbComparisonContext context)
        {
            switch (value)
            {
                case TBGAFanoutViaMode.eBGAFanoutViaMode_CloseToPad:
                    return $"Close To Pad";
                case TBGAFanoutViaMode.eBGAFanoutViaMode_CenteredBetweenPads:
                    return $"Centerd Between Pads";
                default:
                    return "Unknown";
            };
        }
    }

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
                case TClassMemberKind.eClassMemberKind_PolygonPour:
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

    class PcbClearanceMatrixObjectClearanceIdConverter : PcbValueConverter<TObjectClearanceId>
    {
        public override string ToString(TObjectClearanceId value, IPcbComparisonContext context)
        {
            switch (value)
            {
                // Track, Arc and Arc45 all show as "Track". A clearance entry that changes only
                // among these three kinds will render the same text on both sides.
                case TObjectClearanceId.eObjectClearance_Track:
                case TObjectClearanceId.eObjectClearance_Arc:
                case TObjectClearanceId.eObjectClearance_Arc45:
                    return $"Track";
                case TObjectClearanceId.eObjectClearance_SMDPad:
                    return $"SMDPad";
                case TObjectClearanceId.eObjectClearance_THPad:
                    return $"THPad";
                case TObjectClearanceId.eObjectClearance_Via:
                    return $"Via";
                // Polygon, PolygonPour and Dissolved are merged into a single "Copper" label. A
                // change among them therefore shows no visible difference.
                case TObjectClearanceId.eObjectClearance_Polygon:
                case TObjectClearanceId.eObjectClearance_PolygonPour:
                case TObjectClearanceId.eObjectClearance_Dissolved:
                    return $"Copper";
                case TObjectClearanceId.eObjectClearance_Hole:
                    return $"Hole";
                case TObjectClearanceId.eObjectClearance_OutlineEdge:
                    return $"OutlineEdge";
                case TObjectClearanceId.eObjectClearance_CavityEdge:
                    return $"CavityEdge";
                case TObjectClearanceId.eObjectClearance_CutoutEdge:
                    return $"CutoutEdge";
                case TObjectClearanceId.eObjectClearance_SplitBarrier:
                    return $"SplitBarrier";
                case TObjectClearanceId.eObjectClearance_SplitContinuation:
                    return $"SplitContinuation";

                // Any clearance id not listed above, including values added to the enum later,
                // falls back to "Unknown".
                default:
                    return "Unknown";
            };
        }
    }

    class PcbCornerStyleConverter : PcbValueConverter<TCornerStyle>
    {
        public override string ToString(TCornerStyle value, IPcbComparisonContext context)
        {
            switch (value)
            {
                case TCornerStyle.eCornerStyle_90Degrees:
                    return $"90deg";
                case TCornerStyle.eCornerStyle_45Degrees:
                    return $"45deg";
                case TCornerStyle.eCornerStyle_Round:
                    return $"Round";
                default:
                    return "Unknown";
            };
        }
    }

    class PcbDaisyChainStyleConverter : PcbValueConverter<TDaisyChainStyle>
    {
        public override string ToString(TDaisyChainStyle value, IPcbComparisonContext context)
        {

            switch (value)
            {
                case TDaisyChainStyle.eDaisyChainStyle_Load:
                    return $"Load";
                case TDaisyChainStyle.eDaisyChainStyle_Terminator:
                    return $"Terminator";
                case TDaisyChainStyle.eDaisyChainStyle_Source:
                    return $"Source";
                default:
                    return "Unknown";
            };
        }
    }

    class PcbDimensionArrowPositionConverter : PcbValueConverter<TDimensionArrowPosition>
    {
        public override string ToString(TDimensionArrowPosition value, IPcbComparisonContext context)
        {
            switch (value)
            {
                case TDimensionArrowPosition.eDimensionArrowPosition_Inside:
                    return $"Inside";
                case TDimensionArrowPosition.eDimensionArrowPosition_Outside:
                    return $"Outside";
                default:
                    return "Unknown";
            };
        }
    }

    class PcbDimensionKindConverter : PcbValueConverter<TDimensionKind>
    {
        public override string ToString(TDimensionKind value, IPcbComparisonContext context)
        {
            switch (value)
            {
                // NoDimension gets its own label instead of falling back to "Unknown".
                case TDimensionKind.eDimensionKind_NoDimension:
                    return $"No Dimension";
                case TDimensionKind.eDimensionKind_LinearDimension:
                    return $"Linear Dimension";
                case TDimensionKind.eDimensionKind_AngularDimension:
                    return $"Angular Dimension";
                case TDimensionKind.eDimensionKind_RadialDimension:
                    return $"Radial Dimension";
                case TDimensionKind.eDimensionKind_LeaderDimension:
                    return $"Leader Dimension";
                case TDimensionKind.eDimensionKind_DatumDimension:
                    return $"Datum Dimension";
                case TDimensionKind.eDimensionKind_BaselineDimension:
                    return $"Baseline Dimension";
                case TDimensionKind.eDimensionKind_CenterDimension:
                    return $"Center Dimension";
                case TDimensionKind.eDimensionKind_OriginalDimension:
                    return $"Original Dimension";
                case TDimensionKind.eDimensionKind_LinearDiameterDimension:
                    return $"Linear Diameter Dimension";
                case TDimensionKind.eDimensionKind_RadialDiameterDimension:
                    return $"Radial Diameter Dimension";
                default:
                    return "Unknown";
            };
        }
    }

    class PcbDimensionTextPositionConverter : PcbValueConverter<TDimensionTextPosition>
    {
        public override string ToString(TDimensionTextPosition value, IPcbComparisonContext context)
        {
            switch (value)
            {
                case TDimensionTextPosition.eDimensionTextPosition_Auto:
                    return $"Text Auto";
                case TDimensionTextPosition.eDimensionTextPosition_Center:
                    return $"Text Center";
                case TDimensionTextPosition.eDimensionTextPosition_Top:
                    return $"Text Top";
                case TDimensionTextPosition.eDimensionTextPosition_Bottom:
                    return $"Text Bottom";
                case TDimensionTextPosition.eDimensionTextPosition_Right:
                    return $"Text Right";
                case TDimensionTextPosition.eDimensionTextPosition_Left:
                    return $"Text Left";
                case TDimensionTextPosition.eDimensionTextPosition_InsideRight:
                    return $"Text Inside Right";
                case TDimensionTextPosition.eDimensionTextPosition_InsideLeft:
                    return $"Text Inside Left";
                case TDimensionTextPosition.eDimensionTextPosition_UniDirectional:
                    return $"Text UniDirectional";
                case TDimensionTextPosition.eDimensionTextPosition_Manual:
                    return $"Text Manual";
                default:
                    return "Unknown";
            };
        }
    }

    class PcbDimensionUnitConverter : PcbValueConverter<TDimensionUnit>
    {
        public override string ToString(TDimensionUnit value, IPcbComparisonContext context)
        {
            switch (value)
            {
                case TDimensionUnit.eDimensionUnit_Mils:
                    return $"Mils";
                case TDimensionUnit.eDimensionUnit_Inches:
                    return $"Inches";
                case TDimensionUnit.eDimensionUnit_Millimeters:
                    return $"Millimeters";
                case TDimensionUnit.eDimensionUnit_Centimeters:
                    return $"Centimeters";
                case TDimensionUnit.eDimensionUnit_Degrees:
                    return $"Degrees";
                case TDimensionUnit.eDimensionUnit_Radians:
                    return $"Radians";
                // Auto is labelled "Automatic Unit" so that it reads as a unit choice rather than
                // a measurement.
                case TDimensionUnit.eDimensionUnit_Auto:
                    return $"Automatic Unit";
                default:
                    return "Unknown";
            };
        }
    }

    class PcbDrillLayerPairTypeConverter : PcbValueConverter<TDrillLayerPairType>
    {
        public override string ToString(TDrillLayerPairType value, IPcbComparisonContext context)
        {
            switch (value)
            {
                case TDrillLayerPairType.eDrillLayerPairType_Regular:
                    return $"Regular";
                case TDrillLayerPairType.eDrillLayerPairType_MicroVia:
                    return $"Micro Via";
                case TDrillLayerPairType.eDrillLayerPairType_BackDrill:
                    return $"Backdrill";
                case TDrillLayerPairType.eDrillLayerPairType_CounterHole:
                    return $"Counter Hole";
                default:
                    return "Unknown";
            };
        }
    }

    class PcbDrillSymbolKindConverter : PcbValueConverter<TDrillSymbol>
    {
        public override string ToString(TDrillSymbol value, IPcbComparisonContext context)
        {
            switch (value)
            {
                case TDrillSymbol.eDrillSymbol_Symbols:
                    return $"Symbols";
                case TDrillSymbol.eDrillSymbol_Numbers:
                    return $"Numbers";
                // StartingFromA is shown as "Letters".
                case TDrillSymbol.eDrillSymbol_StartingFromA:
                    return $"Letters";
                default:
                    return "Unknown";
            };
        }
    }

    class PcbDrillTableColumnTypeConverter : PcbValueConverter<TDrillTableColumnType>
    {
        public override string ToString(TDrillTableColumnType value, IPcbComparisonContext context)
        {
            switch (value)
            {
                case TDrillTableColumnType.eDrillTableColumnType_Symbol:
                    return $"Symbol";
                // The Quantity column is labelled "Count".
                case TDrillTableColumnType.eDrillTableColumnType_Quantity:
                    return $"Count";
                case TDrillTableColumnType.eDrillTableColumnType_HoleSize:
                    return $"Hole Size";
                case TDrillTableColumnType.eDrillTableColumnType_HoleLength:
                    return $"Hole Length";
                case TDrillTableColumnType.eDrillTableColumnType_RoutPathLength:
                    return $"Rout Path Length";
                case TDrillTableColumnType.eDrillTableColumnType_Plated:
                    return $"Plated";
                case TDrillTableColumnType.eDrillTableColumnType_HoleType:
                    return $"Hole Type";
                case TDrillTableColumnType.eDrillTableColumnType_CustomColumn:
                    return $"Custom Column";
                case TDrillTableColumnType.eDrillTableColumnType_DrillLayerPair:
                    return $"Drill Layer Pair";
                // The components-list column is shown under the shorter label "Via/Pad".
                case TDrillTableColumnType.eDrillTableColumnType_ViaPadComponentsList:
                    return $"Via/Pad";
                case TDrillTableColumnType.eDrillTableColumnType_PadShape:
                    return $"Pad Shape";
                case TDrillTableColumnType.eDrillTableColumnType_Template:
                    return $"Template";
                case TDrillTableColumnType.eDrillTableColumnType_Description:
                    return $"Description";
                case TDrillTableColumnType.eDrillTableColumnType_HoleTolerance:
                    return $"Hole Tolerance";
                case TDrillTableColumnType.eDrillTableColumnType_HoleTolerancePlus:
                    return $"Hole Tolerance (+)";
                case TDrillTableColumnType.eDrillTableColumnType_HoleToleranceMinus:
                    return $"Hole Tolerance (-)";
                case TDrillTableColumnType.eDrillTableColumnType_ViaType:
                    return $"Via Type";
                case TDrillTableColumnType.eDrillTableColumnType_ViaFeature:
                    return $"Via Feature";
                case TDrillTableColumnType.eDrillTableColumnType_CounterholeDepth:
                    return $"Counterhole Depth";
                case TDrillTableColumnType.eDrillTableColumnType_CounterholeAngle:
                    return $"Counterhole Angle";
                default:
                    return "Unknown";
            };
        }
    }

    class PcbDrillTableStyleConverter : PcbValueConverter<TDrillTableStyle>
    {
        public override string ToString(TDrillTableStyle value, IPcbComparisonContext context)
        {
            switch (value)
            {
                case TDrillTableStyle.eDrillTableStyle_OnlySelectedLayerPair:
                    return $"Selected Layer Pair Only";
                case TDrillTableStyle.eDrillTableStyle_AllLayerPairsInOneTable:
                    return $"All Layer Pairs In One Table";
                case TDrillTableStyle.eDrillTableStyle_AllLayerPairsInMultipleTables:
                    return $"All Layer Pairs In Separate Tables";
                default:
                    return "Unknown";
            };
        }
    }

    class PcbEmbeddedBoardOriginModeConverter : PcbValueConverter<TEmbeddedBoardOriginMode>
    {
        public override string ToString(TEmbeddedBoardOriginMode value, IPcbComparisonContext context)
        {
            switch (value)
            {
                case TEmbeddedBoardOriginMode.eEmbeddedBoardOriginMode_BoardOrigin:
                    return $"Board Origin";
                case TEmbeddedBoardOriginMode.eEmbeddedBoardOriginMode_BottomLeft:
                    return $"Bottom Left";
                default:
                    return "Unknown";
            };
        }
    }

    class PcbFanoutDirectionConverter : PcbValueConverter<TFanoutDirection>
    {
        public override string ToString(TFanoutDirection value, IPcbComparisonContext context)
        {
            switch (value)
            {
                case TFanoutDirection.eFanoutDirection_Disable:
                    return $"Disable";
                case TFanoutDirection.eFanoutDirection_InOnly:
                    return $"In Only";
                case TFanoutDirection.eFanoutDirection_OutOnly:
                    return $"Out Only";
                case TFanoutDirection.eFanoutDirection_InThenOut:
                    return $"In Then Out";
                case TFanoutDirection.eFanoutDirection_OutThenIn:
                    return $"Out Then In";
                case TFanoutDirection.eFanoutDirection_AlternatingInOut:
                    return $"Alternating In and Out";
                default:
                    return "Unknown";
            };
        }
    }

    class PcbFanoutStyleConverter : PcbValueConverter<TFanoutStyle>
    {
        public override string ToString(TFanoutStyle value, IPcbComparisonContext context)
        {
            switch (value)
            {
                case TFanoutStyle.eFanoutStyle_Auto:
                    return $"Auto";
                case TFanoutStyle.eFanoutStyle_InlineRows:
                    return $"Inline Roes";
                case TFanoutStyle.eFanoutStyle_StaggeredRows:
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

    class PcbHoleSortOrderConverter : PcbValueConverter<THoleSortOrder>
    {
        public override string ToString(THoleSortOrder value, IPcbComparisonContext context)
        {
            switch (value)
            {
                case THoleSortOrder.eHoleSortOrder_SizeCount:
                    return $"Size, Count";
                case THoleSortOrder.eHoleSortOrder_CountSize:
                    return $"Count, Size";
                default:
                    return "Unknown";
            };
        }
    }

    class PcbHoleTypeModeConverter : PcbValueConverter<TExtendedHoleType>
    {
        public override string ToString(TExtendedHoleType value, IPcbComparisonContext context)
        {
            switch (value)
            {
                case TExtendedHoleType.eHoleShape_Round:
                    return $"RoundHole";
                case TExtendedHoleType.eHoleShape_Slot:
                    return $"SlotHole";
                case TExtendedHoleType.eHoleShape_Square:
                    return $"SquareHole";
                default:
                    return "Unknown";
            };
        }
    }

    class PcbLayerStackTableColumnTypeConverter : PcbValueConverter<TLayerStackTableColumnType>
    {
        public override string ToString(TLayerStackTableColumnType value, IPcbComparisonContext context)
        {
            switch (value)
            {
                case TLayerStackTableColumnType.eLayerStackTableColumnType_Layer:
                    return $"Layer";
                case TLayerStackTableColumnType.eLayerStackTableColumnType_Name:
                    return $"Name";
                case TLayerStackTableColumnType.eLayerStackTableColumnType_Material:
                    return $"Material";
                case TLayerStackTableColumnType.eLayerStackTableColumnType_Thickness:
                    return $"Thickness";
                case TLayerStackTableColumnType.eLayerStackTableColumnType_Constant:
                    return $"Constant";
                case TLayerStackTableColumnType.eLayerStackTableColumnType_Gerber:
                    return $"Gerber";
                case TLayerStackTableColumnType.eLayerStackTableColumnType_Substack:
                    return $"Substack";
                default:
                    return "Unknown";
            };
        }
    }

    class LsmViaSpanTypeConverter : PcbValueConverter<TLsmSdkViaSpanType>
    {
        public override string ToString(TLsmSdkViaSpanType value, IPcbComparisonContext context)
        {
            switch (value)
            {
                case TLsmSdkViaSpanType.Through:
                    return $"Through Via";
                case TLsmSdkViaSpanType.Blind:
                    return $"Blind Via";
                case TLsmSdkViaSpanType.Buried:
                    return $"Buried Via";
                case TLsmSdkViaSpanType.StackedMicroVia:
                    return $"Stacked Micro Via";
                case TLsmSdkViaSpanType.SkipMicroVia:
                    return $"Skip Micro Via";
                default:
                    return "Unknown";
            };
        }
    }

    class LsmRoughnessModelTypeConverter : PcbValueConverter<TRoughnessModelType>
    {
        public override string ToString(TRoughnessModelType value, IPcbComparisonContext context)
        {
            switch (value)
            {
                // None means no roughness model, which is shown as "Flat Conductors".
                case TRoughnessModelType.eRoughnessModelType_None:
                    return $"Flat Conductors";
                // The HammerstadJensen model is labelled "Modified Hammerstad".
                case TRoughnessModelType.eRoughnessModelType_HammerstadJensen:
                    return $"Modified Hammerstad";
                // Huray is labelled "Huray Snowball".
                case TRoughnessModelType.eRoughnessModelType_Huray:
                    return $"Huray Snowball";
                case TRoughnessModelType.eRoughnessModelType_ModGroiss:
                    return $"Modified Groiss";
                case TRoughnessModelType.eRoughnessModelType_Hemispherical:
                    return $"Hemispherical";
                case TRoughnessModelType.eRoughnessModelType_HurayBracken:
                    return $"Huray-Bracken";
                default:
                    return "Unknown";
            };
        }
    }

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
                // NetTieBom and NetTie both start with "Net Tie" and differ only in the BOM
                // suffix.
                case TComponentKind.eComponentKind_NetTieBom:
                    return $"Net Tie (In BOM)";
                case TComponentKind.eComponentKind_NetTie:
                    return $"Net Tie";
                // StandardNoBom is shown as a variant of Standard, so the two read as related
                // kinds.
                case TComponentKind.eComponentKind_StandardNoBom:
                    return $"Standard (No BOM)";
                case TComponentKind.eComponentKind_Jumper:
                    return $"Jumper";
                default:
                    return "Unknown";
            };
        }
    }

    #endregion

    class DesignViewVisibleLayersConverter : PcbValueConverter<RT_PCB.IPCB_Viewport>
    {
        public override string ToString(RT_PCB.IPCB_Viewport designView, IPcbComparisonContext context)
        {
            // The visible layers are joined in the order this list returns them. The joined text
            // can differ when only the order differs, even with the same set of layers.
            var layers = designView.GetVisibleLayersAsList();
            // A null layer list yields null rather than an empty string, which keeps "no data"
            // apart from "no visible layers".
            if (layers is null) return null;

            // Each layer is shown by its short name and separated by ", ". An empty list produces
            // an empty string.
            return string.Join(", ", layers.Select(l => l.ToStringShort()));
        }
    }

    class PcbHandleConverter : PcbValueConverter<IPCB_Primitive>
    {
        public override string ToString(IPCB_Primitive prim, IPcbComparisonContext context)
        {
            // A null primitive yields null, and otherwise the primitive's own descriptor string is
            // used as its readable identity.
            if (prim is null) return null;
            return prim.GetState_DescriptorString();
        }
    }

    class PcbAngleConverter : PcbValueConverter<double>
    {
        public override string ToString(double value, IPcbComparisonContext context)
        {
            // The angle uses invariant culture with at most two decimals and no trailing zeros.
            // For example, 45.678 gives "45.68deg", 90 gives "90deg" and 12.5 gives "12.5deg". The
            // output therefore stays the same whatever the machine's locale.
            return value.ToString("0.##", CultureInfo.InvariantCulture) + "deg";
        }
    }

    class PcbAreaConverter : PcbValueConverter<double>
    {
        public override string ToString(double value, IPcbComparisonContext context)
        {
            // Area is converted through the context length unit with one decimal digit, so small
            // area changes below that precision print the same on both sides.
            return MathHelper.CoordAreaToStr(value, context.LengthUnit, 1);
        }
    }

    class PcbCelsiusTemperatureValueConverter : PcbValueConverter<double>
    {
        public override string ToString(double value, IPcbComparisonContext context)
        {
            // The temperature uses invariant culture with the default shortest round-trip form and
            // no rounding, so the decimal separator is always a dot.
            return value.ToString(CultureInfo.InvariantCulture) + "°C";
        }
    }

    class PcbCounterHoleConverter : PcbValueConverter<IPCB_CounterHoleParams>
    {
        public override string ToString(IPCB_CounterHoleParams value, IPcbComparisonContext context)
        {
            // Null parameters yield null. Otherwise the description is built in the PCB unit that
            // matches the context's length unit, so the text follows the user's display unit.
            if (value is null) return null;

            return value.GetDescription(context.LengthUnit.ToPcbUnit());
        }
    }

    class PcbCoordPointConverter : PcbValueConverter<Point>
    {
        public bool UseOrigin { get; }

        /// <summary>
        /// Relative-to-origin output is the default. Pass false for values that are already offsets
        /// or sizes rather than board positions.
        /// </summary>
        public PcbCoordPointConverter(bool useOrigin = true)
        {
            UseOrigin = useOrigin;
        }

        public override string ToString(Point value, IPcbComparisonContext context)
        {
            // Both axes use the same number of decimal digits, taken from the display unit, so X
            // and Y always read with equal precision.
            int dec = context.LengthUnit.DecimalDigits();
            // When UseOrigin is false, the raw board coordinates are shown. Otherwise the point is
            // made relative to the context origin. For example, X = 1000 with OriginX = 200 is
            // formatted from 800, in internal coordinate units, before unit conversion.
            int originX = UseOrigin ? context.OriginX : 0;
            int originY = UseOrigin ? context.OriginY : 0;
            return MathHelper.CoordToStr(value.X - originX, context.LengthUnit, dec)
                + ", "
                + MathHelper.CoordToStr(value.Y - originY, context.LengthUnit, dec);
        }
    }

    class PcbCoordRectConverter : PcbValueConverter<TCoordRect>
    {
        public override string ToString(TCoordRect value, IPcbComparisonContext context)
        {
            // One precision, taken from the display unit, is applied to all four corner values.
            int dec = context.LengthUnit.DecimalDigits();
            // The rectangle is printed as x1, y1, x2, y2. Unlike the point converter, it always
            // subtracts the context origin, so both corners are relative to the same origin as
            // shifted points.
            return $"{MathHelper.CoordToStr(value.x1 - context.OriginX, context.LengthUnit, dec)}, {MathHelper.CoordToStr(value.y1 - context.OriginY, context.LengthUnit, dec)}, {MathHelper.CoordToStr(value.x2 - context.OriginX, context.LengthUnit, dec)}, {MathHelper.CoordToStr(value.y2 - context.OriginY, context.LengthUnit, dec)}";
        }
    }

    class PcbImpedanceConverter : PcbValueConverter<double>
    {
        public override string ToString(double value, IPcbComparisonContext context)
        {
            // The value is interpolated directly, with "Ohm" appended and no space between them.
            return $"{value}" + "Ohm";
        }
    }

    class PcbLayerDescrConverter : PcbValueConverter<PcbLayerDescription>
    {
        public override string ToString(PcbLayerDescription value, IPcbComparisonContext context)
        {
            // Only the layer name is used, so two descriptions that share a name are shown the
            // same here.
            return value.Name;
        }
    }

    class PcbLayerV7Converter : PcbValueConverter<TV7_Layer>
    {
        public override string ToString(TV7_Layer value, IPcbComparisonContext context)
        {
            // The short layer name is used, matching the form used for the visible-layer list.
            return value.ToStringShort();
        }
    }

    class PcbCustomPadShapeRegionOnLayerConverter : PcbPropertyOnLayerConverter<IPCB_Region>
    {
        public PcbCustomPadShapeRegionOnLayerConverter(Func<IPCB_Primitive, TV7_Layer, IPCB_Region> propOnLayerCallback)
            : base(propOnLayerCallback)
        {
        }

        protected override string ValueToString(IPCB_Region value, IPcbComparisonContext context, bool userRepresentation)
        {
            // There are two representations of the same shape. The non-user form is the full
            // geometry JSON, and the user form is the shape's own geometry hash. Null maps to null
            // in both branches, so a layer without the shape produces no text.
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
            // The base class resolves the region for the primitive, presumably per layer, and
            // formats it through ValueToString. That result is hashed again here, so the diff sees
            // one fixed-length SHA-256 digest rather than a long geometry string. Two versions
            // compare equal only when the formatted per-layer output matches exactly.
            return GeometryHasher.GetSHA256Hash(base.ToString(prim, context));
        }
    }

    class PcbCustomPadShapeArcOnLayerConverter : PcbPropertyOnLayerConverter<IPCB_Arc>
    {
        public PcbCustomPadShapeArcOnLayerConverter(Func<IPCB_Primitive, TV7_Layer, IPCB_Arc> propOnLayerCallback)
            : base(propOnLayerCallback)
        {
        }

        protected override string ValueToString(IPCB_Arc value, IPcbComparisonContext context, bool userRepresentation)
        {
            // This mirrors the region converter. Non-user output is the geometry JSON and user
            // output is the geometry hash, and a missing arc yields null in either branch.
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
            // The arc is hashed the same way as the region converter above. The per-layer output
            // from the base class is reduced to a single SHA-256 digest, so equal digests mean
            // identical formatted output.
            return GeometryHasher.GetSHA256Hash(base.ToString(prim, context));
        }
    }

    #region Metric converters

    class LsmNullableDoubleConverter : PcbValueConverter<TLsmSdkNullableDouble>
    {
        public override string ToString(TLsmSdkNullableDouble value, IPcbComparisonContext context)
        {
            // An empty nullable gives null, not "0", so a missing value never compares equal to a
            // zero value.
            if (value.HasValue is false) return null;
            // Invariant culture keeps the decimal separator fixed, so the text does not vary
            // between machines.
            return value.Value.ToStringNetFx(CultureInfo.InvariantCulture);
        }
    }

    class LsmLengthValueConverter : PcbValueConverter<TLsmSdkLengthValue>
    {
        public override string ToString(TLsmSdkLengthValue value, IPcbComparisonContext context)
        {
            // Without a value the result is null. With one, the number is followed directly by the
            // value's own unit abbreviation rather than the context's unit. For example, 35 with a
            // micrometre unit prints the number and the short unit with no space.
            if (value.HasValue is false) return null;
            return $"{value.Value}" + value.LengthUnit.AsShortString();
        }
    }

    class LsmMassValueConverter : PcbValueConverter<TLsmSdkMassValue>
    {
        public override string ToString(TLsmSdkMassValue value, IPcbComparisonContext context)
        {
            // Mass is formatted like length: null when there is no value, otherwise the number
            // followed by the value's own short mass unit.
            if (value.HasValue is false) return null;
            return $"{value.Value}" + value.MassUnit.AsShortString();
        }
    }

    #endregion

}
