/*
 * Holds digit counts and accuracy values for metric and imperial units, set from an untyped
 * dimension-preferences object.
 */
namespace Melnotro.Altimade.Contracts.Services
{
    public interface IPrecisionService
    {
        int MetricDigits { get; }
        int ImperialDigits { get; }

        double MetricAccuracy { get; }
        double ImperialAccuracy { get; }

        void SetPrecisions(object dimPreferences);
    }
}
