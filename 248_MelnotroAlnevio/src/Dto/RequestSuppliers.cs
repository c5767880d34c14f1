/*
 * A request for the /RequestSuppliers route that carries a single IsPreferred flag.
 */
using Melnotro.Alnevio.Attributes;

namespace Melnotro.Alnevio.Dto
{
    [Route("/RequestSuppliers")]
    public class RequestSuppliers
    {
        public bool IsPreferred { get; set; }
    }
}
