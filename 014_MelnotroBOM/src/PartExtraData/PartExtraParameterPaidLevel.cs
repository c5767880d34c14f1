namespace Melnotro.BOM.PartExtraData
{
    /// <summary>
    /// Pricing level of a parameter.
    /// </summary>
    public enum PartExtraParameterPaidLevel
    {
        Unknown,
        Basic,
        Paid
    }
}
