/*
 * Marked with the /RequestPricingForMultipleSupplierComponentsById route; it declares no members.
 */
using Melnotro.Alnevio.Attributes;

namespace Melnotro.Alnevio.Dto
{
    [Route("/RequestPricingForMultipleSupplierComponentsById")]
    public class RequestPricingForMultipleSupplierComponentsById
    {
    }
}
