namespace RT_MBA.Types;

/// <summary>
/// Mate orientation.
/// </summary>
public enum TMBAMateOrientation : byte {
    /// <summary>
    /// Values are fixed by number; adding one needs Last updated.
    /// </summary>
    moOutsideOutside = 0, // < facing outside and outside
    moOutsideInside = 1 // < facing outside and inside
};

/// <summary>
/// Mate orientation definition.
/// </summary>
public static class TMBAMateOrientationConsts {
    /// <summary>
    /// Range covers both orientations, zero to one.
    /// </summary>
    public const TMBAMateOrientation First = TMBAMateOrientation.moOutsideOutside;
    public const TMBAMateOrientation Last = TMBAMateOrientation.moOutsideInside;
};
