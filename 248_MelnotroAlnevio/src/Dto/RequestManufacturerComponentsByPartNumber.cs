/*
 * Route-marked request for /RequestManufacturerComponentsByPartNumber that has no members.
 */
using Melnotro.Alnevio.Attributes;

namespace Melnotro.Alnevio.Dto
{
    [Route("/RequestManufacturerComponentsByPartNumber")]
    public class RequestManufacturerComponentsByPartNumber
    {
    }
}
