/*
 * Declares the enumerations for PCB layout data: line styles, layer classes and their subtypes,
 * padstack and placement modes, and net, rule, text, fillet, pin-lock, width and property kinds.
 * Many members carry Name attributes from SDKImporter.Common, some also Caption, and LayerClass
 * also Class, attaching text and, for layers, a type to each member. Every enum reserves 0 for
 * UNKNOWN, or Undefined in LayerClass, which is also the value C# gives an enum field that is
 * never assigned. All later values are implicit, each one above the previous member.
 */
using SDKImporter.Common;

namespace CRLib.PCB
{
    #region
    /// <summary>
    /// Values run UNKNOWN 0, DEFAULT 1, DASH 2, PHANTOM 3, and each Name string repeats its
    /// identifier exactly.
    /// </summary>
    enum LineType
    {
        [Name("UNKNOWN")]
        UNKNOWN = 0,
        [Name("DEFAULT")]
        DEFAULT,
        [Name("DASH")]
        DASH,
        [Name("PHANTOM")]
        PHANTOM,
    }
    /// <summary>
    /// Each defined member links two name strings, a caption and a layer type through Class;
    /// Undefined carries none, so reading these attributes on it finds nothing.
    /// </summary>
    enum LayerClass
    {
        Undefined = 0,
        [Name("footprintLayer", "footprintLayer"),
            Class(typeof(PCBFootprintLayer)),
            Caption("Footprint Layer")]
        Footprint,
        [Name("systemLayer", "systemLayer"),
            Class(typeof(PCBSystemLayer)),
            Caption("System Layer")]
        System,
        /// <summary>
        /// Here the two Name strings differ, as they also do for Conductive, while Footprint and
        /// System repeat one string twice.
        /// </summary>
        [Name("nonConductiveLayer", "nonConductive"),
            Class(typeof(PCBNonConductiveLayer)),
            Caption("NonConductive Layer")]
        NonConductive,
        [Name("conductiveLayer", "conductive"),
            Class(typeof(PCBConductiveLayer)),
            Caption("Conductive Layer")]
        Conductive,
    }
    /// <summary>
    /// This enum and the two after it carry no attributes, so only identifiers and integers exist,
    /// for example PLATED is 2 and BOTH is 3.
    /// </summary>
    enum FootprintPadstackType
    {
        UNKNOWN = 0,
        NONPLATED,
        PLATED,
    }
    enum FootprintPadstackThroughMode
    {
        UNKNOWN = 0,
        NONTHROUGH,
        THROUGH,
    }
    enum PlacementLayer
    {
        UNKNOWN = 0,
        A,
        B,
        BOTH,
    }
    /// <summary>
    /// Name and Caption equal the identifier for every member here and in both layer-type enums
    /// below.
    /// </summary>
    enum SystemLayerType
    {
        [Name("UNKNOWN"),
            Caption("UNKNOWN")]
        UNKNOWN = 0,
        [Name("BASEPOINT"),
            Caption("BASEPOINT")]
        BASEPOINT,
        [Name("COMP_GROUP"),
            Caption("COMP_GROUP")]
        COMP_GROUP,
        [Name("COMP_GROUP_B"),
            Caption("COMP_GROUP_B")]
        COMP_GROUP_B,
        [Name("PADSTACK"),
            Caption("PADSTACK")]
        PADSTACK,
        [Name("FPADSTACK"),
            Caption("FPADSTACK")]
        FPADSTACK,
        [Name("LAYOUT_AREA"),
            Caption("LAYOUT_AREA")]
        LAYOUT_AREA,
        [Name("BOARD_ASSY"),
            Caption("BOARD_ASSY")]
        BOARD_ASSY,
        [Name("BOARD_FIGURE"),
            Caption("BOARD_FIGURE")]
        BOARD_FIGURE,
    }
    /// <summary>
    /// VIAHOLE_PROHIBIT is last at 14; inserting a member earlier would shift every later value.
    /// </summary>
    enum NonConductiveLayerType
    {
        [Name("UNKNOWN"),
            Caption("UNKNOWN")]
        UNKNOWN = 0,
        [Name("UNDEFINED"),
            Caption("UNDEFINED")]
        UNDEFINED,
        [Name("ONLYWIRE_PROHIBIT"),
            Caption("ONLYWIRE_PROHIBIT")]
        ONLYWIRE_PROHIBIT,
        [Name("PLACEMENT_PROHIBIT"),
            Caption("PLACEMENT_PROHIBIT")]
        PLACEMENT_PROHIBIT,
        [Name("VIA_PROHIBIT"),
            Caption("VIA_PROHIBIT")]
        VIA_PROHIBIT,
        [Name("WIRE_PROHIBIT"),
            Caption("WIRE_PROHIBIT")]
        WIRE_PROHIBIT,
        [Name("SUBCONDUCTIVE"),
            Caption("SUBCONDUCTIVE")]
        SUBCONDUCTIVE,
        [Name("THERMAL_SHAPE"),
            Caption("THERMAL_SHAPE")]
        THERMAL_SHAPE,
        [Name("VARIANTHOLE"),
            Caption("VARIANTHOLE")]
        VARIANTHOLE,
        [Name("COMPAREA"),
            Caption("COMPAREA")]
        COMPAREA,
        [Name("HEIGHTLIMIT"),
            Caption("HEIGHTLIMIT")]
        HEIGHTLIMIT,
        [Name("SYMBOLMARK"),
            Caption("SYMBOLMARK")]
        SYMBOLMARK,
        [Name("SOLDERRESIST"),
            Caption("SOLDERRESIST")]
        SOLDERRESIST,
        [Name("METALMASK"),
            Caption("METALMASK")]
        METALMASK,
        [Name("VIAHOLE_PROHIBIT"),
            Caption("VIAHOLE_PROHIBIT")]
        VIAHOLE_PROHIBIT
    }
    /// <summary>
    /// Several identifiers repeat ones in NonConductiveLayerType with other integers: COMPAREA is 2
    /// here and 9 there, SOLDERRESIST 7 here and 12 there, so casting an integer between the two
    /// changes the member.
    /// </summary>
    enum FootprintLayerType
    {
        [Name("UNKNOWN"),
            Caption("UNKNOWN")]
        UNKNOWN = 0,
        [Name("UNDEFINED"),
            Caption("UNDEFINED")]
        UNDEFINED,
        [Name("COMPAREA"),
            Caption("COMPAREA")]
        COMPAREA,
        [Name("HOLE"),
            Caption("HOLE")]
        HOLE,
        [Name("PROHIBIT"),
            Caption("PROHIBIT")]
        PROHIBIT,
        [Name("VARIANTHOLE"),
            Caption("VARIANTHOLE")]
        VARIANTHOLE,
        [Name("SYMBOLMARK"),
            Caption("SYMBOLMARK")]
        SYMBOLMARK,
        [Name("SOLDERRESIST"),
            Caption("SOLDERRESIST")]
        SOLDERRESIST,
        [Name("METALMASK"),
            Caption("METALMASK")]
        METALMASK,
        [Name("CONDUCTIVE"),
            Caption("CONDUCTIVE")]
        CONDUCTIVE
    }


