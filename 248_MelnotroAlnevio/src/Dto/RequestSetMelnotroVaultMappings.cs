/*
 * Route-marked request for /RequestSetMelnotroVaultMappings that declares no fields.
 */
using Melnotro.Alnevio.Attributes;

namespace Melnotro.Alnevio.Dto
{
    [Route("/RequestSetMelnotroVaultMappings")]
    public class RequestSetMelnotroVaultMappings
    {
    }
}
