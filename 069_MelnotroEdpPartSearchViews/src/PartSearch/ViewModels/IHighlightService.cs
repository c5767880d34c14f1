namespace Melnotro.Edp.PartSearch.Views.PartSearch.ViewModels
{
    /// <summary>
    /// Highlights a text (the searched one) in the found parts' cells, until cleared.
    /// </summary>
    public interface IHighlightService
    {
        void SetText(string text);

        void Clear();
    }
}
