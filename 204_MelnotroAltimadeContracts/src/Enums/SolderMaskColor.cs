/*
 * Byte-sized solder mask color choice for IBoardPreferences; Red comes first, so it is zero and an
 * unset value reads as Red.
 */
namespace Melnotro.Altimade.Contracts.Enums
{
    public enum SolderMaskColor : byte
    {
        Red,
        Blue,
        Green,
        LightGreen,
        MatteGreen,
        Yellow,
        Black,
        MatteBlack,
        White,
        DarkBrown,
        Transparent
    }
}
