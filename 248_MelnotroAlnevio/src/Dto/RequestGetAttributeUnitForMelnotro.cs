/*
 * Route-marked request for /RequestGetAttributeUnitForMelnotro that declares no fields.
 */
using Melnotro.Alnevio.Attributes;

namespace Melnotro.Alnevio.Dto
{
    [Route("/RequestGetAttributeUnitForMelnotro")]
    public class RequestGetAttributeUnitForMelnotro
    {
    }
}
