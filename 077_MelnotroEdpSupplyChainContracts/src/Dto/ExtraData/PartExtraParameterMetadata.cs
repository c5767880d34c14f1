/*
 * Names one extra part parameter and the id of the provider offering it.
 */
namespace Melnotro.Edp.SupplyChain.Contracts.Dto.ExtraData
{
    public class PartExtraParameterMetadata
    {
        public string Id { get; set; }
        
        public string Name { get; set; }
        
        public string ProviderId { get; set; }
    }
}
