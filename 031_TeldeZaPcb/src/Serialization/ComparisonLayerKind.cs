/*
 * Defines combinable layer classification flags and four comparison layer kinds: added, removed,
 * and updated base or target.
 */
using Melnotro.Dxp.Classes;
using System;
using System.Runtime.CompilerServices;

namespace TeldeZa.Pcb.Serialization
{
    /// <summary>
    /// Each value is a distinct bit, so kinds can be combined, for example Top | Signal = 129.
    /// </summary>
    [Flags]
    public enum LayerKind
    {
        None = 0,
        Signal = 1,
        Plane = 2,
        Mechanical = 4,
        System = 8,
        Dielectric = 16,
        Other = 32,
        LayerPair = 64,
        Top = 128,
        Bottom = 256,
        Solder = 512,
        Overlay = 1024,
        Paste = 2048,
    }

    internal enum ComparisonLayerKind
    {
        Added = 0,
        Removed = 1,
        UpdatedBase = 2,
        UpdatedTarget = 3,
    }
}
