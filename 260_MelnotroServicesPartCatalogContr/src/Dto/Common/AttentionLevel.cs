namespace Melnotro.Services.PartCatalog.Contracts.Dto.Common
{
    /// <summary>
    /// Starts at 1, so 0 is not a defined level. Higher values mean more action is needed.
    /// </summary>
    public enum AttentionLevel
    {
        /// <summary>
        /// No outstanding risks identified.
        /// </summary>
        Neutral = 1,

        /// <summary>
        /// Issues were found, but the part can still be used.
        /// </summary>
        Good = 2,

        /// <summary>
        /// Issues were found, but a re-design may not be needed.
        /// </summary>
        Attention = 3,

        /// <summary>
        /// Significant issues were found which will require action to fix.
        /// </summary>
        Critical = 4
    }
}
