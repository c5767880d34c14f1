/*
 * Represents a harness layout drawing document on top of HarnessDocument and exposes its data
 * object as the layout-drawing data type. Copies of the document and of its placed or non-canvas
 * objects are made through visitor-based copiers. Its connection and router hooks either return
 * null or give a fixed bundle type.
 */
using Melnotro.Edp.Interfaces.SchematicInterfaces;
using Melnotro.Har.Base.Design;
using Melnotro.Har.Base.Editor;
using Melnotro.Har.LayoutDrawing.DesignUtils;
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.Interfaces.Design;
using Melnotro.Sch.Interfaces.Objects.Harness;
using Melnotro.Sch.Layer2Base.Design;
using Melnotro.Sch.Layer2Base.Design.Interfaces;
using Melnotro.Sch.Layer2Base.Interfaces;
using Melnotro.Sch.Layer2Base.Router;
using Rt_Schematic;
using SCHInterfaces;

namespace Melnotro.Har.LayoutDrawing.Design
{
    public class HarnessLayoutDrawing : HarnessDocument
    {
        /// <summary>
        /// The as-cast yields null when the base data object is not a layout-drawing data object.
        /// </summary>
        public new ISchDataHarnessLayoutDrawing DataObject => base.DataObject as ISchDataHarnessLayoutDrawing;

        /// <summary>
        /// Only the file name of FilePath is shown, not the full path.
        /// </summary>
        protected override string DebuggerDisplay => $"HarnessLayoutDrawing \"{PathHelper.GetFileName(FilePath)}\" ({Id})";

        public override FileVersionDocumentType FileVersionDocumentType => FileVersionDocumentType.HarnessLayoutDrawing;

        public HarnessLayoutDrawing(Layer2Id id, ISchDataHarnessLayoutDrawing dataObject, IIdGenerator idGenerator, string filePath)
            : base(id, dataObject, idGenerator, filePath)
        {
        }

        public HarnessLayoutDrawing(HarnessLayoutDrawing harnessLayoutDrawing, HarnessDocumentState state)
            : base(harnessLayoutDrawing, state)
        {
        }

        protected override HarnessDocument CreateDocumentCopy(HarnessDocumentState state)
        {
            // The copy takes the given state, so callers choose the state of each new document
            // copy.
            return new HarnessLayoutDrawing(this, state);
        }

        public override PlaceableObject CreateObjectCopy(PlaceableObject placeableObject)
        {
            // Accept calls the copier's Visit overload for the object's concrete type, and the
            // copier keeps the result in ObjectCopy. That is why ObjectCopy is read only after
            // Accept returns.
            var objectsCopier = new HarnessLayoutDrawingObjectsCopier();
            placeableObject.Accept(objectsCopier);
            return objectsCopier.ObjectCopy;
        }

        public override CoreNonCanvasObject CreateNonCanvasObjectCopy(CoreNonCanvasObject coreNonCanvasObject)
        {
            // Objects such as HarnessInlineSpliceData accept only the non-canvas visitor
            // interface, so they are copied here and not in CreateObjectCopy.
            var objectsCopier = new HarnessLayoutDrawingNonCanvasObjectsCopier();
            coreNonCanvasObject.Accept(objectsCopier);
            return objectsCopier.ObjectCopy;
        }

        public override ObstaclesFactory CreateObstaclesFactory()
        {
            // No obstacles factory is supplied for this document type.
            return null;
        }

        /// <summary>
        /// Every connection in a layout drawing is a bundle.
        /// </summary>
        public override TObjectId GetConnectionObjectId(ILayer2Connection connection)
        {
            return TObjectId.eHarnessBundle;
        }

        /// <summary>
        /// A layout drawing's bundles are placed and imported from the wiring diagram, never made
        /// or prepared as the router's connections, and link to no other connection.
        /// </summary>
        public override ILayer2Connection PrepareConnection(ILayer2Connection connection, List<Layer2Id> connectedPins,
            ISchDocument documentOwner, IModelEditHandler editHandler)
        {
            return null;
        }

        public override ILayer2Connection CreateConnection(Layer2Id id, TObjectId type, ISchDocument document,
            IModelEditHandler editHandler)
        {
            // Creating a connection from an id and a type also yields null.
            return null;
        }

        public override ILayer2ConnectionLink GetLayer2ConnectionLink(Layer2Id connectionId)
        {
            return null;
        }
    }
}
