/*
 * Bit flags for text alignment, position update and reading direction.
 */
using System;

namespace Melnotro.Sch.Painter;

[Flags]
public enum TextAlignment
{
    NoUpdateCp = 0b_0000_0000,

    UpdateCp    = 0b_0000_0001,
    Left        = 0b_0000_0000,
    Right       = 0b_0000_0010,
    /// <summary>
    /// Center shares Right's bit, as Baseline shares Bottom's, so HasFlag cannot tell them apart.
    /// </summary>
    Center      = 0b_0000_0110,
    Top         = 0b_0000_0000,
    Bottom      = 0b_0000_1000,
    Baseline    = 0b_0001_1000,
    RtlReading  = 0b_0001_0000_0000,
    Mask        = 0b_0001_0001_1111,
}
