/*
 * Marked with the /RequestSupplierComponentsByManufacturerComponentId route; it carries no
 * members.
 */
using Melnotro.Alnevio.Attributes;

namespace Melnotro.Alnevio.Dto
{
    [Route("/RequestSupplierComponentsByManufacturerComponentId")]
    public class RequestSupplierComponentsByManufacturerComponentId
    {
    }
}
