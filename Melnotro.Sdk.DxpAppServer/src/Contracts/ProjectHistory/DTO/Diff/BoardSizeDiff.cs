namespace Melnotro.Sdk.DxpAppServer.Contracts.ProjectHistory.DTO.Diff
{
    /// <summary>A change of the board's size.</summary>
    public class BoardSizeDiff
    {
        public ChangeType ChangeType { get; set; }
    }
}
