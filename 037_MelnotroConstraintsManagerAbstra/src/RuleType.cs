/*
 * Lists the rule kinds, numbered from None at 0 to ReturnPath at 66, each with a Display name that
 * is often shorter than the member name, such as Width on MaxMinWidth. After them come alias names
 * sharing those values, then kinds numbered on from 67. Enum.Parse maps an alias to its kind's
 * value, but ToString on a shared value may give any of its names, so code that stores or compares
 * text should not expect the long member name back.
 */
using System.ComponentModel.DataAnnotations;

namespace Melnotro.ConstraintsManager.Abstractions
{
    public enum RuleType
    {
        /// <summary>
        /// None is 0, so default(RuleType) and an unset field read as None, which the alias
        /// Undefined also names.
        /// </summary>
        [Display(Name = "None")]
        None=0,

        [Display(Name = "Clearance")] 
        Clearance,
        
        [Display(Name = "ParallelSegment")] 
        ParallelSegment,
     
        /// <summary>
        /// GetName on this member's Display attribute returns Width, while the member itself is
        /// MaxMinWidth (3); the alias Width names the same value.
        /// </summary>
        [Display(Name = "Width")]
        MaxMinWidth,

        [Display(Name = "Length")]
        MaxMinLength,
        
        [Display(Name = "MatchedLengths")] 
        MatchedLengths,
        
        [Display(Name = "StubLength")] 
        DaisyChainStubLength,
        
        [Display(Name = "PlaneConnect")] 
        PowerPlaneConnectStyle,
        
        [Display(Name = "RoutingTopology")] 
        RoutingTopology,
        
        [Display(Name = "RoutingPriority")] 
        RoutingPriority,
        
        [Display(Name = "RoutingLayers")] 
        RoutingLayers,
        
        [Display(Name = "RoutingCorners")]
        RoutingCornerStyle,
        
        [Display(Name = "RoutingVias")]
        RoutingViaStyle,
        
        [Display(Name = "PlaneClearance")] 
        PowerPlaneClearance,
        
        [Display(Name = "SolderMaskExpansion")]
        SolderMaskExpansion,
        
        [Display(Name = "PasteMaskExpansion")] 
        PasteMaskExpansion,
        
        [Display(Name = "ShortCircuit")] 
        ShortCircuit,
        
        /// <summary>
        /// The label UnRoutedNet and the member BrokenNets name one value, 17, which the alias
        /// UnRoutedNet also parses to.
        /// </summary>
        [Display(Name = "UnRoutedNet")] 
        BrokenNets,
        
        [Display(Name = "ViasUnderSMD")] 
        ViasUnderSMD,
        
        [Display(Name = "MaximumViaCount")] 
        MaximumViaCount,
        
        [Display(Name = "MinimumAnnularRing")] 
        MinimumAnnularRing,
        
        [Display(Name = "PolygonConnect")] 
        PolygonConnectStyle,
        
        [Display(Name = "AcuteAngle")] 
        AcuteAngle, 
       
        /// <summary>
        /// RoomDefinition is the label and also an alias below, both resolving to
        /// ConfinementConstraint at 23.
        /// </summary>
        [Display(Name = "RoomDefinition")] 
        ConfinementConstraint, 
       
        [Display(Name = "SMDToCorner")] 
        SMDToCorner,
        
        [Display(Name = "ComponentClearance")] 
        ComponentClearance,
        
        [Display(Name = "ComponentOrientations")] 
        ComponentRotations,
        
        [Display(Name = "PermittedLayers")] 
        PermittedLayers,
        
        [Display(Name = "NetsToIgnore")] 
        NetsToIgnore,
        
        [Display(Name = "SignalStimulus")] 
        SignalStimulus,
        
        [Display(Name = "OvershootFalling")] 
        OvershootFallingEdge,
        
        [Display(Name = "OvershootRising")] 
        OvershootRisingEdge, 
        
