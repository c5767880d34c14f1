/*
 * Declares the commands an editor uses to create, clone, place and edit constraint rules, with one
 * method per editable field, grouped by rule family: testpoints, SMT, signal integrity, placement,
 * return path, creepage, back drilling, length, plane, mask, manufacturing, clearance and routing.
 * Nearly every setter takes the rule, or a child entry of it, plus one typed value, and marks that
 * object with [UndoItem]. Lookups, factories and clones are marked [IgnoreTrackModification]
 * instead. The signatures chain: CreateDefaultRule, CreateRule and the Clone methods return
 * IRuleData, AddRule accepts an IRuleData with an IConstraintDocument, and the setters then edit
 * it. Physical quantities travel as dimensional types such as LengthValue, never as raw numbers.
 */
namespace ConstraintsManager.Contracts.Repositories.Parts;

using System.Collections.Generic;

using global::Melnotro.Data.Dimensional;

using ConstraintsManager.Contracts.DataModels;
using ConstraintsManager.Contracts.DataModels.Rules;
using ConstraintsManager.Contracts.DataModels.Rules.Electrical;
using ConstraintsManager.Contracts.DataModels.Rules.HighSpeed;
using ConstraintsManager.Contracts.DataModels.Rules.Manufacturing;
using ConstraintsManager.Contracts.DataModels.Rules.Mask;
using ConstraintsManager.Contracts.DataModels.Rules.Placement;
using ConstraintsManager.Contracts.DataModels.Rules.Plane;
using ConstraintsManager.Contracts.DataModels.Rules.Primitives;
using ConstraintsManager.Contracts.DataModels.Rules.Routing;
using ConstraintsManager.Contracts.DataModels.Rules.SignalIntegrity;
using ConstraintsManager.Contracts.DataModels.Rules.SMT;
using ConstraintsManager.Contracts.DataModels.Rules.Testpoints;
using ConstraintsManager.Contracts.DataModels.Scopes;
using ConstraintsManager.Contracts.Repositories.Attributes;

/// <summary>
/// Contract for rule creation and per-field editing. The attributes on members and parameters sort
/// each call into one of three kinds: an undoable edit of the [UndoItem] argument, an untracked
/// read or factory call, or a [DisableUndo] operation.
/// </summary>
public interface IRulesRepository
{
	/// <summary>
	/// Maps a RuleType to the RuleGroup it belongs to. Like the other reads in this interface, it
	/// carries [IgnoreTrackModification] because looking something up does not change the document.
	/// </summary>
	[IgnoreTrackModification]
	RuleGroup GetRuleGroupByType(RuleType ruleType);

	/// <summary>
	/// Unlike CreateRule, this factory receives the target document along with the type. It is
	/// marked [DisableUndo] rather than [IgnoreTrackModification].
	/// </summary>
	[DisableUndo]
	IRuleData CreateDefaultRule(RuleType ruleType, IConstraintDocument document);

	/// <summary>
	/// Puts an existing rule into a document. Neither parameter carries [UndoItem], unlike the
	/// field setters that follow.
	/// </summary>
	void AddRule(IConstraintDocument document, IRuleData ruleData);

	/// <summary>
	/// Name, comment, priority and enable flag are set through the base IRuleData, so these four
	/// setters work for every rule type. The rule passed in is the [UndoItem], meaning it is the
	/// object whose change the call records.
	/// </summary>
	void SetRuleName([UndoItem] IRuleData ruleData, string value);

	void SetRuleComment([UndoItem] IRuleData ruleData, string value);

	/// <summary>
	/// Priority is a ushort, so only 0 to 65535 can be passed and negative values are rejected at
	/// compile time.
	/// </summary>
	void SetRulePriority([UndoItem] IRuleData ruleData, ushort value);

	void SetEnableRule([UndoItem] IRuleData ruleData, bool value);

	/// <summary>
	/// When overrideSourceBoard is omitted it is false. CloneClearanceRule has the same flag but
	/// makes callers state it.
	/// </summary>
	[IgnoreTrackModification]
	IRuleData CloneRule(IRuleData ruleData, bool overrideSourceBoard = false);

	/// <summary>
	/// Creates a rule from its type alone, with no document involved, so the result is not tied to
	/// any document by this call.
	/// </summary>
	[IgnoreTrackModification]
	IRuleData CreateRule(RuleType ruleType);

	/// <summary>
	/// A rule holds two scope expressions, each set as raw text by its own method.
	/// ValidateScopeExpression takes only a string, so text can be checked before it is passed to
	/// either setter.
	/// </summary>
	void SetRuleScopeExpressionValue([UndoItem] IRuleData ruleData, string value);

	void SetRuleScopeExpression2Value([UndoItem] IRuleData ruleData, string value);

	/// <summary>
	/// A pure check on expression text. It needs no rule or document, which is why it is untracked.
	/// </summary>
	[IgnoreTrackModification]
	bool ValidateScopeExpression(string scopeExpression);

	/// <summary>
	/// Receives only the rule, unlike AddRule, so whatever the rule is reattached to has to be
	/// reachable from the rule itself.
	/// </summary>
	void ReattachRule([UndoItem] IRuleData ruleData);
    
	/// <summary>
	/// Assembly testpoint fields, one setter each. Sizes, holes, grid origin, grid size, grid
	/// tolerance, spacing and clearances are LengthValue, while grid use, under-component and side
	/// selection are bools. The fabrication group below repeats this field list exactly on
	/// IFabricationTestpointData.
	/// </summary>
	void AssemblyTestPointSetMinSize([UndoItem] IAssemblyTestpointData ruleData, LengthValue value);

	void AssemblyTestPointSetPreferredSize([UndoItem] IAssemblyTestpointData ruleData, LengthValue value);

	void AssemblyTestPointSetMaxSize([UndoItem] IAssemblyTestpointData ruleData, LengthValue value);

	void AssemblyTestPointSetMinHole([UndoItem] IAssemblyTestpointData ruleData, LengthValue value);

	void AssemblyTestPointSetMaxHole([UndoItem] IAssemblyTestpointData ruleData, LengthValue value);

	void AssemblyTestPointSetPreferredHole([UndoItem] IAssemblyTestpointData ruleData, LengthValue value);

	/// <summary>
	/// The grid origin is set one coordinate at a time, so moving the origin takes two calls: X,
	/// then Y.
	/// </summary>
	void AssemblyTestPointSetGridOriginX([UndoItem] IAssemblyTestpointData ruleData, LengthValue value);

