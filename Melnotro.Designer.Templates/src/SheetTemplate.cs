namespace Melnotro.Designer.Templates
{
    /// <summary>
    /// A sheet template, as its primitives' mapping reads it: its properties.
    /// </summary>
    public class SheetTemplate
    {
        public SheetTemplateProperties Properties { get; set; } = new SheetTemplateProperties();
    }

    /// <summary>
    /// Where a template comes from and the units of its coordinates.
    /// </summary>
    public class SheetTemplateProperties
    {
        public string TemplateFileName { get; set; }

        public TemplateMeasurementSystem MeasurementSystem { get; set; }
    }

    /// <summary>
    /// The units of a template's coordinates: millimetres (metric) or mils (imperial).
    /// </summary>
    public enum TemplateMeasurementSystem
    {
        Metric,
        Imperial,
    }
}
