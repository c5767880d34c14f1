/*
 * Compares two PCB boards, or two lists of primitives, and builds a tree of differences.
 * Board-level collections come first, such as stackup, layers, unions and connections, followed by
 * one "All Primitives" collection for the drawable object kinds. Per-kind object comparers live in
 * a dictionary keyed by object id. Each one gets this class as its source of shared value
 * converters and value comparers, mostly created on first use, and one PcbComparisonContext that
 * carries the length unit and board origin. For each kind, objects are read from both boards,
 * filtered, matched by ObjectListsMatcher and compared pair by pair. CompareBoardsInternal runs
 * the stages in a fixed order and checks for cancellation before each one; with output files on it
 * also writes a graphite board of the changed primitives plus a JSON meta file, copies primitive
 * ids into the other collections and drops unchanged primitive entries.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using TeldeZa.Contracts;
using TeldeZa.Contracts.Comparison.Differences;
using TeldeZa.Contracts.Connections;
using TeldeZa.Contracts.Differences;
using TeldeZa.Contracts.Helpers;
using TeldeZa.Contracts.Implementation;
using TeldeZa.Contracts.Matching;
using TeldeZa.Contracts.Serialization;
using TeldeZa.Helpers;
using TeldeZa.Pcb.Comparison.Dimensions;
using TeldeZa.Pcb.Comparison.Objects;
using TeldeZa.Pcb.Comparison.Rules;
using TeldeZa.Pcb.Comparison.Values;
using TeldeZa.Pcb.Context;
using TeldeZa.Pcb.Converters;
using TeldeZa.Pcb.Helpers;
using TeldeZa.Pcb.Serialization;
using TeldeZa.Pcb.Types;
using Basic;
using Comparators.Interfaces;
using Differences.Interfaces;
using Newtonsoft.Json;
using PCBInterfaces;
using RT_ClientServerInterface;
using RT_Comparison.Interfaces;
using RT_PCB;
using Rt_LayerStackManager.Interfaces;
using Environment = TeldeZa.Contracts.Environment;
using Consts = TeldeZa.Pcb.Serialization.Consts;

namespace TeldeZa.Pcb.Comparison
{
    internal partial class PcbComparer : ComparerBase, ICMP_PCBComparer, IValueConvertersProvider
    {
        /// <summary>
        /// Backing fields for the converters and comparers exposed below. Each stays null until its
        /// property is first read, and is then reused for the life of this comparer, so every
        /// object comparer asking for the same converter gets the same instance.
        /// </summary>
        private PcbCoordPointConverter coordPointConverter;
        private PcbCoordPointConverter coordPointConverterNoOrigin;
        private PcbPrimLocationConverter primLocationConverter;
        private PcbPrimRotationConverter primRotationConverter;
        private PcbShapeKindConverter padShapeKindConverter;
        private PcbSizeConverter sizeConverter;
        private PcbScaleConverter scaleConverter;
        private PcbAreaConverter areaConverter;
        private PcbAngleConverter angleConverter;
        private PcbSecondsConverter secondsConverter;
        private PcbPicoSecondsConverter picoSecondsConverter;
        private PcbPercentConverter percentConverter;
        private PcbSmartUnionAlignmentConverter smartUnionAlignmentConverter;
        private PcbDrillTableStyleConverter drillTableStyleConverter;
        private PcbUnitConverter unitConverter;
        private PcbUIntConverter uintConverter;
        private PcbDrillSymbolKindConverter drillSymbolKindConverter;
        private PcbNetNameConverter netNameConverter;
        private PcbToleranceConverter toleranceConverter;
        private PcbPadStackModeConverter padStackModeConverter;
        private PcbHoleTypeModeConverter holeTypeModeConverter;
        private PcbHandleConverter handleConverter;
        private PcbLayerV7Converter layerV7Converter;
        private PcbLayerDescrConverter layerDescrConverter;
        private PcbMaskExpansionModeConverter maskExpansionModeConverter;
        private PcbModelTypeConverter modelTypeConverter;
        private PcbBoardSideConverter boardSideConverter;
        private PcbModelSourceConverter modelSourceConverter;
        private PcbTargetLengthModeConverter targetLengthModeConverter;
        private PcbAccordionStyleConverter accordionStyleConverter;
        private PcbAccordionModeConverter accordionModeConverter;
        private PcbDrillLayerPairTypeConverter drillLayerPairTypeConverter;
        private PcbDrillTableColumnTypeConverter drillTableColumnTypeConverter;
        private PcbTextAlignmentConverter textAlignmentConverter;
        private PcbHoleSortOrderConverter holeSortOrderConverter;
        private PcbEmbeddedBoardOriginModeConverter embeddedBoardOriginModeConverter;
        private PcbDoubleComparer impedanceComparer;
        private PcbImpedanceConverter impedanceConverter;
        private PcbLayerStackTableColumnTypeConverter layerStackTableColumnTypeConverter;
        private LsmViaSpanTypeConverter lsmViaSpanTypeConverter;
        private LsmNullableDoubleConverter nullableDoubleConverter;
        private PcbMechLayerPairKindConverter mechLayerPairKindConverter;
        private PcbDaisyChainStyleConverter daisyChainStyleConverter;
        private PcbPourOverModeConverter pourOverModeConverter;
        private PcbPolyHatchStyleConverter polyHatchStyleConverter;
        private PcbSurroundPadWithConverter surroundPadWithConverter;
        private PcbRectangleCornerModeConverter rectangleCornerModeConverter;
        private PcbRegionKindConverter regionKindConverter;
        private PcbTextKindConverter textKindConverter;
        private PcbTextAutopositionConverter textAutopositionConverter;
        private PcbTextRotationConverter textRotationConverter;
        private LsmLengthValueConverter lengthValueConverter;
        private LsmMassValueConverter massValueConverter;
        private PcbDoubleComparer massComparer;
        private PcbMassConverter massConverter;
        private PcbRuleConstraintModeConverter ruleConstraintModeConverter;
        private PcbPlaneConnectStyleConverter planeConnectStyleConverter;
        private PcbCoordRectConverter coordRectConverter;
        private PcbRuleRoomKindConverter ruleRoomKindConverter;
        private PcbRuleAllowedOrientationsConverter ruleAllowedOrientationsConverter;
        private PcbCornerStyleConverter cornerStyleConverter;
        private PcbComponentKindConverter componentKindConverter;
        private PcbStimulusTypeConverter stimulusTypeConverter;
        private PcbStartLevelConverter startLevelConverter;
        private PcbTestpointValidConverter testpointValidConverter;
        private PcbTextRotationComparer textRotationComparer;
        private LsmLengthValueComparer lengthValueComparer;
        private LsmNullableDoubleComparer nullableDoubleComparer;
        private LsmMassValueComparer massValueComparer;
        private PcbPercentComparer percentComparer;
        private PcbPrimRotationComparer primRotationComparer;
        private PcbAngleComparer angleComparer;
        private PcbNetNameComparer netNameComparer;
        private PcbDoubleComparer doubleComparer;
        private PcbScaleComparer scaleComparer;
        private PcbHandleComparer handleComparer;
        private PcbLayerV7Comparer layerV7Comparer;
        private PcbLayerDescrComparer layerDescrComparer;
        private PcbCoordRectComparer coordRectComparer;
        private PcbCoordPointComparer coordPointComparer;
        private PcbPrimLocationComparer primLocationComparer;
        private PcbSizeComparer sizeComparer;
        private PcbAreaComparer areaComparer;
        /// <summary>
        /// The three on-layer size comparers share one type and differ only in the per-layer reader
        /// delegate each one is built with.
        /// </summary>
        private PcbSizeOnLayerComparer viaShapeSizeComparer;
        private PcbSizeOnLayerComparer padShapeSizeXComparer;
        private PcbSizeOnLayerComparer padShapeSizeYComparer;
        private PcbPropertyOnLayerComparer<byte> padShapeCornerRadiusComparer;
        private PcbShapeKindOnLayerConverter padShapeKindOnLayerConverter;
        private PcbShapeKindOnLayerComparer padShapeKindComparer;
        private PcbThermalReliefOnLayerComparer thermalReliefComparer;
        private PcbCustomPadShapeRegionOnLayerComparer customPadShapeRegionComparer;
        private PcbCustomPadShapeArcOnLayerComparer customPadShapeArcComparer;
        private PcbCounterHoleComparer counterHoleComparer;
        private PcbViaStructureConverter viaStructureConverter;
        private PcbViaStructureComparer viaStructureComparer;
        private DesignViewVisibleLayersConverter designViewVisibleLayersConverter;
        private DesignViewVisibleLayersComparer designViewVisibleLayersComparer;
        private PcbWirebondEndpointTypeConverter wirebondEndpointTypeConverter;
        private LsmRoughnessModelTypeConverter roughnessModelTypeConverter;

        /// <summary>
        /// Progress state for one board comparison. InitComparisonProgress sets the stage total and
        /// resets the counter, and each IsComparisonCanceled call advances the counter by one and
        /// stores the host's cancel answer in wasComparisonCanceled, which CompareBoardsInternal
        /// also reads directly after the primitive stage.
        /// </summary>
        private int comparisonStagesCount;
        private int currentComparisonStage;
        private bool wasComparisonCanceled;
        /// <summary>
        /// Supplies OutputPath, the folder for the graphite and meta files; the OutputFolder option
        /// reads and writes this value.
        /// </summary>
        private readonly IComparisonParameters parameters;

        /// <summary>
        /// Added to a TViewableObjectID so viewable ids and TObjectId values share one key space in
        /// registeredComparers. For example, viewable id 5 becomes key 1005, while a TObjectId
        /// keeps its own value. CompareObjectsOfKind treats any key at or above 1000 as a viewable
        /// id, so this relies on TObjectId values staying below 1000.
        /// </summary>
        private const int ViewableObjectIdOffset = 1000;

        /// <summary>
        /// Option names accepted by GetOptionInternal and SetOptionInternal and listed by
        /// GetSupportedOptionNamesInternal. The order of that list must line up with the value
        /// hints in GetSupportedOptionValuesInternal.
        /// </summary>
        private const string OptionOutputFolder = "OutputFolder";
        private const string OptionWriteOutputFiles = "WriteOutputFiles";
        private const string OptionLengthUnit = "LengthUnit";
        private const string OptionIgnoreProperties = "IgnoreProperties";
        private const string OptionIgnoreObjects = "IgnoreObjects";
        private const string OptionNotConflictingProperties = "NotConflictingProperties";
        private const string OptionUseGuidsForObjectIdentification = "UseGuidsForObjectIdentification";
        private const string OptionUseEcoComparer = "UseECOComparer";
        private const string OptionCompareLayersUsingLsm = "CompareLayersUsingLSM";
        private const string OptionCompareComponentParameters = "CompareComponentParameters";
        private const string OptionCompareNotDescendantBoard = "CompareNotDescendantBoard";
        private const string OptionAllowMergeObjectProperties = "AllowMergeObjectProperties";
        private const string OptionAddComponentMetadata = "AddComponentMetadata";
        private const string OptionAddRuleMetadata = "AddRuleMetadata";
        private const string OptionAddDiffPairMetadata = "AddDiffPairMetadata";
        private const string OptionAddXSignalMetadata = "AddXSignalMetadata";
        private const string OptionAddNetMetadata = "AddNetMetadata";
        private const string OptionAddLayerMetadata = "AddLayerMetadata";
        private const string OptionCompareInsideViaStitching = "CompareInsideViaStitching";
        private const string OptionCompareInsideViaShielding = "CompareInsideViaShielding";
        private const string OptionCompareInsideAccordion = "CompareInsideAccordion";

        /// <summary>
        /// Each property creates its instance with ??= on first read and returns the same instance
        /// afterwards. The two coordinate point converters differ only in the boolean passed to the
        /// constructor, and both are kept so callers can pick either form.
        /// </summary>
        public PcbCoordPointConverter CoordPointConverter => coordPointConverter ??= new PcbCoordPointConverter(true);
        public PcbCoordPointConverter CoordPointConverterNoOrigin => coordPointConverterNoOrigin ??= new PcbCoordPointConverter(false);
        public PcbPrimLocationConverter PrimLocationConverter => primLocationConverter ??= new PcbPrimLocationConverter();
        public PcbPrimRotationConverter PrimRotationConverter => primRotationConverter ??= new PcbPrimRotationConverter();
        public PcbShapeKindConverter PadShapeKindConverter => padShapeKindConverter ??= new PcbShapeKindConverter();
        public PcbSizeConverter SizeConverter => sizeConverter ??= new PcbSizeConverter();
        public PcbScaleConverter ScaleConverter => scaleConverter ??= new PcbScaleConverter();
        public PcbAreaConverter AreaConverter => areaConverter ??= new PcbAreaConverter();
        public PcbAngleConverter AngleConverter => angleConverter ??= new PcbAngleConverter();
        public PcbSecondsConverter SecondsConverter => secondsConverter ??= new PcbSecondsConverter();
        public PcbPicoSecondsConverter PicoSecondsConverter => picoSecondsConverter ??= new PcbPicoSecondsConverter();
        public PcbPercentConverter PercentConverter => percentConverter ??= new PcbPercentConverter();
        public PcbSmartUnionAlignmentConverter SmartUnionAlignmentConverter => smartUnionAlignmentConverter ??= new PcbSmartUnionAlignmentConverter();
        public PcbDrillTableStyleConverter DrillTableStyleConverter => drillTableStyleConverter ??= new PcbDrillTableStyleConverter();
        public PcbUnitConverter UnitConverter => unitConverter ??= new PcbUnitConverter();
        public PcbUIntConverter UIntConverter => uintConverter ??= new PcbUIntConverter();
        public PcbDrillSymbolKindConverter DrillSymbolKindConverter => drillSymbolKindConverter ??= new PcbDrillSymbolKindConverter();
        public PcbNetNameConverter NetNameConverter => netNameConverter ??= new PcbNetNameConverter();
        public PcbToleranceConverter ToleranceConverter => toleranceConverter ??= new PcbToleranceConverter();
        public PcbPadStackModeConverter PadStackModeConverter => padStackModeConverter ??= new PcbPadStackModeConverter();
        public PcbHoleTypeModeConverter HoleTypeModeConverter => holeTypeModeConverter ??= new PcbHoleTypeModeConverter();
        public PcbHandleConverter HandleConverter => handleConverter ??= new PcbHandleConverter();
        public PcbLayerV7Converter LayerV7Converter => layerV7Converter ??= new PcbLayerV7Converter();
        public PcbLayerDescrConverter LayerDescrConverter => layerDescrConverter ??= new PcbLayerDescrConverter();
        public PcbMaskExpansionModeConverter MaskExpansionModeConverter => maskExpansionModeConverter ??= new PcbMaskExpansionModeConverter();
        public PcbModelTypeConverter ModelTypeConverter => modelTypeConverter ??= new PcbModelTypeConverter();
        public PcbBoardSideConverter BoardSideConverter => boardSideConverter ??= new PcbBoardSideConverter();
        public PcbModelSourceConverter ModelSourceConverter => modelSourceConverter ??= new PcbModelSourceConverter();
        public PcbTargetLengthModeConverter TargetLengthModeConverter => targetLengthModeConverter ??= new PcbTargetLengthModeConverter();
        public PcbAccordionStyleConverter AccordionStyleConverter => accordionStyleConverter ??= new PcbAccordionStyleConverter();
        public PcbAccordionModeConverter AccordionModeConverter => accordionModeConverter ??= new PcbAccordionModeConverter();
        public PcbDrillLayerPairTypeConverter DrillLayerPairTypeConverter => drillLayerPairTypeConverter ??= new PcbDrillLayerPairTypeConverter();
        public PcbDrillTableColumnTypeConverter DrillTableColumnTypeConverter => drillTableColumnTypeConverter ??= new PcbDrillTableColumnTypeConverter();
        public PcbTextAlignmentConverter TextAlignmentConverter => textAlignmentConverter ??= new PcbTextAlignmentConverter();
        public PcbHoleSortOrderConverter HoleSortOrderConverter => holeSortOrderConverter ??= new PcbHoleSortOrderConverter();
        public PcbEmbeddedBoardOriginModeConverter EmbeddedBoardOriginModeConverter => embeddedBoardOriginModeConverter ??= new PcbEmbeddedBoardOriginModeConverter();
        /// <summary>
        /// Impedance and mass values are compared by PcbDoubleComparer instances built with 0.01, a
        /// far looser tolerance value than the 1e-12 given to the general DoubleComparer below.
        /// </summary>
        public PcbDoubleComparer ImpedanceComparer => impedanceComparer ??= new PcbDoubleComparer(0.01);
        public PcbImpedanceConverter ImpedanceConverter => impedanceConverter ??= new PcbImpedanceConverter();
        public PcbLayerStackTableColumnTypeConverter LayerStackTableColumnTypeConverter => layerStackTableColumnTypeConverter ??= new PcbLayerStackTableColumnTypeConverter();
        public LsmViaSpanTypeConverter LsmViaSpanTypeConverter => lsmViaSpanTypeConverter ??= new LsmViaSpanTypeConverter();
        public LsmNullableDoubleConverter NullableDoubleConverter => nullableDoubleConverter ??= new LsmNullableDoubleConverter();
        public PcbMechLayerPairKindConverter MechLayerPairKindConverter => mechLayerPairKindConverter ??= new PcbMechLayerPairKindConverter();
        public PcbDaisyChainStyleConverter DaisyChainStyleConverter => daisyChainStyleConverter ??= new PcbDaisyChainStyleConverter();
        public PcbPourOverModeConverter PourOverModeConverter => pourOverModeConverter ??= new PcbPourOverModeConverter();
        public PcbPolyHatchStyleConverter PolyHatchStyleConverter => polyHatchStyleConverter ??= new PcbPolyHatchStyleConverter();
        public PcbSurroundPadWithConverter SurroundPadWithConverter => surroundPadWithConverter ??= new PcbSurroundPadWithConverter();
        public PcbRectangleCornerModeConverter RectangleCornerModeConverter => rectangleCornerModeConverter ??= new PcbRectangleCornerModeConverter();
        public PcbRegionKindConverter RegionKindConverter => regionKindConverter ??= new PcbRegionKindConverter();
        public PcbTextKindConverter TextKindConverter => textKindConverter ??= new PcbTextKindConverter();
        public PcbTextAutopositionConverter TextAutopositionConverter => textAutopositionConverter ??= new PcbTextAutopositionConverter();
        public PcbTextRotationConverter TextRotationConverter => textRotationConverter ??= new PcbTextRotationConverter();
        public LsmLengthValueConverter LengthValueConverter => lengthValueConverter ??= new LsmLengthValueConverter();
        public LsmMassValueConverter MassValueConverter => massValueConverter ??= new LsmMassValueConverter();
        public PcbDoubleComparer MassComparer => massComparer ??= new PcbDoubleComparer(0.01);
        public PcbMassConverter MassConverter => massConverter ??= new PcbMassConverter();
        public PcbRuleConstraintModeConverter RuleConstraintModeConverter => ruleConstraintModeConverter ??= new PcbRuleConstraintModeConverter();
        public PcbPlaneConnectStyleConverter PlaneConnectStyleConverter => planeConnectStyleConverter ??= new PcbPlaneConnectStyleConverter();
        public PcbCoordRectConverter CoordRectConverter => coordRectConverter ??= new PcbCoordRectConverter();
        public PcbRuleRoomKindConverter RuleRoomKindConverter => ruleRoomKindConverter ??= new PcbRuleRoomKindConverter();
        public PcbRuleAllowedOrientationsConverter RuleAllowedOrientationsConverter => ruleAllowedOrientationsConverter ??= new PcbRuleAllowedOrientationsConverter();
        public PcbCornerStyleConverter CornerStyleConverter => cornerStyleConverter ??= new PcbCornerStyleConverter();
        public PcbComponentKindConverter ComponentKindConverter => componentKindConverter ??= new PcbComponentKindConverter();
        public PcbStimulusTypeConverter StimulusTypeConverter => stimulusTypeConverter ??= new PcbStimulusTypeConverter();
        public PcbStartLevelConverter StartLevelConverter => startLevelConverter ??= new PcbStartLevelConverter();
        public PcbTestpointValidConverter TestpointValidConverter => testpointValidConverter ??= new PcbTestpointValidConverter();
        public PcbTextRotationComparer TextRotationComparer => textRotationComparer ??= new PcbTextRotationComparer();
        public LsmLengthValueComparer LengthValueComparer => lengthValueComparer ??= new LsmLengthValueComparer();
        public LsmNullableDoubleComparer NullableDoubleComparer => nullableDoubleComparer ??= new LsmNullableDoubleComparer();
        public LsmMassValueComparer MassValueComparer => massValueComparer ??= new LsmMassValueComparer();
        public PcbPercentComparer PercentComparer => percentComparer ??= new PcbPercentComparer();
        public PcbPrimRotationComparer PrimRotationComparer => primRotationComparer ??= new PcbPrimRotationComparer();
        public PcbAngleComparer AngleComparer => angleComparer ??= new PcbAngleComparer();
        public PcbNetNameComparer NetNameComparer => netNameComparer ??= new PcbNetNameComparer();
        public PcbDoubleComparer DoubleComparer => doubleComparer ??= new PcbDoubleComparer(1e-12);
        public PcbScaleComparer ScaleComparer => scaleComparer ??= new PcbScaleComparer();
        public PcbHandleComparer HandleComparer => handleComparer ??= new PcbHandleComparer();
        public PcbLayerV7Comparer LayerV7Comparer => layerV7Comparer ??= new PcbLayerV7Comparer();
        public PcbLayerDescrComparer LayerDescrComparer => layerDescrComparer ??= new PcbLayerDescrComparer();
        /// <summary>
        /// These geometry comparers take the shared Context, so they see the length unit and the
        /// board origin that CompareBoardsInternal stores there. Context is assigned in the
        /// constructor, so it already exists when any of these properties is first read.
        /// </summary>
        public PcbCoordRectComparer CoordRectComparer => coordRectComparer ??= new PcbCoordRectComparer(Context);
        public PcbCoordPointComparer CoordPointComparer => coordPointComparer ??= new PcbCoordPointComparer(Context);
        public PcbPrimLocationComparer PrimLocationComparer => primLocationComparer ??= new PcbPrimLocationComparer(Context);
        public PcbSizeComparer SizeComparer => sizeComparer ??= new PcbSizeComparer(Context);
        public PcbAreaComparer AreaComparer => areaComparer ??= new PcbAreaComparer(Context);

        /// <summary>
        /// The delegate reads a via's stack size on the layer asked for. The primitive given must
        /// be a via: for any other type the as cast yields null and the call throws.
        /// </summary>
        public PcbSizeOnLayerComparer ViaShapeSizeComparer => viaShapeSizeComparer ??= new PcbSizeOnLayerComparer(Context,
            (prim, layer) => (prim as IPCB_Via).GetState_StackSizeOnLayer(layer));

        /// <summary>
        /// Pad X and Y stack sizes are read by separate delegates, one comparer for each axis; the
        /// primitive must be a pad.
        /// </summary>
        public PcbSizeOnLayerComparer PadShapeSizeXComparer => padShapeSizeXComparer ??= new PcbSizeOnLayerComparer(Context,
            (prim, layer) => (prim as IPCB_Pad).GetState_XStackSizeOnLayer(layer));

        public PcbSizeOnLayerComparer PadShapeSizeYComparer => padShapeSizeYComparer ??= new PcbSizeOnLayerComparer(Context,
            (prim, layer) => (prim as IPCB_Pad).GetState_YStackSizeOnLayer(layer));

        /// <summary>
        /// Corner radius is read per layer as a byte percentage through IPCB_Pad3, so the pad
        /// passed in must implement that interface.
        /// </summary>
        public PcbPropertyOnLayerComparer<byte> PadShapeCornerRadiusComparer => padShapeCornerRadiusComparer ??= new PcbPropertyOnLayerComparer<byte>(Context,
            (prim, layer) => (prim as IPCB_Pad3).GetState_StackCRPctOnLayer(layer));

        /// <summary>
        /// Both the shape kind converter and the shape kind comparer go through GetShapeKind, so a
        /// custom shape's kind text is part of both the shown value and the compared value.
        /// </summary>
        public PcbShapeKindOnLayerConverter PadShapeKindOnLayerConverter => padShapeKindOnLayerConverter ??= new PcbShapeKindOnLayerConverter(
            (prim, layer) => GetShapeKind(prim as IPCB_Pad, layer, Context));

        public PcbShapeKindOnLayerComparer PadShapeKindComparer => padShapeKindComparer ??= new PcbShapeKindOnLayerComparer(Context,
            (prim, layer) => GetShapeKind(prim as IPCB_Pad, layer, Context));

        /// <summary>
        /// Returns the name of the pad's stack shape on the layer. For a custom shape it appends a
        /// comma and the custom shape kind, giving "eCustomShape," followed by that kind, so two
        /// custom pads whose custom kinds differ compare as different shapes even though their
        /// TShape is the same.
        /// </summary>
        private string GetShapeKind(IPCB_Pad pad, TV7_Layer layer, IComparisonContext context)
        {
            TShape shape = pad.GetState_StackShapeOnLayer(layer);
            if (shape == TShape.eCustomShape)
            {
                string customShapeKind = (pad as IPCB_CustomPadShape).GetProperty_CustomShapeKind(layer).ToString();
                return shape.ToString() + "," + customShapeKind;
            }
            return shape.ToString();
        }

        /// <summary>
        /// Thermal relief data is read per layer through IPCB_PolygonThermalRelief; the primitive
        /// must implement that interface.
        /// </summary>
        public PcbThermalReliefOnLayerComparer ThermalReliefComparer => thermalReliefComparer ??= new PcbThermalReliefOnLayerComparer(Context,
            (prim, layer) => (prim as IPCB_PolygonThermalRelief).GetProperty_ThermalReliefData(layer));

        /// <summary>
        /// Custom pad shapes are read per layer and split by geometry. This comparer gets the shape
        /// only when it is a region, the arc comparer below only when it is an arc; in any other
        /// case the as cast passes null to the comparer.
        /// </summary>
        public PcbCustomPadShapeRegionOnLayerComparer CustomPadShapeRegionComparer => customPadShapeRegionComparer ??= new PcbCustomPadShapeRegionOnLayerComparer(Context,
            (prim, layer) => (prim as IPCB_CustomPadShape).GetProperty_CustomShape(layer) as IPCB_Region);

        public PcbCustomPadShapeArcOnLayerComparer CustomPadShapeArcComparer => customPadShapeArcComparer ??= new PcbCustomPadShapeArcOnLayerComparer(Context,
            (prim, layer) => (prim as IPCB_CustomPadShape).GetProperty_CustomShape(layer) as IPCB_Arc);

        public PcbCounterHoleComparer CounterHoleComparer => counterHoleComparer ??= new PcbCounterHoleComparer(Context);
        public PcbViaStructureConverter ViaStructureConverter => viaStructureConverter ??= new PcbViaStructureConverter();
        public PcbViaStructureComparer ViaStructureComparer => viaStructureComparer ??= new PcbViaStructureComparer();
        public DesignViewVisibleLayersConverter DesignViewVisibleLayersConverter => designViewVisibleLayersConverter ??= new DesignViewVisibleLayersConverter();
        public DesignViewVisibleLayersComparer DesignViewVisibleLayersComparer => designViewVisibleLayersComparer ??= new DesignViewVisibleLayersComparer();

        /// <summary>
        /// These converters are created eagerly by their field initializers further down, so these
        /// properties only hand out the existing instances.
        /// </summary>
        public PcbDimensionKindConverter PcbDimensionKindConverter => pcbDimensionKindConverter;
        public PcbDimensionTextPositionConverter PcbDimensionTextPositionConverter => pcbDimensionTextPositionConverter;
        public PcbDimensionUnitConverter PcbDimensionUnitConverter => pcbDimensionUnitConverter;
        public PcbDimensionArrowPositionConverter PcbDimensionArrowPositionConverter => pcbDimensionArrowPositionConverter;
        public PcbUnitStyleConverter PcbUnitStyleConverter => pcbUnitStyleConverter;
        public PcbObjectClearanceIdConverter PcbObjectClearanceIdConverter => pcbObjectClearanceIdConverter;
        public PcbRuleKindConverter PcbRuleKindConverter => pcbRuleKindConverter;
        public PcbNetScopeConverter PcbNetScopeConverter => pcbNetScopeConverter;
        public PcbRuleLayerKindConverter PcbRuleLayerKindConverter => pcbRuleLayerKindConverter;
        public PcbClearanceMatrixObjectClearanceIdConverter PcbClearanceMatrixObjectClearanceIdConverter => pcbClearanceMatrixObjectClearanceIdConverter;
        public PcbWirebondEndpointTypeConverter WirebondEndpointTypeConverter => wirebondEndpointTypeConverter ??= new PcbWirebondEndpointTypeConverter();
        public PcbCelsiusTemperatureValueConverter PcbCelsiusTemperatureValueConverter => pcbCelsiusTemperatureValueConverter;
        public PcbMilValueConverter PcbMilValueConverter => pcbMilValueConverter;
        public PcbMmValueConverter PcbMmValueConverter => pcbMmValueConverter;
        public PcbNOhmResistivityValueConverter PcbNOhmResistivityValueConverter => pcbNOhmResistivityValueConverter;
        public LsmRoughnessModelTypeConverter RoughnessModelTypeConverter => roughnessModelTypeConverter ??= new LsmRoughnessModelTypeConverter();

        /// <summary>
        /// Host client used to open documents, create the export board, reach the PCB server, read
        /// LSM documents and read or set layer colors.
        /// </summary>
        private IClient Client { get; }

        public PcbComparisonContext Context { get; }

        /// <summary>
        /// The unit is stored on the shared Context rather than here, so every comparer holding
        /// Context sees a change made through this property or through the LengthUnit option.
        /// </summary>
        public LengthUnit LengthUnit
        {
            get { return Context.LengthUnit; }
            set { Context.LengthUnit = value; }
        }

        public bool UseEcoComparer { get; set; }
        public bool AddPropertiesForRemovedObjects { get; set; }
        public bool AddComponentMetadata { get; set; }
        public bool AddRuleMetadata { get; set; }
        public bool AddDiffPairMetadata { get; set; }
        public bool AddXSignalMetadata { get; set; }
        public bool AddNetMetadata { get; set; }
        public bool AddLayerMetadata { get; set; }
        /// <summary>
        /// Read by the acceptObject filter in CollectDifferences. An object that is not valid for
        /// comparison by itself is still compared when its parent smart union is a via stitching,
        /// via shielding or accordion object and the matching flag is on.
        /// </summary>
        public bool CompareInsideViaStitching { get; set; }
        public bool CompareInsideViaShielding { get; set; }
        public bool CompareInsideAccordion { get; set; }

        /// <summary>
        /// Converters created at construction, using the same per-layer reader delegates as the
        /// matching comparers above, so a shown value and a compared value come from the same
        /// primitive state.
        /// </summary>
        public PcbSizeOnLayerConverter ViaShapeSizeConverter { get; } = new PcbSizeOnLayerConverter(
            (prim, layer) => (prim as IPCB_Via).GetState_StackSizeOnLayer(layer));

        public PcbSizeOnLayerConverter PadShapeSizeXConverter { get; } = new PcbSizeOnLayerConverter(
            (prim, layer) => (prim as IPCB_Pad).GetState_XStackSizeOnLayer(layer));

        public PcbSizeOnLayerConverter PadShapeSizeYConverter { get; } = new PcbSizeOnLayerConverter(
            (prim, layer) => (prim as IPCB_Pad).GetState_YStackSizeOnLayer(layer));

        public PcbPercentOnLayerConverter PadShapeCornerRadiusConverter { get; } = new PcbPercentOnLayerConverter(
            (prim, layer) => (prim as IPCB_Pad3).GetState_StackCRPctOnLayer(layer));

        public PcbThermalReliefOnLayerConverter ThermalReliefConverter { get; } = new PcbThermalReliefOnLayerConverter(
            (prim, layer) => (prim as IPCB_PolygonThermalRelief).GetProperty_ThermalReliefData(layer));

        public PcbCustomPadShapeRegionOnLayerConverter CustomPadShapeRegionConverter { get; } = new PcbCustomPadShapeRegionOnLayerConverter(
            (prim, layer) => (prim as IPCB_CustomPadShape).GetProperty_CustomShape(layer) as IPCB_Region);

        public PcbCustomPadShapeArcOnLayerConverter CustomPadShapeArcConverter { get; } = new PcbCustomPadShapeArcOnLayerConverter(
            (prim, layer) => (prim as IPCB_CustomPadShape).GetProperty_CustomShape(layer) as IPCB_Arc);

        public PcbCounterHoleConverter CounterHoleConverter { get; } = new PcbCounterHoleConverter();

        private PcbDimensionKindConverter pcbDimensionKindConverter = new PcbDimensionKindConverter();
        private PcbDimensionTextPositionConverter pcbDimensionTextPositionConverter = new PcbDimensionTextPositionConverter();
        private PcbDimensionUnitConverter pcbDimensionUnitConverter = new PcbDimensionUnitConverter();
        private PcbDimensionArrowPositionConverter pcbDimensionArrowPositionConverter = new PcbDimensionArrowPositionConverter();
        private PcbUnitStyleConverter pcbUnitStyleConverter = new PcbUnitStyleConverter();
        private PcbObjectClearanceIdConverter pcbObjectClearanceIdConverter = new PcbObjectClearanceIdConverter();
        private PcbRuleKindConverter pcbRuleKindConverter = new PcbRuleKindConverter();
        private PcbNetScopeConverter pcbNetScopeConverter = new PcbNetScopeConverter();
        private PcbRuleLayerKindConverter pcbRuleLayerKindConverter = new PcbRuleLayerKindConverter();
        private PcbClearanceMatrixObjectClearanceIdConverter pcbClearanceMatrixObjectClearanceIdConverter = new PcbClearanceMatrixObjectClearanceIdConverter();
        private PcbCelsiusTemperatureValueConverter pcbCelsiusTemperatureValueConverter = new PcbCelsiusTemperatureValueConverter();
        private PcbMilValueConverter pcbMilValueConverter = new PcbMilValueConverter();
        private PcbMmValueConverter pcbMmValueConverter = new PcbMmValueConverter();
        private PcbNOhmResistivityValueConverter pcbNOhmResistivityValueConverter = new PcbNOhmResistivityValueConverter();

        /// <summary>
        /// Defaults: GUID use, file output, LSM layer comparison, component parameters, comparing
        /// boards that are not descendants, and property merging are on. For PcbHandles to use
        /// GUIDs, UseGuidsIfPossible and UseGuidsOverride must both be true and the two boards'
        /// GUIDs must be equal. UseGuidsForObjectIdentification reads and writes only
        /// UseGuidsIfPossible.
        /// </summary>
        public bool UseGuidsIfPossible { get; set; } = true;
        public bool UseGuidsOverride { get; set; } = true;
        public bool WriteOutputFiles { get; set; } = true;
        public bool CompareLayersUsingLsm { get; set; } = true;
        public bool CompareComponentParameters { get; set; } = true;
        public bool CompareNotDescendantBoard { get; set; } = true;
        public bool AllowMergeObjectProperties { get; set; } = true;

        /// <summary>
        /// Maps object id keys, either TObjectId values or viewable ids plus
        /// ViewableObjectIdOffset, to their comparer. It is filled on the first GetObjectComparer
        /// call and has no entry for kinds listed as ignored at that time.
        /// </summary>
        private readonly Dictionary<int, IObjectComparer> registeredComparers = new Dictionary<int, IObjectComparer>();

        /// <summary>
        /// Creates a fresh PcbComparisonContext carrying the given length unit before any comparer
        /// exists. The comparers built later capture this Context.
        /// </summary>
        public PcbComparer(Environment environment, IComparisonParameters parameters, LengthUnit lengthUnit)
        {
            Client = environment.Client;
            Context = new PcbComparisonContext();
            Context.LengthUnit = lengthUnit;
            this.parameters = parameters;
        }

        public IValueConverter<T> GetConverter<T>()
        {
            return null;
        }

        /// <summary>
        /// Maps a viewable id to its dictionary key by adding the offset.
        /// </summary>
        private int GetObjectId(TViewableObjectID objectId)
        {
            return (int)objectId + ViewableObjectIdOffset;
        }

        /// <summary>
        /// TObjectId values are used as keys unchanged.
        /// </summary>
        private int GetObjectId(TObjectId objectId)
        {
            return (int)objectId;
        }

        /// <summary>
        /// Registers the comparer under the key unless its kind, read with GetKind(null), is
        /// ignored. In that case it returns false and stores nothing, so later lookups for that key
        /// give null and every stage that uses that kind is skipped.
        /// </summary>
        private bool RegisterComparer(int objectId, IObjectComparer comparer)
        {
            if (IsObjectKindIgnored(comparer.GetKind(null)))
                return false;
            registeredComparers[objectId] = comparer;
            return true;
        }

        private bool RegisterComparer(TViewableObjectID objectId, IObjectComparer comparer)
        {
            return RegisterComparer(GetObjectId(objectId), comparer);
        }

        private bool RegisterComparer(TObjectId objectId, IObjectComparer comparer)
        {
            return RegisterComparer(GetObjectId(objectId), comparer);
        }

        /// <summary>
        /// Rebuilds the table from scratch; the Clear call makes a repeat run start empty. Rules
        /// are keyed by TObjectId.eRuleObject and every other kind by its viewable id. Each
        /// comparer gets this class as its converter provider and the shared Context. A later entry
        /// with an already used key would replace the earlier one.
        /// </summary>
        private void RegisterComparers()
        {
            registeredComparers.Clear();
            RegisterComparer(TObjectId.eRuleObject, new PcbRuleComparer<IPCB_Rule>(this, Context));
            RegisterComparer(TViewableObjectID.eViewableObject_Net, new PcbNetComparer<IPCB_Net>(this, Context));
            RegisterComparer(TViewableObjectID.eViewableObject_Component, new PcbComponentComparer<IPCB_Component>(this, Context));
            RegisterComparer(TViewableObjectID.eViewableObject_Track, new PcbTrackComparer<IPCB_Track>(this, Context));
            RegisterComparer(TViewableObjectID.eViewableObject_Arc, new PcbArcComparer<IPCB_Arc>(this, Context));
            RegisterComparer(TViewableObjectID.eViewableObject_Region, new PcbRegionComparer<IPCB_Region>(this, Context));
            RegisterComparer(TViewableObjectID.eViewableObject_Fill, new PcbFillComparer<IPCB_Fill>(this, Context));
            RegisterComparer(TViewableObjectID.eViewableObject_Pad, new PcbPadComparer<IPCB_Pad>(this, Context));
            RegisterComparer(TViewableObjectID.eViewableObject_Via, new PcbViaComparer<IPCB_Via>(this, Context));
            RegisterComparer(TViewableObjectID.eViewableObject_Board, new PcbBoardShapeComparer<IPCB_BoardOutline>(this, Context));
            RegisterComparer(TViewableObjectID.eViewableObject_Text, new PcbTextComparer<IPCB_Text>(this, Context));
            RegisterComparer(TViewableObjectID.eViewableObject_FromTo, new PcbFromToComparer<IPCB_FromTo>(this, Context));
            RegisterComparer(TViewableObjectID.eViewableObject_Poly, new PcbPolygonComparer<IPCB_Polygon>(this, Context));
            RegisterComparer(TViewableObjectID.eViewableObject_DrillTable, new PcbDrillTableComparer<IPCB_DrillTableSU>(this, Context));
            RegisterComparer(TViewableObjectID.eViewableObject_LayerStackTable, new PcbLayerStackTableComparer<IPCB_LayerStackTable>(this, Context));
            RegisterComparer(TViewableObjectID.eViewableObject_Class, new PcbClassComparer<IPCB_ObjectClass>(this, Context));
            RegisterComparer(TViewableObjectID.eViewableObject_DifferentialPair, new PcbDiffPairComparer<IPCB_DifferentialPair>(this, Context));
            RegisterComparer(TViewableObjectID.eViewableObject_ComponentBody, new Pcb3dBodyComparer<IPCB_ComponentBody>(this, Context));
            RegisterComparer(TViewableObjectID.eViewableObject_AccordionObject, new PcbAccordionComparer<IPCB_Accordion2>(this, Context));
            RegisterComparer(TViewableObjectID.eViewableObject_EmbeddedBoard, new PcbEmbeddedBoardComparer<IPCB_EmbeddedBoard>(this, Context));
            RegisterComparer(TViewableObjectID.eViewableObject_ViaStitching, new PcbViaStitchingComparer<IPCB_ViaStitchingSU>(this, Context));
            RegisterComparer(TViewableObjectID.eViewableObject_ViaShielding, new PcbViaShieldingComparer<IPCB_ViaShieldingSU2>(this, Context));
            RegisterComparer(TViewableObjectID.eViewableObject_OLEObject, new PcbOLEComparer<IPCB_OLEMetadata>(this, Context));
            RegisterComparer(TViewableObjectID.eViewableObject_Rectangle, new PcbRectangleComparer<IPCB_RectangleTool>(this, Context));
            RegisterComparer(TViewableObjectID.eViewableObject_Viewport, new PcbDesignViewComparer<IPCB_Viewport>(this, Context));
            RegisterComparer(TViewableObjectID.eViewableObject_AngularDimension, new PcbAngularDimensionComparer<IPCB_AngularDimension>(this, Context));
            RegisterComparer(TViewableObjectID.eViewableObject_BaselineDimension, new PcbBaselineDimensionComparer<IPCB_BaselineDimension>(this, Context));
            RegisterComparer(TViewableObjectID.eViewableObject_LeaderDimension, new PcbLeaderDimensionComparer<IPCB_LeaderDimension>(this, Context));
            RegisterComparer(TViewableObjectID.eViewableObject_RadialDimension, new PcbRadialDimensionComparer<IPCB_RadialDimension>(this, Context));
            RegisterComparer(TViewableObjectID.eViewableObject_LinearDimension, new PcbLinearDimensionComparer<IPCB_LinearDimension>(this, Context));
            RegisterComparer(TViewableObjectID.eViewableObject_DatumDimension, new PcbDatumDimensionComparer<IPCB_DatumDimension>(this, Context));
            RegisterComparer(TViewableObjectID.eViewableObject_CenterDimension, new PcbCenterDimensionComparer<IPCB_CenterDimension>(this, Context));
            RegisterComparer(TViewableObjectID.eViewableObject_OriginalDimension, new PcbOriginalDimensionComparer<IPCB_OriginalDimension>(this, Context));
            RegisterComparer(TViewableObjectID.eViewableObject_LinearDiameterDimension, new PcbLinearDiameterDimensionComparer<IPCB_LinearDiameterDimension>(this, Context));
            RegisterComparer(TViewableObjectID.eViewableObject_RadialDiameterDimension, new PcbRadialDiameterDimensionComparer<IPCB_RadialDiameterDimension>(this, Context));
            RegisterComparer(TViewableObjectID.eViewableObject_Wirebond, new PcbWirebondComparer<IPCB_Wirebond>(this, Context));
        }

        /// <summary>
        /// Registers the comparers on the first lookup, so the ignore lists set through options
        /// before that point decide which kinds are present; ignore settings changed afterwards do
        /// not alter the table. Returns null for an unknown or ignored key.
        /// </summary>
        public IObjectComparer GetObjectComparer(int objectId)
        {
            if (registeredComparers.Count == 0)
                RegisterComparers();
            if (registeredComparers.TryGetValue(objectId, out IObjectComparer comparer))
                return comparer;
            return null;
        }

        public IObjectComparer GetObjectComparer(TObjectId objectId)
        {
            return GetObjectComparer(GetObjectId(objectId));
        }

        public IObjectComparer GetObjectComparer(TViewableObjectID objectId)
        {
            return GetObjectComparer(GetObjectId(objectId));
        }

        /// <summary>
        /// Tries the primitive's viewable id first and falls back to its TObjectId, which is how
        /// rule objects find their comparer. A null primitive gives null.
        /// </summary>
        public IObjectComparer GetObjectComparer(IPCB_Primitive obj)
        {
            if (obj == null)
                return null;
            IObjectComparer comparer = GetObjectComparer(obj.GetState_ViewableObjectID());
            if (comparer == null)
                comparer = GetObjectComparer(obj.GetState_ObjectID());
            return comparer;
        }

        /// <summary>
        /// Picks the comparer from whichever side exists, so obj1 may be null for an added object
        /// and obj2 for a removed one. Returns null when both are null or when the kind has no
        /// registered comparer.
        /// </summary>
        public ObjectDifference Compare(IPCB_Primitive obj1, IPCB_Primitive obj2)
        {
            return GetObjectComparer(obj1 ?? obj2)?.Compare(obj1, obj2);
        }

        /// <summary>
        /// Both typed overloads turn the id into a key and always pass skipDuplicates as true.
        /// </summary>
        private CollectionPropertyDifference CompareObjectsOfKind<TObj>(TViewableObjectID objectId, IPCB_LayerSet layerSet, IPCB_Board board1, IPCB_Board board2, Predicate<TObj> acceptObjectCallback = null, Action<TObj, TObj, ObjectDifference> resultCallback = null) where TObj : class
        {
            return CompareObjectsOfKind(GetObjectId(objectId), layerSet, board1, board2, true, acceptObjectCallback, resultCallback);
        }

        private CollectionPropertyDifference CompareObjectsOfKind<TObj>(TObjectId objectId, IPCB_LayerSet layerSet, IPCB_Board board1, IPCB_Board board2, Predicate<TObj> acceptObjectCallback = null, Action<TObj, TObj, ObjectDifference> resultCallback = null) where TObj : class
        {
            return CompareObjectsOfKind(GetObjectId(objectId), layerSet, board1, board2, true, acceptObjectCallback, resultCallback);
        }

        /// <summary>
        /// Compares every object of one kind on the given layers of both boards and returns them as
        /// one collection, or null when the kind has no registered comparer. Each board's objects
        /// are filtered by kind, by the optional callback and, when skipDuplicates is set, by
        /// handle. They are then matched by the comparer's matching methods, and each non-null
        /// difference is added to the result and also passed to resultCallback.
        /// </summary>
        private CollectionPropertyDifference CompareObjectsOfKind<TObj>(int objectId, IPCB_LayerSet layerSet, IPCB_Board board1, IPCB_Board board2, bool skipDuplicates, Predicate<TObj> acceptObjectCallback = null, Action<TObj, TObj, ObjectDifference> resultCallback = null) where TObj : class
        {
            IObjectComparer comparer = GetObjectComparer(objectId);
            if (comparer == null)
                return null;

            // Ignored properties for this kind are pushed into the comparer before any matching or
            // comparing happens.
            SetPropertiesToIgnore(comparer);
            var matcher = new ObjectListsMatcher<TObj>(comparer.MatchingMethodsProvider);
            // Keys at or above the offset came from viewable ids, so each primitive's id is read
            // the same way before it is checked against the key.
            bool useViewableId = objectId >= ViewableObjectIdOffset;
            // Handles already seen on the board being read. The predicate below shares this set,
            // and it is cleared between the two boards, so one board's handles never hide the
            // other's.
            var usedKeys = new HashSet<string>();

            Predicate<IPCB_Primitive> acceptPrimitive = prim =>
            {
                int primObjectId = useViewableId ? GetObjectId(prim.GetState_ViewableObjectID()) : GetObjectId(prim.GetState_ObjectID());
                if (primObjectId != objectId)
                    return false;
                // The direct cast assumes TObj is the interface that belongs to this object id; a
                // mismatch throws InvalidCastException.
                if (acceptObjectCallback != null && !acceptObjectCallback((TObj)prim))
                    return false;
                // Only the first primitive with a given handle on a board is kept. Later ones are
                // logged at debug level and dropped, so the matcher sees each handle once per
                // board.
                if (skipDuplicates)
                {
                    string key = PcbHandles.GetHandle(prim, false);
                    if (usedKeys.Contains(key))
                    {
                        SystemLogger.Debug($"Primitive \"{prim.GetState_DescriptorString()}\" with key \"{key}\" is duplicated in PCB");
                        return false;
                    }
                    usedKeys.Add(key);
                }
                return true;
            };

            // Each board is read with a cleared key set. The ToList calls run the filter to
            // completion before the next Clear; lazy enumeration after the second Clear would mix
            // the two boards' keys.
            usedKeys.Clear();
            List<TObj> objects1 = EdpHelper.GetBoardObjects2(board1, layerSet, acceptPrimitive).Cast<TObj>().ToList();
            usedKeys.Clear();
            List<TObj> objects2 = EdpHelper.GetBoardObjects2(board2, layerSet, acceptPrimitive).Cast<TObj>().ToList();
            // ToList runs the matching once before the loop below walks the pairs.
            var pairs = matcher.Match(objects1, objects2).ToList();

            // The collection takes the comparer's kind as its name and that kind plus "
            // collection" as its second value, for example kind X gives "X" and "X collection".
            var result = new CollectionPropertyDifference(comparer.GetKind(null), comparer.GetKind(null) + " collection");
            foreach (var pair in pairs)
            {
                // A pair for which the comparer returns null reaches neither the collection nor
                // the callback.
                ObjectDifference diff = comparer.Compare(pair.Obj1, pair.Obj2);
                if (diff != null)
                {
                    result.AddItem(diff);
                    resultCallback?.Invoke(pair.Obj1, pair.Obj2, diff);
                }
            }
            return result;
        }

        /// <summary>
        /// Builds the LSM layer comparer and checks its kind first, so an ignored kind skips the
        /// document lookups. Otherwise the LSM document of each board is fetched and all their
        /// layers are compared as "LSM Layers".
        /// </summary>
        public CollectionPropertyDifference CompareLsmLayerStackups(IPCB_Board board1, IPCB_Board board2)
        {
            IObjectComparer comparer = new PcbLsmLayerComparer<ILsmSdkLayer2>(this, Context);
            if (IsObjectKindIgnored(comparer.GetKind(null)))
                return null;
            var lsmDocument1 = LsmHelper.GetLsmDocumentFromPcb(Client, board1);
            var lsmDocument2 = LsmHelper.GetLsmDocumentFromPcb(Client, board2);
            return CompareObjectsInternal<ILsmSdkLayer2>(comparer, "LSM Layers", LsmHelper.GetAllLayers(lsmDocument1, null), LsmHelper.GetAllLayers(lsmDocument2, null));
        }

        /// <summary>
        /// Flattens the layers of every substack read from the PCB data into one list per board, so
        /// layers of all substacks are matched together.
        /// </summary>
        public CollectionPropertyDifference ComparePcbPhysicalLayers(IPCB_Board board1, IPCB_Board board2)
        {
            IObjectComparer comparer = new PcbLayerComparer<PcbLayerDescription>(this, Context);
            if (IsObjectKindIgnored(comparer.GetKind(null)))
                return null;
            return CompareObjectsInternal<PcbLayerDescription>(comparer, "Layers",
                PcbHelper.GetSubstackDataFromPcb(board1).SelectMany(s => s.Layers),
                PcbHelper.GetSubstackDataFromPcb(board2).SelectMany(s => s.Layers));
        }

        /// <summary>
        /// Substacks read from PCB data. The LSM variant below reads the same description type from
        /// the layer stack manager, and CompareBoardsInternal chooses between the two by
        /// CompareLayersUsingLsm.
        /// </summary>
        public CollectionPropertyDifference ComparePcbSubstacks(IPCB_Board board1, IPCB_Board board2)
        {
            IObjectComparer comparer = new PcbSubstackComparer<PcbSubstackDescription>(this, Context);
            if (IsObjectKindIgnored(comparer.GetKind(null)))
                return null;
            return CompareObjectsInternal<PcbSubstackDescription>(comparer, "Substacks", PcbHelper.GetSubstackDataFromPcb(board1), PcbHelper.GetSubstackDataFromPcb(board2));
        }

        /// <summary>
        /// Via spans come only from the LSM data and are flattened across substacks the same way as
        /// layers.
        /// </summary>
        public CollectionPropertyDifference CompareLsmViaSpans(IPCB_Board board1, IPCB_Board board2)
        {
            IObjectComparer comparer = new PcbViaSpanComparer<PcbViaSpanDescription>(this, Context);
            if (IsObjectKindIgnored(comparer.GetKind(null)))
                return null;
            return CompareObjectsInternal<PcbViaSpanDescription>(comparer, "Via Spans",
                PcbHelper.GetSubstackDataFromLsm(board1).SelectMany(s => s.ViaSpans),
                PcbHelper.GetSubstackDataFromLsm(board2).SelectMany(s => s.ViaSpans));
        }

        /// <summary>
        /// Same as ComparePcbPhysicalLayers, but the layers come from the LSM substack data.
        /// </summary>
        public CollectionPropertyDifference CompareLsmPhysicalLayers(IPCB_Board board1, IPCB_Board board2)
        {
            IObjectComparer comparer = new PcbLayerComparer<PcbLayerDescription>(this, Context);
            if (IsObjectKindIgnored(comparer.GetKind(null)))
                return null;
            return CompareObjectsInternal<PcbLayerDescription>(comparer, "Layers",
                PcbHelper.GetSubstackDataFromLsm(board1).SelectMany(s => s.Layers),
                PcbHelper.GetSubstackDataFromLsm(board2).SelectMany(s => s.Layers));
        }

        /// <summary>
        /// Whole-stackup descriptions from LSM, compared as a collection named "Stackup".
        /// </summary>
        public CollectionPropertyDifference CompareLsmStackups(IPCB_Board board1, IPCB_Board board2)
        {
            IObjectComparer comparer = new PcbStackupComparer<PcbStackupDescription>(this, Context);
            if (IsObjectKindIgnored(comparer.GetKind(null)))
                return null;
            return CompareObjectsInternal<PcbStackupDescription>(comparer, "Stackup", PcbHelper.GetStackupDataFromLsm(board1), PcbHelper.GetStackupDataFromLsm(board2));
        }

        public CollectionPropertyDifference CompareLsmSubstacks(IPCB_Board board1, IPCB_Board board2)
        {
            IObjectComparer comparer = new PcbSubstackComparer<PcbSubstackDescription>(this, Context);
            if (IsObjectKindIgnored(comparer.GetKind(null)))
                return null;
            return CompareObjectsInternal<PcbSubstackDescription>(comparer, "Substacks", PcbHelper.GetSubstackDataFromLsm(board1), PcbHelper.GetSubstackDataFromLsm(board2));
        }

        /// <summary>
        /// Puts mechanical layer pairs and mechanical layers into one "Mechanical Layers"
        /// collection, each part skipped when its kind is ignored. Unlike the other stages it never
        /// returns null, so when both kinds are ignored an empty collection is returned and added.
        /// </summary>
        public CollectionPropertyDifference ComparePcbMechanicalLayers(IPCB_Board board1, IPCB_Board board2)
        {
            var result = new CollectionPropertyDifference("Mechanical Layers", null);

            IObjectComparer pairComparer = new PcbMechLayerPairComparer<PcbMechanicalLayerPairDescription>(this, Context);
            if (!IsObjectKindIgnored(pairComparer.GetKind(null)))
                CompareObjectsInternal<PcbMechanicalLayerPairDescription>(pairComparer, result, PcbHelper.GetMechLayerPairsData(board1), PcbHelper.GetMechLayerPairsData(board2));

            IObjectComparer layerComparer = new PcbMechLayerComparer<IPCB_MechanicalLayer>(this, Context);
            if (!IsObjectKindIgnored(layerComparer.GetKind(null)))
                CompareObjectsInternal<IPCB_MechanicalLayer>(layerComparer, result,
                    EdpHelper.GetLayerObjects(board1, false, true, false, false).Cast<IPCB_MechanicalLayer>(),
                    EdpHelper.GetLayerObjects(board2, false, true, false, false).Cast<IPCB_MechanicalLayer>());

            return result;
        }

        public CollectionPropertyDifference ComparePcbDrillLayerPairs(IPCB_Board board1, IPCB_Board board2)
        {
            IObjectComparer comparer = new PcbDrillLayerPairComparer<IPCB_DrillLayerPair>(this, Context);
            if (IsObjectKindIgnored(comparer.GetKind(null)))
                return null;
            return CompareObjectsInternal<IPCB_DrillLayerPair>(comparer, "Drill Layer Pairs", EdpHelper.GetDrillLayerPairs(board1), EdpHelper.GetDrillLayerPairs(board2));
        }

        public CollectionPropertyDifference ComparePcbImpedanceProfiles(IPCB_Board board1, IPCB_Board board2)
        {
            IObjectComparer comparer = new PcbImpedanceProfileComparer<IPCB_ImpedanceProfile>(this, Context);
            if (IsObjectKindIgnored(comparer.GetKind(null)))
                return null;
            return CompareObjectsInternal<IPCB_ImpedanceProfile>(comparer, "Impedance Profiles", EdpHelper.GetImpedanceProfiles(board1), EdpHelper.GetImpedanceProfiles(board2));
        }

        /// <summary>
        /// xSignals are read from each board as pin pairs.
        /// </summary>
        public CollectionPropertyDifference CompareXSignals(IPCB_Board board1, IPCB_Board board2)
        {
            IObjectComparer comparer = new PcbXSignalComparer<IPCB_PinPair>(this, Context);
            if (IsObjectKindIgnored(comparer.GetKind(null)))
                return null;
            return CompareObjectsInternal<IPCB_PinPair>(comparer, "xSignals", EdpHelper.GetXSignals(board1), EdpHelper.GetXSignals(board2));
        }

        public CollectionPropertyDifference CompareUnions(IPCB_Board board1, IPCB_Board board2)
        {
            IObjectComparer comparer = new PcbUnionComparer<IPCB_Union>(this, Context);
            if (IsObjectKindIgnored(comparer.GetKind(null)))
                return null;
            return CompareObjectsInternal<IPCB_Union>(comparer, "Unions", EdpHelper.GetSimpleUnions(board1), EdpHelper.GetSimpleUnions(board2));
        }

        /// <summary>
        /// Each board has exactly one sheet, so the matcher sees two one-element lists.
        /// </summary>
        public CollectionPropertyDifference ComparePcbSheets(IPCB_Board board1, IPCB_Board board2)
        {
            IObjectComparer comparer = new PcbSheetComparer<IPCB_Sheet>(this, Context);
            if (IsObjectKindIgnored(comparer.GetKind(null)))
                return null;
            return CompareObjectsInternal<IPCB_Sheet>(comparer, "Sheet",
                new List<IPCB_Sheet> { board1.GetState_PCBSheet() },
                new List<IPCB_Sheet> { board2.GetState_PCBSheet() });
        }

        /// <summary>
        /// Wide connections are built for each board and then merged. MergeConnections is called
        /// once for each side, with the other board's list as its first argument and this side's
        /// list as its second. Both lists are materialized with ToList because each one is read
        /// twice.
        /// </summary>
        public CollectionPropertyDifference ComparePcbConnectedObjects(IPCB_Board board1, IPCB_Board board2)
        {
            IObjectComparer comparer = new PcbConnectedObjectsComparer<WideConnection>(this, Context);
            if (IsObjectKindIgnored(comparer.GetKind(null)))
                return null;
            List<WideConnection> connections1 = EdpHelper.GetWideConnections(board1, true, false).ToList();
            List<WideConnection> connections2 = EdpHelper.GetWideConnections(board2, true, false).ToList();
            IEnumerable<WideConnection> merged1 = EdpHelper.MergeConnections(connections2, connections1);
            IEnumerable<WideConnection> merged2 = EdpHelper.MergeConnections(connections1, connections2);
            return CompareObjectsInternal<WideConnection>(comparer, "Connections", merged1, merged2);
        }

        /// <summary>
        /// Adapts the host's safe interface list to a lazy sequence. A null list yields nothing, so
        /// a board whose template manager is missing compares as having no templates. Items that
        /// are not wirebond templates come through as null.
        /// </summary>
        private IEnumerable<IPCB_WirebondTemplate> IntfList2Enumerable(RT_SafeInterfaceList.ISafeInterfaceList list)
        {
            if (list == null)
                yield break;
            for (int i = 0; i < list.GetCount_ISafeInterfaceList(); i++)
                yield return list.Get_ISafeInterfaceList(i) as IPCB_WirebondTemplate;
        }

        public CollectionPropertyDifference ComparePcbWirebondTemplates(IPCB_Board board1, IPCB_Board board2)
        {
            IObjectComparer comparer = new PcbWirebondTemplateComparer<IPCB_WirebondTemplate>(this, Context);
            if (IsObjectKindIgnored(comparer.GetKind(null)))
                return null;
            // The ?. turns a missing template manager into a null list, which IntfList2Enumerable
            // treats as empty.
            var templates1 = (board1 as IPCB_Board2Ex).GetWirebondTemplatesManager()?.GetTemplates();
            var templates2 = (board2 as IPCB_Board2Ex).GetWirebondTemplatesManager()?.GetTemplates();
            return CompareObjectsInternal<IPCB_WirebondTemplate>(comparer, "Bond Wire Templates", IntfList2Enumerable(templates1), IntfList2Enumerable(templates2));
        }

        /// <summary>
        /// Runs the host's ECO comparison over the two workspace documents found by each board's
        /// file name. Each ECO difference becomes an entry in an "ECO" collection, with the ECO
        /// difference stored as the tag, its tree descriptor as the name, and the change kind taken
        /// from which sides hold an object.
        /// </summary>
        private CollectionPropertyDifference CompareWithEco(IPCB_Board pcbBoard1, IPCB_Board pcbBoard2)
        {
            IComparisonRunner runner = EdpHelper.GetComparisonRunner();
            var differenceManager = new EcoDifferenceManager();
            RT_Workspace.IDocument document1 = EdpHelper.GetWorkspace(DXP.GlobalVars.Client).DM_GetDocumentFromPath(pcbBoard1.GetState_FileName());
            RT_Workspace.IDocument document2 = EdpHelper.GetWorkspace(DXP.GlobalVars.Client).DM_GetDocumentFromPath(pcbBoard2.GetState_FileName());
            differenceManager.SetConnective1(document1);
            differenceManager.SetConnective2(document2);
            runner.Run(differenceManager, TCompareMode.eCompareMode_Default, TComponentMappingMethod.eMapByUniqueId, new StringBuilder("PcbCollaboration"), new DXP.ADStrings());

            var result = new CollectionPropertyDifference("ECO", null);
            foreach (IDifference ecoDiff in differenceManager.Differences)
            {
                // Each ECO entry becomes a bare object difference of kind "ECODifference"; no
                // property differences are added to it.
                ICMP_ObjectDifference objectDifference = result.AddNewObjectDifference();
                objectDifference.SetTag(ecoDiff);
                objectDifference.SetChangesKind(GetEcoDifferenceKind(ecoDiff));
                objectDifference.SetObjectKind("ECODifference");
                objectDifference.SetName(ecoDiff.GetState_TreeDescriptorString());
            }
            return result;
        }

        /// <summary>
        /// No base object means Added, no target object means Removed, and both present means
        /// Updated. If both are null the first test wins and the result is Added.
        /// </summary>
        private TCMP_ChangesKind GetEcoDifferenceKind(IDifference ecoDiff)
        {
            if (ecoDiff.GetObject1() == null)
                return TCMP_ChangesKind.Added;
            if (ecoDiff.GetObject2() == null)
                return TCMP_ChangesKind.Removed;
            return TCMP_ChangesKind.Updated;
        }

        /// <summary>
        /// Fills the net name and layer id for each side of a difference. A missing primitive gives
        /// a null net name and layer id 0, a primitive with no net gives a null name, and a pair
        /// with no difference is left alone.
        /// </summary>
        private void SetNetAndLayer(PrimMatching primPair)
        {
            if (primPair.Diff == null)
                return;
            primPair.Diff.NetName_Base = primPair.Primitive1 == null ? null : EdpHelper.GetPrimitiveNet(primPair.Primitive1)?.GetState_Name();
            primPair.Diff.NetName_Target = primPair.Primitive2 == null ? null : EdpHelper.GetPrimitiveNet(primPair.Primitive2)?.GetState_Name();
            primPair.Diff.LayerId_Base = primPair.Primitive1 == null ? 0u : EdpHelper.GetPrimitiveLayer(primPair.Primitive1).ID;
            primPair.Diff.LayerId_Target = primPair.Primitive2 == null ? 0u : EdpHelper.GetPrimitiveLayer(primPair.Primitive2).ID;
        }

        /// <summary>
        /// Serializes board-level metadata to JSON: the length unit, the origin taken from Context,
        /// and the unions of both boards keyed by union index. A union index present on both boards
        /// keeps the second board's name, and a union found on only one board is still listed.
        /// </summary>
        private string GetBoardMetadata(IPCB_Board pcbBoard1, IPCB_Board pcbBoard2)
        {
            var unions = new Dictionary<int, PcbUnionMetadata>();
            // Unions are stored in a dictionary keyed by index, so the second loop overwrites
            // entries from the first rather than adding duplicates.
            foreach (IPCB_Union union in EdpHelper.GetSimpleUnions(pcbBoard1))
                unions[union.GetState_UnionIndex()] = new PcbUnionMetadata { UnionIndex = union.GetState_UnionIndex(), Name = union.GetState_Name() };
            foreach (IPCB_Union union in EdpHelper.GetSimpleUnions(pcbBoard2))
                unions[union.GetState_UnionIndex()] = new PcbUnionMetadata { UnionIndex = union.GetState_UnionIndex(), Name = union.GetState_Name() };

            var boardMetadata = new PcbBoardMetadata
            {
                LengthUnit = Context.LengthUnit.ToString(),
                BoardOrigin = DiffHelper.GetLocationStrFromCoord(Context.OriginX, Context.OriginY)
            };
            boardMetadata.Unions.AddRange(unions.Values);
            return JsonConvert.SerializeObject(boardMetadata);
        }

        /// <summary>
        /// Runs every primitive kind's comparison in a fixed order and gathers each matched pair
        /// with its non-null difference through collectResult. Returns null as soon as a cancel is
        /// reported, dropping what was gathered. Each IsComparisonCanceled call here counts as one
        /// progress stage toward the total set in CompareBoardsInternal, so adding or removing a
        /// stage changes the percentages.
        /// </summary>
        private List<PrimMatching> CollectDifferences(IPCB_Board board1, IPCB_Board board2, IPCB_LayerSet checkLayers)
        {
            var primPairList = new List<PrimMatching>();
            Action<IPCB_Primitive, IPCB_Primitive, ObjectDifference> collectResult = (obj1, obj2, diff) =>
            {
                primPairList.Add(new PrimMatching(obj1, obj2, diff));
            };

            // Accepts an object that is valid for comparison by itself. Otherwise the object
            // passes only when it sits inside a via stitching, via shielding or accordion smart
            // union and the matching CompareInside flag is set; other union types and invalid
            // objects outside a union are dropped.
            Predicate<IPCB_Primitive> acceptObject = obj =>
            {
                if (PcbHelper.IsValidForCompare(obj))
                    return true;
                IPCB_SmartUnionObject smartUnion = EdpHelper.GetParentSmartUnion(obj);
                if (smartUnion == null)
                    return false;
                switch (smartUnion.GetState_UnionType())
                {
                    case TSmartUnionObjectType.eViaStitching:
                        return CompareInsideViaStitching;
                    case TSmartUnionObjectType.eViaShielding:
                        return CompareInsideViaShielding;
                    case TSmartUnionObjectType.eAccordion:
                        return CompareInsideAccordion;
                    default:
                        return false;
                }
            };

            if (IsComparisonCanceled("Nets"))
                return null;
            // Nets, the board outline, components and the other kinds called with null below skip
            // acceptObject and take every object of their kind on the checked layers.
            CompareObjectsOfKind<IPCB_Net>(TViewableObjectID.eViewableObject_Net, checkLayers, board1, board2, null, collectResult);

            if (IsComparisonCanceled("Board Outline"))
                return null;
            CompareObjectsOfKind<IPCB_BoardOutline>(TViewableObjectID.eViewableObject_Board, checkLayers, board1, board2, null, collectResult);

            if (IsComparisonCanceled("Components"))
                return null;
            CompareObjectsOfKind<IPCB_Component>(TViewableObjectID.eViewableObject_Component, checkLayers, board1, board2, null, collectResult);

            if (IsComparisonCanceled("Tracks"))
                return null;
            CompareObjectsOfKind<IPCB_Track>(TViewableObjectID.eViewableObject_Track, checkLayers, board1, board2, obj => acceptObject(obj), collectResult);

            if (IsComparisonCanceled("Bond Wires"))
                return null;
            CompareObjectsOfKind<IPCB_Wirebond>(TViewableObjectID.eViewableObject_Wirebond, checkLayers, board1, board2, obj => acceptObject(obj), collectResult);

            if (IsComparisonCanceled("Arcs"))
                return null;
            CompareObjectsOfKind<IPCB_Arc>(TViewableObjectID.eViewableObject_Arc, checkLayers, board1, board2, obj => acceptObject(obj), collectResult);

            if (IsComparisonCanceled("Fills"))
                return null;
            CompareObjectsOfKind<IPCB_Fill>(TViewableObjectID.eViewableObject_Fill, checkLayers, board1, board2, obj => acceptObject(obj), collectResult);

            if (IsComparisonCanceled("Regions"))
                return null;
            // Board regions are also region objects, so they are kept out of the region stage by
            // the extra type test.
            CompareObjectsOfKind<IPCB_Region>(TViewableObjectID.eViewableObject_Region, checkLayers, board1, board2, obj => acceptObject(obj) && !(obj is IPCB_BoardRegion), collectResult);

            if (IsComparisonCanceled("Pads"))
                return null;
            CompareObjectsOfKind<IPCB_Pad>(TViewableObjectID.eViewableObject_Pad, checkLayers, board1, board2, obj => acceptObject(obj), collectResult);

            if (IsComparisonCanceled("Vias"))
                return null;
            CompareObjectsOfKind<IPCB_Via>(TViewableObjectID.eViewableObject_Via, checkLayers, board1, board2, obj => acceptObject(obj), collectResult);

            if (IsComparisonCanceled("Text"))
                return null;
            CompareObjectsOfKind<IPCB_Text>(TViewableObjectID.eViewableObject_Text, checkLayers, board1, board2, obj => acceptObject(obj), collectResult);

            if (IsComparisonCanceled("Polygons"))
                return null;
            CompareObjectsOfKind<IPCB_Polygon>(TViewableObjectID.eViewableObject_Poly, checkLayers, board1, board2, obj => acceptObject(obj), collectResult);

            if (IsComparisonCanceled("Drill Tables"))
                return null;
            CompareObjectsOfKind<IPCB_DrillTableSU>(TViewableObjectID.eViewableObject_DrillTable, checkLayers, board1, board2, obj => acceptObject(obj), collectResult);

            if (IsComparisonCanceled("Layer Stack Tables"))
                return null;
            CompareObjectsOfKind<IPCB_LayerStackTable>(TViewableObjectID.eViewableObject_LayerStackTable, checkLayers, board1, board2, obj => acceptObject(obj), collectResult);

            if (IsComparisonCanceled("Accordion Objects"))
                return null;
            CompareObjectsOfKind<IPCB_Accordion2>(TViewableObjectID.eViewableObject_AccordionObject, checkLayers, board1, board2, obj => acceptObject(obj), collectResult);

            if (IsComparisonCanceled("OLE Objects"))
                return null;
            CompareObjectsOfKind<IPCB_OLEMetadata>(TViewableObjectID.eViewableObject_OLEObject, checkLayers, board1, board2, obj => acceptObject(obj), collectResult);

            if (IsComparisonCanceled("Classes"))
                return null;
            // Only classes that are not superclasses are compared.
            CompareObjectsOfKind<IPCB_ObjectClass>(TViewableObjectID.eViewableObject_Class, checkLayers, board1, board2, obj => !obj.GetState_SuperClass(), collectResult);

            if (IsComparisonCanceled("Differential Pairs"))
                return null;
            CompareObjectsOfKind<IPCB_DifferentialPair>(TViewableObjectID.eViewableObject_DifferentialPair, checkLayers, board1, board2, null, collectResult);

            if (IsComparisonCanceled("Rules"))
                return null;
            // Rules are the one kind selected by TObjectId instead of a viewable id.
            CompareObjectsOfKind<IPCB_Rule>(TObjectId.eRuleObject, checkLayers, board1, board2, null, collectResult);

            if (IsComparisonCanceled("FromTo Objects"))
                return null;
            CompareObjectsOfKind<IPCB_FromTo>(TViewableObjectID.eViewableObject_FromTo, checkLayers, board1, board2, null, collectResult);

            if (IsComparisonCanceled("Component Bodies"))
                return null;
            CompareObjectsOfKind<IPCB_ComponentBody>(TViewableObjectID.eViewableObject_ComponentBody, checkLayers, board1, board2, obj => acceptObject(obj), collectResult);

            if (IsComparisonCanceled("Embedded Boards"))
                return null;
            CompareObjectsOfKind<IPCB_EmbeddedBoard>(TViewableObjectID.eViewableObject_EmbeddedBoard, checkLayers, board1, board2, null, collectResult);

            if (IsComparisonCanceled("Via Stitching Objects"))
                return null;
            CompareObjectsOfKind<IPCB_ViaStitchingSU>(TViewableObjectID.eViewableObject_ViaStitching, checkLayers, board1, board2, obj => acceptObject(obj), collectResult);

            if (IsComparisonCanceled("Via Shielding Objects"))
                return null;
            CompareObjectsOfKind<IPCB_ViaShieldingSU>(TViewableObjectID.eViewableObject_ViaShielding, checkLayers, board1, board2, obj => acceptObject(obj), collectResult);

            if (IsComparisonCanceled("Rectangles"))
                return null;
            CompareObjectsOfKind<IPCB_RectangleTool>(TViewableObjectID.eViewableObject_Rectangle, checkLayers, board1, board2, obj => acceptObject(obj), collectResult);

            if (IsComparisonCanceled("Design Views"))
                return null;
            CompareObjectsOfKind<IPCB_Viewport>(TViewableObjectID.eViewableObject_Viewport, checkLayers, board1, board2, null, collectResult);

            if (IsComparisonCanceled("Angular Dimensions"))
                return null;
            CompareObjectsOfKind<IPCB_AngularDimension>(TViewableObjectID.eViewableObject_AngularDimension, checkLayers, board1, board2, null, collectResult);

            if (IsComparisonCanceled("Baseline Dimensions"))
                return null;
            CompareObjectsOfKind<IPCB_BaselineDimension>(TViewableObjectID.eViewableObject_BaselineDimension, checkLayers, board1, board2, null, collectResult);

            if (IsComparisonCanceled("Leader Dimensions"))
                return null;
            CompareObjectsOfKind<IPCB_LeaderDimension>(TViewableObjectID.eViewableObject_LeaderDimension, checkLayers, board1, board2, null, collectResult);

            if (IsComparisonCanceled("Radial Dimensions"))
                return null;
            CompareObjectsOfKind<IPCB_RadialDimension>(TViewableObjectID.eViewableObject_RadialDimension, checkLayers, board1, board2, null, collectResult);

            if (IsComparisonCanceled("Linear Dimensions"))
                return null;
            CompareObjectsOfKind<IPCB_LinearDimension>(TViewableObjectID.eViewableObject_LinearDimension, checkLayers, board1, board2, null, collectResult);

            if (IsComparisonCanceled("Ordinate Dimensions"))
                return null;
            CompareObjectsOfKind<IPCB_DatumDimension>(TViewableObjectID.eViewableObject_DatumDimension, checkLayers, board1, board2, null, collectResult);

            if (IsComparisonCanceled("Center Dimensions"))
                return null;
            CompareObjectsOfKind<IPCB_CenterDimension>(TViewableObjectID.eViewableObject_CenterDimension, checkLayers, board1, board2, null, collectResult);

            if (IsComparisonCanceled("Standard Dimensions"))
                return null;
            CompareObjectsOfKind<IPCB_OriginalDimension>(TViewableObjectID.eViewableObject_OriginalDimension, checkLayers, board1, board2, null, collectResult);

            if (IsComparisonCanceled("Linear Diameter Dimensions"))
                return null;
            CompareObjectsOfKind<IPCB_LinearDiameterDimension>(TViewableObjectID.eViewableObject_LinearDiameterDimension, checkLayers, board1, board2, null, collectResult);

            if (IsComparisonCanceled("Radial Diameter Dimensions"))
                return null;
            CompareObjectsOfKind<IPCB_RadialDiameterDimension>(TViewableObjectID.eViewableObject_RadialDiameterDimension, checkLayers, board1, board2, null, collectResult);

            // The last check reports the final stage before the list is returned, so a cancel
            // reported here still discards all results.
            if (IsComparisonCanceled("Finishing"))
                return null;
            return primPairList;
        }

        /// <summary>
        /// Compares the boards' primitives into "All Primitives": each difference with its nets and
        /// layers and the ids of the primitives it stands for (a net stands for its changed
        /// primitives). With output files on, the changed primitives are copied onto a new board, one
        /// mechanical layer per source layer and kind of change, the host writes that board as the
        /// graphite file, and the meta file lists those layers. Null when the comparison is cancelled.
        /// </summary>
        private CollectionPropertyDifference ComparePrimsAndExportChanges(IPCB_Board board1, IPCB_Board board2, string graphiteFileName, string metaFileName)
        {
            // Null here means the run was cancelled; the caller notices through
            // wasComparisonCanceled.
            List<PrimMatching> primPairs = CollectDifferences(board1, board2, GetCheckLayers());
            if (primPairs == null)
                return null;

            // Ids of all changed primitives on each side, nets excluded, are used to narrow a
            // net's primitive list to those that changed. For example, a net with sub-primitives
            // 10, 11 and 12, of which only 11 appears here, is given [11].
            HashSet<uint> changedIds1 = GetChangedPrimitiveIds(primPairs.Select(p => p.Primitive1));
            HashSet<uint> changedIds2 = GetChangedPrimitiveIds(primPairs.Select(p => p.Primitive2));
            // Nets are indexed by unique id so that a net difference can be traced to the board's
            // own net object.
            Dictionary<string, IPCB_Net> nets1 = GetBoardNets(board1);
            Dictionary<string, IPCB_Net> nets2 = GetBoardNets(board2);

            var result = new CollectionPropertyDifference("All Primitives", null);
            foreach (PrimMatching primPair in primPairs)
            {
                // Each difference gets its nets, layers and primitive ids before it is added to
                // the collection.
                SetNetAndLayer(primPair);
                primPair.Diff.Primitives_Base = GetPrimitiveIds(primPair.Primitive1, nets1, changedIds1);
                primPair.Diff.Primitives_Target = GetPrimitiveIds(primPair.Primitive2, nets2, changedIds2);
                result.AddItem(primPair.Diff);
            }

            // Export runs only after all differences are collected; the graphite and meta paths
            // come from the caller.
            if (WriteOutputFiles)
                ExportChanges(board1, board2, primPairs, graphiteFileName, metaFileName);
            return result;
        }

        /// <summary>
        /// Sub-primitive ids of every non-null, non-net primitive, merged into one set so that
        /// duplicates collapse.
        /// </summary>
        private HashSet<uint> GetChangedPrimitiveIds(IEnumerable<IPCB_Primitive> prims)
        {
            return new HashSet<uint>(prims.Where(prim => prim != null && !(prim is IPCB_Net)).SelectMany(prim => prim.GetSubPrimitiveIds()));
        }

        /// <summary>
        /// A later net with the same unique id replaces an earlier one.
        /// </summary>
        private Dictionary<string, IPCB_Net> GetBoardNets(IPCB_Board board)
        {
            var nets = new Dictionary<string, IPCB_Net>();
            foreach (IPCB_Net net in board.GetBoardObjects2(null, null, TViewableObjectID.eViewableObject_Net).OfType<IPCB_Net>())
                nets[net.GetState_UniqueId()] = net;
            return nets;
        }

        /// <summary>
        /// Null for a missing side. A net found on the board gives only its changed sub-primitive
        /// ids, a net not found gives an empty array, and any other primitive gives all of its
        /// sub-primitive ids.
        /// </summary>
        private uint[] GetPrimitiveIds(IPCB_Primitive prim, Dictionary<string, IPCB_Net> boardNetList, HashSet<uint> changedIds)
        {
            if (prim == null)
                return null;
            return GetNetSubPrimitiveIds(prim, boardNetList, changedIds) ?? (prim is IPCB_Net ? new uint[0] : prim.GetSubPrimitiveIds().ToArray());
        }

        /// <summary>
        /// The source layers are the layers of the second board (then the first) that a changed
        /// primitive lies on, in stack order; the board shape is copied from the second board.
        /// </summary>
        private void ExportChanges(IPCB_Board board1, IPCB_Board board2, List<PrimMatching> primPairs, string graphiteFileName, string metaFileName)
        {
            // Each changed primitive is expanded to its drawable parts and tagged with a layer
            // kind. Base-side parts of an updated pair go to UpdatedBase and target-side parts to
            // UpdatedTarget, while added and removed pairs use the same kind for both sides.
            var changedPrims = new List<Tuple<IPCB_Primitive, ComparisonLayerKind>>();
            foreach (PrimMatching primPair in primPairs)
            {
                foreach (IPCB_Primitive prim in ExpandForGraphite(primPair.Primitive1))
                    changedPrims.Add(Tuple.Create(prim, ToComparisonLayerKind(primPair.Diff.ChangesKind, false)));
                foreach (IPCB_Primitive prim in ExpandForGraphite(primPair.Primitive2))
                    changedPrims.Add(Tuple.Create(prim, ToComparisonLayerKind(primPair.Diff.ChangesKind, true)));
            }

            // The source layers are the distinct layer ids used by any part. Remove returns true
            // only the first time an id is met, so a layer listed by both boards is added once.
            var usedLayers = new HashSet<uint>(changedPrims.Select(c => c.Item1.GetPrimitiveLayer().ID));
            var sourceLayers = new List<LayerAndIndex>();
            int position = 0;
            // Index counts only the kept layers, starting at 0, while position counts every listed
            // layer. Example: parts on layers A and C, with board2 listing A, B, C, give A index 0
            // position 0 and C index 1 position 2.
            foreach (IPCB_LayerObject layerObj in board2.GetLayerObjects(true, true, true, false).Concat(board1.GetLayerObjects(true, true, true, false)))
            {
                TV7_Layer layer = layerObj.V7_LayerID();
                if (usedLayers.Remove(layer.ID))
                    sourceLayers.Add(new LayerAndIndex(sourceLayers.Count, position, layer) { LayerName = layerObj.GetState_LayerName() });
                position++;
            }

            // The export board gets four mechanical layers per source layer. ToList runs the lazy
            // PrepareBoardLayers once, and that enumeration is what enables, names and colors
            // those layers.
            IPCB_Board exportBoard = Client.CreateBoard();
            var comparisonLayers = PrepareBoardLayers(exportBoard, sourceLayers, false).ToList();
            // Finds the mechanical layer for a part's source layer id and kind; a part whose pair
            // is not found is skipped.
            var layersByKind = comparisonLayers.ToDictionary(l => Tuple.Create(l.Item1.Layer.ID, l.Item2), l => l.Item3);
            foreach (Tuple<IPCB_Primitive, ComparisonLayerKind> changedPrim in changedPrims)
            {
                if (!layersByKind.TryGetValue(Tuple.Create(changedPrim.Item1.GetPrimitiveLayer().ID, changedPrim.Item2), out IPCB_MechanicalLayer mechLayer))
                    continue;
                // Each clone is moved onto its mechanical layer after cloning, which also replaces
                // the top layer that via regions are given.
                IPCB_Primitive clone = ClonePrimitiveForGraphite(changedPrim.Item1);
                clone.SetState_V7Layer(mechLayer.V7_LayerID());
                exportBoard.AddPCBObject(clone);
            }
            // The second board's outline is copied, when there is one, so the export shows the
            // board shape.
            IPCB_BoardOutline boardOutline = board2.GetState_BoardOutline();
            if (boardOutline != null)
                exportBoard.AddPCBObject(ClonePrimitiveForGraphite(boardOutline));

            // The callbacks object is kept so that BoardShapeNodeItemId can be read after the
            // save; that value goes into every layer entry of the meta file.
            var callbacks = new GraphiteCallbacks(Client);
            ((IPCB_BoardEx)exportBoard).SaveToGraphiteFile(graphiteFileName, callbacks);

            // Maps each mechanical layer id back to its source layer and kind. ToDictionary
            // requires the mechanical layer ids to be distinct and throws on a repeat.
            var layerMap = comparisonLayers.ToDictionary(l => l.Item3.V7_LayerID().ID, l => Tuple.Create(l.Item1, l.Item2));
            // One meta entry per mechanical layer: its id, name, color, the id of the source layer
            // it stands for, the change kind suffix, and the source layer's position in the
            // concatenated layer list.
            var graphiteInfo = new GraphiteInfo
            {
                Layers = comparisonLayers.Select(l => new LayerInfo
                {
                    LayerId = (int)l.Item3.V7_LayerID().ID,
                    LayerKind = (int)LayerKind.Mechanical,
                    SearchName = l.Item3.GetState_LayerName(),
                    LayerColor = PcbHelper.ColorToHexRGBA(PcbHelper.GetLayerColor(Client, l.Item3.V7_LayerID())),
                    ReferenceLayerId = GetSourceLayerId(layerMap, l.Item3),
                    Name = l.Item3.GetState_LayerName(),
                    IsComparisonLayer = true,
                    ComparisonLayerKind = GetChangeKind(layerMap, l.Item3),
                    LayerPosition = l.Item1.PositionInStack,
                    BoardShapeNodeItemId = (int)callbacks.BoardShapeNodeItemId,
                }).ToList(),
            };
            // The meta JSON is written to its own path, replacing any existing file with that
            // name.
            File.WriteAllText(metaFileName, JsonConvert.SerializeObject(graphiteInfo));
        }

        /// <summary>
        /// A component or other group is drawn through its children; nets, rules and other objects
        /// without a layer are not drawn.
        /// </summary>
        private IEnumerable<IPCB_Primitive> ExpandForGraphite(IPCB_Primitive prim)
        {
            if (prim == null || prim is IPCB_Net)
                return Enumerable.Empty<IPCB_Primitive>();
            // ExpandPrimitive is called with false for groups and true for every other primitive,
            // and any part whose layer is the no-layer is removed.
            return prim.ExpandPrimitive(!(prim is IPCB_Group)).Where(p => p.GetPrimitiveLayer().ID != new PCB.V7_Layer(TV6_Layer.eV6_NoLayer).Data.ID);
        }

        /// <summary>
        /// Layers searched for board objects: all signal, internal plane and mechanical layers,
        /// plus both overlays, solder and paste masks, the multi-layer, drill guide, drill drawing
        /// and keep-out.
        /// </summary>
        private IPCB_LayerSet GetCheckLayers()
        {
            IPCB_LayerSet layerSet = EdpHelper.GetPcbServer(Client).LayerSet().EmptySet();
            layerSet.IncludeSignalLayers();
            layerSet.IncludeInternalPlaneLayers();
            layerSet.IncludeMechanicalLayers();
            layerSet.Include(TV6_Layer.eV6_TopOverlay);
            layerSet.Include(TV6_Layer.eV6_BottomOverlay);
            layerSet.Include(TV6_Layer.eV6_MultiLayer);
            layerSet.Include(TV6_Layer.eV6_TopSolder);
            layerSet.Include(TV6_Layer.eV6_BottomSolder);
            layerSet.Include(TV6_Layer.eV6_TopPaste);
            layerSet.Include(TV6_Layer.eV6_BottomPaste);
            layerSet.Include(TV6_Layer.eV6_DrillGuide);
            layerSet.Include(TV6_Layer.eV6_DrillDrawing);
            layerSet.Include(TV6_Layer.eV6_KeepOutLayer);
            return layerSet;
        }

        /// <summary>
        /// A via is replaced by a region made from its contour on the multi-layer with zero
        /// expansion; the region is given the top layer, which ExportChanges then overrides. Board
        /// outlines use their own replication, and every other primitive is deep-replicated.
        /// </summary>
        private IPCB_Primitive ClonePrimitiveForGraphite(IPCB_Primitive sourcePrim)
        {
            IPCB_Via via = sourcePrim as IPCB_Via;
            if (via != null)
            {
                IPCB_ServerInterface pcbServer = EdpHelper.GetPcbServer(Client);
                IPCB_GeometricPolygon contour = pcbServer.PCBContourMaker().MakeContour(via, 0, TV6_Layer.eV6_MultiLayer);
                IPCB_Primitive region = pcbServer.PCBObjectFactory(TObjectId.eRegionObject, TDimensionKind.eNoDimension, TObjectCreationMode.eCreate_Default);
                region.SetState_V7Layer(EdpHelper.ToV7_Layer(TV6_Layer.eV6_TopLayer));
                (region as IPCB_Region).SetGeometricPolygon(contour);
                return region;
            }
            IPCB_BoardOutline boardOutline = sourcePrim as IPCB_BoardOutline;
            if (boardOutline != null)
                return EdpHelper.ReplicateBoardOutline(boardOutline, Client);
            return EdpHelper.DeepReplicate(sourcePrim);
        }

        /// <summary>
        /// From diffs that have a handle, yields each diff and each expanded sub-difference whose
        /// object kind is Track, Arc, Fill, Pad, Via, Text or Region.
        /// </summary>
        private IEnumerable<ObjectDifference> ExpandDiffs(IEnumerable<ObjectDifference> inputList)
        {
            Func<ObjectDifference, bool> needExpanding = diff =>
                diff.GetObjectKind() == "Track" || diff.GetObjectKind() == "Arc" || diff.GetObjectKind() == "Fill" ||
                diff.GetObjectKind() == "Pad" || diff.GetObjectKind() == "Via" || diff.GetObjectKind() == "Text" ||
                diff.GetObjectKind() == "Region";

            // A diff with a null or empty handle is skipped together with its sub-differences.
            foreach (ObjectDifference objDiff in inputList.Where(o => !string.IsNullOrEmpty(o.Handle)))
            {
                if (needExpanding(objDiff))
                    yield return objDiff;
                foreach (ObjectDifference subDiff in objDiff.ExpandObjectDifferencesInternal(needExpanding).Where(diff => needExpanding(diff)))
                    yield return subDiff;
            }
        }

        /// <summary>
        /// Finds the collection named "All Primitives", ignoring case; null when it is missing or
        /// is not a collection.
        /// </summary>
        private CollectionPropertyDifference GetAllPrimitivesCollection(List<PropertyDifference> propertyDifferences)
        {
            return propertyDifferences
                .Where(p => string.Equals(((Difference)p).Name, "All Primitives", StringComparison.OrdinalIgnoreCase))
                .FirstOrDefault() as CollectionPropertyDifference;
        }

        /// <summary>
        /// Copies primitive ids and layer ids from the All Primitives entries into differences in
        /// other collections that share a handle, so those entries point at the same exported
        /// primitives. Net names are not copied. A handle seen twice keeps its last entry.
        /// </summary>
        private void FixPrimitiveIds(List<PropertyDifference> propertyDifferences)
        {
            CollectionPropertyDifference allPrimitives = GetAllPrimitivesCollection(propertyDifferences);
            if (allPrimitives == null)
                return;

            var diffsByHandle = new Dictionary<string, ObjectDifference>();
            foreach (ObjectDifference diff in ExpandDiffs(allPrimitives.Items))
                diffsByHandle[diff.Handle] = diff;

            foreach (PropertyDifference propertyDifference in propertyDifferences)
            {
                if (propertyDifference == allPrimitives)
                    continue;
                CollectionPropertyDifference collection = propertyDifference as CollectionPropertyDifference;
                if (collection == null)
                    continue;
                foreach (ObjectDifference diff in ExpandDiffs(collection.Items))
                {
                    if (diffsByHandle.TryGetValue(diff.Handle, out ObjectDifference primDiff))
                    {
                        diff.Primitives_Base = primDiff.Primitives_Base;
                        diff.Primitives_Target = primDiff.Primitives_Target;
                        diff.LayerId_Base = primDiff.LayerId_Base;
                        diff.LayerId_Target = primDiff.LayerId_Target;
                    }
                }
            }
        }

        /// <summary>
        /// Walks backwards so that RemoveAt does not shift items still to be visited.
        /// CompareBoardsInternal runs this after FixPrimitiveIds, so unchanged entries can still
        /// supply their ids before they go.
        /// </summary>
        private void RemoveNotChangedDiffs(List<PropertyDifference> propertyDifferences)
        {
            CollectionPropertyDifference allPrimitives = GetAllPrimitivesCollection(propertyDifferences);
            if (allPrimitives == null)
                return;
            for (int i = allPrimitives.Items.Count - 1; i >= 0; i--)
            {
                if (allPrimitives.Items[i].ChangesKind == TCMP_ChangesKind.NotChanged)
                    allPrimitives.Items.RemoveAt(i);
            }
        }

        /// <summary>
        /// Compares two boards end to end. The board-level stages run first, with layers taken from
        /// LSM or PCB data depending on CompareLayersUsingLsm, and the primitive stage runs last;
        /// each stage is preceded by a progress and cancel check, and any cancel returns null.
        /// Throws when the boards are not comparable and CompareNotDescendantBoard is false, or
        /// when output files are on and the output folder does not exist.
        /// </summary>
        public ICMP_DocumentChanges CompareBoardsInternal(IPCB_Board pcbBoard1, IPCB_Board pcbBoard2, int originX, int originY, string id1 = null, string id2 = null)
        {
            if (!EdpHelper.BoardsAreComparable(pcbBoard1, pcbBoard2))
            {
                // Boards that are not comparable are only logged when CompareNotDescendantBoard is
                // true, its default, and the run carries on.
                SystemLogger.Debug($"Boards {pcbBoard1.GetState_FileName()} and {pcbBoard2.GetState_FileName()} are not comparable");
                if (!CompareNotDescendantBoard)
                    throw new NotSupportedException("To compare boards the second board must be a descendant of the first one\n\n" + pcbBoard1.GetState_FileName() + "\n\n" + pcbBoard2.GetState_FileName());
            }

            // Global ids restart for each comparison. PcbHandles.CanUseGuids is a static flag set
            // here for the whole run; it is true only when both GUID options are on and the two
            // boards carry the same GUID.
            GlobalId.Reset();
            Guid guid1 = (pcbBoard1 as IPCB_Primitive2).GetGUID();
            Guid guid2 = (pcbBoard2 as IPCB_Primitive2).GetGUID();
            PcbHandles.CanUseGuids = UseGuidsIfPossible && UseGuidsOverride && guid1 == guid2;
            // The origin is stored before any stage, so comparers and the board metadata both use
            // it.
            Context.OriginX = originX;
            Context.OriginY = originY;

            var documentChanges = new DocumentChanges(pcbBoard1.GetState_FileName(), pcbBoard2.GetState_FileName(), "PCB", id1, id2);
            var boardDiff = new ObjectDifference("PCB Board", null, pcbBoard1.GetState_FileName(), null, "Board", TCMP_ChangesKind.Updated);

            // 48 equals the number of checks on the LSM path: 4 layer stages, 7 other board stages
            // and 37 in CollectDifferences.
            InitComparisonProgress(48);

            // The LSM branch compares stackup, substacks, layers and via spans from the layer
            // stack manager; the other branch compares substacks, layers and drill layer pairs
            // from the board itself.
            if (CompareLayersUsingLsm)
            {
                if (IsComparisonCanceled("Stackup"))
                    return null;
                CommonHelper.AddIfNotNull<PropertyDifference>(boardDiff.PropertyDifferences, CompareLsmStackups(pcbBoard1, pcbBoard2));
                if (IsComparisonCanceled("Substacks"))
                    return null;
                CommonHelper.AddIfNotNull<PropertyDifference>(boardDiff.PropertyDifferences, CompareLsmSubstacks(pcbBoard1, pcbBoard2));
                if (IsComparisonCanceled("Layers"))
                    return null;
                CommonHelper.AddIfNotNull<PropertyDifference>(boardDiff.PropertyDifferences, CompareLsmPhysicalLayers(pcbBoard1, pcbBoard2));
                if (IsComparisonCanceled("Via Types"))
                    return null;
                CommonHelper.AddIfNotNull<PropertyDifference>(boardDiff.PropertyDifferences, CompareLsmViaSpans(pcbBoard1, pcbBoard2));
            }
            else
            {
                if (IsComparisonCanceled("Substacks"))
                    return null;
                CommonHelper.AddIfNotNull<PropertyDifference>(boardDiff.PropertyDifferences, ComparePcbSubstacks(pcbBoard1, pcbBoard2));
                if (IsComparisonCanceled("Layers"))
                    return null;
                CommonHelper.AddIfNotNull<PropertyDifference>(boardDiff.PropertyDifferences, ComparePcbPhysicalLayers(pcbBoard1, pcbBoard2));
                if (IsComparisonCanceled("Drill Layer Pairs"))
                    return null;
                CommonHelper.AddIfNotNull<PropertyDifference>(boardDiff.PropertyDifferences, ComparePcbDrillLayerPairs(pcbBoard1, pcbBoard2));
            }

            if (IsComparisonCanceled("Mechanical Layers"))
                return null;
            CommonHelper.AddIfNotNull<PropertyDifference>(boardDiff.PropertyDifferences, ComparePcbMechanicalLayers(pcbBoard1, pcbBoard2));
            if (IsComparisonCanceled("Impedance Profiles"))
                return null;
            CommonHelper.AddIfNotNull<PropertyDifference>(boardDiff.PropertyDifferences, ComparePcbImpedanceProfiles(pcbBoard1, pcbBoard2));
            if (IsComparisonCanceled("xSignals"))
                return null;
            CommonHelper.AddIfNotNull<PropertyDifference>(boardDiff.PropertyDifferences, CompareXSignals(pcbBoard1, pcbBoard2));
            if (IsComparisonCanceled("Unions"))
                return null;
            CommonHelper.AddIfNotNull<PropertyDifference>(boardDiff.PropertyDifferences, CompareUnions(pcbBoard1, pcbBoard2));
            if (IsComparisonCanceled("Sheets"))
                return null;
            CommonHelper.AddIfNotNull<PropertyDifference>(boardDiff.PropertyDifferences, ComparePcbSheets(pcbBoard1, pcbBoard2));
            if (IsComparisonCanceled("Connected Objects"))
                return null;
            CommonHelper.AddIfNotNull<PropertyDifference>(boardDiff.PropertyDifferences, ComparePcbConnectedObjects(pcbBoard1, pcbBoard2));
            if (IsComparisonCanceled("Bond Wire Templates"))
                return null;
            CommonHelper.AddIfNotNull<PropertyDifference>(boardDiff.PropertyDifferences, ComparePcbWirebondTemplates(pcbBoard1, pcbBoard2));

            if (UseEcoComparer)
                CommonHelper.AddIfNotNull<PropertyDifference>(boardDiff.PropertyDifferences, CompareWithEco(pcbBoard1, pcbBoard2));

            // The folder is checked only after the board-level stages have run, just before the
            // primitive stage writes files.
            if (WriteOutputFiles)
            {
                if (!Directory.Exists(parameters?.OutputPath))
                    throw new DirectoryNotFoundException("Output folder \"" + parameters?.OutputPath + "\" not found");
            }

            // With no parameters the name stays relative, "PcbChanges.graphite"; the meta file
            // uses the same path with a .meta extension.
            string graphiteFileName = Path.Combine(parameters?.OutputPath ?? string.Empty, "PcbChanges.graphite");
            string metaFileName = Path.ChangeExtension(graphiteFileName, ".meta");
            CommonHelper.AddIfNotNull<PropertyDifference>(boardDiff.PropertyDifferences, ComparePrimsAndExportChanges(pcbBoard1, pcbBoard2, graphiteFileName, metaFileName));
            // A cancel inside the primitive stage returns null, which AddIfNotNull skips, so the
            // flag is checked here.
            if (wasComparisonCanceled)
                return null;

            // Ids are copied and unchanged entries removed only when files were written, and then
            // both files are attached to the result.
            if (WriteOutputFiles)
            {
                FixPrimitiveIds(boardDiff.PropertyDifferences);
                RemoveNotChangedDiffs(boardDiff.PropertyDifferences);
                documentChanges.AddOutputFile(TCMP_OutputFileFormat.Graphite, graphiteFileName);
                documentChanges.AddOutputFile(TCMP_OutputFileFormat.GraphiteMetaFile, metaFileName);
            }

            // Metadata is set last, once the origin and length unit in Context are final.
            boardDiff.Metadata = GetBoardMetadata(pcbBoard1, pcbBoard2);
            documentChanges.SetDifferences(boardDiff);
            return documentChanges;
        }

        /// <summary>
        /// Opens both documents through the host, takes their boards and compares them using the
        /// first board's origin and the two document ids. Throws if either document or board is
        /// missing.
        /// </summary>
        public ICMP_DocumentChanges Compare(RT_Workspace.IDocument document1, RT_Workspace.IDocument document2)
        {
            if (document1 == null || document2 == null)
                throw new ArgumentNullException("Both documents must be assigned");

            var serverDocument1 = DxpHelper.OpenDocumentByPath(Client, document1.DM_FullPath());
            var serverDocument2 = DxpHelper.OpenDocumentByPath(Client, document2.DM_FullPath());
            var board1 = EdpHelper.GetBoard(serverDocument1);
            var board2 = EdpHelper.GetBoard(serverDocument2);
            if (board1 == null || board2 == null)
                throw new Exception("Cannot get PCB board from \"" + document1.DM_FullPath() + "\"");

            return CompareBoardsInternal(board1, board2, board1.GetState_XOrigin(), board1.GetState_YOrigin(), document1.DM_DocumentID(), document2.DM_DocumentID());
        }

        /// <summary>
        /// COM entry point. Both arguments must cast to IPCB_Board; the first board's origin is
        /// used and no document ids are passed.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        public ICMP_DocumentChanges CompareBoards([In][MarshalAs(UnmanagedType.Interface)] object argBoard1, [In][MarshalAs(UnmanagedType.Interface)] object argBoard2)
        {
            IPCB_Board board1 = argBoard1 as IPCB_Board;
            IPCB_Board board2 = argBoard2 as IPCB_Board;
            if (board1 == null || board2 == null)
                throw new Exception("Cannot cast arguments to IPCB_Board");
            return CompareBoardsInternal(board1, board2, board1.GetState_XOrigin(), board1.GetState_YOrigin(), null, null);
        }

        /// <summary>
        /// Wraps the pairwise comparison in a new collection with the given name.
        /// </summary>
        private CollectionPropertyDifference CompareObjectsInternal<TObj>(IObjectComparer comparer, string collectionName, IEnumerable<TObj> objectList1, IEnumerable<TObj> objectList2) where TObj : class
        {
            var result = new CollectionPropertyDifference(collectionName, null);
            CompareObjectsInternal(comparer, result, objectList1, objectList2);
            return result;
        }

        /// <summary>
        /// Applies ignored properties, matches the two lists, compares each pair and keeps only
        /// non-null differences. ToArray materializes both sequences once, so lazy sources such as
        /// IntfList2Enumerable are read a single time before matching.
        /// </summary>
        private void CompareObjectsInternal<TObj>(IObjectComparer comparer, CollectionPropertyDifference result, IEnumerable<TObj> objectList1, IEnumerable<TObj> objectList2) where TObj : class
        {
            SetPropertiesToIgnore(comparer);
            var matcher = new ObjectListsMatcher<TObj>(comparer.MatchingMethodsProvider);
            foreach (var pair in matcher.Match(objectList1.ToArray(), objectList2.ToArray()))
            {
                ObjectDifference diff = comparer.Compare(pair.Obj1, pair.Obj2);
                if (diff != null)
                    result.AddItem(diff);
            }
        }

        /// <summary>
        /// Matches arbitrary primitives only by handle, then picks each pair's comparer by the
        /// viewable id of whichever side exists. Pairs whose kind has no registered comparer are
        /// left out, and ignored properties are not pushed into the comparers here.
        /// </summary>
        private CollectionPropertyDifference ComparePrimitivesInternal(IEnumerable<IPCB_Primitive> primList1, IEnumerable<IPCB_Primitive> primList2)
        {
            var matchingMethods = new MatchingMethodsProvider<IPCB_Primitive>(new MatchingMethodsProvider<IPCB_Primitive>.MatchingMethod[]
            {
                prim => PcbHandles.GetHandle(prim, false)
            });
            var pairs = new ObjectListsMatcher<IPCB_Primitive>(matchingMethods).Match(primList1, primList2).ToList();

            var result = new CollectionPropertyDifference("Primitives", null);
            foreach (var pair in pairs)
            {
                TViewableObjectID objectId = (pair.Obj1 ?? pair.Obj2).GetState_ViewableObjectID();
                ObjectDifference diff = GetObjectComparer(objectId)?.Compare(pair.Obj1, pair.Obj2);
                if (diff != null)
                    result.AddItem(diff);
            }
            return result;
        }

        /// <summary>
        /// COM entry point comparing two interface lists. Throws on a null list and returns an
        /// Updated root difference named "Comparison result", given a new GUID string, that holds
        /// the "Primitives" collection.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        public ICMP_ObjectDifference CompareObjects([In][MarshalAs(UnmanagedType.Interface)] ICMP_InterfaceList argObjectList1, [In][MarshalAs(UnmanagedType.Interface)] ICMP_InterfaceList argObjectList2)
        {
            if (argObjectList1 == null || argObjectList2 == null)
                throw new ArgumentNullException("Object lists cannot be null");

            var result = new ObjectDifference("Comparison result", null, Guid.NewGuid().ToString(), null, null, TCMP_ChangesKind.Updated);
            CommonHelper.AddIfNotNull<PropertyDifference>(result.PropertyDifferences, ComparePrimitivesInternal(PcbHelper.AsEnumerable(argObjectList1), PcbHelper.AsEnumerable(argObjectList2)));
            return result;
        }

        /// <summary>
        /// Resets the cancel flag and the counter before a run.
        /// </summary>
        private void InitComparisonProgress(int stagesCount)
        {
            wasComparisonCanceled = false;
            comparisonStagesCount = stagesCount;
            currentComparisonStage = 0;
        }

        /// <summary>
        /// Advances one stage, reports the stage name and a percentage to the host, and returns the
        /// host's cancel answer.
        /// </summary>
        private bool IsComparisonCanceled(string currentState)
        {
            currentComparisonStage++;
            // Example: stage 12 of 48 gives round(25.0) = 25. Math.Min keeps the value at 100 if
            // more checks run than the total.
            int progress = (int)Math.Round((double)currentComparisonStage / comparisonStagesCount * 100d);
            progress = Math.Min(progress, 100);
            // The host writes its answer through the out parameter. With no ExecutionCallback the
            // flag keeps its last value, which is false after InitComparisonProgress.
            ExecutionCallback?.UpdateCallback(currentState, progress, out wasComparisonCanceled);
            return wasComparisonCanceled;
        }

        /// <summary>
        /// Mechanical layer index for a source layer slot and change kind: 127, plus four per slot,
        /// plus the kind's integer value, plus one. Example: slot 2 with a kind whose value is 1
        /// gives 127 + 8 + 1 + 1 = 137. Slots are spaced four apart, one index per kind.
        /// </summary>
        private int MapToMechanicalLayer(int layerIndex, ComparisonLayerKind comparisonLayerKind)
        {
            return 127 + layerIndex * 4 + (int)comparisonLayerKind + 1;
        }

        /// <summary>
        /// Takes the mechanical layer at the mapped index from the master stack, enables it, names
        /// it and sets its color through the client. The board's master stack must support
        /// IPCB_MasterLayerStack2.
        /// </summary>
        private IPCB_MechanicalLayer AddMechLayer(IPCB_Board board, int sourceLayerInd, string name, int layerColor, ComparisonLayerKind comparisonLayerKind)
        {
            IPCB_MasterLayerStack2 masterStack = board.GetState_MasterStack() as IPCB_MasterLayerStack2;
            int layerIndex = MapToMechanicalLayer(sourceLayerInd, comparisonLayerKind);
            IPCB_MechanicalLayer mechLayer = masterStack.GetMechanicalLayer(layerIndex);
            mechLayer.SetState_MechLayerEnabled(true);
            mechLayer.SetState_LayerName(name);
            PcbHelper.SetLayerColor(Client, mechLayer.V7_LayerID(), layerColor);
            return mechLayer;
        }

        /// <summary>
        /// Lazy iterator: mechanical layers are set up only as the sequence is enumerated, four per
        /// source layer, in the order Added, Removed, UpdatedBase, UpdatedTarget. Each name is the
        /// source layer name, a dash and the kind's suffix.
        /// </summary>
        private IEnumerable<Tuple<LayerAndIndex, ComparisonLayerKind, IPCB_MechanicalLayer>> PrepareBoardLayers(IPCB_Board board, IEnumerable<LayerAndIndex> sourceLayers, bool useOriginalLayerColor)
        {
            foreach (LayerAndIndex layerAndIndex in sourceLayers)
            {
                // The source color is read every time but used only when useOriginalLayerColor is
                // set. ExportChanges passes false, so export layers take the fixed color for each
                // kind.
                int layerColor = PcbHelper.GetLayerColor(Client, new PCB.V7_Layer(layerAndIndex.Layer).Data);

                yield return new Tuple<LayerAndIndex, ComparisonLayerKind, IPCB_MechanicalLayer>(layerAndIndex, ComparisonLayerKind.Added,
                    AddMechLayer(board, layerAndIndex.Index, layerAndIndex.LayerName + "-" + Consts.AddedSuffix,
                        useOriginalLayerColor ? layerColor : Consts.AddedColor.ToArgb(), ComparisonLayerKind.Added));

                yield return new Tuple<LayerAndIndex, ComparisonLayerKind, IPCB_MechanicalLayer>(layerAndIndex, ComparisonLayerKind.Removed,
                    AddMechLayer(board, layerAndIndex.Index, layerAndIndex.LayerName + "-" + Consts.RemovedSuffix,
                        useOriginalLayerColor ? layerColor : Consts.RemovedColor.ToArgb(), ComparisonLayerKind.Removed));

                yield return new Tuple<LayerAndIndex, ComparisonLayerKind, IPCB_MechanicalLayer>(layerAndIndex, ComparisonLayerKind.UpdatedBase,
                    AddMechLayer(board, layerAndIndex.Index, layerAndIndex.LayerName + "-" + Consts.UpdatedBaseSuffix,
                        useOriginalLayerColor ? layerColor : Consts.UpdatedBaseColor.ToArgb(), ComparisonLayerKind.UpdatedBase));

                yield return new Tuple<LayerAndIndex, ComparisonLayerKind, IPCB_MechanicalLayer>(layerAndIndex, ComparisonLayerKind.UpdatedTarget,
                    AddMechLayer(board, layerAndIndex.Index, layerAndIndex.LayerName + "-" + Consts.UpdatedTargetSuffix,
                        useOriginalLayerColor ? layerColor : Consts.UpdatedTargetColor.ToArgb(), ComparisonLayerKind.UpdatedTarget));
            }
        }

        /// <summary>
        /// Added and Removed keep their kind on both sides, Updated splits into base and target,
        /// and any other change kind maps to Added.
        /// </summary>
        private ComparisonLayerKind ToComparisonLayerKind(TCMP_ChangesKind changesKind, bool isTarget)
        {
            switch (changesKind)
            {
                case TCMP_ChangesKind.Added:
                    return ComparisonLayerKind.Added;
                case TCMP_ChangesKind.Removed:
                    return ComparisonLayerKind.Removed;
                case TCMP_ChangesKind.Updated:
                    return isTarget ? ComparisonLayerKind.UpdatedTarget : ComparisonLayerKind.UpdatedBase;
                default:
                    return ComparisonLayerKind.Added;
            }
        }

        /// <summary>
        /// Source layer id for a mechanical layer, or 0 when the layer is not in the map.
        /// </summary>
        private int GetSourceLayerId(Dictionary<uint, Tuple<LayerAndIndex, ComparisonLayerKind>> comparisonLayers, IPCB_LayerObject layerObj)
        {
            if (comparisonLayers.TryGetValue(layerObj.V7_LayerID().ID, out Tuple<LayerAndIndex, ComparisonLayerKind> sourceLayer))
                return (int)sourceLayer.Item1.Layer.ID;
            return 0;
        }

        /// <summary>
        /// Change kind suffix for a mechanical layer, "Unknown" for an unmapped kind value, or null
        /// when the layer is not in the map.
        /// </summary>
        private string GetChangeKind(Dictionary<uint, Tuple<LayerAndIndex, ComparisonLayerKind>> comparisonLayers, IPCB_LayerObject layerObj)
        {
            if (comparisonLayers.TryGetValue(layerObj.V7_LayerID().ID, out Tuple<LayerAndIndex, ComparisonLayerKind> sourceLayer))
            {
                switch (sourceLayer.Item2)
                {
                    case ComparisonLayerKind.Added:
                        return Consts.AddedSuffix;
                    case ComparisonLayerKind.Removed:
                        return Consts.RemovedSuffix;
                    case ComparisonLayerKind.UpdatedBase:
                        return Consts.UpdatedBaseSuffix;
                    case ComparisonLayerKind.UpdatedTarget:
                        return Consts.UpdatedTargetSuffix;
                    default:
                        return "Unknown";
                }
            }
            return null;
        }

        /// <summary>
        /// For a net found in the board's net list, returns its sub-primitive ids filtered to those
        /// in the changed set. For anything else it returns null, so GetPrimitiveIds falls back to
        /// its own handling.
        /// </summary>
        private uint[] GetNetSubPrimitiveIds(IPCB_Primitive prim, Dictionary<string, IPCB_Net> boardNetList, HashSet<uint> possiblePrimIds)
        {
            IPCB_Net net = prim as IPCB_Net;
            if (net != null && boardNetList.TryGetValue(net.GetState_UniqueId(), out IPCB_Net boardNet))
                return PcbHelper.GetSubPrimitiveIds(boardNet).Where(id => possiblePrimIds.Contains(id)).ToArray();
            return null;
        }

        /// <summary>
        /// Ignored property names are looked up by the comparer's kind; a kind with no entry leaves
        /// the comparer's set unchanged.
        /// </summary>
        private void SetPropertiesToIgnore(IObjectComparer comparer)
        {
            if (PropertiesToIgnore.TryGetValue(comparer.GetKind(null), out HashSet<string> properties))
                comparer.SetPropertiesToIgnore(properties);
        }

        /// <summary>
        /// Returns the current value of a named option as text, with bools as "True" or "False"; an
        /// unknown name gives null.
        /// </summary>
        protected override string GetOptionInternal(string optionName)
        {
            switch (optionName)
            {
                case OptionOutputFolder:
                    return parameters?.OutputPath;
                case OptionWriteOutputFiles:
                    return WriteOutputFiles.ToString();
                case OptionLengthUnit:
                    return LengthUnit.ToString();
                case OptionIgnoreProperties:
                    return DiffHelper.GetPropertiesString(PropertiesToIgnore);
                case OptionIgnoreObjects:
                    return DiffHelper.GetObjectsString(ObjectsToIgnore);
                case OptionNotConflictingProperties:
                    return DiffHelper.GetPropertiesString(NotConflictingProperties);
                case OptionUseGuidsForObjectIdentification:
                    return UseGuidsIfPossible.ToString();
                case OptionUseEcoComparer:
                    return UseEcoComparer.ToString();
                case OptionCompareLayersUsingLsm:
                    return CompareLayersUsingLsm.ToString();
                case OptionCompareComponentParameters:
                    return CompareComponentParameters.ToString();
                case OptionCompareNotDescendantBoard:
                    return CompareNotDescendantBoard.ToString();
                case OptionAllowMergeObjectProperties:
                    return AllowMergeObjectProperties.ToString();
                case OptionAddComponentMetadata:
                    return AddComponentMetadata.ToString();
                case OptionAddRuleMetadata:
                    return AddRuleMetadata.ToString();
                case OptionAddDiffPairMetadata:
                    return AddDiffPairMetadata.ToString();
                case OptionAddXSignalMetadata:
                    return AddXSignalMetadata.ToString();
                case OptionAddNetMetadata:
                    return AddNetMetadata.ToString();
                case OptionAddLayerMetadata:
                    return AddLayerMetadata.ToString();
                case OptionCompareInsideViaStitching:
                    return CompareInsideViaStitching.ToString();
                case OptionCompareInsideViaShielding:
                    return CompareInsideViaShielding.ToString();
                case OptionCompareInsideAccordion:
                    return CompareInsideAccordion.ToString();
                default:
                    return null;
            }
        }

        /// <summary>
        /// Option names in the same order as the hints in GetSupportedOptionValuesInternal; both
        /// lists have 21 entries.
        /// </summary>
        protected override List<string> GetSupportedOptionNamesInternal()
        {
            return new List<string>
            {
                OptionOutputFolder, OptionWriteOutputFiles, OptionLengthUnit, OptionIgnoreProperties, OptionIgnoreObjects,
                OptionNotConflictingProperties, OptionUseGuidsForObjectIdentification, OptionUseEcoComparer, OptionCompareLayersUsingLsm,
                OptionCompareComponentParameters, OptionCompareNotDescendantBoard, OptionAllowMergeObjectProperties, OptionAddComponentMetadata,
                OptionAddRuleMetadata, OptionAddDiffPairMetadata, OptionAddXSignalMetadata, OptionAddNetMetadata, OptionAddLayerMetadata,
                OptionCompareInsideViaStitching, OptionCompareInsideViaShielding, OptionCompareInsideAccordion
            };
        }

        protected override List<string> GetSupportedOptionValuesInternal()
        {
            // A bool formats as "False|True", and the length unit hint as "Mils|Millimeters". The
            // first six hints cover the folder, file output, unit and three list options, and the
            // remaining fifteen are all bool.
            string boolValues = $"{false}|{true}";
            return new List<string>
            {
                "Output folder path",
                boolValues,
                $"{LengthUnit.Mils}|{LengthUnit.Millimeters}",
                "Comma separated Object.Property names",
                "Comma separated Object names",
                "Comma separated Object.Property names",
                boolValues, boolValues, boolValues, boolValues, boolValues,
                boolValues, boolValues, boolValues, boolValues, boolValues,
                boolValues, boolValues, boolValues, boolValues, boolValues
            };
        }

        /// <summary>
        /// Sets a named option from text and returns whether it was accepted; unknown names return
        /// false. The output folder is stored as given, and its existence is checked only when a
        /// comparison writes files. The list options are parsed into the base class sets by
        /// DiffHelper.
        /// </summary>
        protected override bool SetOptionInternal(string optionName, string value)
        {
            switch (optionName)
            {
                case OptionOutputFolder:
                    parameters.OutputPath = value;
                    return true;
                case OptionWriteOutputFiles:
                    return DiffHelper.ParseBoolString(value, parsedValue => WriteOutputFiles = parsedValue);
                case OptionLengthUnit:
                    return DiffHelper.ParseEnumString<LengthUnit>(value, parsedValue => LengthUnit = parsedValue);
                case OptionIgnoreProperties:
                    return DiffHelper.ParsePropertiesString(PropertiesToIgnore, value);
                case OptionIgnoreObjects:
                    return DiffHelper.ParseObjectsString(ObjectsToIgnore, value);
                case OptionNotConflictingProperties:
                    return DiffHelper.ParsePropertiesString(NotConflictingProperties, value);
                case OptionUseGuidsForObjectIdentification:
                    return DiffHelper.ParseBoolString(value, parsedValue => UseGuidsIfPossible = parsedValue);
                case OptionUseEcoComparer:
                    return DiffHelper.ParseBoolString(value, parsedValue => UseEcoComparer = parsedValue);
                case OptionCompareLayersUsingLsm:
                    return DiffHelper.ParseBoolString(value, parsedValue => CompareLayersUsingLsm = parsedValue);
                case OptionCompareComponentParameters:
                    return DiffHelper.ParseBoolString(value, parsedValue => CompareComponentParameters = parsedValue);
                case OptionCompareNotDescendantBoard:
                    return DiffHelper.ParseBoolString(value, parsedValue => CompareNotDescendantBoard = parsedValue);
                case OptionAllowMergeObjectProperties:
                    return DiffHelper.ParseBoolString(value, parsedValue => AllowMergeObjectProperties = parsedValue);
                case OptionAddComponentMetadata:
                    return DiffHelper.ParseBoolString(value, parsedValue => AddComponentMetadata = parsedValue);
                case OptionAddRuleMetadata:
                    return DiffHelper.ParseBoolString(value, parsedValue => AddRuleMetadata = parsedValue);
                case OptionAddDiffPairMetadata:
                    return DiffHelper.ParseBoolString(value, parsedValue => AddDiffPairMetadata = parsedValue);
                case OptionAddXSignalMetadata:
                    return DiffHelper.ParseBoolString(value, parsedValue => AddXSignalMetadata = parsedValue);
                case OptionAddNetMetadata:
                    return DiffHelper.ParseBoolString(value, parsedValue => AddNetMetadata = parsedValue);
                case OptionAddLayerMetadata:
                    return DiffHelper.ParseBoolString(value, parsedValue => AddLayerMetadata = parsedValue);
                case OptionCompareInsideViaStitching:
                    return DiffHelper.ParseBoolString(value, parsedValue => CompareInsideViaStitching = parsedValue);
                case OptionCompareInsideViaShielding:
                    return DiffHelper.ParseBoolString(value, parsedValue => CompareInsideViaShielding = parsedValue);
                case OptionCompareInsideAccordion:
                    return DiffHelper.ParseBoolString(value, parsedValue => CompareInsideAccordion = parsedValue);
                default:
                    return false;
            }
        }
    }
}