	void AssemblyTestPointSetGridOriginY([UndoItem] IAssemblyTestpointData ruleData, LengthValue value);

	void AssemblyTestPointSetGridSize([UndoItem] IAssemblyTestpointData ruleData, LengthValue value);

	void AssemblyTestPointSetGridTolerance([UndoItem] IAssemblyTestpointData ruleData, LengthValue value);

	/// <summary>
	/// Toggles grid use. The grid origin, size and tolerance have their own setters and are not
	/// cleared by this flag.
	/// </summary>
	void AssemblyTestPointSetUseGrid([UndoItem] IAssemblyTestpointData ruleData, bool value);

	void AssemblyTestPointSetUnderComponent([UndoItem] IAssemblyTestpointData ruleData, bool value);

	void AssemblyTestPointSetUseTopSide([UndoItem] IAssemblyTestpointData ruleData, bool value);

	void AssemblyTestPointSetUseBottomSide([UndoItem] IAssemblyTestpointData ruleData, bool value);

	void AssemblyTestPointSetMinInterSpacing([UndoItem] IAssemblyTestpointData ruleData, LengthValue value);

	void AssemblyTestPointSetComponentBodyClearance([UndoItem] IAssemblyTestpointData ruleData, LengthValue value);

	void AssemblyTestPointSetBoardEdgeClearance([UndoItem] IAssemblyTestpointData ruleData, LengthValue value);

	void AssemblyTestPointSetDistanceToPadHole([UndoItem] IAssemblyTestpointData ruleData, LengthValue value);

	void AssemblyTestPointSetDistanceToViaHole([UndoItem] IAssemblyTestpointData ruleData, LengthValue value);

	/// <summary>
	/// Usage settings live on IAssemblyTestPointUsageData, a separate interface from the size and
	/// grid data above. That data holds a TestpointValidKind and a multiple-use flag.
	/// </summary>
	void SetAssemblyTestPointUsageKind([UndoItem] IAssemblyTestPointUsageData ruleData, TestpointValidKind value);

	void SetAssemblyTestPointUsageAllowMultiple([UndoItem] IAssemblyTestPointUsageData ruleData, bool value);

	/// <summary>
	/// Fabrication testpoint fields, mirroring the assembly testpoint setters one for one but typed
	/// on IFabricationTestpointData. Values must therefore go to the setter that matches the rule's
	/// interface.
	/// </summary>
	void FabricationTestPointSetMinSize([UndoItem] IFabricationTestpointData ruleData, LengthValue value);

	void FabricationTestPointSetPreferredSize([UndoItem] IFabricationTestpointData ruleData, LengthValue value);

	void FabricationTestPointSetMaxSize([UndoItem] IFabricationTestpointData ruleData, LengthValue value);

	void FabricationTestPointSetMinHole([UndoItem] IFabricationTestpointData ruleData, LengthValue value);

	void FabricationTestPointSetMaxHole([UndoItem] IFabricationTestpointData ruleData, LengthValue value);

	void FabricationTestPointSetPreferredHole([UndoItem] IFabricationTestpointData ruleData, LengthValue value);

	void FabricationTestPointSetGridOriginX([UndoItem] IFabricationTestpointData ruleData, LengthValue value);

	void FabricationTestPointSetGridOriginY([UndoItem] IFabricationTestpointData ruleData, LengthValue value);

	void FabricationTestPointSetGridSize([UndoItem] IFabricationTestpointData ruleData, LengthValue value);

	void FabricationTestPointSetGridTolerance([UndoItem] IFabricationTestpointData ruleData, LengthValue value);

	void FabricationTestPointSetUseGrid([UndoItem] IFabricationTestpointData ruleData, bool value);

	void FabricationTestPointSetUnderComponent([UndoItem] IFabricationTestpointData ruleData, bool value);

	void FabricationTestPointSetUseTopSide([UndoItem] IFabricationTestpointData ruleData, bool value);

	void FabricationTestPointSetUseBottomSide([UndoItem] IFabricationTestpointData ruleData, bool value);

	void FabricationTestPointSetMinInterSpacing([UndoItem] IFabricationTestpointData ruleData, LengthValue value);

	void FabricationTestPointSetComponentBodyClearance([UndoItem] IFabricationTestpointData ruleData, LengthValue value);

	void FabricationTestPointSetBoardEdgeClearance([UndoItem] IFabricationTestpointData ruleData, LengthValue value);

	void FabricationTestPointSetDistanceToPadHole([UndoItem] IFabricationTestpointData ruleData, LengthValue value);

	void FabricationTestPointSetDistanceToViaHole([UndoItem] IFabricationTestpointData ruleData, LengthValue value);

	/// <summary>
	/// Fabrication counterpart of the assembly usage setters, with the same TestpointValidKind and
	/// bool pair.
	/// </summary>
	void SetFabricationTestPointUsageKind([UndoItem] IFabricationTestPointUsageData ruleData, TestpointValidKind value);

	void SetFabricationTestPointUsageAllowMultiply([UndoItem] IFabricationTestPointUsageData ruleData, bool value);

	/// <summary>
	/// Three independent bool flags on ISMDEntryData, each set by its own call. Changing one does
	/// not touch the other two.
	/// </summary>
	void SetSMDEntryAnyAngel([UndoItem] ISMDEntryData ruleData, bool value);

	void SetSMDEntryCorner([UndoItem] ISMDEntryData ruleData, bool value);

	void SetSMDEntrySide([UndoItem] ISMDEntryData ruleData, bool value);

	/// <summary>
	/// The neck-down amount is a RelativePercentValue, a proportion rather than a length.
	/// </summary>
	void SetSMDNeckDownNeckDown([UndoItem] ISMDNeckDownData ruleData, RelativePercentValue value);

	/// <summary>
	/// Corner and plane distances for SMD pads are plain LengthValue settings, each on its own rule
	/// interface.
	/// </summary>
	void SetSMDToCornerDistance([UndoItem] ISMDToCornerData ruleData, LengthValue value);

	void SetSMDToPlaneDistance([UndoItem] ISMDToPlaneData ruleData, LengthValue value);

	/// <summary>
	/// Signal-integrity limits are split into separate rule interfaces for falling and rising
	/// edges. Times use TimeNanosecondValue, levels use ElectricVoltageValue, and impedance uses
	/// ElectricResistanceValue.
	/// </summary>
	void SetFlightTimeFallingMaximum([UndoItem] IFlightTimeFallingData ruleData, TimeNanosecondValue value);

	void SetFlightTimeRisingMaximum([UndoItem] IFlightTimeRisingData ruleData, TimeNanosecondValue value);

