namespace Melnotro.Edp.PartSearch.Views.PartSearch
{
    /// <summary>
    /// An entry of the search box's suggestions: a suggestion, or a wait or error line that cannot be picked.
    /// </summary>
    public interface ISuggestionItem
    {
        bool CanSelect { get; }
    }
}
