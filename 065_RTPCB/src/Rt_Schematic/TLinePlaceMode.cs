namespace Rt_Schematic;

public enum TLinePlaceMode : int
{
    /// <summary>
    /// Zero, so placement defaults to any angle; eAutoWire is Last at 7.
    /// </summary>
    eLineAnyAngle = 0,

    eLine90Start = 1,

    eLine90End = 2,

    eLine45Start = 3,

    eLine45End = 4,

    eLineArcStart = 5,

    eLineArcEnd = 6,

    eAutoWire = 7

}

public static class TLinePlaceModeConsts
{
    public const TLinePlaceMode First = TLinePlaceMode.eLineAnyAngle;

    public const TLinePlaceMode Last = TLinePlaceMode.eAutoWire;

}
