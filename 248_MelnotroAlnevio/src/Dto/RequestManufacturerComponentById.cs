/*
 * Route-marked request for /RequestManufacturerComponentById that carries no fields.
 */
using Melnotro.Alnevio.Attributes;

namespace Melnotro.Alnevio.Dto
{
    [Route("/RequestManufacturerComponentById")]
    public class RequestManufacturerComponentById
    {
    }
}
