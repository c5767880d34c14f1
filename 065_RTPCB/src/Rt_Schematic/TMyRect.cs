/*
 * Lays out six ints in declared order, 24 bytes; Width and Height are stored fields, not derived
 * from the edges.
 */
using System.Runtime.InteropServices;

namespace Rt_Schematic;

[StructLayout(LayoutKind.Sequential, Pack = 8)]
public struct TMyRect
{
    public int Left;
    
    public int Right;

    public int Top;

    public int Bottom;

    public int Width;
    
    public int Height;
}
