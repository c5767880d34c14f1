namespace Melnotro.Sdk.DxpAppServer.VaultServiceProxy
{
    /// <summary>
    /// A search of the vault: its condition, one page (offset and size), the order ("Name=Asc"
    /// lines, "&lt;score&gt;=Desc" by relevance) and whether the result brings its filter fields.
    /// </summary>
    public class ALU_RawSearchParams
    {
        public ALU_SearchCondition Condition { get; set; }

        public bool IncludeFilters { get; set; }

        public string SearchOrder { get; set; }

        public int PageSize { get; set; }

        public int Offset { get; set; }
    }
}
