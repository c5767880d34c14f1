namespace Melnotro.Sdk.DxpAppServer.Contracts.ProjectHistory.DTO.Diff
{
    /// <summary>A changed component of the design: its designator and part number.</summary>
    public class ComponentDiff
    {
        public ChangeType ChangeType { get; set; }

        public string Designator { get; set; }

        public string PartNumber { get; set; }

        public string OldDesignator { get; set; }

        public string ReplacedPartNumber { get; set; }

        public string SchId { get; set; }

        public string VariantName { get; set; }
    }
}
