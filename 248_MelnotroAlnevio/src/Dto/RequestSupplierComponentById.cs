/*
 * Route-marked request for /RequestSupplierComponentById that has no fields.
 */
using Melnotro.Alnevio.Attributes;

namespace Melnotro.Alnevio.Dto
{
    [Route("/RequestSupplierComponentById")]
    public class RequestSupplierComponentById
    {
    }
}
