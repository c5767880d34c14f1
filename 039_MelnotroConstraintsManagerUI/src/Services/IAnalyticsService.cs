/*
 * Feature-usage tracking contract with an enable flag. Its three calls record a feature alone,
 * with an integer or with a boolean, each under a scope.
 */
namespace Melnotro.ConstraintsManager.UI.Services
{
    public interface IAnalyticsService
    {
        bool IsEnable { get; }

        void TrackFeature(string scope, string feature);

        void TrackFeatureValue(string scope, string feature, int value);

        void TrackFeatureBoolean(string scope, string feature, bool value);
    }
}