	/// <summary>
	/// Minimum and maximum impedance are separate calls on the same IMaxMinImpedanceData, so a
	/// range is changed by setting both.
	/// </summary>
	void SetMaxMinImpedanceMinimum([UndoItem] IMaxMinImpedanceData ruleData, ElectricResistanceValue value);

	void SetMaxMinImpedanceMaximum([UndoItem] IMaxMinImpedanceData ruleData, ElectricResistanceValue value);

	void SetOvershootFallingMaximum([UndoItem] IOvershootFallingData ruleData, ElectricVoltageValue value);

	void SetOvershootRisingMaximum([UndoItem] IOvershootRisingData ruleData, ElectricVoltageValue value);

	void SetSignalBaseValueMaximum([UndoItem] ISignalBaseValueData ruleData, ElectricVoltageValue value);

	/// <summary>
	/// Stimulus settings: a StimulusKind, a starting SignalLevelKind, and start, stop and period
	/// times, all in nanoseconds.
	/// </summary>
	void SetSignalStimulusKind([UndoItem] ISignalStimulusData ruleData, StimulusKind value);

	void SetSignalStimulusStartLevel([UndoItem] ISignalStimulusData ruleData, SignalLevelKind value);

	void SetSignalStimulusStartTime([UndoItem] ISignalStimulusData ruleData, TimeNanosecondValue value);

	void SetSignalStimulusStopTime([UndoItem] ISignalStimulusData ruleData, TimeNanosecondValue value);
	
	void SetSignalStimulusPeriodTime([UndoItem] ISignalStimulusData ruleData, TimeNanosecondValue value);

	void SetSignalTopValueMinimum([UndoItem] ISignalTopValueData ruleData, ElectricVoltageValue value);

	void SetSlopeFallingMaximum([UndoItem] ISlopeFallingData ruleData, TimeNanosecondValue value);

	void SetSlopeRisingMaximum([UndoItem] ISlopeRisingData ruleData, TimeNanosecondValue value);

	/// <summary>
	/// Supply net voltage is a single ElectricVoltageValue on ISupplyNetsData.
	/// </summary>
	void SetSupplyNetsVoltage([UndoItem] ISupplyNetsData ruleData, ElectricVoltageValue value);

	void SetUndershootFallingMaximum([UndoItem] IUndershootFallingData ruleData, ElectricVoltageValue value);

	void SetUndershootRisingMaximum([UndoItem] IUndershootRisingData ruleData, ElectricVoltageValue value);
	
	/// <summary>
	/// Plane clearance has a single LengthValue field, which this method sets.
	/// </summary>
	void SetPlaneClearanceClearance([UndoItem] IPlaneClearanceData ruleData, LengthValue value);

	/// <summary>
	/// Component clearance combines vertical and horizontal lengths, three behaviour flags and a
	/// VerticalClearanceMode, each set on its own.
	/// </summary>
	void SetComponentClearanceVertical([UndoItem] IComponentClearanceData ruleData, LengthValue value);

	void SetComponentClearanceHorizontal([UndoItem] IComponentClearanceData ruleData, LengthValue value);

	void SetComponentClearanceShowActual([UndoItem] IComponentClearanceData ruleData, bool value);

	void SetComponentClearanceDontCheckWithout3DBody([UndoItem] IComponentClearanceData ruleData, bool value);

	void SetComponentClearanceCheckByBoundary([UndoItem] IComponentClearanceData ruleData, bool value);

	void SetComponentClearanceVerticalMode([UndoItem] IComponentClearanceData ruleData, VerticalClearanceMode value);

	/// <summary>
	/// Orientation is an enum (ComponentOrientationKind), set whole in one call.
	/// </summary>
	void SetComponentOrientation([UndoItem] IComponentOrientationsData ruleData, ComponentOrientationKind value);

	/// <summary>
	/// Height limits are set as minimum, preferred and maximum LengthValue, one call per bound.
	/// </summary>
	void SetHeightMinimum([UndoItem] IHeightData ruleData, LengthValue value);

	void SetHeightPreferred([UndoItem] IHeightData ruleData, LengthValue value);

	void SetHeightMaximum([UndoItem] IHeightData ruleData, LengthValue value);

	/// <summary>
	/// Top and bottom layers are permitted through two independent flags.
	/// </summary>
	void SetPermittedLayersUseTopLayer([UndoItem] IPermittedLayersData ruleData, bool value);

	void SetPermittedLayersUseBottomLayer([UndoItem] IPermittedLayersData ruleData, bool value);

	/// <summary>
	/// The room rectangle is edited one coordinate per call through X1, X2, Y1 and Y2. Its lock
	/// flags, RoomPlacementType and ConfinementStyle have their own setters.
	/// </summary>
	void SetRoomDefinitionRoomLocked([UndoItem] IRoomDefinitionData ruleData, bool value);

	void SetRoomDefinitionComponentLocked([UndoItem] IRoomDefinitionData ruleData, bool value);

	void SetRoomDefinitionX1([UndoItem] IRoomDefinitionData ruleData, LengthValue value);

	void SetRoomDefinitionX2([UndoItem] IRoomDefinitionData ruleData, LengthValue value);

	void SetRoomDefinitionY1([UndoItem] IRoomDefinitionData ruleData, LengthValue value);

	void SetRoomDefinitionY2([UndoItem] IRoomDefinitionData ruleData, LengthValue value);

	void SetRoomDefinitionPlacement([UndoItem] IRoomDefinitionData ruleData, RoomPlacementType value);

	void SetRoomDefinitionStyle([UndoItem] IRoomDefinitionData ruleData, ConfinementStyle value);

	/// <summary>
	/// Fills room data from a board-side RT_PCB.IPCB_Rule and also receives an IRepository. Unlike
	/// the room setters around it, its rule parameter has no [UndoItem] marker.
	/// </summary>
	void SetRoomFromPcbRule(IRoomDefinitionData ruleData, RT_PCB.IPCB_Rule constraint, IRepository repo);
	
	/// <summary>
	/// Return-path settings: gap, a void-exclusion flag, an impedance profile object, a stitch-via
	/// distance with its own enable flag, and a reference net given by name and by
	/// RT_PCB.TReferenceNetKind.
	/// </summary>
	void SetReturnPathGap([UndoItem] IReturnPathData ruleData, LengthValue value);

	void SetReturnPathExcludePadOrViasVoids([UndoItem] IReturnPathData ruleData, bool value);

