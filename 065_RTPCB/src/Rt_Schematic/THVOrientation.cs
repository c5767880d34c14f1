namespace Rt_Schematic;

/// <summary>
///     Horizontal or Vertical Orientation enumeration
/// </summary>
public enum THVOrientation : int
{
    /// <summary>
    /// Zero, so the default orientation is horizontal.
    /// </summary>
    eHorizontal = 0,

    eVertical = 1

}

public static class THVOrientationConsts
{
    public const THVOrientation First = THVOrientation.eHorizontal;

    public const THVOrientation Last = THVOrientation.eVertical;

}
