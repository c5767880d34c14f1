/*
 * Wraps a 32-bit word read from the board file and exposes it as two 16-bit halves, four bytes or
 * eight 4-bit nibbles, all counted from the least significant end.
 */
using System;
using System.Diagnostics;

namespace Melnotro.Importers.Allegro.FileReader.Reader.Dto;

[DebuggerDisplay("{Hi.ToString(\"X4\"),nq} {Lo.ToString(\"X4\"),nq}")]
internal struct DWord
{
    public static DWord Zero => new(0);

    public uint Value { get; }

    public DWord(uint value)
    {
        Value = value;
    }

    public uint Hi => Value >> 16;

    public uint Lo => Value & 0xFFFF;

    public byte B0 => B(0);
    public byte B1 => B(1);
    public byte B2 => B(2);
    public byte B3 => B(3);

    /// <summary>
    /// For Value 0x12345678, B(0) is 0x78 and B(3) is 0x12; an index outside 0..3 throws.
    /// </summary>
    public byte B(int index)
    {
        if (index < 0 || index > 3)
            throw new ArgumentOutOfRangeException(nameof(index));

        return (byte)((Value >> (index * 8)) & 0xFF);
    }

    public byte D0 => D(0);
    public byte D1 => D(1);
    public byte D2 => D(2);
    public byte D3 => D(3);
    public byte D4 => D(4);
    public byte D5 => D(5);
    public byte D6 => D(6);
    public byte D7 => D(7);

    /// <summary>
    /// Nibble index 0 is the lowest: for 0x12345678, D(0) is 0x8 and D(7) is 0x1.
    /// </summary>
    public byte D(int index)
    {
        if (index < 0 || index > 7)
            throw new ArgumentOutOfRangeException(nameof(index));

        return (byte)((Value >> (index * 4)) & 0xF);
    }
}
