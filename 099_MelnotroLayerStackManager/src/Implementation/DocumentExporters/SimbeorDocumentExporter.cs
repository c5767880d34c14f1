/*
 * Writes the layers as an indented XML document. The root Stackup element carries the document
 * name and the mil unit, and each layer becomes one child element. Electric layers become
 * Conductor elements with only a thickness. All other layers become Dielectric elements that also
 * carry Dk and Df.
 */
using System.Globalization;
using System.Xml;
using Melnotro.Data.Dimensional;
using Melnotro.LayerStackManager.LayerSchema;

namespace Melnotro.LayerStackManager.Implementation.DocumentExporters
{
    /// <summary>
    /// The stack for an electromagnetic solver's solution file: the layers top to bottom as XML
    /// elements, conductors with their thickness and dielectrics with thickness, dielectric
    /// constant and loss tangent, lengths in mils.
    /// </summary>
    public class SimbeorDocumentExporter : DocumentExporterBase
    {
        public SimbeorDocumentExporter(IStackupDocument document, string outputPath, DimPreferences dimPreferences)
            : base(document, outputPath, dimPreferences)
        {
        }

        protected override void Write(TextWriter writer)
        {
            // The XmlWriter is disposed before the base class closes the stream, so all elements
            // are flushed first.
            using (var xml = XmlWriter.Create(writer, new XmlWriterSettings { Indent = true }))
            {
                xml.WriteStartElement("Stackup");
                // A null document or layer name is written as an empty attribute rather than being
                // left out.
                xml.WriteAttributeString("Name", Document.DocumentName ?? string.Empty);
                xml.WriteAttributeString("Units", "mil");
                foreach (var layer in Layers)
                {
                    bool conductor = layer.IsElectric();
                    xml.WriteStartElement(conductor ? "Conductor" : "Dielectric");
                    xml.WriteAttributeString("Name", layer.Name ?? string.Empty);
                    // Thickness is always converted to mils and written with the invariant
                    // culture, without the export preferences that Text uses.
                    xml.WriteAttributeString("Thickness", layer.Thickness.ConvertTo(LengthUnit.Mil).Value.ToString(CultureInfo.InvariantCulture));
                    if (!conductor)
                    {
                        // A missing dielectric constant is written as 1.0 and a missing loss
                        // tangent as 0.0, so both attributes always appear.
                        xml.WriteAttributeString("Dk", (Property(layer, DielectricLayerProperties.DielectricConstant)?.Value ?? 1.0).ToString(CultureInfo.InvariantCulture));
                        xml.WriteAttributeString("Df", (Property(layer, "LossTangent")?.Value ?? 0.0).ToString(CultureInfo.InvariantCulture));
                    }
                    xml.WriteEndElement();
                }
                xml.WriteEndElement();
            }
        }
    }
}
