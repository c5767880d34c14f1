/*
 * An address made of a 64-bit offset, a segment and an addressing mode.
 */
namespace Melnotro.Performance.WinAPI;

public struct ADDRESS64
{
    public ulong Offset;

    public ushort Segment;

    public AddressMode Mode;
}
