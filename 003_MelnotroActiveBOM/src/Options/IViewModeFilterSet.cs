#region Using directives
#endregion

namespace Melnotro.ActiveBOM.Options
{
    /// <summary>
    /// The filter of each view mode.
    /// </summary>
    public interface IViewModeFilterSet : IGroupedFilterSet<ActiveBomViewMode>
    {
    }
}
