namespace Melnotro.ExtensibleLibraries.Wpf
{
    /// <summary>A grid column's layout, as the grid settings keep it per property name.</summary>
    public class ColumnSettings : IColumnSettings
    {
        public bool IsVisible { get; set; }
        public double Width { get; set; }
        public int? Ordering { get; set; }
        public int VisualIndex { get; set; }
    }
}
