/*
 * Adds the retrieved value and its status to the part/parameter pair.
 */
namespace Melnotro.Edp.SupplyChain.Contracts.Dto.ExtraData
{
    public class PartExtraParameterValueResult : PartExtraParameterResultBase
    {
        public PartExtraParameterValue Value { get; set; }

        public PartExtraParameterValueStatus ValueStatus { get; set; }
    }
}
