/*
 * A harness document that adds a partial-wires collector, a multipart-component collector and a
 * connection graph, and copies itself and its objects through visitor copiers. The component and
 * wire queries can use the collectors to swap member parts for their compound objects. Creating a
 * connection builds a harness wire from a global copy and gives it the requested id and
 * placeholder points. It then asks an optional robot manager for an element update, registers the
 * engine wire in the given document and hands the new wire to the edit handler.
 */
using Melnotro.Har.Base.Design;
using Melnotro.Har.Base.Editor;
using Melnotro.Har.WiringDiagram.Collectors;
using Melnotro.Har.WiringDiagram.DataLayer;
using Melnotro.Har.WiringDiagram.DesignUtils;
using Melnotro.Har.WiringDiagram.Router;
using RobotManager;
using Rt_Schematic;
using RT_SchDataModel;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using Melnotro.Edp.Interfaces.SchematicInterfaces;
using Melnotro.Sch.Base.Geometry;
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.DataModel.EngineObjects.BaseObjects;
using Melnotro.Sch.DataModel.EngineObjects.Interfaces;
using Melnotro.Sch.Interfaces.Design;
using Melnotro.Sch.Interfaces.Objects.Harness;
using Melnotro.Sch.Layer2Base.Design;
using Melnotro.Sch.Layer2Base.Design.Interfaces;
using Melnotro.Sch.Layer2Base.Interfaces;
using Melnotro.Sch.Layer2Base.Router;
using Melnotro.Sch.Layer2Base.Services;
using SCHInterfaces;

namespace Melnotro.Har.WiringDiagram.Design
{
    /// <summary>
    /// Represents a harness wiring diagram.
    /// </summary>
    public class HarnessWiringDiagram : HarnessDocument
    {
        /// <summary>
        /// This is shared by every instance. Each created wire advances it by two, so successive
        /// wires start at distinct, non-overlapping placeholder points.
        /// </summary>
        private static int initLocMultiplier = 1;

        /// <inheritdoc />
        public new ISchDataHarnessWiringDiagram DataObject => base.DataObject as ISchDataHarnessWiringDiagram;

        /// <summary>
        /// Gets the partial wires collector.
        /// </summary>
        public PartialWiresDocumentScopeCollector PartialWiresCollector { get; }

        /// <summary>
        /// Gets the multipart component collector.
        /// </summary>
        public MultipartComponentDocumentScopeCollector MultipartComponentCollector { get; }

        /// <inheritdoc />
        protected override string DebuggerDisplay => $"HarnessWiringDiagram \"{PathHelper.GetFileName(FilePath)}\" ({Id})";

        /// <inheritdoc />
        public override FileVersionDocumentType FileVersionDocumentType =>
            FileVersionDocumentType.HarnessWiringDiagram;

        /// <summary>
        /// Gets the connection graph.
        /// </summary>
        public HarnessWiringDiagramConnectionGraph ConnectionGraph { get; } =
            new HarnessWiringDiagramConnectionGraph();

        /// <inheritdoc />
        public HarnessWiringDiagram(Layer2Id id,
                                    ISchDataHarnessWiringDiagram dataObject,
                                    IIdGenerator idGenerator,
                                    string filePath)
            : base(id, dataObject, idGenerator, filePath)
        {
            // The partial-wires collector is bound to this document, while the multipart collector
            // starts empty.
            PartialWiresCollector = new PartialWiresDocumentScopeCollector(this);
            MultipartComponentCollector = new MultipartComponentDocumentScopeCollector();
        }

        /// <inheritdoc />
        public HarnessWiringDiagram(HarnessWiringDiagram harnessWiringDiagram, HarnessDocumentState state)
            : base(harnessWiringDiagram, state)
        {
            // The copy builds its collectors from the source document's collectors, and the
            // partial-wires collector is rebound to the copy rather than the source.
            PartialWiresCollector = new PartialWiresDocumentScopeCollector(harnessWiringDiagram.PartialWiresCollector,
                                                                           this);
            MultipartComponentCollector =
                new MultipartComponentDocumentScopeCollector(harnessWiringDiagram.MultipartComponentCollector);

            // This replaces the graph created by the property initializer with the source
            // document's graph, so the copy and the source work on the same graph object.
            ConnectionGraph = harnessWiringDiagram.ConnectionGraph;
        }

        /// <inheritdoc />
        protected override HarnessDocument CreateDocumentCopy(HarnessDocumentState state)
        {
            // The copy constructor does the actual work, carrying over the collectors and the
            // connection graph as described there.
            return new HarnessWiringDiagram(this, state);
        }

        /// <inheritdoc />
        public override PlaceableObject CreateObjectCopy(PlaceableObject placeableObject)
        {
            // Accept dispatches to the copier's visit method for the object's concrete type, which
            // fills ObjectCopy; the copier is created fresh for each call, so no copy carries over
            // between calls.
            var copier = new HarnessWiringDiagramObjectsCopier();
            placeableObject.Accept(copier);
            return copier.ObjectCopy;
        }

        /// <inheritdoc />
        public override CoreNonCanvasObject CreateNonCanvasObjectCopy(CoreNonCanvasObject coreNonCanvasObject)
        {
            var copier = new HarnessWiringDiagramNonCanvasObjectsCopier();
            coreNonCanvasObject.Accept(copier);
            return copier.ObjectCopy;
        }

