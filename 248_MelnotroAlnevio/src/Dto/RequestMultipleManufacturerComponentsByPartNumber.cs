/*
 * Route-marked request for /RequestMultipleManufacturerComponentsByPartNumber that declares no
 * fields.
 */
using Melnotro.Alnevio.Attributes;

namespace Melnotro.Alnevio.Dto
{
    [Route("/RequestMultipleManufacturerComponentsByPartNumber")]
    public class RequestMultipleManufacturerComponentsByPartNumber
    {
    }
}
