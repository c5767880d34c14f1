/*
 * Supplies ready-made lookup tables that pair rule-related enum values with the text shown for
 * them, mostly read from the project's resource strings and in a few cases written as literal
 * English words. Each public property fills its private backing field the first time it is read
 * and hands back that same cached dictionary afterwards. Some tables are built from others: one
 * copies a cached table and adds an entry, and one filters a cached table again on every read. The
 * project's own rule enums and enums from the RT_PCB and RT_SchConstraintsManager namespaces are
 * both covered.
 */
using ConstraintsManager.Contracts.DataModels.Rules;
using ConstraintsManager.Contracts.DataModels.Rules.HighSpeed;
using ConstraintsManager.Contracts.DataModels.Rules.Manufacturing;
using ConstraintsManager.Contracts.DataModels.Rules.Placement;
using ConstraintsManager.Contracts.DataModels.Rules.Plane;
using ConstraintsManager.Contracts.DataModels.Rules.Routing;
using ConstraintsManager.UI.Properties;
using RT_PCB;
using RT_SchConstraintsManager;
using System.Collections.Generic;
using System.Linq;

namespace ConstraintsManager.UI.Helpers
{
    /// <summary>
    /// A static class, so every table is shared across the whole process. A caller that adds or
    /// removes entries in a returned dictionary changes what every later caller sees.
    /// </summary>
    public static class EnumToStringDictionaries
    {
        /// <summary>
        /// The backing fields stay null until their property is first read. Each is assigned at
        /// most once by its property, since ??= only runs the initializer while the field is null.
        /// </summary>
        private static Dictionary<LayerCheckingType, string> layerCheckingTypes;
        private static Dictionary<RoutingTopologyType, string> routingTopologyTypes;
        private static Dictionary<RoutingTopologyType, string> routingTopologyTypesWithCustom;
        private static Dictionary<RoutingCornerType, string> routingCornerTypes;
        private static Dictionary<RoutingViaType, string> routingViaTypes;
        private static Dictionary<FanoutStyle, string> fanoutStyles;
        private static Dictionary<FanoutDirectionStyle, string> fanoutDirectionStyles;
        private static Dictionary<BGAFanoutDirection, string> bgaFanoutDirections;
        private static Dictionary<BGAFanoutViaMode, string> bgaFanoutViaModes;
        private static Dictionary<PlaneConnectStyle, string> planeConnectStyle;
        private static Dictionary<PlaneRotation, string> planeRotations;
        private static Dictionary<HoleSizeMeasurementMethod, string> holeSizeMeasurementMethods;
        private static Dictionary<ClearanceCheckingMode, string> clearanceCheckingModes;
        private static Dictionary<RoomPlacementType, string> roomPlacementTypes;
        private static Dictionary<ConfinementStyle, string> confinementStyles;
        private static Dictionary<MaskMeasurementMethod, string> maskMeasurementMethods;
        private static Dictionary<ComponentOrientationKind, string> componentOrientationKinds;
        /// <summary>
        /// The three role tables are separate instances with their own entries. The discrete and
        /// not-discrete tables do not share objects with the full one.
        /// </summary>
        private static Dictionary<TConstraintFromToRole, string> constraintFromToRole;
        private static Dictionary<TConstraintFromToRole, string> constraintFromToRoleDiscrete;
        private static Dictionary<TConstraintFromToRole, string> constraintFromToRoleNotDiscrete;
        private static Dictionary<RuleType, string> electricalNetsAggregatedRuleTypes;
        private static Dictionary<RuleType, string> electricalDiffPairsAggregatedRuleTypes;
        private static Dictionary<TReferenceNetKind, string> referenceNetKinds;

