/*
 * Marked with the /RequestSubscriptionStatus route; the type declares no members.
 */
using Melnotro.Alnevio.Attributes;

namespace Melnotro.Alnevio.Dto
{
    [Route("/RequestSubscriptionStatus")]
    public class RequestSubscriptionStatus
    {
    }
}
