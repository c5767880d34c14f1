namespace RT_MBA.Types;

/// <summary>
/// Mate type.
/// </summary>
public enum TMBAMateType : byte {
    /// <summary>
    /// mtAuto is zero, so a default-initialised mate type is automatic.
    /// </summary>
    mtAuto = 0,
    mtParallel = 1,
    mtConcentric = 2
};

/// <summary>
/// Mate type definition.
/// </summary>
public static class TMBAMateTypeConsts {
    public const TMBAMateType First = TMBAMateType.mtAuto;
    public const TMBAMateType Last = TMBAMateType.mtConcentric;
};
