namespace Melnotro.Designer.SystemDesign.Interfaces.Units
{
    // The unit conversions a unit control reads, which no file of the tree held: written from its callers.
    public interface IMeasurementUnitConversionsProvider
    {
    }
}
