/*
 * Sorts a flat sequence of BaseRule objects into one typed property per rule class. The
 * constructor rejects a null sequence, then hands every element to InitRule. InitRule compares the
 * element's exact runtime type against 64 rule classes and stores it in the matching property.
 * Properties are written only during construction and have private setters, so the object is a
 * fixed snapshot of the sequence it was built from. Elements of a type with no property are
 * ignored, and any property whose type is absent from the input stays null.
 */
using Melnotro.ConstraintsManager.Helpers;
using System.Collections.Generic;

using Melnotro.ConstraintsManager.UI.Models.Rules;

using DevExpress.Mvvm.Native;

namespace Melnotro.ConstraintsManager.UI.Models.Presenters
{
    /// <summary>
    /// Presenter of grid rule field.
    /// </summary>
    public class GridRulePresenter
    {
        /// <summary>
        /// Enumerates rules once, during construction. If the sequence is a deferred query it runs
        /// here, and later changes to the source collection are not reflected in the properties.
        /// </summary>
        public GridRulePresenter(IEnumerable<BaseRule> rules)
        {
            // A null sequence fails fast with ArgumentNullException naming the parameter, before
            // any property is set. An empty sequence is allowed and leaves every property null.
            if (rules == null)
            {
                throw new System.ArgumentNullException(nameof(rules));
            }

            // ForEach from DevExpress.Mvvm.Native calls InitRule for each element in order, and
            // when two elements share a runtime type the later one wins. For [Width a, Clearance
            // c, Width b], Width ends as b, Clearance as c, and the other 62 properties stay null.
            // A null element makes InitRule throw NullReferenceException at GetType, after earlier
            // elements have already been assigned.
            rules?.ForEach(InitRule);
        }

