/*
 * A request for the /RequestComponentsByIdForMelnotro route that carries a list of manufacturer
 * component ids and a metadata string.
 */
using System.Collections.Generic;
using Melnotro.Alnevio.Attributes;

namespace Melnotro.Alnevio.Dto
{
    [Route("/RequestComponentsByIdForMelnotro")]
    public class RequestComponentsByIdForMelnotro
    {
        public List<long> ManufacturerComponentIds { get; set; }
        public string Metadata { get; set; }
    }
}
