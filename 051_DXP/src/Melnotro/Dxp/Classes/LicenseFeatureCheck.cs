using System;
using System.Collections.Generic;
using System.Linq;

namespace Melnotro.Dxp.Classes
{
    /// <summary>
    /// Whether a licence feature is among the features the signed-in user is allowed (the list
    /// the server's user info gives). A feature not in the list is not enabled.
    /// </summary>
    public static class LicenseFeatureCheck
    {
        public enum FeatureState
        {
            NotAllowed,
            Allowed
        }

        public static bool IsFeatureEnabled(IEnumerable<string> allowedFeatures, string featureName)
        {
            return IsFeatureEnabled(allowedFeatures, featureName, out _);
        }

        public static bool IsFeatureEnabled(IEnumerable<string> allowedFeatures, string featureName, out FeatureState state)
        {
            var allowed = !string.IsNullOrEmpty(featureName)
                && (allowedFeatures ?? Enumerable.Empty<string>()).Any(f => string.Equals(f?.Trim(), featureName, StringComparison.OrdinalIgnoreCase));
            state = allowed ? FeatureState.Allowed : FeatureState.NotAllowed;
            return allowed;
        }
    }
}
