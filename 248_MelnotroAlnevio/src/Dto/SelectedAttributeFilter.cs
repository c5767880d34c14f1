using System.Collections.Generic;

namespace Melnotro.Alnevio.Dto
{
    /// <summary>
    /// A facet chosen for a search: its id, how the values apply (the filter type's name) and the
    /// values.
    /// </summary>
    public class SelectedAttributeFilter
    {
        public string Id { get; set; }
        public string FilterType { get; set; }
        public List<string> Values { get; set; }
    }
}
