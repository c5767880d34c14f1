/*
 * Holds one name/value string pair of parametric data, as built by AsParametricData.
 */
namespace Melnotro.Services.PartCatalog.Contracts.Dto.PartExtraData
{    
    public class PartExtraDataParametricData
    {
        public string Name { get; set; }

        public string Value { get; set; }
    }
}
