namespace Melnotro.Services.PartCatalog.Contracts.Dto.PartExtraData
{
    /// <summary>
    /// Values 3 to 6 are failure reasons, and only 1 and 2 carry a value.
    /// </summary>
    public enum PartExtraParameterValueStatus
    {
        /// <summary>
        /// New value was requested.
        /// </summary>
        NewValueRequested = 1,

        /// <summary>
        /// Value was already requested before.
        /// </summary>
        WasAlreadyRequestedOrFree = 2,

        /// <summary>
        /// No more quota operations left.
        /// </summary>
        QuotaLimitReached = 3,

        /// <summary>
        /// Failed to get a value from 3rd party provider.
        /// </summary>
        ExternalProviderFailed = 4,

        /// <summary>
        /// Queried part was not found on provider.
        /// </summary>
        PartWasNotFound = 5,

        /// <summary>
        /// Security restriction is applied for queried part.
        /// </summary>
        AccessDenied = 6
    }
}
