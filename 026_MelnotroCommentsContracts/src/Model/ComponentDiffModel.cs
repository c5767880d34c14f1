namespace Melnotro.Comments.Contracts.Model
{
    /// <summary>
    /// Model for returning Component Diff
    /// </summary>
    public class ComponentDiffModel : BaseDiffModel
    {
        /// <summary>
        /// Gets or sets the Component's Schematic Id
        /// </summary>
        public string SchId { get; set; }

        /// <summary>
        /// Gets or sets the Component's Old Designator
        /// </summary>
        public string OldDesignator { get; set; }

        /// <summary>
        /// Gets or sets the Component's Designator
        /// </summary>
        public string Designator { get; set; }

        /// <summary>
        /// Gets or sets the Component's PartNumber
        /// </summary>
        public string PartNumber { get; set; }

        /// <summary>
        /// Gets or sets the Component's ReplacedPartNumber
        /// </summary>
        public string ReplacedPartNumber { get; set; }

        /// <summary>
        /// Gets or sets the Component's VariantName
        /// </summary>
        public string VariantName { get; set; }
    }
}
