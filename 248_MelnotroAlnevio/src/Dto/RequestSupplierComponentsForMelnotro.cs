/*
 * A supplier offers request for a list of manufacturer component ids. It also carries a supplier
 * id list, an in-stock flag, include names and a metadata string.
 */
using System.Collections.Generic;
using Melnotro.Alnevio.Attributes;

namespace Melnotro.Alnevio.Dto
{
    [Route("/RequestSupplierComponentsForMelnotro")]
    public class RequestSupplierComponentsForMelnotro
    {
        public List<long> ManufacturerComponentIds { get; set; }
        public bool InStock { get; set; }
        public List<long> SupplierIds { get; set; }
        public List<string> Include { get; set; }
        public string Metadata { get; set; }
    }
}
