/*
 * Route-marked request for /RequestSupplierComponentsByPartNumber; this type declares no fields.
 */
using Melnotro.Alnevio.Attributes;

namespace Melnotro.Alnevio.Dto
{
    [Route("/RequestSupplierComponentsByPartNumber")]
    public class RequestSupplierComponentsByPartNumber
    {
    }
}
