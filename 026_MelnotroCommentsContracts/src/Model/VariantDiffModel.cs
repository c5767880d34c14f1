namespace Melnotro.Comments.Contracts.Model
{
    /// <summary>
    /// Model for returning Variant Diff
    /// </summary>
    public class VariantDiffModel : BaseDiffModel
    {
        /// <summary>
        /// Gets or sets the Variant Unique Id
        /// </summary>
        public string UniqueId { get; set; }

        /// <summary>
        /// Gets or sets the New Name
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets the Old Name
        /// </summary>
        public string OldName { get; set; }
    }
}
