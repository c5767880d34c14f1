/*
 * Grid measurements and scrolling the view model can request, where a null measurement means no
 * result was available.
 */
namespace Melnotro.Edp.ComponentSearch.View.ViewModels
{
    public interface IComponentsGridView
    {
        int? MeasureNumberOfVisibleRows();
        
        int? MeasureNumberOfItemsByWidth(double itemsWidth);

        bool? IsScrollBarVisible();

        void ScrollIntoView(object item);
    }
}
