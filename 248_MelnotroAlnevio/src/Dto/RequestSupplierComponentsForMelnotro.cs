using Melnotro.Alnevio.Attributes;

namespace Melnotro.Alnevio.Dto
{
    [Route("/RequestSupplierComponentsForMelnotro")]
    public class RequestSupplierComponentsForMelnotro
    {
    }
}