    enum NetType
    {
        [Name("UNKNOWN")]
        UNKNOWN = 0,
        [Name("GROUND")]
        GROUND,
        [Name("POWER")]
        POWER,
        [Name("SIGNAL")]
        SIGNAL
    }
    /// <summary>
    /// Only UNKNOWN 0 and UNFIXED 1 exist, the same pair PinLockMode declares with Caption
    /// attributes added.
    /// </summary>
    enum NetLockMode
    {
        [Name("UNKNOWN")]
        UNKNOWN = 0,
        [Name("UNFIXED")]
        UNFIXED,
    }

    /// <summary>
    /// No attributes; the 29 members after UNKNOWN run from WIRE at 1 to CONDUCTOR at 29.
    /// </summary>
    enum RuleElement
    {
        UNKNOWN = 0,
        WIRE,
        THROUGHHOLEVIA,
        INTERSTITIALVIA,
        NOPAD,
        THROUGHHOLEPIN,
        SMDPIN,
        TURN,
        LAYOUTAREA,
        HOLE,
        BUILDUPSKIPSTACKVIA,
        BUILDUPLANDLESSVIA,
        BUILDUPVIA,
        INTERSTITIALNOLANDVIA,
        INTERSTITIALNOPLATINGVIA,
        SURFACE,
        VIAINCORE,
        VIAPASSINGCORE,
        NOLANDVIAPASSINGCORE,
        NOPLATINGVIAPASSINGCORE,
        NOPLATINGVIAINCORE,
        NOLANDVIAINCORE,
        NOPLATINGVIA,
        WIREPROHIBIT,
        VIA,
        VIAPROHIBIT,
        VIAHOLE,
        VIAHOLEPROHIBIT,
        SOLDERRESIST,
        CONDUCTOR
    }
    /// <summary>
    /// No attributes either; PADSTACK_SAME_NAME_CLEARANCE is highest at 7.
    /// </summary>
    enum RuleType
    {
        UNKNOWN = 0,
        /// <summary>
        /// CLEARANCE is 1 here but 4 in PadstackLayerConnectStatus; the shared identifier does not
        /// mean a shared value.
        /// </summary>
        CLEARANCE,
        HEIGHT_CLEARANCE,
        SAME_NET_CLEARANCE,
        INNER_COMP_CLEARANCE,
        INNER_NET_CLEARANCE,
        PADSTACK_CLEARANCE,
        PADSTACK_SAME_NAME_CLEARANCE,
    }
    /// <summary>
    /// Defined members give a second, lowercase Name string beside the uppercase one; UNKNOWN has
    /// only one.
    /// </summary>
    enum PadstackLayerConnectStatus
    {
        [Name("UNKNOWN")]
        UNKNOWN = 0,
        [Name("CONNECT","connect")]
        CONNECT,
        [Name("NOCONNECT", "noconnect")]
        NOCONNECT,
        [Name("THERMAL", "thermal")]
        THERMAL,
        [Name("CLEARANCE", "clearance")]
        CLEARANCE
    }
    /// <summary>
    /// DrillType, SymbolTextType, TextDir and FilletType each have one member besides UNKNOWN, so
    /// that member is 1.
    /// </summary>
    enum DrillType
    {
        [Name("UNKNOWN")]
        UNKNOWN = 0,
        [Name("NORMAL")]
        NORMAL
    }
    enum SymbolTextType
    {
        [Name("UNKNOWN")]
        UNKNOWN = 0,
        [Name("REFERENCE")]
        REFERENCE,
    }
    /// <summary>
    /// Nine members follow UNKNOWN, numbered 1 to 9 in written order.
    /// </summary>
    enum TextJustify
    {
        [Name("UNKNOWN")]
        UNKNOWN = 0,
        [Name("LO_C")]
        LO_C,
        [Name("LO_L")]
        LO_L,
        [Name("LO_R")]
        LO_R,
        [Name("CE_C")]
        CE_C,
        [Name("CE_L")]
        CE_L,
        [Name("CE_R")]
        CE_R,
        [Name("UP_C")]
        UP_C,
        [Name("UP_L")]
        UP_L,
        [Name("UP_R")]
        UP_R,
    }
    /// <summary>
    /// Not marked as flags, so XY is its own value 4 rather than X combined with Y.
    /// </summary>
    enum TextFlip
    {
        [Name("UNKNOWN")]
        UNKNOWN = 0,
        [Name("NONE")]
        NONE,
        [Name("X")]
        X,
        [Name("Y")]
        Y,
        [Name("XY")]
        XY,
    }
    enum TextDir
    {
        [Name("UNKNOWN")]
        UNKNOWN = 0,
        [Name("LtoR")]
        LtoR
    }
    enum FilletType
    {
        [Name("UNKNOWN")]
        UNKNOWN = 0,
        [Name("CURVED")]
        CURVED
    }
    enum FilletDir
    {
        [Name("UNKNOWN")]
        UNKNOWN = 0,
        [Name("BACKWARD")]
        BACKWARD,
        [Name("FORWARD")]
        FORWARD
    }

    enum PinLockMode
    {
        [Name("UNKNOWN"),
            Caption("UNKNOWN")]
        UNKNOWN = 0,
        [Name("UNFIXED"),
            Caption("UNFIXED")]
        UNFIXED,
    }
    /// <summary>
    /// Neither this enum nor PatterWidthShape carries attributes; each has one member after
    /// UNKNOWN.
    /// </summary>
    enum PatterWidthType
    {
        UNKNOWN = 0,
        RESTRICTED
    }
    enum PatterWidthShape
    {
        UNKNOWN = 0,
        CIRCLE
    }
    /// <summary>
    /// Name strings equal the identifiers; propertyF is 3.
    /// </summary>
    enum PropertyType
    {
        [Name("UNKNOWN")]
        UNKNOWN = 0,
        [Name("propertyI")]
        propertyI,
        [Name("propertyS")]
        propertyS,
        [Name("propertyF")]
        propertyF
    }
    #endregion
}
