#region Using directives
#endregion

namespace Melnotro.ActiveBOM.Options
{
    /// <summary>
    /// The visible columns of each view mode.
    /// </summary>
    public interface IViewModeColumnSet : IGroupedColumnSet<ActiveBomViewMode>
    {
    }
}
