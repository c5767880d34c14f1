/*
 * Byte-sized silkscreen color choice for IBoardPreferences; White comes first, so it is zero and
 * the default.
 */
namespace Melnotro.Altimade.Contracts.Enums
{
    public enum SilkScreenColor : byte
    {
        White,
        Yellow,
        Red,
        Green,
        Blue,
        Black
    }
}
