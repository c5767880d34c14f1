namespace Melnotro.ExtensibleLibraries.Wpf
{
    /// <summary>How a property's column is shown: width, visibility (and whether the user may change it), order, pinning.</summary>
    public interface IPropertyVisualMetadata
    {
        PropertyId Id { get; }
        double? Width { get; }
        bool? IsVisible { get; }
        int? Ordering { get; }
        bool? CanChangeVisibility { get; }
        FixedStyle Fixed { get; }
        bool IsConfigurable { get; }
    }
}
