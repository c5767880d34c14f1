/*
 * Route-marked request for /RequestStockForSupplierComponentById; this type carries no fields.
 */
using Melnotro.Alnevio.Attributes;

namespace Melnotro.Alnevio.Dto
{
    [Route("/RequestStockForSupplierComponentById")]
    public class RequestStockForSupplierComponentById
    {
    }
}
