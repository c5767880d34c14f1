/*
 * A batch request: a list of part number query items, with the limit, include names, exact match
 * flag and metadata given once for the whole list rather than for each item.
 */
using System.Collections.Generic;
using Melnotro.Alnevio.Attributes;

namespace Melnotro.Alnevio.Dto
{
    [Route("/RequestMultipleManufacturerComponentsByPartNumberForMelnotro")]
    public class RequestMultipleManufacturerComponentsByPartNumberForMelnotro
    {
        public List<ManufacturerComponentByPartNumberQueryItem> QueryItems { get; set; }
        public int Limit { get; set; }
        public List<string> Include { get; set; }
        public bool ExactMatch { get; set; }
        public string Metadata { get; set; }
    }
}
