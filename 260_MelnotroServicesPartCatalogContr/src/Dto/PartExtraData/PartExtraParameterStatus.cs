namespace Melnotro.Services.PartCatalog.Contracts.Dto.PartExtraData
{
    /// <summary>
    /// Starts at 1; a default of 0 is not a defined status.
    /// </summary>
    public enum PartExtraParameterStatus
    {
        /// <summary>
        /// Parameter was not requested before.
        /// </summary>
        WasNeverRequested = 1,

        /// <summary>
        /// Parameter was requested before or it is a free parameter.
        /// </summary>
        AlreadyRequestedOrFree = 2
    }
}
