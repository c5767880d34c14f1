/*
 * Builds export DTOs and graphic lists from objects in the schematic editor. Sheet symbols become
 * SheetSymbol DTOs with their entries collected by walking a filtered iterator. Labels, parameters
 * and bus entries each become a two-element list of graphics. Most of the work goes to the static
 * SchematicGraphicalObjectExporter. This class adds the shared font manager and the render-order
 * callback, which it calls once for each exported symbol and each sheet entry.
 */
using System;
using System.Collections.Generic;
using ExportProject.Sch.Dto;
using ExportProject.Sch.Dto.WiringObjects;
using ExportProject.Utils;
using SCH;
using System.Drawing;
using ExportProject.Sch.Dto.DrawingObjects;

namespace ExportProject.Sch
{
    public class SchematicGraphicExporter
    {
        /// <summary>
        /// This is passed to every label and parameter conversion, so all text graphics from this
        /// exporter share one font manager.
        /// </summary>
        private readonly DesignReviewFontManager fontManager;
        /// <summary>
        /// Every call takes the next render order, so the order in which this class calls it
        /// decides the values each object receives.
        /// </summary>
        private readonly Func<int> nextRenderOrder;

        public SchematicGraphicExporter(DesignReviewFontManager fontManager, Func<int> nextRenderOrder)
        {
            this.fontManager = fontManager;
            this.nextRenderOrder = nextRenderOrder;
        }

        /// <summary>
        /// Copies the symbol's identity, bounding box, style, name and file-name labels. It takes a
        /// render order for the symbol before exporting its entries, so the symbol's value is
        /// requested before any of its entries' values.
        /// </summary>
        internal SheetSymbol SheetSymbolGraphics(ISch_SheetSymbol schSheetSymbol)
        {
            SheetSymbol result = new SheetSymbol
            {
                Id = IdUtils.GenerateId(),
                UniqueId = schSheetSymbol.GetState_UniqueId(),
                IdentifierString = schSheetSymbol.GetState_IdentifierString(),
                BoundingBox = SchematicGraphicalObjectExporter.BoundingBoxGraphic(schSheetSymbol),
            };
            // The line width is converted to a string and passed as the style size, together with
            // the solid flag.
            result.Style = SchematicGraphicalObjectExporter.ParseStyle(schSheetSymbol, schSheetSymbol.GetState_IsSolid(), schSheetSymbol.GetState_LineWidth().ToString());
            result.Name = SchematicGraphicalObjectExporter.LabelGraphics(fontManager, schSheetSymbol.GetState_SchSheetName());
            result.FileName = SchematicGraphicalObjectExporter.LabelGraphics(fontManager, schSheetSymbol.GetState_SchSheetFileName());
            // This is true for every symbol type except normal.
            result.IsManaged = !TSheetSymbolType.eSheetSymbolType_Normal.Equals(schSheetSymbol.GetState_SymbolType());
            result.RenderOrder = nextRenderOrder();
            // This assigns Size directly on the parsed style, setting it to the string form of the
            // line width.
            result.Style.Size = schSheetSymbol.GetState_LineWidth().ToString();
            result.SheetEntries = ExportSheetEntries(schSheetSymbol);
            return result;
        }

        /// <summary>
        /// Walks only sheet-entry children of the symbol, in iterator order, and gives each one the
        /// next render order. A symbol with no entries returns an empty list.
        /// </summary>
        private List<SheetEntry> ExportSheetEntries(ISch_SheetSymbol schSheetSymbol)
        {
            List<SheetEntry> sheetEntries = new List<SheetEntry>();
            // This filter limits the iterator to sheet entries, so the cast below gives null only
            // when the iteration ends.
            var filter = new TObjectSet { TObjectId.eSheetEntry };
            ISch_Iterator iterator = schSheetSymbol.SchIterator_Create();
            iterator.AddFilter_ObjectSet(filter);
            ISch_SheetEntry obj = iterator.FirstSchObject() as ISch_SheetEntry;
            while (obj != null)
            {
                SheetEntry sheetEntry = SchematicGraphicalObjectExporter.SheetEntryGraphics(obj);
                sheetEntry.RenderOrder = nextRenderOrder();
                sheetEntries.Add(sheetEntry);
                obj = iterator.NextSchObject() as ISch_SheetEntry;
            }
            // The iterator is destroyed after the loop finishes, so code added inside the loop
            // must not return early or the iterator will not be released.
            schSheetSymbol.SchIterator_Destroy(ref iterator);
            return sheetEntries;
        }

        /// <summary>
        /// Returns the label's text graphic followed by its bounding-box graphic, in that order.
        /// </summary>
        internal List<Dto.DrawingObjects.GraphicalObject> LabelGraphics(ISch_Label label)
        {
            return new List<Dto.DrawingObjects.GraphicalObject>
            {
                SchematicGraphicalObjectExporter.LabelGraphics(fontManager, label, true),
                SchematicGraphicalObjectExporter.BoundingBoxGraphic(label)
            };
        }

        /// <summary>
        /// A new empty string set goes to each call, so nothing recorded in it carries over from
        /// one parameter to the next.
        /// </summary>
        internal List<Dto.DrawingObjects.GraphicalObject> ParameterGraphics(ISch_Parameter parameter)
        {
            return new List<Dto.DrawingObjects.GraphicalObject>
            {
                SchematicGraphicalObjectExporter.ParameterGraphics(fontManager, parameter, new HashSet<string>()),
                SchematicGraphicalObjectExporter.BoundingBoxGraphic(parameter)
            };
        }

        /// <summary>
        /// The bounding box comes first here and the line second, the reverse of the label and
        /// parameter lists.
        /// </summary>
        internal List<Dto.DrawingObjects.GraphicalObject> BusEntryGraphics(ISch_BusEntry busEntry)
        {
            return new List<Dto.DrawingObjects.GraphicalObject>
            {
                SchematicGraphicalObjectExporter.BoundingBoxGraphic(busEntry),
                SchematicGraphicalObjectExporter.LineGraphics(busEntry)
            };
        }
    }
}