        /// <summary>
        /// Resource text is read once, when the dictionary is first built. A UI culture change made
        /// after that point does not change the cached strings.
        /// </summary>
        public static Dictionary<LayerCheckingType, string> LayerCheckingTypes =>
                            layerCheckingTypes ??= new Dictionary<LayerCheckingType, string>
                            {
                                { LayerCheckingType.Adjacent, Resources.ViewModel_LayerCheckingType_Adjacent },
                                { LayerCheckingType.Same, Resources.ViewModel_LayerCheckingType_Same },
                            };

        public static Dictionary<RoutingTopologyType, string> RoutingTopologyTypes =>
            routingTopologyTypes ??= new Dictionary<RoutingTopologyType, string>
            {
                { RoutingTopologyType.Shortest, Resources.ViewModel_RoutingTopologyType_Shortest },
                { RoutingTopologyType.Horizontal, Resources.ViewModel_RoutingTopologyType_Horizontal },
                { RoutingTopologyType.Vertical, Resources.ViewModel_RoutingTopologyType_Vertical },
                { RoutingTopologyType.DaisyChainSimple, Resources.ViewModel_RoutingTopologyType_DaisyChainSimple },
                { RoutingTopologyType.DaisyChainMidDriven, Resources.ViewModel_RoutingTopologyType_DaisyChainMidDriven },
                { RoutingTopologyType.DaisyChainBalanced, Resources.ViewModel_RoutingTopologyType_DaisyChainBalanced },
                { RoutingTopologyType.Starburst, Resources.ViewModel_RoutingTopologyType_Starburst },
            };

        /// <summary>
        /// Copies the cached RoutingTopologyTypes entries into a new dictionary and then adds
        /// Custom, so the base table never contains Custom. The initializer uses Add, so if Custom
        /// were ever placed in the base table this first read would throw on the duplicate key.
        /// Reading this property also builds RoutingTopologyTypes if it has not been built yet.
        /// </summary>
        public static Dictionary<RoutingTopologyType, string> RoutingTopologyTypesWithCustom =>
            routingTopologyTypesWithCustom ??= new Dictionary<RoutingTopologyType, string>(RoutingTopologyTypes)
            {
                { RoutingTopologyType.Custom, Resources.ViewModel_RoutingTopologyType_Custom },
            };

        public static Dictionary<RoutingCornerType, string> RoutingCornerTypes =>
                            routingCornerTypes ??= new Dictionary<RoutingCornerType, string>
                            {
                                { RoutingCornerType.Corner45, Resources.ViewModel_RoutingCornerType_Corner45 },
                                { RoutingCornerType.Corner90, Resources.ViewModel_RoutingCornerType_Corner90 },
                                { RoutingCornerType.CornerRound, Resources.ViewModel_RoutingCornerType_CornerRound },
                            };

        /// <summary>
        /// Two entries: MinMax and Template.
        /// </summary>
        public static Dictionary<RoutingViaType, string> RoutingViaTypes =>
            routingViaTypes ??= new Dictionary<RoutingViaType, string>
            {
                { RoutingViaType.MinMax, Resources.ViewModel_RoutingViaType_MinMax },
                { RoutingViaType.Template, Resources.ViewModel_RoutingViaType_Template },
            };

        /// <summary>
        /// Five styles, from Auto to UnderPads.
        /// </summary>
        public static Dictionary<FanoutStyle, string> FanoutStyles =>
            fanoutStyles ??= new Dictionary<FanoutStyle, string>
            {
                { FanoutStyle.Auto, Resources.ViewModel_FanoutStyle_Auto },
                { FanoutStyle.Rows, Resources.ViewModel_FanoutStyle_Rows },
                { FanoutStyle.Staggered, Resources.ViewModel_FanoutStyle_Staggered },
                { FanoutStyle.BGA, Resources.ViewModel_FanoutStyle_BGA },
                { FanoutStyle.UnderPads, Resources.ViewModel_FanoutStyle_UnderPads }
            };

