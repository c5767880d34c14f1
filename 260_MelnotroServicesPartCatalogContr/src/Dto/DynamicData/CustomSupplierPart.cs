namespace Melnotro.Services.PartCatalog.Contracts.Dto.DynamicData
{
    /// <summary>
    /// A supplier offer chosen directly for a component, from a part source of its own.
    /// </summary>
    public class CustomSupplierPart : SupplierPart
    {
        public string PartChoiceGuid { get; set; }

        public string PartSourceGuid { get; set; }
    }
}
