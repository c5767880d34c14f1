/*
 * Lists the scope kinds a rule can target, from Unknown at -1 and All at 0 through PadClass at 17,
 * followed by alias spellings and further kinds numbered from 18. The first block carries Display
 * attributes with literal plural names and singular short names. Alias members share a value with
 * an earlier kind and carry no attribute of their own.
 */
using System.ComponentModel.DataAnnotations;

namespace Melnotro.ConstraintsManager.Abstractions.DataModel
{
    public enum ScopeType
    {
        /// <summary>
        /// At -1, Unknown is not default(ScopeType); an unset field reads as All (0).
        /// </summary>
        [Display(Name = "Unknown")]
        Unknown = -1,

        /// <summary>
        /// No ShortName here, so DisplayAttribute.GetShortName falls back to the Name text.
        /// </summary>
        [Display(Name = "All")]
        All = 0,

        [Display(Name = "Layers", ShortName = "Layer")]
        Layer,

        [Display(Name = "Layer Classes", ShortName = "Layer Class")]
        LayerClass,

        [Display(Name = "Rooms", ShortName = "Room")]
        Room,

        [Display(Name = "Footprint", ShortName = "Footprint")]
        Footprint,

        [Display(Name = "Drill Pairs", ShortName = "Drill Pair")]
        DrillPair,

        [Display(Name = "Nets", ShortName = "Net")]
        Net,

        [Display(Name = "Net Classes", ShortName = "Net Class")]
        NetClass,


        [Display(Name = "Diff Pairs", ShortName = "Diff Pair")]
        DiffPair,


        [Display(Name = "Diff Pair Classes", ShortName = "Diff Pair Class")]
        DiffPairClass,


        [Display(Name = "XSignals", ShortName = "XSignal")]
        Xsignal,

        [Display(Name = "XSignal Classes", ShortName = "XSignal Class")]
        XsignalClass,

        [Display(Name = "Polygons", ShortName = "Polygon")]
        Polygon,

        [Display(Name = "Polygon Classes", ShortName = "Polygon Class")]
        PolygonClass,

        [Display(Name = "Components", ShortName = "Component")]
        Component,

        [Display(Name = "Component Classes", ShortName = "Component Class")]
        ComponentClass,

        [Display(Name = "Pads", ShortName = "Pad")]
        Pad,

        [Display(Name = "Pad Classes", ShortName = "Pad Class")]
        PadClass,

        // The scope kinds that the rule and parser files use beside the ones above; the spellings
        // that name a kind above stand for it.
        FootPrint = Footprint,
        /// <summary>
        /// Reflection on an alias field such as DifferentialPair finds no Display attribute; the
        /// attribute sits only on DiffPair, the member that defines value 8.
        /// </summary>
        DifferentialPair = DiffPair,
        DifferentialPairClass = DiffPairClass,
        InxSignal = Xsignal,
        InxSignalClass = XsignalClass,
        DrillLayerPair = DrillPair,
        Undefined = Unknown,
        /// <summary>
        /// Set to 18 explicitly because the preceding Undefined equals Unknown (-1); left implicit,
        /// Board would become 0 and collide with All.
        /// </summary>
        Board = PadClass + 1,
        Edge,
        Primitive,
        Via,
        Via2ViaClass,
        Components,
        Connectivity,
        CurrentLayer,
        DesignpaceRegion,
        LayerStackRegion,
        DifferentNetObjects,
        DifferentNetObjectsClass,
        SameNetObjects,
        SameNetObjectsClass,
        UnspecifiedRegion,
        UnspecifiedRegionClass,
        InNetClass,
        InFromToNetClasses,
        InsideComponent,
        OutsideComponent,
        PadsOnNet,
        RoomGroup,
        Source,
        TargetObject,
        Diffp,

        // The kinds that the views of part 039 name and no kind above stands for.
        Area,
        DesignLayer,
        FirstReferenceScope,
        Generic,
        LayerDefinition,
        MasterLayer,
        PlaneConnection,
        Primary,
        ViaClass,

        // Another version's names that 038 reads: aliases of the kinds they name, and kinds this enum lacked.
        FromTo,
        RoutingLayer,
        RoutingTopLayer,
        RoutingMidLayer,
        RoutingBottomLayer,
        UnionDesign,
        /// <summary>
        /// Drills maps to DrillPair (5), like DrillLayerPair, so all three names parse to the same
        /// value.
        /// </summary>
        Drills = DrillPair
    }
}
