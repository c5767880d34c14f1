namespace Melnotro.Services.PartCatalog.Contracts.Dto.PartExtraData
{
    /// <summary>
    /// Starts at 1; Paid requests count toward payment.
    /// </summary>
    public enum PartExtraParametersPaidLevel
    {
        /// <summary>
        /// Operation does not require extra payment
        /// </summary>
        Basic = 1,

        /// <summary>
        /// This is retrieving of the information that does require business rules payment.
        /// </summary>
        Paid = 2,
        Purchased = Paid,
        Demo = 3
    }
}
