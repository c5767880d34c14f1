/*
 * The same request, keyed by ComponentGetDetails entries instead of bare GUID strings.
 */
namespace Melnotro.Services.PartCatalog.Contracts.Dto.DynamicData
{
    public class GetComponentDynamicDataRequest
    {
        public ComponentGetDetails[] Components { get; set; }

        public string[] Options { get; set; }
    }
}
