using System.Collections.Generic;

namespace Melnotro.Alnevio.Dto
{
    /// <summary>
    /// A facet of a search answer: an attribute (or, by Kind, the category or manufacturer) with
    /// the values found and their counts.
    /// </summary>
    public class AttributeFilter
    {
        public string Id { get; set; }
        public string Name { get; set; }
        public string Kind { get; set; }
        public bool IsMostRelevant { get; set; }
        public bool SupportRange { get; set; }
        public List<AttributeFilterValue> Values { get; set; }
    }
}
