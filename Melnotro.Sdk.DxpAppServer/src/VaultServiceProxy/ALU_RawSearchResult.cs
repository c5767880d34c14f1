using System.Collections.Generic;

namespace Melnotro.Sdk.DxpAppServer.VaultServiceProxy
{
    /// <summary>
    /// A page of the vault's search: the items found (none when the search failed) and the filter
    /// fields of the whole result.
    /// </summary>
    public class ALU_RawSearchResult
    {
        public _ALU_SearchItemList SearchItems { get; set; }

        /// <summary>How many items the search found on all pages.</summary>
        public int TotalHits { get; set; }

        /// <summary>Why the search failed.</summary>
        public string Message { get; set; }

        public List<ALU_SearchFilterField> Filters { get; set; } = new List<ALU_SearchFilterField>();
    }

    public class _ALU_SearchItemList : List<ALU_SearchItemBase>
    {
    }
}
