/*
 * Lists the non-copper board layers and tags each member with Name, Caption, Id and Color
 * attributes from SDKImporter.Common. The enum's own values run from 0 to 29 and are separate from
 * the Id attribute. From B_ADHES to USER_9 the Id is the enum value plus 30, so F_MASK = 9 carries
 * Id(39). Name and Caption hold the same text on every member.
 */
using SDKImporter.Common;

namespace KiCadLib.PCB;

enum NonConductiveLayerType
{
    /// <summary>
    /// UNKNOWN, UNDEFINED and ALL_FAB carry Id -1 and colour 0, which sets them apart from the real
    /// layers, whose Ids run from 32 to 58.
    /// </summary>
    [Name("UNKNOWN")][Caption("UNKNOWN")][Id(-1)][Color(0x0)]
    UNKNOWN = 0,
    [Name("UNDEFINED")][Caption("UNDEFINED")][Id(-1)][Color(0x0)]
    UNDEFINED = 1,

    // First non-copper
    [Name("B.Adhes")][Caption("B.Adhes")][Id(32)][Color(0x840000)]
    B_ADHES = 2,
    /// <summary>
    /// Colour values repeat across layers: F.Adhes, B.SilkS and F.Mask all use 0x840084. A colour
    /// therefore cannot identify a layer.
    /// </summary>
    [Name("F.Adhes")][Caption("F.Adhes")][Id(33)][Color(0x840084)]
    F_ADHES = 3,
    [Name("B.Paste")][Caption("B.Paste")][Id(34)][Color(0xC2C200)]
    B_PASTE = 4,
    [Name("F.Paste")][Caption("F.Paste")][Id(35)][Color(0x000084)]
    F_PASTE = 5,
    [Name("B.SilkS")][Caption("B.SilkS")][Id(36)][Color(0x840084)]
    B_SILKS = 6,
    [Name("F.SilkS")][Caption("F.SilkS")][Id(37)][Color(0x848400)]
    F_SILKS = 7,
    [Name("B.Mask")][Caption("B.Mask")][Id(38)][Color(0x008484)]
    B_MASK = 8,
    [Name("F.Mask")][Caption("F.Mask")][Id(39)][Color(0x840084)]
    F_MASK = 9,
	
    // Second non-copper
    [Name("Dwgs.User")][Caption("Dwgs.User")][Id(40)][Color(0xC2C2C2)]
    DWGS_USER = 10,
    [Name("Cmts.User")][Caption("Cmts.User")][Id(41)][Color(0x840000)]
    CMTS_USER = 11,
    [Name("Eco1.User")][Caption("Eco1.User")][Id(42)][Color(0x008400)]
    ECO1_USER = 12,
    [Name("Eco2.User")][Caption("Eco2.User")][Id(43)][Color(0x00C2C2)]
    ECO2_USER = 13,
    [Name("Edge.Cuts")][Caption("Edge.Cuts")][Id(44)][Color(0x00C2C2)]
    EDGE_CUTS = 14,
    [Name("Margin")][Caption("Margin")][Id(45)][Color(0xC200C2)]
    MARGIN = 15,
    [Name("B.CrtYd")][Caption("B.CrtYd")][Id(46)][Color(0x848484)]
    B_CRTYD = 16,
    [Name("F.CrtYd")][Caption("F.CrtYd")][Id(47)][Color(0xC2C2C2)]
    F_CRTYD = 17,
    [Name("B.Fab")][Caption("B.Fab")][Id(48)][Color(0x840000)]
    B_FAB = 18,
    [Name("F.Fab")][Caption("F.Fab")][Id(49)][Color(0x848484)]
    F_FAB = 19,

    // "Extra" layers
    [Name("User.1")][Caption("User.1")][Id(50)][Color(0xC2C2C2)]
    USER_1 = 20,
    [Name("User.2")][Caption("User.2")][Id(51)][Color(0x94DC59)]
    USER_2 = 21,
    [Name("User.3")][Caption("User.3")][Id(52)][Color(0xDBD2B4)]
    USER_3 = 22,
    [Name("User.4")][Caption("User.4")][Id(53)][Color(0xC852D8)]
    USER_4 = 23,
    [Name("User.5")][Caption("User.5")][Id(54)][Color(0xC2C2C2)]
    USER_5 = 24,
    [Name("User.6")][Caption("User.6")][Id(55)][Color(0x94DC59)]
    USER_6 = 25,
    [Name("User.7")][Caption("User.7")][Id(56)][Color(0xDBD2B4)]
    USER_7 = 26,
    [Name("User.8")][Caption("User.8")][Id(57)][Color(0xC852D8)]
    USER_8 = 27,
    [Name("User.9")][Caption("User.9")][Id(58)][Color(0xB2A7E8)]
    USER_9 = 28,
    [Name("ALL_FAB")][Caption("ALL_FAB")][Id(-1)][Color(0x0)]
    ALL_FAB = 29,
};
