/*
 * Describes one library component found by a search and the filter string that matched it.
 */
namespace TaskingPinMapper.Model.Search
{
    public class SearchInfo
    {
        public string LibraryPath { get; set; }
        public string Name { get; set; }
        public string NameFilter { get; set; }
        public string LibraryRelationPath { get; set; }
    }
}
