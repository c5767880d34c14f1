namespace Melnotro.Comments.Contracts.Model
{
    /// <summary>
    /// Model for returning Layers Diff
    /// </summary>
    public class LayersDiffModel : BaseDiffModel
    {
        /// <summary>
        /// Gets or sets the Layers Name
        /// </summary>
        public string Name { get; set; }
    }
}
