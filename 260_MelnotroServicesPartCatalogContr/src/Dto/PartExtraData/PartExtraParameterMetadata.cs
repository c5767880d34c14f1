/*
 * Identifies one extra parameter by id, name and provider id, and gives its paid level and item
 * type.
 */
namespace Melnotro.Services.PartCatalog.Contracts.Dto.PartExtraData
{
    public class PartExtraParameterMetadata
    {
        public string Id { get; set; }

        public string Name { get; set; }

        public string ProviderId { get; set; }

        public PartExtraParametersPaidLevel PaidLevel { get; set; }

        public PartExtraDataItemType Type { get; set; }
    }
}
