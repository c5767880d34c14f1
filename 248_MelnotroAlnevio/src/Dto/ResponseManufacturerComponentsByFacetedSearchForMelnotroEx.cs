/*
 * Extends the plain search response with attribute, manufacturer and category filter lists, all of
 * AttributeFilter, plus attribute groups. None of these is initialized, so any of them may be
 * null.
 */
using System.Collections.Generic;
namespace Melnotro.Alnevio.Dto
{
    public class ResponseManufacturerComponentsByFacetedSearchForMelnotroEx : ResponseManufacturerComponentsForMelnotroEx
    {
        public List<AttributeFilter> AttributeFilters { get; set; }
        public List<AttributeFilter> ManufacturerFilters { get; set; }
        public List<AttributeFilter> CategoryFilters { get; set; }
        public List<AttributeGroup> AttributeGroups { get; set; }
    }
}
