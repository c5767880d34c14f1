using RT_PerformanceAnalytics;

namespace Melnotro.Dxp.Classes
{
    /// <summary>
    /// The performance scope of analytics ("Performance"), alone or under the scope of the current
    /// server connection (e.g. "A365.Performance"), and timings sent in the latter.
    /// </summary>
    public static class PerformanceAnalytics
    {
        public static string GetPerformanceScope() => Consts.cPerformance;

        /// <summary>
        /// Without a server connection this is the plain performance scope.
        /// </summary>
        public static string GetServerPerformanceScope()
        {
            var serverScope = Analytics.GetServerScope();
            return string.IsNullOrEmpty(serverScope) ? Consts.cPerformance : serverScope + "." + Consts.cPerformance;
        }

        public static void TrackServerPerformanceScopeFeatureValue(string argFeature, int value) =>
            Analytics.TrackServerScopeFeature(Consts.cPerformance, argFeature, value);
    }
}
