/*
 * Location key whose X and Y ints share their bytes with Point, which overlays them from offset
 * zero.
 */
using System.Runtime.InteropServices;
using RT_PCB;

namespace ViaObjDefs;

[StructLayout(LayoutKind.Explicit, Pack = 1)]
public struct TLocationKey
{
    [FieldOffset(0)]
    public int X;

    [FieldOffset(4)]
    public int Y;

    [FieldOffset(0)]
    public TCoordPointWrapper Point;
}
