namespace Melnotro.Controls.Wpf
{
    /// <summary>A search panel whose filter area a child view model can open.</summary>
    public interface ISearchPanelViewModel
    {
        void ExpandFiltersPanel();
    }
}