        /// <summary>
        /// Six entries, with None included as a selectable entry rather than left out.
        /// </summary>
        public static Dictionary<FanoutDirectionStyle, string> FanoutDirectionStyles =>
            fanoutDirectionStyles ??= new Dictionary<FanoutDirectionStyle, string>
            {
                { FanoutDirectionStyle.None, Resources.ViewModel_FanoutDirectionStyle_None },
                { FanoutDirectionStyle.InOnly, Resources.ViewModel_FanoutDirectionStyle_InOnly },
                { FanoutDirectionStyle.OutOnly, Resources.ViewModel_FanoutDirectionStyle_OutOnly },
                { FanoutDirectionStyle.InThenOut, Resources.ViewModel_FanoutDirectionStyle_InThenOut },
                { FanoutDirectionStyle.OutThenIn, Resources.ViewModel_FanoutDirectionStyle_OutThenIn },
                { FanoutDirectionStyle.Alternating, Resources.ViewModel_FanoutDirectionStyle_Alternating },
            };

        /// <summary>
        /// Six entries: In and Out plus the four diagonal directions.
        /// </summary>
        public static Dictionary<BGAFanoutDirection, string> BGAFanoutDirections =>
            bgaFanoutDirections ??= new Dictionary<BGAFanoutDirection, string>
            {
                { BGAFanoutDirection.In, Resources.ViewModel_BGAFanoutDirection_In },
                { BGAFanoutDirection.NE, Resources.ViewModel_BGAFanoutDirection_NE },
                { BGAFanoutDirection.SE, Resources.ViewModel_BGAFanoutDirection_SE },
                { BGAFanoutDirection.SW, Resources.ViewModel_BGAFanoutDirection_SW },
                { BGAFanoutDirection.NW, Resources.ViewModel_BGAFanoutDirection_NW },
                { BGAFanoutDirection.Out, Resources.ViewModel_BGAFanoutDirection_Out }
            };

        /// <summary>
        /// The resource key names use the casing BgaFanoutViaMode, unlike the enum type
        /// BGAFanoutViaMode.
        /// </summary>
        public static Dictionary<BGAFanoutViaMode, string> BGAFanoutViaModes =>
            bgaFanoutViaModes ??= new Dictionary<BGAFanoutViaMode, string>
            {
                { BGAFanoutViaMode.Closest, Resources.ViewModel_BgaFanoutViaMode_Closest },
                { BGAFanoutViaMode.Centered, Resources.ViewModel_BgaFanoutViaMode_Centered }
            };

        /// <summary>
        /// Three styles. The property name is plural while its backing field planeConnectStyle is
        /// singular; both refer to this one table.
        /// </summary>
        public static Dictionary<PlaneConnectStyle, string> PlaneConnectStyles =>
            planeConnectStyle ??= new Dictionary<PlaneConnectStyle, string>
            {
                { PlaneConnectStyle.NoConnect, Resources.ViewModel_PlaneConnectStyle_NoConnect },
                { PlaneConnectStyle.ReliefConnect, Resources.ViewModel_PlaneConnectStyle_ReliefConnect },
                { PlaneConnectStyle.DirectConnect, Resources.ViewModel_PlaneConnectStyle_DirectConnect },
            };

        /// <summary>
        /// Holds all four rotations, 0, 45, 90 and 135 degrees, and is the source that
        /// AvailableFourPlaneRotations filters.
        /// </summary>
        public static Dictionary<PlaneRotation, string> PlaneRotations =>
            planeRotations ??= new Dictionary<PlaneRotation, string>
            {
                { PlaneRotation.ZeroDegrees, Resources.ViewModel_PlaneRotation_ZeroDegrees },
                { PlaneRotation.FortyFiveDegrees, Resources.ViewModel_PlaneRotation_FortyFiveDegrees },
                { PlaneRotation.NinetyDegrees, Resources.ViewModel_PlaneRotation_NinetyDegrees },
                { PlaneRotation.OneHundredThirtyFiveDegrees, Resources.ViewModel_PlaneRotation_OneHundredThirtyFiveDegrees },
            };

