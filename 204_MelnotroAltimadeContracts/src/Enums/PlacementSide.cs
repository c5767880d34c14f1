/*
 * Byte-sized side of a placed component, used by IPNPComponentData.Side; Top is zero and the
 * default.
 */
namespace Melnotro.Altimade.Contracts.Enums
{
    public enum PlacementSide : byte
    {
        Top,
        Bottom
    }
}
