// The drawing designer's own measurement systems (SIUnits and USUnits, another version's names, at the end), which no file of the tree held: written from its callers in this part.
namespace Melnotro.Designer.PcbDrawing.Contracts
{
    public enum MeasurementSystem
    {
        Metric,
        Imperial,
        Mixed,
        SIUnits,
        USUnits,
    }
}