	void SetReturnPathImpedance([UndoItem] IReturnPathData ruleData, IImpedanceProfileData value);

	/// <summary>
	/// Enabling the stitch-via limit and setting its distance are separate calls, so a distance can
	/// be stored while the limit is off.
	/// </summary>
	void SetReturnPathMaxStitchViaDistanceEnabled([UndoItem] IReturnPathData ruleData, bool value);

	void SetReturnPathMaxStitchViaDistance([UndoItem] IReturnPathData ruleData, LengthValue value);

	void SetReturnPathReferenceNetName([UndoItem] IReturnPathData ruleData, string value);

	void SetReturnPathReferenceNetKind([UndoItem] IReturnPathData ruleData, RT_PCB.TReferenceNetKind value);

	/// <summary>
	/// Creepage and Z-axis clearance each have a dedicated clone-default method that takes the
	/// document, instead of going through CreateDefaultRule by type.
	/// </summary>
	[IgnoreTrackModification]
	IRuleData CloneDefaultCreepageRule(IConstraintDocument document);

	/// <summary>
	/// Creepage distance is a LengthValue; the two bool setters after it configure internal layers
	/// and polygon pours.
	/// </summary>
	void SetCreepageDistance([UndoItem] ICreepageData ruleData, LengthValue value);

	void SetCreepageIgnoreInternalLayers([UndoItem] ICreepageData ruleData, bool value);

	void SetCreepageApplyToPolygonPour([UndoItem] ICreepageData ruleData, bool value);

	[IgnoreTrackModification]
	IRuleData CloneDefaultZAxisClearanceRule(IConstraintDocument document);

	/// <summary>
	/// Z-axis clearance has one LengthValue distance.
	/// </summary>
	void SetZAxisClearanceDistance([UndoItem] IZAxisClearanceData ruleData, LengthValue value);

	/// <summary>
	/// Back drilling: stub length, oversize, plus and minus tolerances, and top and bottom layer
	/// flags. The tolerances are set separately, so an asymmetric band such as plus 0.05 and minus
	/// 0.02 takes two calls.
	/// </summary>
	void SetBackDrillingStubLength([UndoItem] IBackDrillingData ruleData, LengthValue value);

	void SetBackDrillingOverSize([UndoItem] IBackDrillingData ruleData, LengthValue value);

	void SetBackDrillingTolerancePlus([UndoItem] IBackDrillingData ruleData, LengthValue value);

	void SetBackDrillingToleranceMinus([UndoItem] IBackDrillingData ruleData, LengthValue value);

	void SetBackDrillingUseTopLayer([UndoItem] IBackDrillingData ruleData, bool value);

	void SetBackDrillingUseBottomLayer([UndoItem] IBackDrillingData ruleData, bool value);

	/// <summary>
	/// Length limits exist as LengthValue and, separately, as delays in TimePicosecondValue, with a
	/// bool for delay units. The delay unit here is picoseconds, while the signal-integrity group
	/// uses nanoseconds: 1 ns is 1000 ps.
	/// </summary>
	void SetLengthMinimum([UndoItem] ILengthData ruleData, LengthValue value);

	void SetLengthMaximum([UndoItem] ILengthData ruleData, LengthValue value);

	void SetLengthMaximumDelay([UndoItem] ILengthData ruleData, TimePicosecondValue value);

	void SetLengthMinimumDelay([UndoItem] ILengthData ruleData, TimePicosecondValue value);

	void SetLengthUseDelayUnits([UndoItem] ILengthData ruleData, bool value);

	/// <summary>
	/// Matched lengths: a length tolerance and a picosecond delay, a diff-pair flag, a delay-units
	/// flag, a source-target string, and phase matching with its own length tolerance, delay
	/// tolerance and distance.
	/// </summary>
	void SetMatchedLengthsTolerance([UndoItem] IMatchedLengthsData ruleData, LengthValue value);

	void SetMatchedLengthsDelay([UndoItem] IMatchedLengthsData ruleData, TimePicosecondValue value);

	void SetMatchedLengthsWithinDiffPairLength([UndoItem] IMatchedLengthsData ruleData, bool value);

	void SetMatchedLengthsUseDelayUnits([UndoItem] IMatchedLengthsData ruleData, bool value);

	/// <summary>
	/// The source-target setting is passed as free text, not as a typed value.
	/// </summary>
	void SetMatchedLengthsSourceTarget([UndoItem] IMatchedLengthsData ruleData, string value);

	void SetMatchedLengthsPhaseMatching([UndoItem] IMatchedLengthsData ruleData, bool value);

	void SetMatchedLengthsPhaseTolerance([UndoItem] IMatchedLengthsData ruleData, LengthValue value);

	void SetMatchedLengthsPhaseDelayTolerance([UndoItem] IMatchedLengthsData ruleData, TimePicosecondValue value);

	void SetMatchedLengthsPhaseDistance([UndoItem] IMatchedLengthsData ruleData, LengthValue value);

	/// <summary>
	/// The via count is an int, so the signature itself allows negative values.
	/// </summary>
	void SetMaximumViaCountViaCount([UndoItem] IMaximumViaCountData ruleData, int value);
	
	/// <summary>
	/// Parallel segment: gap and limit lengths plus a LayerCheckingType.
	/// </summary>
	void SetParallelSegmentGap([UndoItem] IParallelSegmentData ruleData, LengthValue value);

	void SetParallelSegmentLimit([UndoItem] IParallelSegmentData ruleData, LengthValue value);

	void SetParallelSegmentCheckingType([UndoItem] IParallelSegmentData ruleData, LayerCheckingType value);

	/// <summary>
	/// Stub length has a single LengthValue, set here.
	/// </summary>
	void SetStubLengthLength([UndoItem] IStubLengthData ruleData, LengthValue value);
	
	/// <summary>
	/// Vias under SMD pads are allowed or not through one bool.
	/// </summary>
	void SetViasUnderSMDAllow([UndoItem] IViasUnderSMDData ruleData, bool value);

	/// <summary>
	/// Shelved and modified unpoured polygons are allowed by two independent flags.
	/// </summary>
	void SetUnpouredPolygonAllowShelved([UndoItem] IUnpouredPolygonData ruleData, bool value);

	void SetUnpouredPolygonAllowModified([UndoItem] IUnpouredPolygonData ruleData, bool value);

	/// <summary>
	/// The advanced flag applies to the whole polygon connect rule. The Type setters that follow
	/// take the rule as [UndoItem] plus one IPolygonConnectStyleByTypeData entry, so the entry
	/// being edited is recorded against its owning rule.
	/// </summary>
	void PolygonConnectStyleSetAdvanced([UndoItem] IPolygonConnectStyleData ruleData, bool value);

