namespace VaultExplorer.Common.Classes
{
    /// <summary>A search the advanced search ran: its id, the filter shown in the path box and its navigation command.</summary>
    public class AdvancedSearchParameters
    {
        public string Id { get; set; }

        public string SearchFilter { get; set; }

        public string SearchUrl { get; set; }
    }
}
