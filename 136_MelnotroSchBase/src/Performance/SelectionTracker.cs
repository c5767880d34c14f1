using RT_AnalyticsSch;

namespace Melnotro.Sch.Base.Performance
{
    /// <summary>
    /// Tracks selections and deselections with the scope the selecting code set while it ran.
    /// </summary>
    public class SelectionTracker : ISelectionTracker
    {
        private const string Scope = "SCH.Selection";
        private TSelectionScope scope;

        public void SelectBegin() => scope = default;

        public void SelectEnd() => AnalyticsUtils.TrackFeature(Scope, "Select." + scope);

        public void DeselectBegin() => scope = default;

        public void DeselectEnd() => AnalyticsUtils.TrackFeature(Scope, "Deselect." + scope);

        public void SetSelectionScope(TSelectionScope argScope) => scope = argScope;
    }
}
