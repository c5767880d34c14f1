namespace Melnotro.Sdk.DxpAppServer.Contracts.ProjectHistory.DTO
{
    /// <summary>An item a history event released: its kind, name (HRID), version and revision.</summary>
    public class ReleasedItem
    {
        public ReleasedType Type { get; set; }

        public string Hrid { get; set; }

        public string Version { get; set; }

        public string ItemRevisionGuid { get; set; }

        public string ItemGuid { get; set; }

        public string Variant { get; set; }

        public string LifecycleState { get; set; }

        public string LifecycleColor { get; set; }

        public bool IsApplicable { get; set; }
    }
}
