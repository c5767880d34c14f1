/*
 * Enumerations shared across the layer stack manager for calculation, board kind, via type,
 * material use, line calculation, impedance profile, roughness and stack source choices. Several
 * members carry Description and Display attributes holding the text shown for them, which can
 * differ from the member name.
 */
namespace Melnotro.LayerStackManager
{
    using System;
    using System.ComponentModel;

    public enum TransmissionCalculationType
    {
        Auto = 0,
        Force = 1
    }

    /// <summary>
    /// Values 0 to 3 and 4 to 8 form two groups in one enum; every number is explicit, so
    /// reordering members keeps their integer values.
    /// </summary>
    public enum StackupType
    {
        Standard = 0,

        Printed = 1,
        PCBWorks = 2,
        Panel = 3,

        // The board kinds that part 101's files (another version) name.
        Regular = 4,
        Flex = 5,
        Core = 6,
        Multilayer = 7,
        Irregular = 8
    }

    /// <summary>
    /// Members have no explicit numbers, so ThruVia is 0 and ViaInPad is 7; inserting a member
    /// before the end shifts every later value. Description and Display carry the same text for
    /// each member, such as μVia for StackedMicroVia.
    /// </summary>
    public enum ViaSpanType
    {
        [Description("Thru")]
        [System.ComponentModel.DataAnnotations.Display(Name = "Thru")]
        ThruVia,
        [Description("Blind")]
        [System.ComponentModel.DataAnnotations.Display(Name = "Blind")]
        BlindVia,
        [Description("Buried")]
        [System.ComponentModel.DataAnnotations.Display(Name = "Buried")]
        BuriedVia,
        [Description("μVia")]
        [System.ComponentModel.DataAnnotations.Display(Name = "μVia")]
        StackedMicroVia,
        [Description("SkipVia")]
        [System.ComponentModel.DataAnnotations.Display(Name = "SkipVia")]
        SkipMicroVia,
        [Description("Embedded")]
        [System.ComponentModel.DataAnnotations.Display(Name = "Embedded")]
        Embedded,
        [Description("Physical Blind/Buried")]
        [System.ComponentModel.DataAnnotations.Display(Name = "Physical Blind/Buried")]
        PhysicalBlindBuried,
        [Description("Via In Pad")]
        [System.ComponentModel.DataAnnotations.Display(Name = "Via In Pad")]
        ViaInPad,
    }

    public enum MaterialUsage
    {
        Common = 0,

        Individual = 1,

        FlexCoverlay = 2,

        EmbeddedCircuitsVisiblePads = 3,

        None = 4,

        Critical = 5
    }

    public enum TLCalculationMode
    {
        [Description("Manual")]
        Manual = 0,
        [Description("Trace width")]
        TraceWidth = 1,
        /// <summary>
        /// TraceClearance is labelled Trace gap, not by its own name.
        /// </summary>
        [Description("Trace gap")]
        TraceClearance = 2,
        [Description("Impedance")]
        Impedance = 3,
    }

    public enum ImpedanceProfileType
    {
        [Description("Single")]
        Single,
        [Description("Differential")]
        Differential,
        [Description("Single-Coplanar")]
        SingleCoplanar,
        [Description("Differential-Coplanar")]
        DifferentialCoplanar,
        /// <summary>
        /// UserDefined, value 4, is the only member without a Description.
        /// </summary>
        UserDefined,
    }

    public enum RoughnessModelType
    {
        [Description("Flat Conductors")]
        NoRoughness = 0,
        [Description("Modified Hammerstad")]
        MHammerstad = 1,
        [Description("Huray Snowball")]
        HuraySnowball = 2,
        [Description("Modified Groiss")]
        MGroiss = 3,
        [Description("Hemispherical")]
        Hemispherical = 4,
        [Description("Huray-Bracken")]
        HurayBracken = 5,
    }

    /// <summary>
    /// Same names and numbers as LayerStackSource in the DataModel.Branches namespace; the two are
    /// separate types, so converting between them needs a cast.
    /// </summary>
    public enum SubStackSource
    {
        Design = 0,
        Template = 1,
        Workspace = 2
    }
}
