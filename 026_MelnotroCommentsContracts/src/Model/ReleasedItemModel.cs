namespace Melnotro.Comments.Contracts.Model
{
    /// <summary>
    /// Model for released items
    /// </summary>
    public class ReleasedItemModel
    {
        /// <summary>
        /// Gets or sets the released Hrid
        /// </summary>
        public string Hrid { get; set; }

        /// <summary>
        /// Gets or sets the released Guid
        /// </summary>
        public string ItemGuid { get; set; }

        /// <summary>
        /// Gets or sets the released item revision Guid
        /// </summary>
        public string ItemRevisionGuid { get; set; }

        /// <summary>
        /// Gets or sets the released ReleasedType
        /// </summary>
        public ReleasedType Type { get; set; }

        /// <summary>
        /// Gets or sets the released lifecycle color
        /// </summary>
        public string LifecycleColor { get; set; }

        /// <summary>
        /// Gets or sets the released lifecycle state
        /// </summary>
        public string LifecycleState { get; set; }

        /// <summary>
        /// Gets or sets the flag indicating IsApplicable
        /// </summary>
        public bool IsApplicable { get; set; }

        /// <summary>
        /// Gets or sets the released item version
        /// </summary>
        public string Version { get; set; }

        /// <summary>
        /// Gets or sets the released item variant
        /// </summary>
        public string Variant { get; set; }
    }
}
