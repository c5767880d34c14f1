using Melnotro.Alnevio.Attributes;

namespace Melnotro.Alnevio.Dto
{
    [Route("/RequestManufacturerComponentsForMelnotroEx")]
    public class RequestManufacturerComponentsForMelnotroEx
    {
    }
}
