using Melnotro.Alnevio.Attributes;

namespace Melnotro.Alnevio.Dto
{
    [Route("/RequestComponentsByIdForMelnotro")]
    public class RequestComponentsByIdForMelnotro
    {
    }
}