	void PolygonConnectStyleTypeSetAirGap([UndoItem] IPolygonConnectStyleData ruleData, IPolygonConnectStyleByTypeData connectTypeData, LengthValue value);

	void PolygonConnectStyleTypeSetConductorWidth([UndoItem] IPolygonConnectStyleData ruleData, IPolygonConnectStyleByTypeData connectTypeData, LengthValue value);

	/// <summary>
	/// The minimum distance has its own defined flag, so the flag and the value are set separately.
	/// </summary>
	void PolygonConnectStyleTypeSetIsMinDistanceDefined([UndoItem] IPolygonConnectStyleData ruleData, IPolygonConnectStyleByTypeData connectTypeData, bool value);

	void PolygonConnectStyleTypeSetMinDistance([UndoItem] IPolygonConnectStyleData ruleData, IPolygonConnectStyleByTypeData connectTypeData, LengthValue value);

	void PolygonConnectStyleTypeSetConnectStyle([UndoItem] IPolygonConnectStyleData ruleData, IPolygonConnectStyleByTypeData connectTypeData, PlaneConnectStyle value);

	void PolygonConnectStyleTypeSetRotation([UndoItem] IPolygonConnectStyleData ruleData, IPolygonConnectStyleByTypeData connectTypeData, PlaneRotation value);

	void PolygonConnectStyleTypeSetConductorsCount([UndoItem] IPolygonConnectStyleData ruleData, IPolygonConnectStyleByTypeData connectTypeData, ConductorsCountType value);
	
	/// <summary>
	/// Power plane connect style has rule-level setters for air gap, expansion, conductor width,
	/// style and count, and matching per-type setters that take an
	/// IPowerPlaneConnectStyleByTypeData entry. The same field can therefore be set at either
	/// level.
	/// </summary>
	void PowerPlaneConnectStyleSetAdvanced([UndoItem] IPowerPlaneConnectStyleData ruleData, bool value);

	void PowerPlaneConnectStyleSetAirGap([UndoItem] IPowerPlaneConnectStyleData ruleData, LengthValue value);

	void PowerPlaneConnectStyleSetExpansion([UndoItem] IPowerPlaneConnectStyleData ruleData, LengthValue value);

	void PowerPlaneConnectStyleSetConductorWidth([UndoItem] IPowerPlaneConnectStyleData ruleData, LengthValue value);

	void PowerPlaneConnectStyleSetConnectStyle([UndoItem] IPowerPlaneConnectStyleData ruleData, PlaneConnectStyle value);
	
	void PowerPlaneConnectStyleSetConductorsCount([UndoItem] IPowerPlaneConnectStyleData ruleData, ConductorsCountType value);

	void PowerPlaneConnectStyleTypeSetAirGap([UndoItem] IPowerPlaneConnectStyleData ruleData, IPowerPlaneConnectStyleByTypeData connectTypeData, LengthValue value);

	void PowerPlaneConnectStyleTypeSetExpansion([UndoItem] IPowerPlaneConnectStyleData ruleData, IPowerPlaneConnectStyleByTypeData connectTypeData, LengthValue value);

	void PowerPlaneConnectStyleTypeSetConductorWidth([UndoItem] IPowerPlaneConnectStyleData ruleData, IPowerPlaneConnectStyleByTypeData connectTypeData, LengthValue value);

	void PowerPlaneConnectStyleTypeSetConnectStyle([UndoItem] IPowerPlaneConnectStyleData ruleData, IPowerPlaneConnectStyleByTypeData connectTypeData, PlaneConnectStyle value);

	void PowerPlaneConnectStyleTypeSetConductorsCount([UndoItem] IPowerPlaneConnectStyleData ruleData, IPowerPlaneConnectStyleByTypeData connectTypeData, ConductorsCountType value);

	/// <summary>
	/// Solder mask expansion has separate top and bottom values, a hole-edge flag, a top/bottom
	/// link flag and two tenting flags.
	/// </summary>
	void SolderMaskExpansionSetTop([UndoItem] ISolderMaskExpansionData ruleData, LengthValue value);

	void SolderMaskExpansionSetBottom([UndoItem] ISolderMaskExpansionData ruleData, LengthValue value);

	void SolderMaskExpansionSetFromHoleEdge([UndoItem] ISolderMaskExpansionData ruleData, bool value);

	void SolderMaskExpansionSetTopAndBottomLinked([UndoItem] ISolderMaskExpansionData ruleData, bool value);

	void SolderMaskExpansionSetTentingTop([UndoItem] ISolderMaskExpansionData ruleData, bool value);

	void SolderMaskExpansionSetTentingBottom([UndoItem] ISolderMaskExpansionData ruleData, bool value);

	/// <summary>
	/// Paste mask expansion can be an absolute LengthValue or a RelativePercentValue, with
	/// UsePercents choosing between them. Top and bottom paste are toggled independently.
	/// </summary>
	void PasteMaskExpansionSetExpansion([UndoItem] IPasteMaskExpansionData ruleData, LengthValue value);

	void PasteMaskExpansionSetUsePaste([UndoItem] IPasteMaskExpansionData ruleData, bool value);

	void PasteMaskExpansionSetUsePercents([UndoItem] IPasteMaskExpansionData ruleData, bool value);	

	void PasteMaskExpansionSetPercents([UndoItem] IPasteMaskExpansionData ruleData, RelativePercentValue value);

	void PasteMaskExpansionSetUseTopPaste([UndoItem] IPasteMaskExpansionData ruleData, bool value);

	void PasteMaskExpansionSetUseBottomPaste([UndoItem] IPasteMaskExpansionData ruleData, bool value);

	/// <summary>
	/// The minimum acute angle is an AngleDegreeValue, and a bool restricts checking to tracks
	/// only.
	/// </summary>
	void AcuteAngleSetMinimumAngle([UndoItem] IAcuteAngleData ruleData, AngleDegreeValue value);

	void AcuteAngleSetCheckTracksOnly([UndoItem] IAcuteAngleData ruleData, bool value);
	
	void AnnularRingSetThickness([UndoItem] IMinimumAnnularRingData ruleData, LengthValue value);

	/// <summary>
	/// Hole size limits exist both as LengthValue and as RelativePercentValue, plus a
	/// HoleSizeMeasurementMethod, each with its own setter.
	/// </summary>
	void HoleSizeSetMinimum([UndoItem] IHoleSizeData ruleData, LengthValue value);

