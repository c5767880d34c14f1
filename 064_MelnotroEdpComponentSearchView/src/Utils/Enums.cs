/*
 * Small enumerations for column actions, find-similar actions, placement invocation, tracked
 * library source types, search scope, search mode and UI mode.
 */
namespace Melnotro.Edp.ComponentSearch.View.Utils
{
    public enum ColumnAction
    {
        Sort,
        FilterGrid,
        FilterFacet,
        Group
    }

    public enum FindSimilarAction
    {
        OpenDialog,
        Apply,
    }

    public enum PlacementInvokeMethod
    {
        MouseDoubleClick,
        ContextMenu,
        DetailsPanel,
        DragDrop
    }

    public enum TrackSearchSourceType
    {
        IntLib,
        SchLib,
        PcbLib,
        DBLib,
    }

    public enum SearchScope
    {
        All,
        Category
    }

    public enum SearchMode
    {
        Text,
        Facet
    }

    public enum UiMode
    {
        Normal,
        Compact,
        Modal
    }
}
