namespace Melnotro.Services.PartCatalog.Contracts.Dto.PartChoices
{
    /// <summary>
    /// Tells where a choice came from. The two ODBC or custom values differ by whether the part was
    /// matched by internal id or by MPN.
    /// </summary>
    public enum PartChoiceType
    {
        /// <summary>
        /// Unknown Part Choice.
        /// </summary>
        Unknown = 0,

        /// <summary>
        /// Part Choice from Alnevio.
        /// </summary>
        Alnevio = 1,

        /// <summary>
        /// Internal part from an ODBC or custom supplier.
        /// </summary>
        OdbcOrCustomInternalId = 2,

        /// <summary>
        /// Part Choice from an ODBC supplier or custom supplier, but found by MPN.
        /// </summary>
        OdbcOrCustomMpn = 3,

        /// <summary>
        /// Unlinked and unmatched part.
        /// </summary>
        UnlinkedMpn = 4
    }
}