	void HoleSizeSetMaximum([UndoItem] IHoleSizeData ruleData, LengthValue value);

	void HoleSizeSetMinimumPercents([UndoItem] IHoleSizeData ruleData, RelativePercentValue value);

	void HoleSizeSetMaximumPercents([UndoItem] IHoleSizeData ruleData, RelativePercentValue value);

	void HoleSizeSetMeasurementMethod([UndoItem] IHoleSizeData ruleData, HoleSizeMeasurementMethod value);

	/// <summary>
	/// Hole-to-hole clearance: a stacked-microvia flag and a clearance length.
	/// </summary>
	void HoleToHoleClearanceSetAllowStackedMicroVia([UndoItem] IHoleToHoleClearanceData ruleData, bool value);

	void HoleToHoleClearanceSetClearance([UndoItem] IHoleToHoleClearanceData ruleData, LengthValue value);

	void LayerPairsSetEnforceLayerPairSettings([UndoItem] ILayerPairsData ruleData, bool value);

	/// <summary>
	/// Single-value manufacturing rules: sliver width, antenna tolerance, silk-to-silk clearance
	/// and silk-to-solder-mask clearance, the last also having a ClearanceCheckingMode.
	/// </summary>
	void MinimumSolderMaskSliverSetSliver([UndoItem] IMinimumSolderMaskSliverData ruleData, LengthValue value);

	void NetAntennaeSetTolerance([UndoItem] INetAntennaeData ruleData, LengthValue value);

	void SilkToSilkClearanceSetClearance([UndoItem] ISilkToSilkClearanceData ruleData, LengthValue value);

	void SilkToSolderMaskClearanceSetClearance([UndoItem] ISilkToSolderMaskClearanceData ruleData, LengthValue value);

	void SilkToSolderMaskClearanceSetMode([UndoItem] ISilkToSolderMaskClearanceData ruleData, ClearanceCheckingMode value);

	/// <summary>
	/// The board outline clearance has a rule-wide minimum and per-type entries.
	/// </summary>
	void BoardOutlineClearanceSetMinimum([UndoItem] IBoardOutlineClearanceData ruleData, LengthValue value);

	/// <summary>
	/// Edits one IClearanceByTypeData entry directly. Its marker carries Path="Rule" instead of
	/// marking the argument plainly, as the rule-level setters do.
	/// </summary>
	void BoardOutlineClearanceItemSetItem([UndoItem(Path="Rule")] IClearanceByTypeData clearanceByTypeData, LengthValue value);

	/// <summary>
	/// Two rule flags: checking for incomplete unrouted nets, and allowing short circuits.
	/// </summary>
	void UnRoutedNetSetChkForIncomplete([UndoItem] IUnRoutedNetData ruleData, bool value);

	void ShortCircuitSetAllowShortCircuit([UndoItem] IShortCircuitData ruleData, bool value);

	/// <summary>
	/// A physical clearance value is addressed by layer and by an ordered from/to pair of
	/// ObjectClearanceType. Reading it is untracked, while PhysicalClearanceItemSetValue with the
	/// same key is an undoable edit.
	/// </summary>
	[IgnoreTrackModification]
	LengthValue PhysicalClearanceItemGetValue(IPhysicalClearanceData ruleData, ILayerData layerData, ObjectClearanceType fromType, ObjectClearanceType toType);

	void PhysicalClearanceItemSetValue([UndoItem] IPhysicalClearanceData ruleData, ILayerData layerData, ObjectClearanceType fromType, ObjectClearanceType toType, LengthValue value);

	/// <summary>
	/// Sets the minimum for one layer of the rule, not for the whole rule.
	/// </summary>
	void PhysicalClearanceSetMinimum([UndoItem] IPhysicalClearanceData ruleData, ILayerData layerData, LengthValue lengthValue);

	/// <summary>
	/// Two overloads: one adds a layer scope only, the other also supplies an IClearanceData for
	/// that layer. C# picks the overload by the argument count.
	/// </summary>
	void PhysicalClearanceAddLayerScope([UndoItem] IPhysicalClearanceData ruleData, ILayerData layerData);

	void PhysicalClearanceAddLayerScope([UndoItem] IPhysicalClearanceData ruleData, ILayerData layerData, IClearanceData clearanceData);

	/// <summary>
	/// Removing a layer scope takes only the layer, matching the keys used by the add overloads.
	/// </summary>
	void PhysicalClearanceRemoveLayerScope([UndoItem] IPhysicalClearanceData ruleData, ILayerData layerData);

	void PhysicalClearanceSetComment([UndoItem] IPhysicalClearanceData ruleData, ILayerData layerData, string comment);

	/// <summary>
	/// Clone specific to clearance rules. Unlike CloneRule it has no attribute and requires the
	/// overrideSourceBoard argument.
	/// </summary>
	IRuleData CloneClearanceRule(IRuleData ruleData, bool overrideSourceBoard );

	/// <summary>
	/// Sets the clearance minimum. The isSimpleRule flag is passed alongside the value, so the
	/// caller states which rule mode the minimum applies to.
	/// </summary>
	void ClearanceSetMinimum([UndoItem] IClearanceData ruleData, LengthValue lengthValue, bool isSimpleRule );

	void ClearanceSetComment([UndoItem] IClearanceData ruleData, string comment );
	
	/// <summary>
	/// Pushes one from/to clearance value into rules within the given scope and layer. It is marked
	/// [DisableUndo] and none of its parameters is an [UndoItem].
	/// </summary>
	[DisableUndo]
	void UpdateInheritedClearanceRules(IConstraintDocument document, IScopeData scope, ILayerData layer,ObjectClearanceType fromType,ObjectClearanceType toType, LengthValue value);

	/// <summary>
	/// Sets the copper item value on a clearance rule; the rule parameter carries no [UndoItem]
	/// marker.
	/// </summary>
	void ClearanceItemSetCopperItem(IClearanceData ruleData, LengthValue value);

	/// <summary>
	/// Untracked classifiers that report whether an ObjectClearanceType counts as copper or as
	/// track. They take only the type.
	/// </summary>
	[IgnoreTrackModification]
	bool IsCopperClearanceType(ObjectClearanceType type);

	[IgnoreTrackModification]
	bool IsTrackClearanceType(ObjectClearanceType type);

	/// <summary>
	/// Reads the clearance between a from/to type pair. The setter below also takes isAdvanced, so
	/// writes depend on the rule mode while reads do not.
	/// </summary>
	[IgnoreTrackModification]
	LengthValue ClearanceItemGetValue(IClearanceData ruleData, ObjectClearanceType fromType, ObjectClearanceType toType);

