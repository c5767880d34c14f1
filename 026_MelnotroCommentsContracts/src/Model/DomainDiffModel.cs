using System.Collections.Generic;

namespace Melnotro.Comments.Contracts.Model
{
    /// <summary>
    /// Model for returning Domain Diff
    /// </summary>
    public class DomainDiffModel : BaseDiffModel
    {
        /// <summary>
        /// Gets or sets the domain diff status
        /// </summary>
        public DiffStatus Status { get; set; }

        /// <summary>
        /// Gets or sets the list of component diff of the affected file
        /// </summary>
        public List<ComponentDiffModel> ComponentDiffs { get; set; } = new List<ComponentDiffModel>();

        /// <summary>
        /// Gets or sets the list of net diff of the affected file
        /// </summary>
        public List<NetDiffModel> NetDiffs { get; set; } = new List<NetDiffModel>();

        /// <summary>
        /// Gets or sets the list of variant diff of the affected file
        /// </summary>
        public List<VariantDiffModel> VariantDiffs { get; set; } = new List<VariantDiffModel>();

        /// <summary>
        /// Gets or sets the list of board size diff of the affected file
        /// </summary>
        public List<BoardSizeDiffModel> BoardSizeDiffs { get; set; } = new List<BoardSizeDiffModel>();

        /// <summary>
        /// Gets or sets the list of layer stack diff of the affected file
        /// </summary>
        public List<LayersDiffModel> LayersDiffs { get; set; } = new List<LayersDiffModel>();
    }
}
