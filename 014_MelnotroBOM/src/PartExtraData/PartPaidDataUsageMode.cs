namespace Melnotro.BOM.PartExtraData
{
    /// <summary>
    /// Whether paid operations are allowed.
    /// </summary>
    public enum PartPaidDataUsageMode
    {
        Unknown,
        FreeOperations,
        PaidOperations,
        // The names the ActiveBOM (002) reads the modes under, and its mode that forbids paid data.
        FreeDataOnly = FreeOperations,
        Bypass = PaidOperations,
        Forbid,
        // The ActiveBOM server's (004) names: paid data never, or when a check needs it.
        Never = FreeOperations,
        IfNeeded = PaidOperations
    }
}
