/*
 * A dynamic data request keyed by component GUID strings, with option strings.
 */
namespace Melnotro.Services.PartCatalog.Contracts.Dto.DynamicData
{
    public class GetComponentDynamicDataByComponentIdsRequest
    {
        public string[] ComponentGuids { get; set; }

        public string[] Options { get; set; }
    }
}
