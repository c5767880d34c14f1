/*
 * Marked with the /RequestStockForMultipleSupplierComponentsById route; it has no members.
 */
using Melnotro.Alnevio.Attributes;

namespace Melnotro.Alnevio.Dto
{
    [Route("/RequestStockForMultipleSupplierComponentsById")]
    public class RequestStockForMultipleSupplierComponentsById
    {
    }
}
