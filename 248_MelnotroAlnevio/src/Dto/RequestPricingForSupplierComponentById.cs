/*
 * Route-marked request for /RequestPricingForSupplierComponentById; this type carries no fields.
 */
using Melnotro.Alnevio.Attributes;

namespace Melnotro.Alnevio.Dto
{
    [Route("/RequestPricingForSupplierComponentById")]
    public class RequestPricingForSupplierComponentById
    {
    }
}
