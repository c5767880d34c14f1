/*
 * Marked with the /RequestManufacturers route; the type has no members.
 */
using Melnotro.Alnevio.Attributes;

namespace Melnotro.Alnevio.Dto
{
    [Route("/RequestManufacturers")]
    public class RequestManufacturers
    {
    }
}
