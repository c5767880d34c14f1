/*
 * Marked with the /RequestExchangeRates route; it has no members.
 */
using Melnotro.Alnevio.Attributes;

namespace Melnotro.Alnevio.Dto
{
    [Route("/RequestExchangeRates")]
    public class RequestExchangeRates
    {
    }
}