        [Display(Name = "UndershootFalling")] 
        UndershootFallingEdge,
        
        [Display(Name = "UndershootRising")] 
        UndershootRisingEdge, 
        
        /// <summary>
        /// Value 34; the alias ImpedanceProfile below maps here too although it is not this
        /// member's label.
        /// </summary>
        [Display(Name = "MaxMinImpedance")] 
        MaxMinImpedance, 
        
        [Display(Name = "SignalTopValue")] 
        SignalTopValue, 
        
        [Display(Name = "SignalBaseValue")] 
        SignalBaseValue, 
        
        [Display(Name = "FlightTimeRising")] 
        FlightTimeRisingEdge, 
        
        [Display(Name = "FlightTimeFalling")] 
        FlightTimeFallingEdge, 
        
        [Display(Name = "LayerStack")] 
        LayerStack, 
        
        [Display(Name = "SlopeRising")] 
        MaxSlopeRisingEdge,
        
        [Display(Name = "SlopeFalling")] 
        MaxSlopeFallingEdge, 
        
        [Display(Name = "SupplyNets")] 
        SupplyNets, 
        
        [Display(Name = "HoleSize")] 
        MaxMinHoleSize, 
        
        /// <summary>
        /// Labels here and on TestPointUsage start with Fabrication, matching the
        /// FabricationTestpoint aliases, while the assembly pair below uses Assembly labels.
        /// </summary>
        [Display(Name = "FabricationTestpoint")] 
        TestPointStyle, 
        
        [Display(Name = "FabricationTestPointUsage")] 
        TestPointUsage, 
        
        [Display(Name = "UnConnectedPin")] 
        UnconnectedPin, 
        
        [Display(Name = "SMDToPlane")] 
        SMDToPlane, 
        
        [Display(Name = "SMDNeckDown")] 
        SMDNeckDown, 
        
        [Display(Name = "LayerPairs")] 
        LayerPair, 
       
        [Display(Name = "FanoutControl")] 
        FanoutControl, 
       
        [Display(Name = "Height")] 
        MaxMinHeight, 
       
        [Display(Name = "DiffPairsRouting")] 
        DifferentialPairsRouting,
        
        [Display(Name = "HoleToHoleClearance")]
        HoleToHoleClearance,
        
        [Display(Name = "MinimumSolderMaskSliver")] 
        MinimumSolderMaskSliver, 
        
        [Display(Name = "SilkToSolderMaskClearance")] 
        SilkToSolderMaskClearance, 
        
        [Display(Name = "SilkToSilkClearance")] 
        SilkToSilkClearance,
        
        [Display(Name = "NetAntennae")] 
        NetAntennae, 
        
        [Display(Name = "AssemblyTestpoint")] 
        AssyTestPointStyle, 
        
        [Display(Name = "AssemblyTestPointUsage")]
        AssyTestPointUsage,
        
        [Display(Name = "SilkToBoardRegion")] 
        SilkToBoardRegion, 
        
        [Display(Name = "SMDEntry")] 
        SMDPADEntry, 
       
        /// <summary>
        /// Label UnpouredPolygon, member ModifiedPolygon (62); the alias UnPouredPolygon differs
        /// from the label only by letter case, and Enum.Parse matches it exactly unless told to
        /// ignore case.
        /// </summary>
        [Display(Name = "UnpouredPolygon")] 
        ModifiedPolygon, 
       
        [Display(Name = "BoardOutlineClearance")] 
        BoardOutlineClearance, 
        
        [Display(Name = "BackDrilling")] 
        BackDrilling, 
        
        [Display(Name = "Creepage")] 
        Creepage,
        
        /// <summary>
        /// ReturnPath is 66, the last value of the labelled block; FlitterHoleSize counts on from
        /// it.
        /// </summary>
        [Display(Name = "ReturnPath")] 
        ReturnPath,

