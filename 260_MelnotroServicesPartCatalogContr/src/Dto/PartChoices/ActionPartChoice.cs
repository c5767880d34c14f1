namespace Melnotro.Services.PartCatalog.Contracts.Dto.PartChoices
{
    /// <summary>
    /// Upsert action part choices
    /// </summary>
    public enum ActionPartChoice
    {
        /// <summary>
        /// Not action
        /// </summary>
        None = 0,

        /// <summary>
        /// Add part
        /// </summary>
        Added = 1,

        /// <summary>
        /// Remove part
        /// </summary>
        Removed = 2,

        /// <summary>
        /// Update existing part
        /// </summary>
        Updated = 3
    }
}
