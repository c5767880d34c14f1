namespace Rt_Schematic;

/// <summary>
///     Harness Length Unit Enumeration
/// </summary>
public enum THarnessLengthUnit : int
{
    /// <summary>
    /// Zero, so the default is millimetres. Value order is not size order: eMeter (2) precedes
    /// eInch (3).
    /// </summary>
    eMillimeter = 0,

    eCentimeter = 1,

    eMeter = 2,

    eInch = 3,

    eFoot = 4,
    // Part 088's unit with no declared one: a thousandth of an inch.
    Thou = 5
}

public static class THarnessLengthUnitConsts
{
    public const THarnessLengthUnit First = THarnessLengthUnit.eMillimeter;

    public const THarnessLengthUnit Last = THarnessLengthUnit.Thou;

}
