namespace Melnotro.Services.PartCatalog.Contracts.Dto.PartChoices
{
    /// <summary>
    /// Whether the current user may change the part choices of a component.
    /// </summary>
    public class ComponentPartChoiceAccess
    {
        public string ComponentGuid { get; set; }

        public bool CanChange { get; set; }
    }
}
