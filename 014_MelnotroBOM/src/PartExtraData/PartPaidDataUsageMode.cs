namespace Melnotro.BOM.PartExtraData
{
    /// <summary>
    /// Whether paid operations are allowed.
    /// </summary>
    public enum PartPaidDataUsageMode
    {
        Unknown,
        FreeOperations,
        PaidOperations
    }
}
