namespace Melnotro.Services.PartCatalog.Contracts.Dto.PartExtraData
{
    /// <summary>
    /// Modes to edit login settings for parameters
    /// </summary>
    public enum PartExtraDataAvailabilityEditingMode
    {
        /// <summary>
        /// Default value when no mode is set.
        /// </summary>
        Unknown = 0,

        /// <summary>
        /// Invisible
        /// </summary>
        Invisible = 1,

        /// <summary>
        /// Editing enabled
        /// </summary>
        Editable = 2,

        /// <summary>
        /// Editing is locked
        /// </summary>
        Locked = 3
    }

}
