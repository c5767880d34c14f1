using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Document;
using Rt_SystemDesign;

namespace Melnotro.Designer.SystemDesign.UI.InteractiveProperties.Adapters.Document;

/// <summary>
/// The document's units for the properties panel: its measurement system, metric unless the
/// document is imperial (a missing document counts as metric).
/// </summary>
public class DrawingDocumentUnitsAdapter : IDrawingDocumentUnits
{
    private readonly DrawingDocument document;

    public DrawingDocumentUnitsAdapter(DrawingDocument document)
    {
        this.document = document;
    }

    public MeasurementSystem GetMeasurementSystem()
    {
        return document?.MeasurementSystem == Melnotro.Designer.SystemDesign.Interfaces.Units.MeasurementSystem.Imperial
            ? MeasurementSystem.Imperial
            : MeasurementSystem.Metric;
    }
}
