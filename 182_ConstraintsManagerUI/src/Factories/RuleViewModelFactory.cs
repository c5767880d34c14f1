/*
 * Builds the editable view model for one design rule and registers the grid columns that show
 * rules of a given type. Construct reads the rule's RuleType and casts the rule data to the
 * matching data interface. It passes that data, with the shared repository, messenger and undo
 * manager, to the matching view-model constructor, and returns null for clearance-matrix data and
 * for any type it does not map. RegisterColumns is called with a grid column source and one rule
 * type. It first registers the columns common to every rule, then the columns for that type, some
 * of them only when DXPHelper feature checks pass. The converter instances created with the
 * factory are reused by every column that passes them.
 */
using Melnotro.Data.Dimensional;
using ConstraintsManager.Contracts.DataModels.Rules;
using ConstraintsManager.Contracts.DataModels.Rules.Electrical;
using ConstraintsManager.Contracts.DataModels.Rules.HighSpeed;
using ConstraintsManager.Contracts.DataModels.Rules.Manufacturing;
using ConstraintsManager.Contracts.DataModels.Rules.Mask;
using ConstraintsManager.Contracts.DataModels.Rules.Plane;
using ConstraintsManager.Contracts.DataModels.Rules.Placement;
using ConstraintsManager.Contracts.DataModels.Rules.Routing;
using ConstraintsManager.Contracts.DataModels.Rules.SignalIntegrity;
using ConstraintsManager.Contracts.DataModels.Rules.SMT;
using ConstraintsManager.Contracts.DataModels.Rules.Testpoints;
using ConstraintsManager.Contracts.Repositories;
using ConstraintsManager.Contracts.Services;
using ConstraintsManager.Contracts.Undo;
using ConstraintsManager.Contracts.Views;
using ConstraintsManager.UI.Helpers;
using ConstraintsManager.UI.Properties;
using ConstraintsManager.UI.ViewModels.Common.GridSource.Converters;
using ConstraintsManager.UI.ViewModels.Common.Rules;
using ConstraintsManager.UI.ViewModels.Common.Rules.Electrical;
using ConstraintsManager.UI.ViewModels.Common.Rules.HighSpeed;
using ConstraintsManager.UI.ViewModels.Common.Rules.Mask;
using ConstraintsManager.UI.ViewModels.Common.Rules.Manufacturing;
using ConstraintsManager.UI.ViewModels.Common.Rules.Placement;
using ConstraintsManager.UI.ViewModels.Common.Rules.Plane;
using ConstraintsManager.UI.ViewModels.Common.Rules.Routing;
using ConstraintsManager.UI.ViewModels.Common.Rules.SignalIntegrity;
using ConstraintsManager.UI.ViewModels.Common.Rules.SMT;
using ConstraintsManager.UI.ViewModels.Common.Rules.TestPoint;
using ConstraintsManager.UI.ViewModels.Physical.Rules;
using Infrastructure.Messaging.Interfaces;
using System.Linq.Expressions;

namespace ConstraintsManager.UI.Factories
{
    /// <summary>
    /// Holds no per-rule state: each Construct call creates a new view model, and the only member
    /// that can change after construction is FeatureSupportInfoProvider, which is read again on
    /// every call.
    /// </summary>
    public class RuleViewModelFactory : IRuleViewModelFactory
    {
        /// <summary>
        /// The factory never reads repository, messenger or undoManager itself; it only hands the
        /// same three instances to every view model that Construct creates.
        /// </summary>
        private readonly IRepository repository;
        private readonly IMessenger messenger;
        private readonly IUndoManager undoManager;
        /// <summary>
        /// Optional and not set by the constructor. Construct reads it on each call, so assigning
        /// it later affects only view models built afterwards. While it is null, rules are built as
        /// not read-only.
        /// </summary>
        public IFeatureSupportInfoProvider? FeatureSupportInfoProvider { get; set; }

        /// <summary>
        /// Each converter is created once per factory, and the same instance is passed to every
        /// column that uses it. lengthValueConverter is the most shared: Gap, Limit, Length,
        /// Tolerance, Clearance, set-back, via, test-point and wirebond columns across many rule
        /// types all receive this one object.
        /// </summary>
        private readonly IGridCellValueConverter lengthValueConverter = new LengthValueConverter();
        /// <summary>
        /// Used by exactly one column, the SMDNeckDown NeckDown value.
        /// </summary>
        private readonly IGridCellValueConverter percentValueConverter = new PercentValueConverter();
        /// <summary>
        /// Passed to the Maximum columns of the four overshoot and undershoot rules, the
        /// SignalTopValue Minimum, the SignalBaseValue Maximum and the SupplyNets Voltage column.
        /// </summary>
        private readonly IGridCellValueConverter voltageValueConverter = new VoltageValueConverter();
        /// <summary>
        /// Passed to the three SignalStimulus time columns and to the Maximum columns of the
        /// FlightTime and Slope rules, both rising and falling.
        /// </summary>
        private readonly IGridCellValueConverter nanosecondValueConverter = new NanosecondValueConverter();
        /// <summary>
        /// Serves the time-based columns of the length rules: MinimumDelay and MaximumDelay for
        /// Length, and Delay and PhaseDelayTolerance for MatchedLengths.
        /// </summary>
        private readonly IGridCellValueConverter picosecondValueConverter = new PicosecondValueConverter();
        /// <summary>
        /// Used only by the MaxMinImpedance Minimum and Maximum columns.
        /// </summary>
        private readonly IGridCellValueConverter resistanceValueConverter = new ResistanceValueConverter();
        /// <summary>
        /// Used only by the AcuteAngle MinimumAngle column.
        /// </summary>
        private readonly IGridCellValueConverter degreeValueConverter = new DegreeValueConverter();
        /// <summary>
        /// Used only by the RoutingCorners CornerType enum column, one of the few enum columns here
        /// that pass a converter instead of null.
        /// </summary>
        private readonly IGridCellValueConverter routingCornerTypeConverter = new RoutingCornerTypeConverter();
        /// <summary>
        /// This and the next three converters each belong to one FanoutControl enum column:
        /// Direction, Style, BgaDirection and BgaFanoutViaMode, in that order.
        /// </summary>
        private readonly IGridCellValueConverter fanoutDirectionStyleConverter = new FanoutDirectionStyleConverter();
        private readonly IGridCellValueConverter fanoutStyleConverter = new FanoutStyleConverter();
        private readonly IGridCellValueConverter bgaFanoutDirectionConverter = new BGAFanoutDirectionConverter();
        private readonly IGridCellValueConverter bgaFanoutViaModeConverter = new BGAFanoutViaModeConverter();
        /// <summary>
        /// Passed to the read-only Orientation column of ComponentOrientations.
        /// </summary>
        private readonly IGridCellValueConverter componentOrientationsConverter = new ComponentOrientationsConverter();
        /// <summary>
        /// Used only by the ReturnPath ReferenceNetKind column, which is registered only when both
        /// return-path feature checks succeed.
        /// </summary>
        private readonly IGridCellValueConverter referenceNetKindConverter = new ReferenceNetKindConverter();

