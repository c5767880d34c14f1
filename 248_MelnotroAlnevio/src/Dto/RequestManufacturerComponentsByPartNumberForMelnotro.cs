/*
 * Marked with the /RequestManufacturerComponentsByPartNumberForMelnotro route; it declares no
 * fields.
 */
using Melnotro.Alnevio.Attributes;

namespace Melnotro.Alnevio.Dto
{
    [Route("/RequestManufacturerComponentsByPartNumberForMelnotro")]
    public class RequestManufacturerComponentsByPartNumberForMelnotro
    {
    }
}
