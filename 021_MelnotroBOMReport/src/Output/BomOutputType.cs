namespace Melnotro.BOM.Output
{
    /// <summary>
    /// The kind of a BOM output job, worked out from the host's output type name.
    /// </summary>
    public enum BomOutputType
    {
        Bom,
        BomCompare,
        ViolationsReport,
        ManufacturingBom,
        SmartBom,

        // The report view's name for the compare output.
        ComparisonReport = BomCompare
    }
}
