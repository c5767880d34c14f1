namespace Melnotro.Sdk.DxpAppServer.Contracts.ProjectHistory.DTO.Diff
{
    /// <summary>A changed Layers of the design, by name.</summary>
    public class LayersDiff
    {
        public ChangeType ChangeType { get; set; }

        public string Name { get; set; }
    }
}
