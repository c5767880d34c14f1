namespace Melnotro.MaterialLibrary
{
    /// <summary>The number of fractional digits values are shown with in metric and in imperial units, and the accuracy that gives (10^-digits).</summary>
    public interface IPrecisionProvider
    {
        int MetricDigits { get; }
        int ImperialDigits { get; }
        double MetricAccuracy { get; }
        double ImperialAccuracy { get; }
    }
}
