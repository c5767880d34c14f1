namespace Rt_Schematic;

/// <summary>
///     Used by WireHarnessSplice.SpliceStyle and WireHarnessSplice.SetState_SpliceStyle()
/// </summary>
public enum THarnessSpliceStyle : int
{
    /// <summary>
    /// Zero, so an unset splice style reads as circle.
    /// </summary>
    eCircle = 0,

    eInline = 1,
    eNone = 2,
    HSST_Square8 = 3,
    eI = 4,
    eRectangular = 5,
    eTap = 6,
    // A plain splice (not a tap), as 148's connection point assignment tells them apart.
    HSS_Plain = 7,
    // Part 086's detailed splice (drawn as a component, not compiled as a splice), after the last.
    hssDetailed = 8

}

public static class THarnessSpliceStyleConsts
{
    public const THarnessSpliceStyle First = THarnessSpliceStyle.eCircle;

    public const THarnessSpliceStyle Last = THarnessSpliceStyle.hssDetailed;

}
