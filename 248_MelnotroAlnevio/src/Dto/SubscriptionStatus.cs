/*
 * Declares SubscriptionStatus, a DTO class that holds no members.
 */
namespace Melnotro.Alnevio.Dto
{
    public class SubscriptionStatus
    {
    }
}
