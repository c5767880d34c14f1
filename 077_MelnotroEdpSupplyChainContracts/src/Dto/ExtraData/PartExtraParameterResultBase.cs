/*
 * Pairs a manufacturer part key with one extra parameter's metadata.
 */
namespace Melnotro.Edp.SupplyChain.Contracts.Dto.ExtraData
{
    public class PartExtraParameterResultBase
    {
        public ManufacturerPartKey Part { get; set; }

        public PartExtraParameterMetadata ParameterMetadata { get; set; }
    }
}
