namespace Melnotro.BOM.PartExtraData
{
    /// <summary>
    /// Pricing level of a parameter.
    /// </summary>
    public enum PartExtraParameterPaidLevel
    {
        Unknown,
        Basic,
        Paid,
        // The name the extra-data parameters read the basic (unpaid) level under.
        Free = Basic,
        // The levels under the names the BOM repository (022) reads them by.
        Enterprise,
        Premium = Paid
    }
}
