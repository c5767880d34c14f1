namespace Melnotro.Sdk.DxpAppServer.Contracts.ProjectHistory.DTO.Diff
{
    /// <summary>A changed Variant of the design, by name.</summary>
    public class VariantDiff
    {
        public ChangeType ChangeType { get; set; }

        public string Name { get; set; }

        public string OldName { get; set; }

        public string UniqueId { get; set; }
    }
}
