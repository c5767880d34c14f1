namespace Melnotro.Designer.SystemDesign.Interfaces.Units
{
    // The measurement units of the document, which no file of the tree held: written from its callers.
    public interface IMeasurementUnitsService
    {
    }
}
