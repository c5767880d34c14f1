/*
 * Item-count constants shared by the filter views.
 */
namespace Melnotro.Edp.Search.Common.View.ViewModels.Filters
{
    public class FilterConstants
    {
        public const int CollapsedVisibleItemsCount = 8;
        public const int ToggleButtonsItemsCount = 4;
    }
}
