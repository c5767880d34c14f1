namespace Melnotro.Sdk.DxpAppServer.Contracts.ProjectHistory.DTO.Diff
{
    /// <summary>A changed Net of the design, by name.</summary>
    public class NetDiff
    {
        public ChangeType ChangeType { get; set; }

        public string Name { get; set; }
    }
}
