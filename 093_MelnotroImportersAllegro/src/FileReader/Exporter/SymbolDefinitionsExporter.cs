/*
 * Writes symbol-definition rows through the shared geometry pass of BaseGeometryExporter, which
 * RunSpecific starts with WriteEverything. The overridden hooks decide where each object's text
 * goes. Shapes, component lines and vias go to the real writer only when they belong to a placed
 * component whose footprint has a non-empty name; otherwise they go to EmptyWriter. Net graph
 * objects and extra graphics always go to EmptyWriter. Every hook still calls the base method with
 * the same ref State, so whatever the base tracks in State stays in step whether or not the text
 * is kept.
 */
using System.IO;
using Melnotro.Importers.Allegro.FileReader.BoardData;

namespace Melnotro.Importers.Allegro.FileReader.Exporter
{
    /// <summary>
    /// SymbolDefinitionsExporter
    /// </summary>
    public class SymbolDefinitionsExporter : BaseGeometryExporter
    {
        #region Construction/destruction
        /// <summary>initializes a new instance of the SymbolDefinitionsExporter class</summary>
        public SymbolDefinitionsExporter(Board board, string boardFileName = null, OutputFixup outputFixup = null)
            : base(board, ResourceAllegro.FileTitle_AllegroSymbolDefinitionsView, boardFileName, outputFixup)
        {
            // NOP
        }
        #endregion /Construction/destruction

        #region Protected methods
        /// <inheritdoc />
        protected override string[] ExporterParameters
        {
            get
            {
                return new[]
                {"SYM_NAME", "SYM_TYPE", "COMP_DEVICE_TYPE", "REFDES", "CLASS", "SUBCLASS", "RECORD_TAG", "GRAPHIC_DATA_NAME", "GRAPHIC_DATA_NUMBER", "GRAPHIC_DATA_1", "GRAPHIC_DATA_2", "GRAPHIC_DATA_3", "GRAPHIC_DATA_4", "GRAPHIC_DATA_5", "GRAPHIC_DATA_6", "GRAPHIC_DATA_7", "GRAPHIC_DATA_8", "GRAPHIC_DATA_9", "GRAPHIC_DATA_10", "PIN_NUMBER", "PIN_NAME", "PIN_TYPE", "PAD_STACK_NAME", "PAD_SHAPE_NAME", "PAD_TYPE", "PAD_FLASH", "DRILL_HOLE_X", "DRILL_HOLE_Y", "NET_NAME", "PIN_X", "PIN_Y", "OBJECT_ID"};
            }
        }
        #endregion /Protected methods

        #region Public methods
        /// <inheritdoc />
        public override void RunSpecific(StreamWriter writer)
        {
            // All output comes from the base class's full pass, which calls back into the
            // overrides below.
            WriteEverything(writer);
        }
        /// <inheritdoc />
        protected override void WriteNetShape(StreamWriter writer,ref State state, Shape shape)
        {
            // The base method runs in both branches so that State is updated the same way; only
            // the target writer changes. A shape with no placed component, no footprint or an
            // empty footprint name goes to EmptyWriter.
            if (CanWritePlacedComponent(shape.PlacedComponent))
            {
                base.WriteNetShape(writer, ref state, shape);
                return;
            }
            base.WriteNetShape(EmptyWriter, ref state, shape);
        }
        /// <inheritdoc />
        protected override void WriteNetCLine(StreamWriter writer,ref State state, CLine cmpLine)
        {
            if (CanWritePlacedComponent(cmpLine.PlacedComponent))
            {
                base.WriteNetCLine(writer, ref state, cmpLine);
                return;
            }
            base.WriteNetCLine(EmptyWriter, ref state, cmpLine);
        }
        /// <inheritdoc />
        protected override void WritePlacedVia(StreamWriter writer,ref State state, PlacedVia placedVia)
        {
            // The null-conditional also sends a null via to the EmptyWriter branch, where the base
            // method still receives it.
            if (CanWritePlacedComponent(placedVia?.PlacedComponent))
            {
                base.WritePlacedVia(writer, ref state, placedVia);
                return;
            }
            base.WritePlacedVia(EmptyWriter, ref state, placedVia);
        }
        /// <inheritdoc />
        protected override void WriteNetGraphObject(StreamWriter writer,ref State state, GraphObject graphObject)
        {
            // Graph objects never reach the real writer here, but they still pass through the base
            // method with State.
            base.WriteNetGraphObject(EmptyWriter, ref state, graphObject);
        }
        /// <inheritdoc />
        protected override void WriteExtraGraphics(StreamWriter writer,ref State state)
        {
            base.WriteExtraGraphics(EmptyWriter, ref state);
        }
        /// <inheritdoc />
        protected override bool CanWriteTag(ref State state, uint tagData)
        {
            // Every tag is allowed, whatever the State or tag data.
            return true;
        }
        #endregion /Public methods
        #region Private methods
        private bool CanWritePlacedComponent(PlacedComponent placedComponent)
        {
            // True only when the component, its footprint and a non-empty footprint name are all
            // present.
            return !string.IsNullOrEmpty(placedComponent?.Footprint?.Name);
        }
        #endregion /Private methods
    }
}