        /// <summary>
        /// Not cached: every read filters the cached PlaneRotations table and builds a new
        /// dictionary. Only FortyFiveDegrees and NinetyDegrees pass the filter, so the result has
        /// two entries, and its text is the same text PlaneRotations holds. Changes made to a
        /// returned instance do not reach PlaneRotations or later reads.
        /// </summary>
        public static Dictionary<PlaneRotation, string> AvailableFourPlaneRotations =>
            PlaneRotations.Where(rotationKayValue =>
            rotationKayValue.Key == PlaneRotation.FortyFiveDegrees || rotationKayValue.Key == PlaneRotation.NinetyDegrees).
            ToDictionary(rotationKayValue => rotationKayValue.Key, rotationKayValue => rotationKayValue.Value);

        /// <summary>
        /// Absolute and Percent, matching the two entries of MaskMeasurementMethods but keyed by a
        /// different enum type.
        /// </summary>
        public static Dictionary<HoleSizeMeasurementMethod, string> HoleSizeMeasurementMethods =>
            holeSizeMeasurementMethods ??= new Dictionary<HoleSizeMeasurementMethod, string>
            {
                { HoleSizeMeasurementMethod.Absolute, Resources.ViewModel_HoleSizeMeasurementMethod_Absolute },
                { HoleSizeMeasurementMethod.Percent, Resources.ViewModel_HoleSizeMeasurementMethod_Percent },
            };

        /// <summary>
        /// The enum member ExposedCooper is used as spelled, and the resource key spells it the
        /// same way.
        /// </summary>
        public static Dictionary<ClearanceCheckingMode, string> ClearanceCheckingModes =>
            clearanceCheckingModes ??= new Dictionary<ClearanceCheckingMode, string>
            {
                { ClearanceCheckingMode.ExposedCooper, Resources.ViewModel_ClearanceCheckingMode_ExposedCooper },
                { ClearanceCheckingMode.SolderMaskOpenings, Resources.ViewModel_ClearanceCheckingMode_SolderMaskOpenings },
            };

        /// <summary>
        /// Two sides only: Top and Bottom.
        /// </summary>
        public static Dictionary<RoomPlacementType, string> RoomPlacementTypes =>
            roomPlacementTypes ??= new Dictionary<RoomPlacementType, string>
            {
                { RoomPlacementType.Top, Resources.ViewModel_RoomPlacementType_Top },
                { RoomPlacementType.Bottom, Resources.ViewModel_RoomPlacementType_Bottom },
            };

        /// <summary>
        /// Inside and Outside are the only confinement entries.
        /// </summary>
        public static Dictionary<ConfinementStyle, string> ConfinementStyles =>
            confinementStyles ??= new Dictionary<ConfinementStyle, string>
            {
                { ConfinementStyle.Inside, Resources.ViewModel_ConfinementStyle_Inside },
                { ConfinementStyle.Outside, Resources.ViewModel_ConfinementStyle_Outside },
            };

        /// <summary>
        /// Same two choices as HoleSizeMeasurementMethods, with its own resource keys.
        /// </summary>
        public static Dictionary<MaskMeasurementMethod, string> MaskMeasurementMethods =>
            maskMeasurementMethods ??= new Dictionary<MaskMeasurementMethod, string>
            {
                { MaskMeasurementMethod.Absolute, Resources.ViewModel_MaskMeasurementMethod_Absolute },
                { MaskMeasurementMethod.Percent, Resources.ViewModel_MaskMeasurementMethod_Percent },
            };

        /// <summary>
        /// Unlike the other tables, these resource keys have no ViewModel_ prefix. The four entries
        /// step by 90 degrees, from Rotation0 to Rotation270.
        /// </summary>
        public static Dictionary<ComponentOrientationKind, string> ComponentOrientationKinds =>
            componentOrientationKinds ??= new Dictionary<ComponentOrientationKind, string>
            {
                { ComponentOrientationKind.Rotation0, Resources.ComponentOrientation_Rotation0 },
                { ComponentOrientationKind.Rotation90, Resources.ComponentOrientation_Rotation90 },
                { ComponentOrientationKind.Rotation180, Resources.ComponentOrientation_Rotation180 },
                { ComponentOrientationKind.Rotation270, Resources.ComponentOrientation_Rotation270 },
            };