        /// <summary>
        /// Each property holds the last rule of exactly its own type seen by InitRule, or null if
        /// there was none. The 64 properties match the 64 branches of InitRule one to one and in
        /// the same order.
        /// </summary>
        public Creepage Creepage { get; private set; }
        public UnpouredPolygon UnpouredPolygon { get; private set; }
        public UnRoutedNet UnRoutedNet { get; private set; }
        public BackDrilling BackDrilling { get; private set; }
        /// <summary>
        /// Several properties, such as Length, Height, Width and Clearance, share their type's
        /// name. C# still resolves typeof(Length) and the cast (Length) in InitRule to the type,
        /// because both appear where only a type can stand.
        /// </summary>
        public Length Length { get; private set; }
        public MatchedLengths MatchedLengths { get; private set; }
        public MaximumViaCount MaximumViaCount { get; private set; }
        public ParallelSegment ParallelSegment { get; private set; }
        public ReturnPath ReturnPath { get; private set; }
        public StubLength StubLength { get; private set; }
        public ViasUnderSMD ViasUnderSMD { get; private set; }
        public AcuteAngle AcuteAngle { get; private set; }
        public AnnularRing AnnularRing { get; private set; }
        public HoleSize HoleSize { get; private set; }
        public HoleToHoleClearance HoleToHoleClearance { get; private set; }
        public LayerPairs LayerPairs { get; private set; }
        public MinimumSolderMaskSliver MinimumSolderMaskSliver { get; private set; }
        public NetAntennae NetAntennae { get; private set; }
        public SilkToSilkClearance SilkToSilkClearance { get; private set; }
        public SilkToSolderMaskClearance SilkToSolderMaskClearance { get; private set; }
        public PasteMaskExpansion PasteMaskExpansion { get; private set; }
        public Height Height { get; private set; }
        public PermittedLayers PermittedLayers { get; private set; }
        public RoomDefinition RoomDefinition { get; private set; }
        public PolygonConnectStyle PolygonConnectStyle { get; private set; }
        public PowerPlaneConnectStyle PowerPlaneConnectStyle { get; private set; }
        public FanoutControl FanoutControl { get; private set; }
        public RoutingCorners RoutingCorners { get; private set; }
        public RoutingPriority RoutingPriority { get; private set; }
        public RoutingTopology RoutingTopology { get; private set; }
        public FlightTimeFalling FlightTimeFalling { get; private set; }
        public FlightTimeRising FlightTimeRising { get; private set; }
        public MaxMinImpedance MaxMinImpedance { get; private set; }
        public OvershootFalling OvershootFalling { get; private set; }
        public OvershootRising OvershootRising { get; private set; }
        public SignalBaseValue SignalBaseValue { get; private set; }
        public SignalStimulus SignalStimulus { get; private set; }
        public SignalTopValue SignalTopValue { get; private set; }
        public SlopeFalling SlopeFalling { get; private set; }
        public SlopeRising SlopeRising { get; private set; }
        public SupplyNets SupplyNets { get; private set; }
        public UndershootFalling UndershootFalling { get; private set; }
        public UndershootRising UndershootRising { get; private set; }
        public SMDEntry SMDEntry { get; private set; }
        public SMDToCorner SMDToCorner { get; private set; }
        public AssemblyTestPoint AssemblyTestPoint { get; private set; }
        public AssemblyTestPointUsage AssemblyTestPointUsage { get; private set; }
        public FabricationTestPoint FabricationTestPoint { get; private set; }
        public FabricationTestPointUsage FabricationTestPointUsage { get; private set; }
        /// <summary>
        /// Holds only a rule whose runtime type is exactly Clearance; an instance of a class
        /// derived from Clearance would not be stored here.
        /// </summary>
        public Clearance Clearance { get; private set; }
        public ShortCircuit ShortCircuit { get; private set; }
        public UnConnectedPin UnConnectedPin { get; private set; }
        public BoardOutlineClearance BoardOutlineClearance { get; private set; }
        public SolderMaskExpansion SolderMaskExpansion { get; private set; }
        public ComponentClearance ComponentClearance { get; private set; }
        public ComponentOrientations ComponentOrientations { get; private set; }
        public NetsToIgnore NetsToIgnore { get; private set; }
        public PlaneClearance PlaneClearance { get; private set; }
        public DiffPairsRouting DiffPairsRouting { get; private set; }
        public RoutingLayers RoutingLayers { get; private set; }
        public RoutingVias RoutingVias { get; private set; }
        public Width Width { get; private set; }
        public SMDNeckDown SMDNeckDown { get; private set; }
        public SMDToPlane SMDToPlane { get; private set; }

