using Melnotro.Dxp.Classes;

namespace Melnotro.Dxp.Edms.InUseManager
{
    /// <summary>
    /// Sends the in-use manager's features to the host's analytics under the server scope.
    /// </summary>
    internal static class AnalyticsHelper
    {
        private const string Scope = "InUse";

        public static void Track(string feature) => Analytics.TrackServerScopeFeature(Scope, feature);
    }
}