        /// <summary>
        /// The text here is literal English rather than resource strings, so it is the same under
        /// every UI culture. It holds all three roles, while the next two tables split them into
        /// Discrete alone and Source with Destination.
        /// </summary>
        public static Dictionary<TConstraintFromToRole, string> ConstraintFromToRole =>
            constraintFromToRole ??= new Dictionary<TConstraintFromToRole, string>
            {
                { TConstraintFromToRole.kFromToRole_Discrete, "Discrete" },
                { TConstraintFromToRole.kFromToRole_Source, "Source" },
                { TConstraintFromToRole.kFromToRole_Destination, "Destination" }
            };

        /// <summary>
        /// A one-entry table with only Discrete, kept apart from the full table.
        /// </summary>
        public static Dictionary<TConstraintFromToRole, string> ConstraintFromToRoleDiscrete =>
            constraintFromToRoleDiscrete ??= new Dictionary<TConstraintFromToRole, string>
            {
                { TConstraintFromToRole.kFromToRole_Discrete, "Discrete" },
            };

        /// <summary>
        /// Source and Destination without Discrete, the complement of ConstraintFromToRoleDiscrete
        /// within the three roles.
        /// </summary>
        public static Dictionary<TConstraintFromToRole, string> ConstraintFromToRoleNotDiscrete =>
            constraintFromToRoleNotDiscrete ??= new Dictionary<TConstraintFromToRole, string>
            {
                { TConstraintFromToRole.kFromToRole_Source, "Source" },
                { TConstraintFromToRole.kFromToRole_Destination, "Destination" },
            };

        /// <summary>
        /// Four rule types. MaxMinImpedance also appears in ElectricalDiffPairsAggregatedRuleTypes
        /// with the same resource text, so both tables show it identically.
        /// </summary>
        public static Dictionary<RuleType, string> ElectricalNetsAggregatedRuleTypes =>
            electricalNetsAggregatedRuleTypes ??= new Dictionary<RuleType, string>
            {
                { RuleType.MaxMinImpedance, Resources.ViewModel_RuleType_MaxMinImpedance },
                { RuleType.Length, Resources.ViewModel_RuleType_Length },
                { RuleType.MaximumViaCount, Resources.ViewModel_RuleType_MaximumViaCount },
                { RuleType.StubLength, Resources.ViewModel_RuleType_StubLength },
            };

        /// <summary>
        /// The DiffPairsRouting key maps to a resource named DifferentialPairsRouting; the key and
        /// resource names differ only in that word.
        /// </summary>
        public static Dictionary<RuleType, string> ElectricalDiffPairsAggregatedRuleTypes =>
            electricalDiffPairsAggregatedRuleTypes ??= new Dictionary<RuleType, string>
            {
                { RuleType.DiffPairsRouting, Resources.ViewModel_RuleType_DifferentialPairsRouting },
                { RuleType.MatchedLengths, Resources.ViewModel_RuleType_MatchedLengths },
                { RuleType.MaxMinImpedance, Resources.ViewModel_RuleType_MaxMinImpedance },
            };

        /// <summary>
        /// Two kinds, Net and NetClass, with text taken from the Clearances resource keys instead
        /// of a keys group named after the enum.
        /// </summary>
        public static Dictionary<TReferenceNetKind, string> ReferenceNetKinds =>
            referenceNetKinds ??= new Dictionary<TReferenceNetKind, string>
            {
                { TReferenceNetKind.kReferenceNetKind_Net, Resources.ViewModel_Clearances_Net },
                { TReferenceNetKind.kReferenceNetKind_NetClass, Resources.ViewModel_Clearances_NetClass },
            };
    }
}
