namespace Rt_Schematic;

public enum TLineStyle : int
{
    /// <summary>
    /// Zero, so an unset line style is solid.
    /// </summary>
    eLineStyleSolid = 0,

    eLineStyleDashed = 1,

    eLineStyleDotted = 2,

    eLineStyleDashDotted = 3,
    // Part 137's selection rectangle's style; no declared style has that meaning.
    eLineStyleSmall = 4

}

public static class TLineStyleConsts
{
    public const TLineStyle First = TLineStyle.eLineStyleSolid;

    public const TLineStyle Last = TLineStyle.eLineStyleSmall;

}
