namespace Melnotro.Edp.PartSearch.Views
{
    /// <summary>
    /// A view model that shows when it is busy (a search, a load, a drag being prepared).
    /// </summary>
    public interface IBusyIndicator
    {
        bool IsBusy { get; set; }
    }
}