        /// <summary>
        /// Dispatches one rule to its property by exact runtime-type equality rather than is or as
        /// checks, so base and derived rule classes never match each other's branch. Because at
        /// most one branch can match, the order of the checks changes only how many comparisons a
        /// rule costs, never where it lands.
        /// </summary>
        private void InitRule(BaseRule rule)
        {
            // GetType is read once and reused by every comparison; it throws
            // NullReferenceException when rule is null.
            var type = rule.GetType();

            if (type == typeof(Creepage))
            {
                Creepage = (Creepage)rule;
                // Returning early skips the remaining comparisons. A SMDToPlane rule, the last in
                // the chain, is compared 64 times before it is stored.
                return;
            }
            if (type == typeof(UnpouredPolygon))
            {
                UnpouredPolygon = (UnpouredPolygon)rule;
                return;
            }
            if (type == typeof(UnRoutedNet))
            {
                UnRoutedNet = (UnRoutedNet)rule;
                return;
            }
            if (type == typeof(BackDrilling))
            {
                BackDrilling = (BackDrilling)rule;
                return;
            }
            // Length here names the type, so only an object whose class is exactly Length reaches
            // this assignment.
            if (type == typeof(Length))
            {
                Length = (Length)rule;
                return;
            }
            if (type == typeof(MatchedLengths))
            {
                MatchedLengths = (MatchedLengths)rule;
                return;
            }
            if (type == typeof(MaximumViaCount))
            {
                MaximumViaCount = (MaximumViaCount)rule;
                return;
            }
            if (type == typeof(ParallelSegment))
            {
                ParallelSegment = (ParallelSegment)rule;
                return;
            }
            if (type == typeof(ReturnPath))
            {
                ReturnPath = (ReturnPath)rule;
                return;
            }
            if (type == typeof(StubLength))
            {
                StubLength = (StubLength)rule;
                return;
            }
            if (type == typeof(ViasUnderSMD))
            {
                ViasUnderSMD = (ViasUnderSMD)rule;
                return;
            }
            if (type == typeof(AcuteAngle))
            {
                AcuteAngle = (AcuteAngle)rule;
                return;
            }
            if (type == typeof(AnnularRing))
            {
                AnnularRing = (AnnularRing)rule;
                return;
            }
            if (type == typeof(HoleSize))
            {
                HoleSize = (HoleSize)rule;
                return;
            }
            if (type == typeof(HoleToHoleClearance))
            {
                HoleToHoleClearance = (HoleToHoleClearance)rule;
                return;
            }
            if (type == typeof(LayerPairs))
            {
                LayerPairs = (LayerPairs)rule;
                return;
            }
            if (type == typeof(MinimumSolderMaskSliver))
            {
                MinimumSolderMaskSliver = (MinimumSolderMaskSliver)rule;
                return;
            }
            if (type == typeof(NetAntennae))
            {
                NetAntennae = (NetAntennae)rule;
                return;
            }
            if (type == typeof(SilkToSilkClearance))
            {
                SilkToSilkClearance = (SilkToSilkClearance)rule;
                return;
            }
            if (type == typeof(SilkToSolderMaskClearance))
            {
                SilkToSolderMaskClearance = (SilkToSolderMaskClearance)rule;
                return;
            }
            if (type == typeof(PasteMaskExpansion))
            {
                PasteMaskExpansion = (PasteMaskExpansion)rule;
                return;
            }
            if (type == typeof(Height))
            {
                Height = (Height)rule;
                return;
            }
            if (type == typeof(PermittedLayers))
            {
                PermittedLayers = (PermittedLayers)rule;
                return;
            }
            if (type == typeof(RoomDefinition))
            {
                RoomDefinition = (RoomDefinition)rule;
                return;
            }
            if (type == typeof(PolygonConnectStyle))
            {
                PolygonConnectStyle = (PolygonConnectStyle)rule;
                return;
            }
            if (type == typeof(PowerPlaneConnectStyle))
            {
                PowerPlaneConnectStyle = (PowerPlaneConnectStyle)rule;
                return;
            }
            if (type == typeof(FanoutControl))
            {
                FanoutControl = (FanoutControl)rule;
                return;
            }
            if (type == typeof(RoutingCorners))
            {
                RoutingCorners = (RoutingCorners)rule;
                return;
            }
            if (type == typeof(RoutingPriority))
            {
                RoutingPriority = (RoutingPriority)rule;
                return;
            }
            if (type == typeof(RoutingTopology))
            {
                RoutingTopology = (RoutingTopology)rule;
                return;
            }
            if (type == typeof(FlightTimeFalling))
            {
                FlightTimeFalling = (FlightTimeFalling)rule;
                return;
            }
            if (type == typeof(FlightTimeRising))
            {
                FlightTimeRising = (FlightTimeRising)rule;
                return;
            }

            // A rule class added as a new property needs its own branch in this chain too. Without
            // one, rules of that class fall through silently and the property stays null.
            if (type == typeof(MaxMinImpedance))
            {
                MaxMinImpedance = (MaxMinImpedance)rule;
                return;
            }
            if (type == typeof(OvershootFalling))
            {
                OvershootFalling = (OvershootFalling)rule;
                return;
            }
            if (type == typeof(OvershootRising))
            {
                OvershootRising = (OvershootRising)rule;
                return;
            }
            if (type == typeof(SignalBaseValue))
            {
                SignalBaseValue = (SignalBaseValue)rule;
                return;
            }
            if (type == typeof(SignalStimulus))
            {
                SignalStimulus = (SignalStimulus)rule;
                return;
            }
            if (type == typeof(SignalTopValue))
            {
                SignalTopValue = (SignalTopValue)rule;
                return;
            }
            if (type == typeof(SlopeFalling))
            {
                SlopeFalling = (SlopeFalling)rule;
                return;
            }
            if (type == typeof(SlopeRising))
            {
                SlopeRising = (SlopeRising)rule;
                return;
            }
            if (type == typeof(SupplyNets))
            {
                SupplyNets = (SupplyNets)rule;
                return;
            }
            if (type == typeof(UndershootFalling))
            {
                UndershootFalling = (UndershootFalling)rule;
                return;
            }
            if (type == typeof(UndershootRising))
            {
                UndershootRising = (UndershootRising)rule;
                return;
            }
            if (type == typeof(SMDEntry))
            {
                SMDEntry = (SMDEntry)rule;
                return;
            }
            if (type == typeof(SMDToCorner))
            {
                SMDToCorner = (SMDToCorner)rule;
                return;
            }
            if (type == typeof(AssemblyTestPoint))
            {
                AssemblyTestPoint = (AssemblyTestPoint)rule;
                return;
            }
            if (type == typeof(AssemblyTestPointUsage))
            {
                AssemblyTestPointUsage = (AssemblyTestPointUsage)rule;
                return;
            }
            if (type == typeof(FabricationTestPoint))
            {
                FabricationTestPoint = (FabricationTestPoint)rule;
                return;
            }
            if (type == typeof(FabricationTestPointUsage))
            {
                FabricationTestPointUsage = (FabricationTestPointUsage)rule;
                return;
            }
            // For [Clearance c1, PlaneClearance p, Clearance c2] this branch fires twice and
            // Clearance ends as c2, while p reaches only the PlaneClearance branch.
            if (type == typeof(Clearance))
            {
                Clearance = (Clearance)rule;
                return;
            }
            if (type == typeof(ShortCircuit))
            {
                ShortCircuit = (ShortCircuit)rule;
                return;
            }
            if (type == typeof(UnConnectedPin))
            {
                UnConnectedPin = (UnConnectedPin)rule;
                return;
            }
            if (type == typeof(BoardOutlineClearance))
            {
                BoardOutlineClearance = (BoardOutlineClearance)rule;
                return;
            }
            if (type == typeof(SolderMaskExpansion))
            {
                SolderMaskExpansion = (SolderMaskExpansion)rule;
                return;
            }
            if (type == typeof(ComponentClearance))
            {
                ComponentClearance = (ComponentClearance)rule;
                return;
            }
            if (type == typeof(ComponentOrientations))
            {
                ComponentOrientations = (ComponentOrientations)rule;
                return;
            }
            if (type == typeof(NetsToIgnore))
            {
                NetsToIgnore = (NetsToIgnore)rule;
                return;
            }
            if (type == typeof(PlaneClearance))
            {
                PlaneClearance = (PlaneClearance)rule;
                return;
            }
            if (type == typeof(DiffPairsRouting))
            {
                DiffPairsRouting = (DiffPairsRouting)rule;
                return;
            }
            if (type == typeof(RoutingLayers))
            {
                RoutingLayers = (RoutingLayers)rule;
                return;
            }
            if (type == typeof(RoutingVias))
            {
                RoutingVias = (RoutingVias)rule;
                return;
            }
            if (type == typeof(Width))
            {
                Width = (Width)rule;
                return;
            }
            if (type == typeof(SMDNeckDown))
            {
                SMDNeckDown = (SMDNeckDown)rule;
                return;
            }
            // After this last check the method ends without a match, so a rule of an unlisted type
            // is dropped with no exception and no property change.
            if (type == typeof(SMDToPlane))
            {
                SMDToPlane = (SMDToPlane)rule;
                return;
            }
        }
    }
}
