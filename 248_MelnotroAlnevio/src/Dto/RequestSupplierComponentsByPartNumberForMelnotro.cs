/*
 * Marked with the /RequestSupplierComponentsByPartNumberForMelnotro route; it has no members.
 */
using Melnotro.Alnevio.Attributes;

namespace Melnotro.Alnevio.Dto
{
    [Route("/RequestSupplierComponentsByPartNumberForMelnotro")]
    public class RequestSupplierComponentsByPartNumberForMelnotro
    {
    }
}
