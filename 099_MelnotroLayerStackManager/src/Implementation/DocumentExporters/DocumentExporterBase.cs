/*
 * Holds what every export needs: the document, the output path and the unit preferences. It gives
 * subclasses the layer list and helpers for formatting values. Export owns the file: it opens the
 * output path, overwriting any file already there, as UTF-8 without a byte order mark, and hands
 * the writer to the subclass's Write.
 */
using System.Globalization;
using System.Text;
using Melnotro.Data.Dimensional;
using Melnotro.ExtensibleLibraries;
using Melnotro.LayerStackManager.LayerSchema;

namespace Melnotro.LayerStackManager.Implementation.DocumentExporters
{
    /// <summary>
    /// Writes a stackup document to a file in another program's format: the enabled layers of
    /// its default stack, top to bottom, with their values written by the given preferences (the
    /// current ones when none are given).
    /// </summary>
    public abstract class DocumentExporterBase
    {
        protected DocumentExporterBase(IStackupDocument document, string outputPath, DimPreferences dimPreferences)
        {
            Document = document ?? throw new ArgumentNullException(nameof(document));
            OutputPath = outputPath ?? throw new ArgumentNullException(nameof(outputPath));
            // The document and the output path are required, while the preferences fall back to
            // the current ones.
            DimPreferences = dimPreferences ?? DimPreferences.Current;
        }

        protected IStackupDocument Document { get; }

        protected string OutputPath { get; }

        protected DimPreferences DimPreferences { get; }

        /// <summary>
        /// Rebuilt on each read; a stackup without a default stack gives an empty list.
        /// </summary>
        protected IReadOnlyList<ILayer> Layers =>
            Document.Stackup.DefaultStack == null
                ? new ILayer[0]
                : Document.Stackup.GetLayersOfStack(Document.Stackup.DefaultStack.Id, true).ToList();

        public void Export()
        {
            // The writer is disposed when Write returns or throws, so the file is closed either
            // way.
            using (var writer = new StreamWriter(OutputPath, false, new UTF8Encoding(false)))
                Write(writer);
        }

        protected abstract void Write(TextWriter writer);

        protected string Text(DimValue? value) =>
            value.HasValue ? value.Value.ToString(CultureInfo.InvariantCulture, DimPreferences) : string.Empty;

        /// <summary>
        /// Only values that implement IDimValue are returned; a property of any other kind counts
        /// as missing.
        /// </summary>
        protected static DimValue? Property(ILayer layer, string name) =>
            layer.Properties.TryGetValue(name, out var value) && value is IDimValue dimValue
                ? new DimValue(dimValue.Value, dimValue.DimUnitId)
                : (DimValue?)null;

        /// <summary>
        /// Falls back to the type id's text when the layer type has no metadata display name.
        /// </summary>
        protected static string LayerTypeName(ILayer layer) =>
            (layer.Type as ITypeMetadata)?.ActualDisplayName ?? layer.TypeId.ToString();
    }
}