        // The kinds under the names the rule, serializer and module files use (their labels): each
        // stands for the kind above that carries that label, so no stored value moves.
        Undefined = None,
        /// <summary>
        /// Parses to 3, the same as MaxMinWidth.
        /// </summary>
        Width = MaxMinWidth,
        Length = MaxMinLength,
        /// <summary>
        /// Max_Min_Length matches no Display label; like MinViaRingSize, Topology and
        /// DiffPairsFanout, it only adds a second name for an existing value.
        /// </summary>
        Max_Min_Length = MaxMinLength,
        Matched_Lengths = MatchedLengths,
        StubLength = DaisyChainStubLength,
        PlaneConnect = PowerPlaneConnectStyle,
        Topology = RoutingTopology,
        Priority = RoutingPriority,
        Corners = RoutingCornerStyle,
        /// <summary>
        /// Corners and RoutingCorners both resolve to RoutingCornerStyle (11).
        /// </summary>
        RoutingCorners = RoutingCornerStyle,
        RoutingVias = RoutingViaStyle,
        PlaneClearance = PowerPlaneClearance,
        UnRoutedNet = BrokenNets,
        MinViaRingSize = MinimumAnnularRing,
        PolygonConnect = PolygonConnectStyle,
        RoomDefinition = ConfinementConstraint,
        ComponentOrientation = ComponentRotations,
        ComponentOrientations = ComponentRotations,
        OvershootFalling = OvershootFallingEdge,
        OvershootRising = OvershootRisingEdge,
        UndershootFalling = UndershootFallingEdge,
        UndershootRising = UndershootRisingEdge,
        FlightTimeRising = FlightTimeRisingEdge,
        FlightTimeFalling = FlightTimeFallingEdge,
        SlopeRising = MaxSlopeRisingEdge,
        SlopeFalling = MaxSlopeFallingEdge,
        Supply = SupplyNets,
        HoleSize = MaxMinHoleSize,
        FabricationTestpoint = TestPointStyle,
        FabricationTestPointUsage = TestPointUsage,
        /// <summary>
        /// Both case spellings of the fabrication usage alias map to TestPointUsage (45).
        /// </summary>
        FabricationTestpointUsage = TestPointUsage,
        UnConnectedPin = UnconnectedPin,
        LayerPairs = LayerPair,
        /// <summary>
        /// DiffPairsFanout maps to FanoutControl (50); no separate fanout kind exists for
        /// differential pairs.
        /// </summary>
        DiffPairsFanout = FanoutControl,
        Height = MaxMinHeight,
        DiffPairsRouting = DifferentialPairsRouting,
        AssemblyTestpoint = AssyTestPointStyle,
        AssemblyTestPointSize = AssyTestPointStyle,
        AssemblyTestPointUsage = AssyTestPointUsage,
        SMDEntry = SMDPADEntry,
        UnPouredPolygon = ModifiedPolygon,
        ImpedanceProfile = MaxMinImpedance,
        /// <summary>
        /// As the last alias it equals PermittedLayers (27); an implicit next member would get 28
        /// and collide with NetsToIgnore, so FlitterHoleSize is set to ReturnPath + 1 = 67.
        /// </summary>
        ElectricalGridAndLayerPairs = PermittedLayers,

        /// <summary>
        /// A kind the scope parser asks about that no rule class reports.
        /// </summary>
        FlitterHoleSize = ReturnPath + 1,

        /// <summary>
        /// No one kind: a look-up by it finds no rule.
        /// </summary>
        AllRuleTypes,

        // Kinds that 038 reads and this enum lacked.
        BottomSolderMaskedDie,
        /// <summary>
        /// Numbering runs on from AllRuleTypes (68): BottomSolderMaskedDie is 69, this is 70,
        /// PolygonPour 71, so appending here moves no existing value.
        /// </summary>
        MatchedLengthsTuningGap,
        PolygonPour
    }
}
