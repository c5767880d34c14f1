namespace Melnotro.Comments.Contracts.Model
{
    /// <summary>
    /// Model for returning net diff
    /// </summary>
    public class NetDiffModel : BaseDiffModel
    {
        /// <summary>
        /// Gets or sets the Net's Name
        /// </summary>
        public string Name { get; set; }
    }
}
