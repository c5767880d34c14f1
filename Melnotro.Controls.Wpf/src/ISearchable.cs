namespace Melnotro.Controls.Wpf
{
    /// <summary>A view that filters what it shows by a search text.</summary>
    public interface ISearchable
    {
        /// <summary>Whether the view marks the matches it keeps.</summary>
        bool CanHighlightSearchResults { get; }

        /// <summary>Shows only what matches <paramref name="searchText"/>; null or empty shows everything.</summary>
        bool Search(string searchText);
    }
}
