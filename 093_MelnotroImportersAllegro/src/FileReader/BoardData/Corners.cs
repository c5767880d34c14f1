/*
 * Byte-sized bit flags for the four corners, so any subset of corners combines into one value.
 */
using System;

namespace Melnotro.Importers.Allegro.FileReader.BoardData
{
    [Flags]
    public enum Corners : byte
    {
        LowerLeft = 0x01,
        LowerRight = 0x02,
        UpperRight = 0x04,
        UpperLeft = 0x08
    }
}