	void ClearanceItemSetValue([UndoItem] IClearanceData ruleData, ObjectClearanceType fromType, ObjectClearanceType toType, LengthValue value, bool isAdvanced);

	/// <summary>
	/// Each from/to pair has an overridden flag, read and written separately from its value.
	/// </summary>
	[IgnoreTrackModification]
	bool ClearanceItemGetOverridden(IClearanceData ruleData, ObjectClearanceType fromType, ObjectClearanceType toType);

	void ClearanceItemSetOverridden([UndoItem] IClearanceData ruleData, ObjectClearanceType fromType, ObjectClearanceType toType, bool value, bool isAdvanced);

	/// <summary>
	/// The same change, made while the document's modification tracking and undo are not to record it.
	/// </summary>
	[IgnoreTrackModification]
	void ClearanceItemSetOverriddenWithoutModification(IClearanceData ruleData, ObjectClearanceType fromType, ObjectClearanceType toType, bool value, bool isAdvanced);
    
	/// <summary>
	/// Switches a clearance rule between advanced and simple mode; the rule parameter is not marked
	/// [UndoItem].
	/// </summary>
	void ClearanceSetAdvancedMode(IClearanceData ruleData, bool value);

	/// <summary>
	/// The net scope is an enum set on the rule as a whole.
	/// </summary>
	void ClearanceSetNetScope([UndoItem] IClearanceData ruleData, NetScope value );
    
	/// <summary>
	/// Two overloads: one sets the flag on a single rule, the other on a document, with an
	/// IRepository passed in.
	/// </summary>
	void ClearanceSetIgnorePadToPadClearance([UndoItem] IClearanceData ruleData, bool value );

	void ClearanceSetIgnorePadToPadClearance(IConstraintDocument document, bool value, IRepository repositories );

	/// <summary>
	/// The changed flag is read by ClearanceGetIgnorePadToPadIsChanged and cleared by
	/// ClearanceResetIgnorePadToPadIsChanged. The reset is untracked, so clearing the flag is not
	/// itself counted as an edit.
	/// </summary>
	[IgnoreTrackModification]
	bool ClearanceGetIgnorePadToPadIsChanged();
    
	[IgnoreTrackModification]
	 void ClearanceResetIgnorePadToPadIsChanged();
	
	/// <summary>
	/// Reads the pad-to-pad setting at document level, the counterpart of the document overload
	/// above.
	/// </summary>
	[IgnoreTrackModification]
	bool ClearanceGetIgnorePadToPadClearance( IConstraintDocument document );
	
	/// <summary>
	/// Collection overloads of the minimum and comment setters. Passing an IEnumerable selects
	/// these, and the whole collection is the [UndoItem].
	/// </summary>
	void ClearanceSetMinimum([UndoItem] IEnumerable<IClearanceData> rules, LengthValue lengthValue, bool isSimpleRule );

	void ClearanceSetComment([UndoItem] IEnumerable<IClearanceData> rules, string comment );

	/// <summary>
	/// Here the document, not a rule, is the [UndoItem]; the bool chooses between adding and
	/// removing. IsDefaultKeepOutRuleApplied reports the current state without tracking.
	/// </summary>
	void AddOrRemoveDefaultKeepOutRule([UndoItem] IConstraintDocument document,bool value);
    
	[ IgnoreTrackModification]
	bool IsDefaultKeepOutRuleApplied( IConstraintDocument document);

	/// <summary>
	/// Fanout control takes four enum settings: style, direction, BGA direction and BGA via mode.
	/// </summary>
	void FanoutControlSetStyle([UndoItem] IFanoutControlData ruleData, FanoutStyle value );

	void FanoutControlSetDirection([UndoItem] IFanoutControlData ruleData, FanoutDirectionStyle value );

	void FanoutControlSetBgaDirection([UndoItem] IFanoutControlData ruleData, BGAFanoutDirection value );

	void FanoutControlSetBgaFanoutViaMode([UndoItem] IFanoutControlData ruleData, BGAFanoutViaMode value );

	/// <summary>
	/// Diff-pair width and gap are editable at three levels: rule-wide on IDiffPairsRoutingData,
	/// per layer through IDiffPairsRoutingByLayerData entries (marked Path="Rule"), and per
	/// ILayerStackData through the OnStack setters.
	/// </summary>
	void DiffPairsSetMinimumWidth([UndoItem] IDiffPairsRoutingData ruleData, LengthValue value);

	void DiffPairsSetPreferredWidth([UndoItem] IDiffPairsRoutingData ruleData, LengthValue value);

	void DiffPairsSetMaximumWidth([UndoItem] IDiffPairsRoutingData ruleData, LengthValue value);

	void DiffPairsSetMinimumGap([UndoItem] IDiffPairsRoutingData ruleData, LengthValue value);

	void DiffPairsSetPreferredGap([UndoItem] IDiffPairsRoutingData ruleData, LengthValue value);

	void DiffPairsSetMaximumGap([UndoItem] IDiffPairsRoutingData ruleData, LengthValue value);

	void DiffPairsSetMaximumUncoupledLength([UndoItem] IDiffPairsRoutingData ruleData, LengthValue value);

	/// <summary>
	/// The impedance profile and layer stack are set as objects, not as values copied field by
	/// field.
	/// </summary>
	void DiffPairsSetImpedanceProfile([UndoItem] IDiffPairsRoutingData ruleData, IImpedanceProfileData impedance);

	void DiffPairsSetLayerStack([UndoItem] IDiffPairsRoutingData ruleData, ILayerStackData layerStack);

	void SetDiffPairByLayerMinimumWidth([UndoItem(Path="Rule")] IDiffPairsRoutingByLayerData diffPairsByLayer, LengthValue value);	

	void SetDiffPairByLayerPreferredWidth([UndoItem(Path="Rule")] IDiffPairsRoutingByLayerData diffPairsByLayer, LengthValue value);	

	void SetDiffPairByLayerMaximumWidth([UndoItem(Path="Rule")] IDiffPairsRoutingByLayerData diffPairsByLayer, LengthValue value);

	void SetDiffPairByLayerMinimumGap([UndoItem(Path="Rule")] IDiffPairsRoutingByLayerData diffPairsByLayer, LengthValue value);	

	void SetDiffPairByLayerPreferredGap([UndoItem(Path="Rule")] IDiffPairsRoutingByLayerData diffPairsByLayer, LengthValue value);	

