/*
 * Lists the kinds of scope group, numbered from All at 0, where several members are alias names
 * that share the value of an earlier kind. Some members carry a Display attribute whose Name is a
 * key into the Resources class, so DisplayAttribute.GetName returns the localized text found
 * there. Because aliases share values, Enum.Parse accepts either spelling, but ToString on a
 * shared value may return any of its names, so stored text is not a stable key.
 */
using System.ComponentModel.DataAnnotations;
using Melnotro.ConstraintsManager.Abstractions.Properties;

namespace Melnotro.ConstraintsManager.Abstractions.DataModel
{
    public enum ScopeGroupType
    {
        All,

        [Display(Name = nameof(Resources.ConstraintsGroup_Nets), ResourceType = typeof(Resources))]
        Net,


        [Display(Name = nameof(Resources.ConstraintsGroup_DiffPairs), ResourceType = typeof(Resources))]
        DiffPair,


        [Display(Name = nameof(Resources.ConstraintsGroup_Xsignals),
            ResourceType = typeof(Resources))]
        Xsignal,

        [Display(Name = nameof(Resources.ConstraintsGroup_Polygons),
            ResourceType = typeof(Resources))]
        Polygon,

        [Display(Name = nameof(Resources.ConstraintsGroup_Components),
            ResourceType = typeof(Resources))]
        Component,

        [Display(Name = nameof(Resources.ConstraintsGroup_Pads),
            ResourceType = typeof(Resources))]
        Custom,

        UnknownGroup,

        ManualGroup,

        /// <summary>
        /// Each alias adds a name, not a value: Diffpair, DifferentialPair and DiffPair all parse
        /// to 2.
        /// </summary>
        Diffpair = DiffPair,
        DifferentialPair = DiffPair,
        xSignal = Xsignal,
        InxSignal = Xsignal,
        /// <summary>
        /// Set explicitly to 9 because the member before it, InxSignal, equals Xsignal (3); left
        /// implicit, Board would get 4 and collide with Polygon.
        /// </summary>
        Board = ManualGroup + 1,
        Signal,

        // The scope group kinds that the rule classes and views of part 039 name and no kind above stands for.
        Pads,
        Pair,
        PairClass,
        NetClass,
        NetClassObject,
        NetConstraints,
        Object1,
        ObjectClass,
        ObjectKind,
        ObjectKindConstraints,
        ObjectScope,
        RoomScope,
        Manufacturing,
        ManhattanScopes,
        Layer,
        Layers,
        LayersConstraints,
        Footprints,
        DesignOnly,
        ComponentClass,
        ComponentPairClass,
        Channel,
        Area,
        Any,
        AllFromDesign,
        AllPrimitives,
        Design,
        FromToScopes,
        NetObjects,
        NoScope,
        None,
        NotSet,
        PerRuleInstance,
        Predefined,
        PredefinedScopeGroup,
        RuleScope,
        Scope,
        SheetSegments,
        SiProbe,
        TrackEnd,
        UnconnectedPinClassName,
        Undefined,
        Unknown,

        // Another version's names that 038 reads: aliases of the kinds they name, and kinds this enum lacked.
        FromToClass,
        LayerClass,
        Pad,
        PinPairsClass,
        Via,
        CrossSection = Xsignal
    }
}
