using System.Collections.Generic;

namespace PartSource.Interface.Data
{
    /// <summary>
    /// One page of a source's search: its items, the total found and the offset of the next page; or,
    /// when unsuccessful, the error.
    /// </summary>
    public class PartSearchResult
    {
        public string PartSourceName { get; set; }

        public IPartSource PartSource { get; set; }

        public bool IsSuccess { get; set; }

        public string ErrorMessage { get; set; }

        public IEnumerable<PartItem> PartItems { get; set; }

        public long TotalNumber { get; set; }

        public long Offset { get; set; }
    }
}