        /// <summary>
        /// Stores the three services without checking them for null. Every view model from
        /// Construct receives these same instances, so the factory's lifetime bounds the services
        /// its view models share.
        /// </summary>
        public RuleViewModelFactory(IRepository repository, IMessenger messenger, IUndoManager undoManager)
        {
            this.repository = repository;
            this.messenger = messenger;
            this.undoManager = undoManager;
        }

        /// <summary>
        /// Returns a new view model for ruleData, or null. ruleData must not be null, because its
        /// RuleType is read before anything else. Each arm casts with as, so if the data object
        /// does not implement the interface that matches its RuleType, the constructor receives
        /// null instead of the cast throwing. ruleInfoProvider defaults to null and is passed
        /// through unchanged.
        /// </summary>
        public IRuleViewModel Construct(IRuleData ruleData, IRuleInfoProvider ruleInfoProvider = null)
        {
            // Evaluated once per call. The null-conditional call and ?? fallback give false when
            // no provider is set. Only the SameNetClearance and PhysicalClearance constructors
            // receive this flag; every other arm passes no read-only argument.
            bool isReadOnly = FeatureSupportInfoProvider?.IsReadOnlyMode() ?? false;
            // A switch expression keyed only on RuleType. Clearance data that also implements
            // IClearanceMatrixData yields null, and so does any RuleType without an arm through
            // the discard case, so callers must handle a null result. For example, data whose
            // RuleType is Width becomes a WidthViewModel wrapping ruleData as IWidthData.
            return ruleData.RuleType switch
            {
                RuleType.Clearance => (ruleData is IClearanceMatrixData)
                            ? null
                            : new ClearanceViewModel(ruleData as IClearanceData, repository, messenger, undoManager, ruleInfoProvider),

                RuleType.SameNetClearance => new SameNetClearanceViewModel(ruleData as ISameNetClearanceData, repository, messenger, undoManager, ruleInfoProvider, isReadOnly),
                RuleType.PhysicalClearance => new PhysicalClearanceViewModel(ruleData as IPhysicalClearanceData, repository, messenger, undoManager, ruleInfoProvider, isReadOnly),
                RuleType.ParallelSegment => new ParallelSegmentViewModel(ruleData as IParallelSegmentData, repository, messenger, undoManager, ruleInfoProvider),
                RuleType.Width => new WidthViewModel(ruleData as IWidthData, repository, messenger, undoManager, ruleInfoProvider),
                RuleType.Length => new LengthViewModel(ruleData as ILengthData, repository, messenger, undoManager, ruleInfoProvider),
                RuleType.MatchedLengths => new MatchedLengthsViewModel(ruleData as IMatchedLengthsData, repository, messenger, undoManager, ruleInfoProvider),
                RuleType.StubLength => new StubLengthViewModel(ruleData as IStubLengthData, repository, messenger, undoManager, ruleInfoProvider),
                RuleType.PowerPlaneConnectStyle => new PowerPlaneConnectStyleViewModel(ruleData as IPowerPlaneConnectStyleData, repository, messenger, undoManager, ruleInfoProvider),
                RuleType.RoutingNeckDown => new RoutingNeckDownViewModel(ruleData as IRoutingNeckDownData, repository, messenger, undoManager, ruleInfoProvider),
                RuleType.RoutingTopology => new RoutingTopologyViewModel(ruleData as IRoutingTopologyData, repository, messenger, undoManager, ruleInfoProvider),
                RuleType.RoutingPriority => new RoutingPriorityViewModel(ruleData as IRoutingPriorityData, repository, messenger, undoManager, ruleInfoProvider),
                RuleType.RoutingLayers => new RoutingLayersViewModel(ruleData as IRoutingLayersData, repository, messenger, undoManager, ruleInfoProvider),
                RuleType.RoutingCorners => new RoutingCornersViewModel(ruleData as IRoutingCornersData, repository, messenger, undoManager, ruleInfoProvider),
                RuleType.RoutingVias => new RoutingViasViewModel(ruleData as IRoutingViasData, repository, messenger, undoManager, ruleInfoProvider),
                RuleType.PlaneClearance => new PlaneClearanceViewModel(ruleData as IPlaneClearanceData, repository, messenger, undoManager, ruleInfoProvider),
                RuleType.SolderMaskExpansion => new SolderMaskExpansionViewModel(ruleData as ISolderMaskExpansionData, repository, messenger, undoManager, ruleInfoProvider),
                RuleType.PasteMaskExpansion => new PasteMaskExpansionViewModel(ruleData as IPasteMaskExpansionData, repository, messenger, undoManager, ruleInfoProvider),
                RuleType.ShortCircuit => new ShortCircuitViewModel(ruleData as IShortCircuitData, repository, messenger, undoManager, ruleInfoProvider),
                RuleType.UnRoutedNet => new UnRoutedNetViewModel(ruleData as IUnRoutedNetData, repository, messenger, undoManager, ruleInfoProvider),
                RuleType.ViasUnderSMD => new ViasUnderSMDViewModel(ruleData as IViasUnderSMDData, repository, messenger, undoManager, ruleInfoProvider),
                RuleType.MaximumViaCount => new MaximumViaCountViewModel(ruleData as IMaximumViaCountData, repository, messenger, undoManager, ruleInfoProvider),
                RuleType.MinimumAnnularRing => new AnnularRingViewModel(ruleData as IMinimumAnnularRingData, repository, messenger, undoManager, ruleInfoProvider),
                RuleType.PolygonConnectStyle => new PolygonConnectStyleViewModel(ruleData as IPolygonConnectStyleData, repository, messenger, undoManager, ruleInfoProvider),
                RuleType.AcuteAngle => new AcuteAngleViewModel(ruleData as IAcuteAngleData, repository, messenger, undoManager, ruleInfoProvider),
                RuleType.RoomDefinition => new RoomDefinitionViewModel(ruleData as IRoomDefinitionData, repository, messenger, undoManager, ruleInfoProvider),
                RuleType.SMDToCorner => new SMDToCornerViewModel(ruleData as ISMDToCornerData, repository, messenger, undoManager, ruleInfoProvider),
                RuleType.ComponentClearance => new ComponentClearanceViewModel(ruleData as IComponentClearanceData, repository, messenger, undoManager, ruleInfoProvider),
                RuleType.ComponentOrientations => new ComponentOrientationsViewModel(ruleData as IComponentOrientationsData, repository, messenger, undoManager, ruleInfoProvider),
                RuleType.PermittedLayers => new PermittedLayersViewModel(ruleData as IPermittedLayersData, repository, messenger, undoManager, ruleInfoProvider),
                RuleType.NetsToIgnore => new NetsToIgnoreViewModel(ruleData as INetsToIgnoreData, repository, messenger, undoManager, ruleInfoProvider),

                RuleType.SignalStimulus => new SignalStimulusViewModel(ruleData as ISignalStimulusData, repository, messenger, undoManager, ruleInfoProvider),
                RuleType.OvershootFalling => new OvershootFallingViewModel(ruleData as IOvershootFallingData, repository, messenger, undoManager, ruleInfoProvider),
                RuleType.OvershootRising => new OvershootRisingViewModel(ruleData as IOvershootRisingData, repository, messenger, undoManager, ruleInfoProvider),
                RuleType.UndershootFalling => new UndershootFallingViewModel(ruleData as IUndershootFallingData, repository, messenger, undoManager, ruleInfoProvider),
                RuleType.UndershootRising => new UndershootRisingViewModel(ruleData as IUndershootRisingData, repository, messenger, undoManager, ruleInfoProvider),
                RuleType.MaxMinImpedance => new MaxMinImpedanceViewModel(ruleData as IMaxMinImpedanceData, repository, messenger, undoManager, ruleInfoProvider),
                RuleType.SignalTopValue => new SignalTopValueViewModel(ruleData as ISignalTopValueData, repository, messenger, undoManager, ruleInfoProvider),
                RuleType.SignalBaseValue => new SignalBaseValueViewModel(ruleData as ISignalBaseValueData, repository, messenger, undoManager, ruleInfoProvider),
                RuleType.FlightTimeRising => new FlightTimeRisingViewModel(ruleData as IFlightTimeRisingData, repository, messenger, undoManager, ruleInfoProvider),
                RuleType.FlightTimeFalling => new FlightTimeFallingViewModel(ruleData as IFlightTimeFallingData, repository, messenger, undoManager, ruleInfoProvider),
                RuleType.SlopeRising => new SlopeRisingViewModel(ruleData as ISlopeRisingData, repository, messenger, undoManager, ruleInfoProvider),
                RuleType.SlopeFalling => new SlopeFallingViewModel(ruleData as ISlopeFallingData, repository, messenger, undoManager, ruleInfoProvider),
                RuleType.SupplyNets => new SupplyNetsViewModel(ruleData as ISupplyNetsData, repository, messenger, undoManager, ruleInfoProvider),

                RuleType.HoleSize => new HoleSizeViewModel(ruleData as IHoleSizeData, repository, messenger, undoManager, ruleInfoProvider),
                RuleType.FabricationTestpoint => new FabricationTestPointViewModel(ruleData as IFabricationTestpointData, repository, messenger, undoManager, ruleInfoProvider),
                RuleType.FabricationTestPointUsage => new FabricationTestPointUsageViewModel(ruleData as IFabricationTestPointUsageData, repository, messenger, undoManager, ruleInfoProvider),
                RuleType.UnConnectedPin => new UnConnectedPinViewModel(ruleData as IUnConnectedPinData, repository, messenger, undoManager, ruleInfoProvider),
                RuleType.SMDToPlane => new SMDToPlaneViewModel(ruleData as ISMDToPlaneData, repository, messenger, undoManager, ruleInfoProvider),
                RuleType.SMDNeckDown => new SMDNeckDownViewModel(ruleData as ISMDNeckDownData, repository, messenger, undoManager, ruleInfoProvider),
                RuleType.LayerPairs => new LayerPairsViewModel(ruleData as ILayerPairsData, repository, messenger, undoManager, ruleInfoProvider),
                RuleType.FanoutControl => new FanoutControlViewModel(ruleData as IFanoutControlData, repository, messenger, undoManager, ruleInfoProvider),
                RuleType.Height => new HeightViewModel(ruleData as IHeightData, repository, messenger, undoManager, ruleInfoProvider),
                RuleType.DiffPairsRouting => new DiffPairsRoutingViewModel(ruleData as IDiffPairsRoutingData, repository, messenger, undoManager, ruleInfoProvider),
                RuleType.HoleToHoleClearance => new HoleToHoleClearanceViewModel(ruleData as IHoleToHoleClearanceData, repository, messenger, undoManager, ruleInfoProvider),
                RuleType.MinimumSolderMaskSliver => new MinimumSolderMaskSliverViewModel(ruleData as IMinimumSolderMaskSliverData, repository, messenger, undoManager, ruleInfoProvider),
                RuleType.SilkToSolderMaskClearance => new SilkToSolderMaskClearanceViewModel(ruleData as ISilkToSolderMaskClearanceData, repository, messenger, undoManager, ruleInfoProvider),
                RuleType.SilkToSilkClearance => new SilkToSilkClearanceViewModel(ruleData as ISilkToSilkClearanceData, repository, messenger, undoManager, ruleInfoProvider),
                RuleType.NetAntennae => new NetAntennaeViewModel(ruleData as INetAntennaeData, repository, messenger, undoManager, ruleInfoProvider),
                RuleType.AssemblyTestPoint => new AssemblyTestPointViewModel(ruleData as IAssemblyTestpointData, repository, messenger, undoManager, ruleInfoProvider),
                RuleType.AssemblyTestPointUsage => new AssemblyTestPointUsageViewModel(ruleData as IAssemblyTestPointUsageData, repository, messenger, undoManager, ruleInfoProvider),
                RuleType.SMDEntry => new SMDEntryViewModel(ruleData as ISMDEntryData, repository, messenger, undoManager, ruleInfoProvider),
                RuleType.UnpouredPolygon => new UnpouredPolygonViewModel(ruleData as IUnpouredPolygonData, repository, messenger, undoManager, ruleInfoProvider),
                RuleType.BoardOutlineClearance => new BoardOutlineClearanceViewModel(ruleData as IBoardOutlineClearanceData, repository, messenger, undoManager, ruleInfoProvider),
                RuleType.BackDrilling => new BackDrillingViewModel(ruleData as IBackDrillingData, repository, messenger, undoManager, ruleInfoProvider),

                RuleType.Creepage => new CreepageViewModel(ruleData as ICreepageData, repository, messenger, undoManager, ruleInfoProvider),
                RuleType.ReturnPath => new ReturnPathViewModel(ruleData as IReturnPathData, repository, messenger, undoManager, ruleInfoProvider),
                RuleType.Wirebond => new WirebondViewModel(ruleData as IWirebondData, repository, messenger, undoManager, ruleInfoProvider),
                RuleType.ZAxisClearance => new ZAxisClearanceViewModel(ruleData as IZAxisClearanceData, repository, messenger, undoManager, ruleInfoProvider),
                _ => null
            };
        }

