/*
 * Marked with the /RequestGetComponentCategories route; this type has no members.
 */
using Melnotro.Alnevio.Attributes;

namespace Melnotro.Alnevio.Dto
{
    [Route("/RequestGetComponentCategories")]
    public class RequestGetComponentCategories
    {
    }
}
