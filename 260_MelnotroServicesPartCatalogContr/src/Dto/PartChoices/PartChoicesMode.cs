namespace Melnotro.Services.PartCatalog.Contracts.Dto.PartChoices
{
    /// <summary>
    /// Part Choices mode configurated for customer.
    /// </summary>
    public enum PartChoicesMode
    {
        /// <summary>
        /// Default mode.
        /// </summary>
        ItemBased = 0,

        /// <summary>
        /// Create unique Part Choices based on item + revision.
        /// </summary>
        RevisionBased = 1
    }
}
