namespace Melnotro.Edp.PartSearch.Views.PartSearch
{
    /// <summary>
    /// The found parts' grid as the search view model drives it.
    /// </summary>
    public interface IFoundPartsGridView
    {
        int GetCurrentPageSize();

        void BeginGridUpdate();

        void EndGridUpdate();

        void Subscribe(IGridEventSource eventSource);
    }
}
