/*
 * Exports parts when the project is not compiled, reading every schematic component of the sheet
 * directly. Each component gets its own new property list and parameter-id set. Its properties are
 * exported first, and then the part is built from them with the shared font manager and
 * render-order counter.
 */
using EDP;
using SCH;
using ExportProject.Sch.Dto;
using ExportProject.Utils;

namespace ExportProject.Sch.ComponentExport
{
    public class UncompiledComponentExporter : IComponentExportStrategy
    {
        private readonly DesignReviewFontManager fontManager;
        private readonly Func<int> nextRenderOrder;

        public UncompiledComponentExporter(DesignReviewFontManager fontManager, Func<int> nextRenderOrder)
        {
            this.fontManager = fontManager;
            this.nextRenderOrder = nextRenderOrder;
        }

        /// <summary>
        /// This is an explicit interface implementation, so it can only be called through
        /// IComponentExportStrategy, as ComponentExporter does.
        /// </summary>
        List<Part> IComponentExportStrategy.ExportParts(ISch_Document sch_Document, IDocument document)
        {
            var parts = new List<Part>();

            var componentIterator = sch_Document.SchIterator_Create();
            TObjectSet objectSet = new()
            {
                TObjectId.eSchComponent
            };
            componentIterator.AddFilter_ObjectSet(objectSet);

            for (var schObject = componentIterator.FirstSchObject(); schObject != null; schObject = componentIterator.NextSchObject())
            {
                var schComponent = (schObject as ISch_Component)!;
                // New collections for each component keep the first-wins name checks and the
                // parameter ids from leaking between parts.
                var properties = new List<Property>();
                var parameterUniqueIds = new HashSet<string>();
                // This must run before CreatePart, because it fills parameterUniqueIds, which the
                // graphics export then uses.
                ComponentExporter.ExportComponentProperties(schComponent, properties, parameterUniqueIds);
                var part = ComponentExporter.CreatePart(schComponent, parameterUniqueIds, properties, fontManager, nextRenderOrder);
                parts.Add(part);
            }

            // The component iterator is released only after every component has been turned into a
            // part.
            sch_Document.SchIterator_Destroy(ref componentIterator);

            return parts;
        }
    }
}
