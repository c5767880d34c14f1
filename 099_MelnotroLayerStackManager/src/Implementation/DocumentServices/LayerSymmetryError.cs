using Melnotro.ExtensibleLibraries;

namespace Melnotro.LayerStackManager.Implementation.DocumentServices;

/// <summary>
/// A place where a symmetric stack is not: a layer without a mirror, two mirrored layers of
/// different types, or a property whose values differ between them.
/// </summary>
public class LayerSymmetryError : ILayerSymmetryError
{
    public LayerSymmetryError(ILayerStack stack, IPropertyMetadata property, ILayer layer1, object value1, ILayer layer2, object value2)
    {
        Stack = stack;
        Property = property;
        Layer1 = layer1;
        Value1 = value1;
        Layer2 = layer2;
        Value2 = value2;
    }

    public ILayerStack Stack { get; }
    public IPropertyMetadata Property { get; }
    public ILayer Layer1 { get; }
    public object Value1 { get; }
    public ILayer Layer2 { get; }
    public object Value2 { get; }

    public string Description =>
        Property != null
            ? $"{Property.PropertyName}: {Layer1?.DisplayName} ({Value1}) / {Layer2?.DisplayName} ({Value2})"
            : Layer2 != null
                ? $"{Layer1?.DisplayName} / {Layer2.DisplayName}"
                : (Layer1 ?? Layer2)?.DisplayName;

    public override string ToString() => Description;
}
