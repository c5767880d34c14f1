/*
 * Declares KiCad PCB enumerations whose members carry, through Name attributes, the text used in
 * KiCad files, and where needed captions, layer ids, colors and layer class types. EnumValueByName
 * in EnumUtils scans these members and compares text case-insensitively against the first and
 * second Name, so a token such as thru_hole maps to THRU_HOLE. Members without an attribute fall
 * back to their identifier or a fixed default through the attribute readers.
 */
using SDKImporter.Common;
using SDKImporter.Common.Tokenize;

namespace KiCadLib.PCB
{
    /// <summary>
    /// UNKNOWN has underlying value zero, so default(FootprintPadstackType) is UNKNOWN.
    /// </summary>
    enum FootprintPadstackType {
    
        [Name("UNKNOWN")]
        UNKNOWN,

        [Name("smd")]
        SMD,

        [Name("thru_hole")]
        THRU_HOLE,

        [Name("connect")]
        CONNECT,

        [Name("np_thru_hole")]
        NP_THRU_HOLE
    }

    /// <summary>
    /// The token roundrect maps to ROUND_RECT, whose identifier differs from the token, so lookups
    /// must go through Name rather than Enum.Parse.
    /// </summary>
    enum FootprintPadstackShape {

        [Name("UNKNOWN")]
        UNKNOWN,

        [Name("circle")]
        CIRCLE,

        [Name("rect")]
        RECT,

        [Name("roundrect")]
        ROUND_RECT,

        [Name("oval")]
        OVAL,

        [Name("trapezoid")]
        TRAPEZOID,

        [Name("custom")]
        CUSTOM
    }

    enum ArcDirection {
        [Name("UNKNOWN")]
        UNKNOWN,

        [Name("CCW")]
        CCW,

       [Name("CW")]
        CW
    }

    /// <summary>
    /// Undefined carries no attributes, so Name() and Caption() both return "Undefined" and
    /// ClassAttribute.GetClass returns null for it.
    /// </summary>
    enum LayerClass
    {
        Undefined,

        /// <summary>
        /// Both spellings resolve to this member because NameInEnumValueNames checks Name and
        /// Name2.
        /// </summary>
        [Name("nonConductiveLayer", "nonConductive")]
        [Class(typeof(PCBNonConductiveLayer))]
        [Caption("NonConductive Layer")]
        NonConductive,

        [Name("conductiveLayer", "conductive")]
        [Class(typeof(PCBConductiveLayer))]
        [Caption("Conductive Layer")]
        Conductive
    }

    /// <summary>
    /// Each member pairs a lowercase token with a capitalized caption, e.g. POWER has Name power
    /// and Caption Power.
    /// </summary>
    enum LayerOwner 
    {
        [Name("UNKNOWN")]
        [Caption("UNKNOWN")]
        UNKNOWN,

        [Name("power")]
        [Caption("Power")]
        POWER,

        [Name("signal")]
        [Caption("Signal")]
        SIGNAL,

        [Name("mixed")]
        [Caption("Mixed")]
        MIXED,

        [Name("jumper")]
        [Caption("Jumper")]
        JUMPER,

        [Name("user")]
        [Caption("User")]
        USER,
    }

    /// <summary>
    /// Id is 0 for F.Cu, 1 to 30 for In1.Cu to In30.Cu and 31 for B.Cu, so an inner layer's Id
    /// equals its number.
    /// </summary>
    enum ConductiveLayerType
    {
        /// <summary>
        /// UNKNOWN and UNDEFINED share Id -1, the same value IdAttribute.GetId returns for a member
        /// without an Id.
        /// </summary>
        [Name("UNKNOWN")]
        [Id(-1)]
        [Color(0x000000)]
        UNKNOWN,

        [Name("UNDEFINED")]
        [Id(-1)]
        [Color(0x000000)]
        UNDEFINED,

        [Name("F.Cu")]
        [Id(0)]
        [Color(0x000084)]
        F_CU,

        [Name("In1.Cu")]
        [Id(1)]
        [Color(0x00C2C2)]
        IN1_CU,

        [Name("In2.Cu")]
        [Id(2)]
        [Color(0xC200C2)]
        IN2_CU,

        [Name("In3.Cu")]
        [Id(3)]
        [Color(0x0000C2)]
        IN3_CU,

        [Name("In4.Cu")]
        [Id(4)]
        [Color(0x848400)]
        IN4_CU,

        [Name("In5.Cu")]
        [Id(5)]
        [Color(0x008400)]
        IN5_CU,

        [Name("In6.Cu")]
        [Id(6)]
        [Color(0x840000)]
        IN6_CU,

        [Name("In7.Cu")]
        [Id(7)]
        [Color(0x848484)]
        IN7_CU,

        [Name("In8.Cu")]
        [Id(8)]
        [Color(0x840084)]
        IN8_CU,

        [Name("In9.Cu")]
        [Id(9)]
        [Color(0xC2C2C2)]
        IN9_CU,

        [Name("In10.Cu")]
        [Id(10)]
        [Color(0x840084)]
        IN10_CU,

        [Name("In11.Cu")]
        [Id(11)]
        [Color(0x000084)]
        IN11_CU,

        [Name("In12.Cu")]
        [Id(12)]
        [Color(0x008484)]
        IN12_CU,

        [Name("In13.Cu")]
        [Id(13)]
        [Color(0xC2C2C2)]
        IN13_CU,

        [Name("In14.Cu")]
        [Id(14)]
        [Color(0x840000)]
        IN14_CU,

        [Name("In15.Cu")]
        [Id(15)]
        [Color(0x008400)]
        IN15_CU,

        [Name("In16.Cu")]
        [Id(16)]
        [Color(0x000084)]
        IN16_CU,

        [Name("In17.Cu")]
        [Id(17)]
        [Color(0x00C2C2)]
        IN17_CU,

        [Name("In18.Cu")]
        [Id(18)]
        [Color(0xC200C2)]
        IN18_CU,

        [Name("In19.Cu")]
        [Id(19)]
        [Color(0x0000C2)]
        IN19_CU,

        [Name("In20.Cu")]
        [Id(20)]
        [Color(0x848400)]
        IN20_CU,

        [Name("In21.Cu")]
        [Id(21)]
        [Color(0x008400)]
        IN21_CU,

        [Name("In22.Cu")]
        [Id(22)]
        [Color(0x840000)]
        IN22_CU,

        [Name("In23.Cu")]
        [Id(23)]
        [Color(0x848484)]
        IN23_CU,

        [Name("In24.Cu")]
        [Id(24)]
        [Color(0x240084)]
        IN24_CU,

        [Name("In25.Cu")]
        [Id(25)]
        [Color(0xC2C2C2)]
        IN25_CU,

        [Name("In26.Cu")]
        [Id(26)]
        [Color(0x840084)]
        IN26_CU,

        [Name("In27.Cu")]
        [Id(27)]
        [Color(0x000084)]
        IN27_CU,

        [Name("In28.Cu")]
        [Id(28)]
        [Color(0x008484)]
        IN28_CU,

        [Name("In29.Cu")]
        [Id(29)]
        [Color(0xC2C2C2)]
        IN29_CU,

        [Name("In30.Cu")]
        [Id(30)]
        [Color(0x840000)]
        IN30_CU,

        [Name("B.Cu")]
        [Id(31)]
        [Color(0x008400)]
        B_CU
    }
}
