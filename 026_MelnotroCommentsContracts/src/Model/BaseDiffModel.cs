namespace Melnotro.Comments.Contracts.Model
{
    /// <summary>
    /// Model for returning Diffs
    /// </summary>
    public class BaseDiffModel
    {
        /// <summary>
        /// Change type
        /// </summary>
        public ChangeType ChangeType { get; set; }
    }
}
