/*
 * Marked with the /RequestSetMelnotroIdToAlnevioId route; the type has no members.
 */
using Melnotro.Alnevio.Attributes;

namespace Melnotro.Alnevio.Dto
{
    [Route("/RequestSetMelnotroIdToAlnevioId")]
    public class RequestSetMelnotroIdToAlnevioId
    {
    }
}
