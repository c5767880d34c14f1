namespace RT_MBA.Types;

/// <summary>
/// Projection type.
/// </summary>
public enum TMBAProjectionType : byte {
    /// <summary>
    /// Zero is perspective, so default-initialised views are perspective.
    /// </summary>
    ptPerspective = 0, // < Perspective.
    ptOrthographic = 1 // < Orthographic.
};

/// <summary>
/// Projection type name.
/// </summary>
public static class TMBAProjectionTypeConsts {
    /// <summary>
    /// Range covers both projection types, zero to one.
    /// </summary>
    public const TMBAProjectionType First = TMBAProjectionType.ptPerspective;
    public const TMBAProjectionType Last = TMBAProjectionType.ptOrthographic;
};
