namespace Melnotro.Designer.InteractiveProperties.Common
{
    /// <summary>
    /// The measurement system a document shows its lengths in.
    /// </summary>
    public enum MeasurementSystem
    {
        Metric,
        Imperial,
    }
}
