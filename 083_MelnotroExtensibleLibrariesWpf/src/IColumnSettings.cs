namespace Melnotro.ExtensibleLibraries.Wpf
{
    /// <summary>A grid column's stored layout: visibility, width, order and place among the visible columns.</summary>
    public interface IColumnSettings
    {
        bool IsVisible { get; }
        double Width { get; }
        int? Ordering { get; }
        int VisualIndex { get; }
    }
}
