/*
 * Writes the base class's layer list as CSV rows numbered from 1, with every field passed through
 * Quote. Material is found through the layer type's material property. Dielectric constant, loss
 * tangent and weight come from the layer's properties as dimensional values, and each stays empty
 * when missing.
 */
using Melnotro.Data.Dimensional;
using Melnotro.LayerStackManager.LayerSchema;

namespace Melnotro.LayerStackManager.Implementation.DocumentExporters
{
    /// <summary>
    /// The layer table as comma-separated values: a header line, then one line a layer (number,
    /// name, type, material, thickness, dielectric constant, loss tangent, copper weight); a value
    /// with a comma or quote is quoted.
    /// </summary>
    public class CsvDocumentExporter : DocumentExporterBase
    {
        public CsvDocumentExporter(IStackupDocument document, string outputPath, DimPreferences dimPreferences)
            : base(document, outputPath, dimPreferences)
        {
        }

        protected override void Write(TextWriter writer)
        {
            writer.WriteLine("#,Name,Type,Material,Thickness,Dk,Df,Weight");
            int number = 1;
            foreach (var layer in Layers)
            {
                // The material property is looked up from the layer type, so layers of different
                // types may read different property names.
                var materialProperty = Editors.LayerHelper.GetLayerMaterialProperty(layer.Type);
                // When the type has no material property, or the layer has no value for it, the
                // material column stays empty.
                var material = materialProperty != null && layer.Properties.TryGetValue(materialProperty.PropertyName, out var m) ? m : null;
                writer.WriteLine(string.Join(",", new[]
                {
                    number++.ToString(),
                    Quote(layer.Name),
                    Quote(LayerTypeName(layer)),
                    Quote(material is ExtensibleLibraries.EntityReference reference ? reference.Name : material?.ToString()),
                    Quote(Text(layer.Thickness)),
                    Quote(Text(Property(layer, DielectricLayerProperties.DielectricConstant))),
                    Quote(Text(Property(layer, "LossTangent"))),
                    Quote(Text(Property(layer, "Weight"))),
                }));
            }
        }

        /// <summary>
        /// Null or empty values become empty fields.
        /// </summary>
        private static string Quote(string value)
        {
            if (string.IsNullOrEmpty(value))
                return string.Empty;
            // A value is quoted only when needed, and inner quotes are doubled. For example, 6"x
            // is written as "6""x", while a plain word is written unchanged.
            return value.IndexOfAny(new[] { ',', '"', '\n', '\r' }) < 0 ? value : "\"" + value.Replace("\"", "\"\"") + "\"";
        }
    }
}