        /// <summary>
        /// Gets the components from a harness wiring diagram.
        /// </summary>
        /// <param name="withMultipartComponents">
        /// When <see langword="false" />, considers all the components as single-part.<br />
        /// When <see langword="true" />, considers all multi-part components as compound in place of their
        /// sub-components.
        /// </param>
        /// <returns>The components of the harness wiring diagram.</returns>
        public IEnumerable<HarnessComponent> GetComponents(bool withMultipartComponents)
        {
            // Without multipart handling, every placed component is returned as is, including the
            // sub-parts of multipart components.
            if (!withMultipartComponents)
            {
                return GetPlaceableObjectsByType<HarnessComponent>();
            }

            // Parts the collector maps to a multipart id are dropped, and the collector's
            // multipart components are appended. For example, if parts A and B belong to multipart
            // M and C stands alone, the result is C followed by M.
            return
                GetPlaceableObjectsByType<HarnessComponent>()
                    .Where(harnessComponent =>
                               !MultipartComponentCollector.GetMultipartComponentId(harnessComponent.Id,
                                   out _))
                    .Concat(MultipartComponentCollector.GetMultipartComponents());
        }

        /// <summary>
        /// Gets the wires from a harness wiring diagram.
        /// </summary>
        /// <param name="withCompoundInPlaceOfPartial">
        /// When <see langword="false" />, considers all the wires as separate objects.<br />
        /// When <see langword="true" />, considers all partial wires compound objects instead of partial wires.
        /// </param>
        /// <returns>The wires of the harness wiring diagram.</returns>
        public IEnumerable<HarnessWire> GetWires(bool withCompoundInPlaceOfPartial)
        {
            // Without compound handling, every placed wire is returned, partial wires included.
            if (!withCompoundInPlaceOfPartial)
            {
                return GetPlaceableObjectsByType<HarnessWire>();
            }

            // Partial wires are filtered out and their compound wires are appended. For example,
            // if W1 and W2 form compound X and W3 stands alone, the result is W3 followed by X.
            return
                GetPlaceableObjectsByType<HarnessWire>()
                    .Where(wire => !PartialWiresCollector.IsWirePartOfCompoundWire(wire.Id))
                    .Concat(PartialWiresCollector.GetCompoundWires());
        }

        /// <inheritdoc />
        public override ObstaclesFactory CreateObstaclesFactory()
        {
            return new HarnessWiringDiagramObstaclesFactory(Grid, this);
        }

        /// <inheritdoc />
        public override TObjectId GetConnectionObjectId(ILayer2Connection connection)
        {
            // The result is the harness-wire type whatever connection is passed in.
            return TObjectId.eHarnessWire;
        }

        /// <inheritdoc />
        public override ILayer2Connection PrepareConnection(ILayer2Connection connection,
            List<Layer2Id> connectedPins,
            ISchDocument documentOwner,
            IModelEditHandler editHandler)
        {
            return null;
        }

        /// <inheritdoc />
        public override ILayer2Connection CreateConnection(Layer2Id id,
            TObjectId type,
            ISchDocument document,
            IModelEditHandler editHandler)
        {
            // This stays null when the type is not a harness wire or no global wire copy is
            // available, and callers then receive null.
            HarnessLine connection = null;
            if (type == TObjectId.eHarnessWire)
            {
                // Without a document, the global copy is requested in imperial units.
                TUnitSystem unitSystem = document is null
                    ? TUnitSystem.eImperial
                    : document.GetState_UnitSystem();
                // The pattern match also binds the wire only when the global copy is a non-null
                // ISchHarnessWire.
                if (ObjectsFactory
                    .Instance.GetGlobalCopy<ISchHarnessWire>(TObjectId.eHarnessWire, unitSystem) is
                    { } harnessWire)
                {
                    // This ties the engine wire to the Layer2 id, so both objects carry the same
                    // identity.
                    harnessWire.SetState_UniqueId(id.ToString());
                    // The data wire is null if the engine wire exposes no data object of the
                    // expected type.
                    ISchDataHarnessWire dataWire = (harnessWire as IDataObjectOwner)?.GetDataObject() as ISchDataHarnessWire;

                    // Arguments are evaluated left to right, so a multiplier of 1 gives (100, 100)
                    // and then (200, 200). The line after this raises the multiplier to 3, so the
                    // next wire starts at (300, 300) and (400, 400).
                    List<Point> wirePoints =
                        new()
                        {
                            new Point(initLocMultiplier * 100, initLocMultiplier * 100) ,
                            new Point(++initLocMultiplier * 100, initLocMultiplier * 100)
                        };
                    ++initLocMultiplier;
                    connection = new HarnessWire(id, dataWire, wirePoints);

                    // Request element update
                    IRobotManager robotManager = IoCProvider.ResolveOptional<IRobotManager>();
                    // If no robot manager is registered, no update request is sent.
                    robotManager?.SendMessage(harnessWire, 0, (ushort)ROBOTMESSAGES.SCHM_REQUESTELEMENTUPDATE, 0);

                    // The engine wire is registered in the document that was passed in, which need
                    // not be this diagram; without a document, no registration happens.
                    if (document != null)
                    {
                        document.I_RegisterInDocument(harnessWire);
                    }

                    (editHandler as ModelEditHandler)?.AddOrUpdateObject(connection);
                }
            }

            return connection;
        }

        /// <inheritdoc />
        public override ILayer2ConnectionLink GetLayer2ConnectionLink(Layer2Id connectionId)
        {
            return null;
        }
    }
}
