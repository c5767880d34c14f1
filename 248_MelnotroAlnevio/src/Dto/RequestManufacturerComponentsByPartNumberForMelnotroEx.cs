/*
 * Route-marked request for /RequestManufacturerComponentsByPartNumberForMelnotroEx; this type
 * carries no members.
 */
using Melnotro.Alnevio.Attributes;

namespace Melnotro.Alnevio.Dto
{
    [Route("/RequestManufacturerComponentsByPartNumberForMelnotroEx")]
    public class RequestManufacturerComponentsByPartNumberForMelnotroEx
    {
    }
}
