using Melnotro.Alnevio.Attributes;

namespace Melnotro.Alnevio.Dto
{
    [Route("/RequestManufacturerComponentsByFacetedSearchForMelnotroEx")]
    public class RequestManufacturerComponentsByFacetedSearchForMelnotroEx
    {
    }
}