	void SetDiffPairByLayerMaximumGap([UndoItem(Path="Rule")] IDiffPairsRoutingByLayerData diffPairsByLayer, LengthValue value);	

	void DiffPairsOnStackSetMinimumWidth([UndoItem] IDiffPairsRoutingData ruleData, ILayerStackData layerStack, LengthValue value);

	void DiffPairsOnStackSetPreferredWidth([UndoItem] IDiffPairsRoutingData ruleData, ILayerStackData layerStack, LengthValue value);

	void DiffPairsOnStackSetMaximumWidth([UndoItem] IDiffPairsRoutingData ruleData, ILayerStackData layerStack, LengthValue value);

	void DiffPairsOnStackSetMinimumGap([UndoItem] IDiffPairsRoutingData ruleData, ILayerStackData layerStack, LengthValue value);

	void DiffPairsOnStackSetPreferredGap([UndoItem] IDiffPairsRoutingData ruleData, ILayerStackData layerStack, LengthValue value);

	void DiffPairsOnStackSetSetMaximumGap([UndoItem] IDiffPairsRoutingData ruleData, ILayerStackData layerStack, LengthValue value);

	/// <summary>
	/// Routing corners: minimum and maximum set-back lengths and a RoutingCornerType.
	/// </summary>
	void RoutingCornersSetMinSetBack([UndoItem] IRoutingCornersData ruleData, LengthValue value);

	void RoutingCornersSetMaxSetBack([UndoItem] IRoutingCornersData ruleData, LengthValue value);
    
	void RoutingCornersSetCornerType([UndoItem] IRoutingCornersData ruleData, RoutingCornerType value);

	/// <summary>
	/// Toggles a single IRoutingByLayerData entry. It is recorded through Path="Rule", like the
	/// other per-layer setters.
	/// </summary>
	void RoutingLayersSetRoutingByLayerItem([UndoItem(Path="Rule")] IRoutingByLayerData layerData, bool value);

	/// <summary>
	/// Routing priority is an int, unlike the ushort rule priority in SetRulePriority.
	/// </summary>
	void RoutingPrioritySetPriority([UndoItem] IRoutingPriorityData ruleData, int value);

	void RoutingTopologySetTopology([UndoItem] IRoutingTopologyData ruleData, RoutingTopologyType value);

	/// <summary>
	/// Routing vias: a RoutingViaType, plus minimum, maximum and preferred diameter and hole size
	/// as separate LengthValue setters.
	/// </summary>
	void RoutingViasSetViaType([UndoItem] IRoutingViasData ruleData, RoutingViaType value);

	void RoutingViasSetViaDiameterMin([UndoItem] IRoutingViasData ruleData, LengthValue value);

	void RoutingViasSetViaDiameterMax([UndoItem] IRoutingViasData ruleData, LengthValue value);

	void RoutingViasSetViaDiameterPreferred([UndoItem] IRoutingViasData ruleData, LengthValue value);

	void RoutingViasSetViaHoleSizeMin([UndoItem] IRoutingViasData ruleData, LengthValue value);

	void RoutingViasSetViaHoleSizeMax([UndoItem] IRoutingViasData ruleData, LengthValue value);

	void RoutingViasSetViaHoleSizePreferred([UndoItem] IRoutingViasData ruleData, LengthValue value);

	/// <summary>
	/// Enables or disables a template item. It is marked [DisableUndo] and its parameter has no
	/// [UndoItem].
	/// </summary>
	[DisableUndo]
	void RoutingViasSetsTemplateItemEnabled(IRoutingViasTemplateData template, bool value);

	/// <summary>
	/// Track width follows the diff-pair pattern: rule-wide setters, per-layer IWidthByLayerData
	/// setters, and per-stack OnStack setters, along with an impedance profile and a layer stack.
	/// </summary>
	void WidthSetMinimum([UndoItem] IWidthData ruleData, LengthValue value);

	void WidthSetPreferred([UndoItem] IWidthData ruleData, LengthValue value);

	/// <summary>
	/// The connected flag is set without an [UndoItem] marker, unlike the width values around it.
	/// </summary>
	void WidthSetConnected(IWidthData ruleData, bool value);

	void WidthSetMaximum([UndoItem] IWidthData ruleData, LengthValue value);

	void WidthSetImpedanceProfile([UndoItem] IWidthData ruleData, IImpedanceProfileData profileData);

	void WidthSetLayerStack([UndoItem] IWidthData ruleData, ILayerStackData layerStack);

	void SetWidthByLayerMinimum([UndoItem(Path="Rule")] IWidthByLayerData widthByLayerData, LengthValue value);

	void SetWidthByLayerPreferred([UndoItem(Path="Rule")] IWidthByLayerData widthByLayerData, LengthValue value);

	void SetWidthByLayerMaximum([UndoItem(Path="Rule")] IWidthByLayerData widthByLayerData, LengthValue value);

	void WidthOnStackSetMinimum([UndoItem] IWidthData ruleData, ILayerStackData layerStack, LengthValue value);

	void WidthOnStackSetPreferred([UndoItem] IWidthData ruleData, ILayerStackData layerStack, LengthValue value);

	void WidthOnStackSetMaximum([UndoItem] IWidthData ruleData, ILayerStackData layerStack, LengthValue value);

	/// <summary>
	/// Wirebond settings: finger space, finger margin, wire-to-wire spacing, and minimum and
	/// maximum wire lengths, each a LengthValue.
	/// </summary>
	void WirebondSetBondFingerSpace([UndoItem] IWirebondData ruleData, LengthValue value);

	void WirebondSetBondFingerMargin([UndoItem] IWirebondData ruleData, LengthValue value);

	void WirebondSetWireToWire([UndoItem] IWirebondData ruleData, LengthValue value);

	void WirebondSetMinWireLength([UndoItem] IWirebondData ruleData, LengthValue value);

	void WirebondSetMaxWireLength([UndoItem] IWirebondData ruleData, LengthValue value);
    
	/// <summary>
	/// Takes a nullable LengthValue, so callers may pass null here; the other length setters in
	/// this interface do not allow that.
	/// </summary>
	void RoutingNeckDownSetLength([UndoItem] IRoutingNeckDownData ruleData, LengthValue? value);

	/// <summary>
	/// Per-layer neck-down minimum, also nullable and recorded through Path="Rule".
	/// </summary>
	void SetRoutingNeckDownByLayerMinimum([UndoItem(Path="Rule")] IRoutingNeckDownByLayerData routingNeckDownByLayer, LengthValue? value);
}
