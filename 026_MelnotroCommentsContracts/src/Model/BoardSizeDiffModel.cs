namespace Melnotro.Comments.Contracts.Model
{
    /// <summary>
    /// Model for returning Board Size Diff
    /// </summary>
    public class BoardSizeDiffModel : BaseDiffModel
    {
    }
}
