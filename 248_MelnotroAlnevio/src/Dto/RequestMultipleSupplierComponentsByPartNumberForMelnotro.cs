using Melnotro.Alnevio.Attributes;

namespace Melnotro.Alnevio.Dto
{
    [Route("/RequestMultipleSupplierComponentsByPartNumberForMelnotro")]
    public class RequestMultipleSupplierComponentsByPartNumberForMelnotro
    {
    }
}