        /// <summary>
        /// Registers one rule type's columns on source in a fixed order. Priority, Name, Enabled,
        /// Comment and ObjectMatch come first for every type, ObjectMatch2 follows only for binary
        /// rules, and the switch then adds the type-specific columns. A type with no case, such as
        /// UnConnectedPin, or NetsToIgnore with its empty case, gets only the common columns. Each
        /// selector's parameter type names the view model class whose property the column reads.
        /// </summary>
        public void RegisterColumns(IGridColumnSource source, RuleType ruleType)
        {
            // Lambdas such as r => !r.IsAdvancedRule are per-row predicates that are true for a
            // rule that is not advanced. Priority, Name, ObjectMatch and ObjectMatch2 carry this
            // predicate, while Enabled and Comment are registered without one.
            source.RegisterTextColumn((BaseRuleViewModel model) => model.Priority, Resources.ViewModel_Rule_Priority, null, null, (BaseRuleViewModel r) => !r.IsAdvancedRule);
            source.RegisterTextColumn((BaseRuleViewModel model) => model.Name, Resources.ViewModel_Rule_Name, null, 150, (BaseRuleViewModel r) => !r.IsAdvancedRule);
            source.RegisterBoolColumn((BaseRuleViewModel model) => model.IsEnabled, Resources.ViewModel_Rule_Enabled, 150);
            source.RegisterTextColumn((BaseRuleViewModel model) => model.Comment, Resources.ViewModel_Rule_Comment, null, 150);
            // ObjectMatch here and ObjectMatch2 below are the only common columns that pass the
            // trailing true argument.
            source.RegisterTextColumn((BaseRuleViewModel model) => model.ScopeExpressionValue, Resources.ViewModel_Rule_ObjectMatch, null, 150, (BaseRuleViewModel r) => !r.IsAdvancedRule, true);

            // RuleTypeHelper.IsBinaryRule decides whether a second scope column exists. For a
            // binary type, that column is registered right after ObjectMatch and before any
            // type-specific column.
            if (RuleTypeHelper.IsBinaryRule(ruleType))
            {
                source.RegisterTextColumn((BaseRuleViewModel model) => model.ScopeExpression2Value, Resources.ViewModel_Rule_ObjectMatch2, null, 150, (BaseRuleViewModel r) => !r.IsAdvancedRule, true);
            }

            // Most cases register the same columns on every call. MatchedLengths and ReturnPath
            // add extra columns only when DXPHelper checks return true, and those checks run each
            // time this method runs.
            switch (ruleType)
            {
                // Electrical Rules
                case RuleType.Clearance:
                    // Typed against the IBaseClearanceViewModel interface rather than
                    // ClearanceViewModel. The Minimum value passes no converter, unlike most
                    // length-style columns below, which pass lengthValueConverter.
                    source.RegisterTextColumn((IBaseClearanceViewModel model) => model.MinimumValue, Resources.ViewModel_Rule_Minimum, null, 150, (r) => !r.IsAdvancedRule);
                    break;

                // SameNetClearance falls through to PhysicalClearance, so both rule types get the
                // one Minimum column, whose selector is typed against PhysicalClearanceViewModel.
                case RuleType.SameNetClearance:
                case RuleType.PhysicalClearance:
                    source.RegisterTextColumn((PhysicalClearanceViewModel model) => model.MinimumValue, Resources.ViewModel_Rule_Minimum, null, 150, (r) => !r.IsAdvancedRule);
                    break;

                // High-Speed Rules
                case RuleType.ParallelSegment:
                    // Gap and Limit share lengthValueConverter, while CheckingType is an enum
                    // column with a null converter.
                    source.RegisterTextColumn((ParallelSegmentViewModel model) => model.Gap, Resources.ViewModel_Rule_Gap, lengthValueConverter, 150);
                    source.RegisterTextColumn((ParallelSegmentViewModel model) => model.Limit, Resources.ViewModel_Rule_Limit, lengthValueConverter, 150);
                    source.RegisterEnumColumn((ParallelSegmentViewModel model) => model.CheckingType, Resources.ViewModel_Rule_Type, null, 150);
                    break;

                // Routing Rules
                case RuleType.Width:
                    // Both width bounds carry the not-advanced predicate and pass no converter.
                    source.RegisterTextColumn((WidthViewModel model) => model.MinimumValue, Resources.ViewModel_Rule_Minimum, null, 150, (r) => !r.IsAdvancedRule);
                    source.RegisterTextColumn((WidthViewModel model) => model.MaximumValue, Resources.ViewModel_Rule_Maximum, null, 150, (r) => !r.IsAdvancedRule);
                    break;

                case RuleType.RoutingNeckDown:
                    // Binds LengthValue and passes no converter.
                    source.RegisterTextColumn((RoutingNeckDownViewModel model) => model.LengthValue, Resources.ViewModel_Rule_NeckDown, null, 150);
                    break;

                // High-Speed Rules
                case RuleType.Length:
                    // The two length bounds go through lengthValueConverter and the two delay
                    // bounds through picosecondValueConverter, so this one rule shows both length
                    // and time units. All four columns carry the not-advanced predicate.
                    source.RegisterTextColumn((LengthViewModel model) => model.Minimum, Resources.ViewModel_Rule_Minimum, lengthValueConverter, 150, (r) => !r.IsAdvancedRule);
                    source.RegisterTextColumn((LengthViewModel model) => model.Maximum, Resources.ViewModel_Rule_Maximum, lengthValueConverter, 150, (r) => !r.IsAdvancedRule);
                    source.RegisterTextColumn((LengthViewModel model) => model.MinimumDelay, Resources.ViewModel_Rule_MinimumDelay, picosecondValueConverter, 150, (r) => !r.IsAdvancedRule);
                    source.RegisterTextColumn((LengthViewModel model) => model.MaximumDelay, Resources.ViewModel_Rule_MaximumDelay, picosecondValueConverter, 150, (r) => !r.IsAdvancedRule);
                    break;

                case RuleType.MatchedLengths:
                    // Tolerance, Delay and WithinDiffPair are always registered. The four
                    // phase-matching columns follow only when the feature check passes, so this
                    // type gets three or seven columns after the common ones.
                    source.RegisterTextColumn((MatchedLengthsViewModel model) => model.Tolerance, Resources.ViewModel_Rule_Tolerance, lengthValueConverter, 150, (r) => !r.IsAdvancedRule);
                    source.RegisterTextColumn((MatchedLengthsViewModel model) => model.Delay, Resources.ViewModel_Rule_Delay, picosecondValueConverter, 150, (r) => !r.IsAdvancedRule);
                    source.RegisterBoolColumn((MatchedLengthsViewModel model) => model.WithinDiffPairLength, Resources.ViewModel_Rule_WithinDiffPair, 150, (r) => !r.IsAdvancedRule);

                    // When this check returns false, the MatchedLengths columns end at
                    // WithinDiffPair.
                    if (DXPHelper.IsPCBRulesDiffpairPhaseMatchingAvailable())
                    {
                        source.RegisterBoolColumn((MatchedLengthsViewModel model) => model.PhaseMatching, Resources.ViewModel_Rule_DynamicPhaseMatching, 150, (r) => !r.IsAdvancedRule);
                        source.RegisterTextColumn((MatchedLengthsViewModel model) => model.PhaseTolerance, Resources.ViewModel_Rule_DynamicPhaseTolerance, lengthValueConverter, 150, (r) => !r.IsAdvancedRule);
                        // Matches the converters used above: the phase delay tolerance uses
                        // picosecondValueConverter like Delay, while PhaseTolerance and
                        // PhaseDistance use lengthValueConverter like Tolerance.
                        source.RegisterTextColumn((MatchedLengthsViewModel model) => model.PhaseDelayTolerance, Resources.ViewModel_Rule_DynamicPhaseDelayTolerance, picosecondValueConverter, 150, (r) => !r.IsAdvancedRule);
                        source.RegisterTextColumn((MatchedLengthsViewModel model) => model.PhaseDistance, Resources.ViewModel_Rule_MatchingDistance, lengthValueConverter, 150, (r) => !r.IsAdvancedRule);
                    }

                    break;

                case RuleType.StubLength:
                    source.RegisterTextColumn((StubLengthViewModel model) => model.Length, Resources.ViewModel_Rule_Length, lengthValueConverter, 150);
                    break;

                // Plane Rules
                case RuleType.PowerPlaneConnectStyle:
                    // Pad and via styles are enum columns with a null converter, unlike the
                    // RoutingCorners and FanoutControl enum columns, which pass dedicated
                    // converters.
                    source.RegisterEnumColumn((PowerPlaneConnectStyleViewModel model) => model.PadStyle, Resources.ViewModel_Rule_PadStyle, null, 150);
                    source.RegisterEnumColumn((PowerPlaneConnectStyleViewModel model) => model.ViaStyle, Resources.ViewModel_Rule_ViaStyle, null, 150);
                    break;

                // Routing Rules
                case RuleType.RoutingTopology:
                    source.RegisterEnumColumn((RoutingTopologyViewModel model) => model.Topology, Resources.ViewModel_Rule_Topology, null, 150);
                    break;

                case RuleType.RoutingPriority:
                    // Uses the same header resource as the common Priority column registered
                    // first, but binds RoutingPriority on the view model instead of the base
                    // Priority property.
                    source.RegisterTextColumn((RoutingPriorityViewModel model) => model.RoutingPriority, Resources.ViewModel_Rule_Priority, null, 150);
                    break;

                case RuleType.RoutingLayers:
                    // Layers goes through RegisterReadOnlyColumn. Only this column and the
                    // ComponentOrientations Orientation column are registered that way.
                    source.RegisterReadOnlyColumn((RoutingLayersViewModel model) => model.Layers, Resources.ViewModel_Rule_Layers, null, 150);
                    break;

                case RuleType.RoutingCorners:
                    // The minimum and maximum set-back values both use lengthValueConverter, and
                    // the corner style enum uses routingCornerTypeConverter.
                    source.RegisterTextColumn((RoutingCornersViewModel model) => model.MinSetBack, Resources.ViewModel_Rule_Minimum, lengthValueConverter, 150);
                    source.RegisterTextColumn((RoutingCornersViewModel model) => model.MaxSetBack, Resources.ViewModel_Rule_Maximum, lengthValueConverter, 150);
                    source.RegisterEnumColumn((RoutingCornersViewModel model) => model.CornerType, Resources.ViewModel_Rule_Style, routingCornerTypeConverter, 150);
                    break;

                case RuleType.RoutingVias:
                    // Diameter and hole-size bounds, each with lengthValueConverter and the
                    // not-advanced predicate.
                    source.RegisterTextColumn((RoutingViasViewModel model) => model.ViaDiameterMin, Resources.ViewModel_Rule_MinimumDiameter, lengthValueConverter, 150, (r) => !r.IsAdvancedRule);
                    source.RegisterTextColumn((RoutingViasViewModel model) => model.ViaDiameterMax, Resources.ViewModel_Rule_MaximumDiameter, lengthValueConverter, 150, (r) => !r.IsAdvancedRule);
                    source.RegisterTextColumn((RoutingViasViewModel model) => model.ViaHoleSizeMin, Resources.ViewModel_Rule_MinimumHoleSize, lengthValueConverter, 150, (r) => !r.IsAdvancedRule);
                    source.RegisterTextColumn((RoutingViasViewModel model) => model.ViaHoleSizeMax, Resources.ViewModel_Rule_MaximumHoleSize, lengthValueConverter, 150, (r) => !r.IsAdvancedRule);
                    break;

                // Plane Rules
                case RuleType.PlaneClearance:
                    source.RegisterTextColumn((PlaneClearanceViewModel model) => model.Clearance, Resources.ViewModel_Rule_Clearance, lengthValueConverter, 150);
                    break;

                // Mask Rules
                case RuleType.SolderMaskExpansion:
                    // Top and Bottom expansions are length columns, followed by one boolean column
                    // for FromHoleEdge.
                    source.RegisterTextColumn((SolderMaskExpansionViewModel model) => model.Top, Resources.ViewModel_Rule_Top, lengthValueConverter, 150);
                    source.RegisterTextColumn((SolderMaskExpansionViewModel model) => model.Bottom, Resources.ViewModel_Rule_Bottom, lengthValueConverter, 150);
                    source.RegisterBoolColumn((SolderMaskExpansionViewModel model) => model.FromHoleEdge, Resources.ViewModel_Rule_FromEdge, 150);
                    break;

                case RuleType.PasteMaskExpansion:
                    // ExpansionValue passes no converter, unlike the SolderMaskExpansion values
                    // above.
                    source.RegisterTextColumn((PasteMaskExpansionViewModel model) => model.ExpansionValue, Resources.ViewModel_Rule_Expansion, null, 150);
                    source.RegisterBoolColumn((PasteMaskExpansionViewModel model) => model.UsePaste, Resources.ViewModel_Rule_UsePaste, 150);
                    break;

                // ShortCircuit, UnRoutedNet and ViasUnderSMD each add a single boolean column.
                // MaximumViaCount adds a single text column with no converter.
                case RuleType.ShortCircuit:
                    source.RegisterBoolColumn((ShortCircuitViewModel model) => model.AllowShortCircuit, Resources.ViewModel_Rule_Allow, 150);
                    break;

                case RuleType.UnRoutedNet:
                    source.RegisterBoolColumn((UnRoutedNetViewModel model) => model.ChkForIncompleteConnections, Resources.ViewModel_Rule_ChkForIncomplete, 150);
                    break;

                case RuleType.ViasUnderSMD:
                    source.RegisterBoolColumn((ViasUnderSMDViewModel model) => model.Allow, Resources.ViewModel_Rule_Allow, 150);
                    break;

                case RuleType.MaximumViaCount:
                    source.RegisterTextColumn((MaximumViaCountViewModel model) => model.ViaCount, Resources.ViewModel_Rule_ViaCount, null, 150);
                    break;

                // Manufacturing Rules
                case RuleType.MinimumAnnularRing:
                    // MinimumAnnularRing data is wrapped in AnnularRingViewModel by Construct, so
                    // the selector is typed against that class.
                    source.RegisterTextColumn((AnnularRingViewModel model) => model.Thickness, Resources.ViewModel_Rule_Thickness, lengthValueConverter, 150);
                    break;

                // Plane Rules
                case RuleType.PolygonConnectStyle:
                    // ThPadStyle is true for every rule that is not advanced. SmdPadStyle and
                    // ViaStyle use !IsAdvancedRule || !IsAdvanced, which is false only when both
                    // flags are true. For example, IsAdvancedRule true with IsAdvanced false gives
                    // false for ThPadStyle but true for the other two.
                    source.RegisterEnumColumn((PolygonConnectStyleViewModel model) => model.ThPadStyle, Resources.ViewModel_Rule_THPadStyle, null, 150, pcs => !pcs.IsAdvancedRule);
                    source.RegisterEnumColumn((PolygonConnectStyleViewModel model) => model.SmdPadStyle, Resources.ViewModel_Rule_SMDPadStyle, null, 150, pcs => !pcs.IsAdvancedRule || !pcs.IsAdvanced);
                    source.RegisterEnumColumn((PolygonConnectStyleViewModel model) => model.ViaStyle, Resources.ViewModel_Rule_ViaStyle, null, 150, pcs => !pcs.IsAdvancedRule || !pcs.IsAdvanced);
                    break;

                // Manufacturing Rules
                case RuleType.AcuteAngle:
                    // The angle uses degreeValueConverter, and CheckTracksOnly is a plain boolean
                    // column.
                    source.RegisterTextColumn((AcuteAngleViewModel model) => model.MinimumAngle, Resources.ViewModel_Rule_MinAngle, degreeValueConverter, 150);
                    source.RegisterBoolColumn((AcuteAngleViewModel model) => model.CheckTracksOnly, Resources.ViewModel_Rule_CheckTracksOnly, 150);
                    break;

                // Placement Rules
                case RuleType.RoomDefinition:
                    // Two lock flags as boolean columns, then the room style enum with no
                    // converter.
                    source.RegisterBoolColumn((RoomDefinitionViewModel model) => model.RoomLocked, Resources.ViewModel_Rule_RoomLocked, 150);
                    source.RegisterBoolColumn((RoomDefinitionViewModel model) => model.ComponentLocked, Resources.ViewModel_Rule_ComponentLocked, 150);
                    source.RegisterEnumColumn((RoomDefinitionViewModel model) => model.Style, Resources.ViewModel_Rule_Style, null, 150);
                    break;

                case RuleType.SMDToCorner:
                    source.RegisterTextColumn((SMDToCornerViewModel model) => model.Distance, Resources.ViewModel_Rule_Distance, lengthValueConverter, 150);
                    break;

                case RuleType.ComponentClearance:
                    // ShowActual is a boolean column. Horizontal is bound under the Maximum header
                    // with lengthValueConverter.
                    source.RegisterBoolColumn((ComponentClearanceViewModel model) => model.ShowActual, Resources.ViewModel_Rule_Actual, 150);
                    source.RegisterTextColumn((ComponentClearanceViewModel model) => model.Horizontal, Resources.ViewModel_Rule_Maximum, lengthValueConverter, 150);
                    break;

                case RuleType.ComponentOrientations:
                    // Orientation is shown read-only through componentOrientationsConverter.
                    source.RegisterReadOnlyColumn((ComponentOrientationsViewModel model) => model.Orientation, Resources.ViewModel_Rule_Orientation, componentOrientationsConverter, 150);
                    break;

                case RuleType.PermittedLayers:
                    // One boolean column per permitted side, top then bottom.
                    source.RegisterBoolColumn((PermittedLayersViewModel model) => model.UseTopLayer, Resources.ViewModel_Rule_UseTopLayer, 150);
                    source.RegisterBoolColumn((PermittedLayersViewModel model) => model.UseBottomLayer, Resources.ViewModel_Rule_UseBottomLayer, 150);
                    break;

                // Has an empty body, so this type gets only the common columns.
                case RuleType.NetsToIgnore:
                    break;

                case RuleType.SignalStimulus:
                    // Kind and StartLevel are enum columns without converters. The three time
                    // values use nanosecondValueConverter.
                    source.RegisterEnumColumn((SignalStimulusViewModel model) => model.Kind, Resources.ViewModel_Rule_Kind, null, 150);
                    source.RegisterEnumColumn((SignalStimulusViewModel model) => model.StartLevel, Resources.ViewModel_Rule_StartLevel, null, 150);
                    source.RegisterTextColumn((SignalStimulusViewModel model) => model.StartTime, Resources.ViewModel_Rule_StartTime, nanosecondValueConverter, 150);
                    source.RegisterTextColumn((SignalStimulusViewModel model) => model.StopTime, Resources.ViewModel_Rule_StopTime, nanosecondValueConverter, 150);
                    source.RegisterTextColumn((SignalStimulusViewModel model) => model.PeriodTime, Resources.ViewModel_Rule_PeriodTime, nanosecondValueConverter, 150);
                    break;

                // The four overshoot and undershoot types each add one Maximum column through
                // voltageValueConverter. The cases differ only in the view model type the selector
                // is typed against.
                case RuleType.OvershootFalling:
                    source.RegisterTextColumn((OvershootFallingViewModel model) => model.Maximum, Resources.ViewModel_Rule_Maximum, voltageValueConverter, 150);
                    break;

                case RuleType.OvershootRising:
                    source.RegisterTextColumn((OvershootRisingViewModel model) => model.Maximum, Resources.ViewModel_Rule_Maximum, voltageValueConverter, 150);
                    break;

                case RuleType.UndershootFalling:
                    source.RegisterTextColumn((UndershootFallingViewModel model) => model.Maximum, Resources.ViewModel_Rule_Maximum, voltageValueConverter, 150);
                    break;

                case RuleType.UndershootRising:
                    source.RegisterTextColumn((UndershootRisingViewModel model) => model.Maximum, Resources.ViewModel_Rule_Maximum, voltageValueConverter, 150);
                    break;

                case RuleType.MaxMinImpedance:
                    // Both impedance bounds use resistanceValueConverter and carry the
                    // not-advanced predicate.
                    source.RegisterTextColumn((MaxMinImpedanceViewModel model) => model.Minimum, Resources.ViewModel_Rule_Minimum, resistanceValueConverter, 150, (r) => !r.IsAdvancedRule);
                    source.RegisterTextColumn((MaxMinImpedanceViewModel model) => model.Maximum, Resources.ViewModel_Rule_Maximum, resistanceValueConverter, 150, (r) => !r.IsAdvancedRule);
                    break;

                case RuleType.SignalTopValue:
                    // SignalTopValue shows a Minimum, while SignalBaseValue below shows a Maximum;
                    // both use voltageValueConverter.
                    source.RegisterTextColumn((SignalTopValueViewModel model) => model.Minimum, Resources.ViewModel_Rule_Minimum, voltageValueConverter, 150);
                    break;

                case RuleType.SignalBaseValue:
                    source.RegisterTextColumn((SignalBaseValueViewModel model) => model.Maximum, Resources.ViewModel_Rule_Maximum, voltageValueConverter, 150);
                    break;

                // Flight time and slope, rising and falling, each add one Maximum column with
                // nanosecondValueConverter.
                case RuleType.FlightTimeRising:
                    source.RegisterTextColumn((FlightTimeRisingViewModel model) => model.Maximum, Resources.ViewModel_Rule_Maximum, nanosecondValueConverter, 150);
                    break;

                case RuleType.FlightTimeFalling:
                    source.RegisterTextColumn((FlightTimeFallingViewModel model) => model.Maximum, Resources.ViewModel_Rule_Maximum, nanosecondValueConverter, 150);
                    break;

                case RuleType.SlopeRising:
                    source.RegisterTextColumn((SlopeRisingViewModel model) => model.Maximum, Resources.ViewModel_Rule_Maximum, nanosecondValueConverter, 150);
                    break;

                case RuleType.SlopeFalling:
                    source.RegisterTextColumn((SlopeFallingViewModel model) => model.Maximum, Resources.ViewModel_Rule_Maximum, nanosecondValueConverter, 150);
                    break;

                case RuleType.SupplyNets:
                    source.RegisterTextColumn((SupplyNetsViewModel model) => model.Voltage, Resources.ViewModel_Rule_Voltage, voltageValueConverter, 150);
                    break;

                case RuleType.HoleSize:
                    // The hole-size bounds pass no converter, and MeasurementMethod is an enum
                    // column without one.
                    source.RegisterTextColumn((HoleSizeViewModel model) => model.MinimumValue, Resources.ViewModel_Rule_Minimum, null, 150);
                    source.RegisterTextColumn((HoleSizeViewModel model) => model.MaximumValue, Resources.ViewModel_Rule_Maximum, null, 150);
                    source.RegisterEnumColumn((HoleSizeViewModel model) => model.MeasurementMethod, Resources.ViewModel_Rule_Testpoints, null, 150);
                    break;

                case RuleType.SMDToPlane:
                    source.RegisterTextColumn((SMDToPlaneViewModel model) => model.Distance, Resources.ViewModel_Rule_Distance, lengthValueConverter, 150);
                    break;

                case RuleType.SMDNeckDown:
                    // The only column that uses percentValueConverter.
                    source.RegisterTextColumn((SMDNeckDownViewModel model) => model.NeckDown, Resources.ViewModel_Rule_Distance, percentValueConverter, 150);
                    break;

                case RuleType.LayerPairs:
                    source.RegisterBoolColumn((LayerPairsViewModel model) => model.EnforceLayerPairSettings, Resources.ViewModel_Rule_EnforceSettings, 150);
                    break;

                case RuleType.FanoutControl:
                    // Each FanoutControl enum column gets its own converter, so the four columns
                    // never share a converter instance.
                    source.RegisterEnumColumn((FanoutControlViewModel model) => model.Direction, Resources.ViewModel_Rule_FanoutDirection, fanoutDirectionStyleConverter, 150);
                    source.RegisterEnumColumn((FanoutControlViewModel model) => model.Style, Resources.ViewModel_Rule_FanoutStyle, fanoutStyleConverter, 150);
                    source.RegisterEnumColumn((FanoutControlViewModel model) => model.BgaDirection, Resources.ViewModel_Rule_BgaDirection, bgaFanoutDirectionConverter, 150);
                    source.RegisterEnumColumn((FanoutControlViewModel model) => model.BgaFanoutViaMode, Resources.ViewModel_Rule_BgaFanoutViaMode, bgaFanoutViaModeConverter, 150);
                    break;

                case RuleType.Height:
                    // Minimum, Preferred and Maximum heights, all with lengthValueConverter.
                    source.RegisterTextColumn((HeightViewModel model) => model.Minimum, Resources.ViewModel_Rule_Minimum, lengthValueConverter, 150);
                    source.RegisterTextColumn((HeightViewModel model) => model.Preferred, Resources.ViewModel_Rule_Preferred, lengthValueConverter, 150);
                    source.RegisterTextColumn((HeightViewModel model) => model.Maximum, Resources.ViewModel_Rule_Maximum, lengthValueConverter, 150);
                    break;

                case RuleType.DiffPairsRouting:
                    // Width and gap bounds pass no converter and carry the not-advanced predicate,
                    // like the Width rule's columns.
                    source.RegisterTextColumn((DiffPairsRoutingViewModel model) => model.MinimumWidthValue, Resources.ViewModel_Rule_MinimumWidth, null, 150, (r) => !r.IsAdvancedRule);
                    source.RegisterTextColumn((DiffPairsRoutingViewModel model) => model.MaximumWidthValue, Resources.ViewModel_Rule_MaximumWidth, null, 150, (r) => !r.IsAdvancedRule);
                    source.RegisterTextColumn((DiffPairsRoutingViewModel model) => model.MinimumGapValue, Resources.ViewModel_Rule_MinimumGap, null, 150, (r) => !r.IsAdvancedRule);
                    source.RegisterTextColumn((DiffPairsRoutingViewModel model) => model.MaximumGapValue, Resources.ViewModel_Rule_MaximumGap, null, 150, (r) => !r.IsAdvancedRule);
                    break;

                case RuleType.HoleToHoleClearance:
                    // The stacked micro-via flag is registered before the Clearance value.
                    source.RegisterBoolColumn((HoleToHoleClearanceViewModel model) => model.AllowStackedMicroVia, Resources.ViewModel_Rule_StackedMicroVia, 150);
                    source.RegisterTextColumn((HoleToHoleClearanceViewModel model) => model.Clearance, Resources.ViewModel_Rule_Clearance, lengthValueConverter, 150);
                    break;

                case RuleType.MinimumSolderMaskSliver:
                    source.RegisterTextColumn((MinimumSolderMaskSliverViewModel model) => model.Sliver, Resources.ViewModel_Rule_Sliver, lengthValueConverter, 150);
                    break;

                case RuleType.SilkToSolderMaskClearance:
                    source.RegisterTextColumn((SilkToSolderMaskClearanceViewModel model) => model.Clearance, Resources.ViewModel_Rule_Clearance, lengthValueConverter, 150);
                    // The clearance uses lengthValueConverter, and Mode is an enum column without
                    // a converter.
                    source.RegisterEnumColumn((SilkToSolderMaskClearanceViewModel model) => model.Mode, Resources.ViewModel_Rule_Mode, null, 150);
                    break;

                case RuleType.SilkToSilkClearance:
                    source.RegisterTextColumn((SilkToSilkClearanceViewModel model) => model.Clearance, Resources.ViewModel_Rule_Clearance, lengthValueConverter, 150);
                    break;

                case RuleType.NetAntennae:
                    source.RegisterTextColumn((NetAntennaeViewModel model) => model.Tolerance, Resources.ViewModel_Rule_Tolerance, lengthValueConverter, 150);
                    break;

                case RuleType.FabricationTestpoint:
                    // Six length columns: minimum, preferred and maximum pad size, then the same
                    // three for hole size. AssemblyTestPoint below registers the same set against
                    // its own view model.
                    source.RegisterTextColumn((FabricationTestPointViewModel model) => model.MinSize, Resources.ViewModel_Rule_MinSize, lengthValueConverter, 150);
                    source.RegisterTextColumn((FabricationTestPointViewModel model) => model.PreferredSize, Resources.ViewModel_Rule_PreferredSize, lengthValueConverter, 150);
                    source.RegisterTextColumn((FabricationTestPointViewModel model) => model.MaxSize, Resources.ViewModel_Rule_MaxSize, lengthValueConverter, 150);
                    source.RegisterTextColumn((FabricationTestPointViewModel model) => model.MinHole, Resources.ViewModel_Rule_MinHoleSize, lengthValueConverter, 150);
                    source.RegisterTextColumn((FabricationTestPointViewModel model) => model.PreferredHole, Resources.ViewModel_Rule_PreferredHoleSize, lengthValueConverter, 150);
                    source.RegisterTextColumn((FabricationTestPointViewModel model) => model.MaxHole, Resources.ViewModel_Rule_MaxHoleSize, lengthValueConverter, 150);
                    break;

                case RuleType.AssemblyTestPoint:
                    source.RegisterTextColumn((AssemblyTestPointViewModel model) => model.MinSize, Resources.ViewModel_Rule_MinSize, lengthValueConverter, 150);
                    source.RegisterTextColumn((AssemblyTestPointViewModel model) => model.PreferredSize, Resources.ViewModel_Rule_PreferredSize, lengthValueConverter, 150);
                    source.RegisterTextColumn((AssemblyTestPointViewModel model) => model.MaxSize, Resources.ViewModel_Rule_MaxSize, lengthValueConverter, 150);
                    source.RegisterTextColumn((AssemblyTestPointViewModel model) => model.MinHole, Resources.ViewModel_Rule_MinHoleSize, lengthValueConverter, 150);
                    source.RegisterTextColumn((AssemblyTestPointViewModel model) => model.PreferredHole, Resources.ViewModel_Rule_PreferredHoleSize, lengthValueConverter, 150);
                    source.RegisterTextColumn((AssemblyTestPointViewModel model) => model.MaxHole, Resources.ViewModel_Rule_MaxHoleSize, lengthValueConverter, 150);
                    break;

                case RuleType.FabricationTestPointUsage:
                    // Fabrication and assembly usage each add one TestPoints enum column with no
                    // converter.
                    source.RegisterEnumColumn((FabricationTestPointUsageViewModel model) => model.TestPoints, Resources.ViewModel_Rule_Testpoints, null, 150);
                    break;

                case RuleType.AssemblyTestPointUsage:
                    source.RegisterEnumColumn((AssemblyTestPointUsageViewModel model) => model.TestPoints, Resources.ViewModel_Rule_Testpoints, null, 150);
                    break;

                // SMD Entry Rule

                case RuleType.SMDEntry:
                    // Three boolean columns for the allowed entry kinds. The first binds the
                    // AnyAngel property.
                    source.RegisterBoolColumn((SMDEntryViewModel model) => model.AnyAngel, Resources.ViewModel_Rule_Angle, 150);
                    source.RegisterBoolColumn((SMDEntryViewModel model) => model.Corner, Resources.ViewModel_Rule_Corner, 150);
                    source.RegisterBoolColumn((SMDEntryViewModel model) => model.Side, Resources.ViewModel_Rule_Side, 150);
                    break;

                // Electrical

                case RuleType.UnpouredPolygon:
                    // Two boolean columns, shelved then modified.
                    source.RegisterBoolColumn((UnpouredPolygonViewModel model) => model.AllowShelved, Resources.ViewModel_Rule_AllowShelved, 150);
                    source.RegisterBoolColumn((UnpouredPolygonViewModel model) => model.AllowModified, Resources.ViewModel_Rule_AllowModified, 150);
                    break;

                // Manufacturing

                case RuleType.BoardOutlineClearance:
                    // The minimum is registered without a converter, like the other MinimumValue
                    // columns above.
                    source.RegisterTextColumn((BoardOutlineClearanceViewModel model) => model.MinimumValue, Resources.ViewModel_Rule_Minimum, null, 150);
                    break;

                case RuleType.BackDrilling:
                    // Stub length and oversize values, both with lengthValueConverter.
                    source.RegisterTextColumn((BackDrillingViewModel model) => model.StubLength, Resources.ViewModel_Rule_StubLength, lengthValueConverter, 150);
                    source.RegisterTextColumn((BackDrillingViewModel model) => model.OverSize, Resources.ViewModel_Rule_OverSize, lengthValueConverter, 150);
                    break;

                case RuleType.Creepage:
                    // All three Creepage columns carry the not-advanced predicate.
                    source.RegisterTextColumn((CreepageViewModel model) => model.Distance, Resources.ViewModel_Rule_Distance, lengthValueConverter, 150, (r) => !r.IsAdvancedRule);
                    source.RegisterBoolColumn((CreepageViewModel model) => model.IgnoreInternalLayers, Resources.ViewModel_Rule_IgnoreInternalLayers, 150, (r) => !r.IsAdvancedRule);
                    source.RegisterBoolColumn((CreepageViewModel model) => model.ApplyToPolygonPour, Resources.ViewModel_Rule_ApplyToPolygonPour, 150, (r) => !r.IsAdvancedRule);
                    break;

                case RuleType.ReturnPath:
                    // Gap is the only ReturnPath column registered unconditionally.
                    source.RegisterTextColumn((ReturnPathViewModel model) => model.Gap, Resources.ViewModel_Rule_Gap, lengthValueConverter, 150);
                    // Guards the stitch-via columns. The inner check is reached only when this one
                    // passes.
                    if (DXPHelper.IsPCBRulesCheckReturnPathViaAvailable())
                    {
                        source.RegisterBoolColumn((ReturnPathViewModel model) => model.MaxStitchViaDistanceEnabled, Resources.ViewModel_Rule_MaxStitchViaDistanceEnabled, 150);
                        // The predicate is true when MaxStitchViaDistanceEnabled is false, so for
                        // each row it depends on the boolean column registered just before it.
                        source.RegisterTextColumn((ReturnPathViewModel model) => model.MaxStitchViaDistance, Resources.ViewModel_Rule_MaxStitchViaDistance, lengthValueConverter, 150, (ReturnPathViewModel model) => !model.MaxStitchViaDistanceEnabled);
                        // Guards the reference-net columns. They need both this check and the
                        // outer one to pass.
                        if (DXPHelper.IsPCBRulesCheckReturnPathViaDetectionAvailable())
                        {
                            source.RegisterEnumColumn((ReturnPathViewModel model) => model.ReferenceNetKind, Resources.ViewModel_Rule_ReferenceNetKind, referenceNetKindConverter, 150, (ReturnPathViewModel model) => !model.MaxStitchViaDistanceEnabled);
                            // The list column takes a second selector, AvailableNets, read from
                            // the same view model as ReferenceNetName, and uses the same predicate
                            // on MaxStitchViaDistanceEnabled as the columns above.
                            source.RegisterListColumn((ReturnPathViewModel model) => model.ReferenceNetName, (ReturnPathViewModel model) => model.AvailableNets, Resources.ViewModel_Rule_ReferenceNetName, null, 150, (ReturnPathViewModel model) => !model.MaxStitchViaDistanceEnabled);
                        }
                    }
                    // Every path reaches this break. The outer check failing gives ReturnPath one
                    // column; the outer passing but the inner failing gives three; both passing
                    // gives five.
                    break;

                case RuleType.Wirebond:
                    // Wire-to-wire spacing, then the minimum and maximum wire length, all with
                    // lengthValueConverter.
                    source.RegisterTextColumn((WirebondViewModel model) => model.WireToWire, Resources.ViewModel_Rule_WireToWire, lengthValueConverter, 150);
                    source.RegisterTextColumn((WirebondViewModel model) => model.MinWireLength, Resources.ViewModel_Rule_MinWireLength, lengthValueConverter, 150);
                    source.RegisterTextColumn((WirebondViewModel model) => model.MaxWireLength, Resources.ViewModel_Rule_MaxWireLength, lengthValueConverter, 150);
                    break;

                case RuleType.ZAxisClearance:
                    // Distance is the only ZAxisClearance column and carries the not-advanced
                    // predicate.
                    source.RegisterTextColumn((ZAxisClearanceViewModel model) => model.Distance, Resources.ViewModel_RuleType_ZAxisClearance, lengthValueConverter, 150, (r) => !r.IsAdvancedRule);
                    break;
            }
        }
    }
}
