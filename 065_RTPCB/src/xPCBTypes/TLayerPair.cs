/*
 * Numbers seventeen byte-sized layer pairs from 0 to 0x10 and gives their inclusive bounds.
 */
namespace xPCBTypes;

/// <summary>
/// ePairTopBottom is 0 and so the default. After ePairTopMid1, each value pairs two consecutive mid
/// layers, and the last is ePairMid30Bottom.
/// </summary>
public enum TLayerPair : byte
{
    ePairTopBottom = 0x0,
    ePairTopMid1 = 0x1,
    ePairMid2Mid3 = 0x2,
    ePairMid4Mid5 = 0x3,
    ePairMid6Mid7 = 0x4,
    ePairMid8Mid9 = 0x5,
    ePairMid10Mid11 = 0x6,
    ePairMid12Mid13 = 0x7,
    ePairMid14Mid15 = 0x8,
    ePairMid16Mid17 = 0x9,
    ePairMid18Mid19 = 0xA,
    ePairMid20Mid21 = 0xB,
    ePairMid22Mid23 = 0xC,
    ePairMid24Mid25 = 0xD,
    ePairMid26Mid27 = 0xE,
    ePairMid28Mid29 = 0xF,
    ePairMid30Bottom = 0x10
}

/// <summary>
/// The range runs from 0 to 0x10, which is 17 values; mid layer numbers rise by 2 with each step.
/// </summary>
public static class TLayerPairConsts
{
    public const TLayerPair First = TLayerPair.ePairTopBottom;
    public const TLayerPair Last = TLayerPair.ePairMid30Bottom;
}
