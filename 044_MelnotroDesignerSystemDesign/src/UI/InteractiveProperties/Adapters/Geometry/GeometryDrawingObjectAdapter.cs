using System.ComponentModel.Composition;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation;
using Melnotro.Infrastructure.ObjectPropertyAccession;

namespace Melnotro.Designer.SystemDesign.UI.InteractiveProperties.Adapters.Geometry;

/// <summary>
/// The properties panel's adapter of a geometry item (circle, arc ...); the property sets it saves
/// an item's state in come from the property accessor provider.
/// </summary>
public abstract class GeometryDrawingObjectAdapter<T> : DrawingItemObjectAdapter<T>
    where T : DrawingDocumentItem
{
    protected GeometryDrawingObjectAdapter(T model, DrawingDocumentAdapter document)
        : base(model, document)
    {
    }

    /// <summary>
    /// Set by MEF composition.
    /// </summary>
    [Import]
    protected IPropertyAccessorProvider PropertyAccessorProvider { get; set; }
}
