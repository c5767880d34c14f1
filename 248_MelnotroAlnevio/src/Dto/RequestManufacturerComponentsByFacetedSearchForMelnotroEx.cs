/*
 * A faceted search request: query text, category ids, attribute filters, a limit, flags, include
 * names, metadata and a sorting mode. It repeats these fields of
 * RequestManufacturerComponentsForMelnotroEx without inheriting from it, and has two manufacturer
 * id lists where that type has a filter mode.
 */
using System.Collections.Generic;
using Melnotro.Alnevio.Attributes;

namespace Melnotro.Alnevio.Dto
{
    [Route("/RequestManufacturerComponentsByFacetedSearchForMelnotroEx")]
    public class RequestManufacturerComponentsByFacetedSearchForMelnotroEx
    {
        public string Query { get; set; }
        public List<int> Categories { get; set; }
        public List<SelectedAttributeFilter> AttributeFilters { get; set; }
        public int Limit { get; set; }
        public bool IncludeTechs { get; set; }
        public bool ExactMatch { get; set; }
        public List<string> Include { get; set; }
        public string Metadata { get; set; }
        public SortingMode SortingMode { get; set; }
        public List<long> Manufacturers { get; set; }
        public List<long> ExcludeManufacturers { get; set; }
    }
}
