/*
 * Harness label brushes numbered 0 to 4, with First and Last as the bounds.
 */
namespace Rt_Schematic;

/// <summary>
///     Brush Style for Harness Label
/// </summary>
public enum THarnessBrush : int
{
    eHarnessBrushNone = 0,

    eHarnessBrushBlackWeave = 1,

    eHarnessBrushYellowWeave = 2,

    eHarnessBrushRedWeave = 3,
    /// <summary>
    /// eBrushSolid is 4 and is Last, so a bounds check admits it along with the weaves.
    /// </summary>
    eBrushSolid = 4

}

public static class THarnessBrushConsts
{
    public const THarnessBrush First = THarnessBrush.eHarnessBrushNone;

    public const THarnessBrush Last = THarnessBrush.eBrushSolid;

}
