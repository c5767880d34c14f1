using System.Collections.Generic;

namespace PartSource.Interface.Data
{
    /// <summary>
    /// A keyword search: the text, the page (offset and size), the options handed on to the source
    /// and the filters.
    /// </summary>
    public class PartSearchRequest
    {
        public string SearchValue { get; set; }

        public int Offset { get; set; }

        public int PageSize { get; set; }

        public List<string> Options { get; set; } = new List<string>();

        public SearchFilterFlag Filter { get; set; }
    }
}
