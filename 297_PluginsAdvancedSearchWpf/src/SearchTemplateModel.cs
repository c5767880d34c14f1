namespace Plugins.AdvancedSearch.Wpf
{
    /// <summary>
    /// A search template as the advanced search hands it to the folder view for the search it runs:
    /// the content type (GUIDs) its results are filtered by.
    /// </summary>
    public class SearchTemplateModel
    {
        public string ContentType { get; set; }
    }
}
