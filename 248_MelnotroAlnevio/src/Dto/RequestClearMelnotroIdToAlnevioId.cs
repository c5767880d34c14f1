/*
 * Marked with the /RequestClearMelnotroIdToAlnevioId route; the type declares no members.
 */
using Melnotro.Alnevio.Attributes;

namespace Melnotro.Alnevio.Dto
{
    [Route("/RequestClearMelnotroIdToAlnevioId")]
    public class RequestClearMelnotroIdToAlnevioId
    {
    }
}
