namespace Melnotro.Designer.SystemDesign.Interfaces.Units
{
    // The measurement systems of a drawing document, which no file of the tree held: written from its callers (one of
    // them names it fully as Interfaces.Units.MeasurementSystem.Metric).
    public enum MeasurementSystem
    {
        Metric,
        Imperial
    }
}
