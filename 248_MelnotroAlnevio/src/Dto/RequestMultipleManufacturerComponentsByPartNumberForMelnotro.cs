using Melnotro.Alnevio.Attributes;

namespace Melnotro.Alnevio.Dto
{
    [Route("/RequestMultipleManufacturerComponentsByPartNumberForMelnotro")]
    public class RequestMultipleManufacturerComponentsByPartNumberForMelnotro
    {
    }
}
