/*
 * A named parameter whose value is text, with its unit in a separate string.
 */
namespace Melnotro.Services.PartCatalog.Contracts.Dto.DynamicData
{
    public class PartParameter
    {
        public string Name { get; set; }

        public string Value { get; set; }

        public string ParamUnit { get; set; }
    }
}
