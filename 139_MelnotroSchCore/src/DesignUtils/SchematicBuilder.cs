/*
 * Turns layer 1 sheet data objects into the layer 2 SchematicData model through one ModelBuilder.
 * It can do this in a single pass from a whole sheet, or incrementally from batches of deleted,
 * updated and added objects. Each batch runs in two transactions. The first dispatches every
 * object by its type to a ModelBuilder add or remove call. The second uses the affected-object
 * details from the first to re-update wires, buses, signal harnesses, ports and sheet or harness
 * entries. Child records such as designators, pins, parameters and sheet names have no model
 * object of their own, so their owning container is re-added with deleteExisting set to true.
 */
using System.Collections.Generic;
using System.Linq;
using Melnotro.Sch.Base.BaseSchDataImpl;
using Melnotro.Sch.Base.Extensions;
using Melnotro.Sch.Base.Geometry;
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.Core.Design;
using Melnotro.Sch.Core.Design.ElectronicsSystemDesign;
using Melnotro.Sch.Core.ProjectUtils;
using Melnotro.Sch.Core.Utils;
using Melnotro.Sch.Data.Project.Utils;
using Melnotro.Sch.DataModel.Iterator;
using Melnotro.Sch.Interfaces.Objects;
using Melnotro.Sch.Interfaces.Objects.ElectronicsSystemDesign;
using Melnotro.Sch.Layer2Base.Interfaces;
using Melnotro.Sch.Layer2Base.Utils;
using RT_SchDataModel;

namespace Melnotro.Sch.Core.DesignUtils
{
    /// <summary>
    /// Schematic builder accepts layer 1 schematic data and provides layer2 model (SchematicData).
    /// Builder can handle document data synchronization by ProcessObjectsSynchronized(), when layer 1 data are changed. It can also build model in one shoot by Build() using Schematic full scrap.
    /// </summary>
    public class SchematicBuilder
    {
        /// <summary>
        /// Used only by the default branches of the two dispatch switches, which log object types
        /// they do not handle.
        /// </summary>
        private static readonly NLog.Logger Logger = NLog.LogManager.GetCurrentClassLogger();
        /// <summary>
        /// Returned as scrapCompiledObjects whenever the post pass adds nothing, so callers get an
        /// empty list rather than null and no list is allocated per call.
        /// </summary>
        private static readonly IReadOnlyList<SCHInterfaces.IBasicContainer> EmptyScrapCompiledObjects = System.Array.Empty<SCHInterfaces.IBasicContainer>();

        /// <summary>
        /// Holds the layer 2 SchematicData and all transaction state; every public member of this
        /// class delegates to it.
        /// </summary>
        private readonly ModelBuilder modelBuilder;
        /// <summary>
        /// When true, CheckObjectToProcess accepts objects without walking their owner chain, and
        /// wire vertices are read from the owning IWire state instead of the data vertices.
        /// </summary>
        private readonly bool forSpatialAnalysis;

        /// <summary>
        /// Private so instances come only from Create, which Build also uses.
        /// </summary>
        private SchematicBuilder(SchematicData schematic, Box2 dataBBox, bool forSpatialAnalysis)
        {
            // The box is the one Create read from the schematic when this builder was made.
            modelBuilder = new ModelBuilder(schematic, dataBBox);
            this.forSpatialAnalysis = forSpatialAnalysis;
        }

        /// <summary>
        /// Picks ElectronicsSystemDesignDocumentData when the sheet is an electronics system design
        /// document, and plain SchematicData otherwise; both are keyed by a Layer2Id made from the
        /// sheet's unique id. This choice later decides which ignored-type list
        /// IsObjectTypeSupported uses.
        /// </summary>
        private static SchematicData CreateDocumentData(string documentFullPath, ISchDataSheet dataSheet, IIdGenerator idGenerator)
        {
            return dataSheet is ISchDataElectronicsSystemDesignDocument electronicsSystemDesignDocument
                ? new ElectronicsSystemDesignDocumentData(new Layer2Base.Design.Layer2Id(dataSheet.GetUniqueId()), electronicsSystemDesignDocument, idGenerator, documentFullPath)
                : new SchematicData(new Layer2Base.Design.Layer2Id(dataSheet.GetUniqueId()), dataSheet, idGenerator, documentFullPath);
        }

        /// <summary>
        /// Build schematic model from scrap (Scrap Compile).
        /// </summary>
        public static SchematicBuilder Build(string documentFullPath, ISchDataSheet dataSheet, IIdGenerator idGenerator, Sch.Interfaces.Design.SchematicDataState state)
        {
            // Sheet access stays open for the whole build and is disposed by the using block on
            // return or exception.
            using (new DataModel.Objects.SchDataSheet.SchDataSheetAccess(dataSheet, false))
            {
                var schematicData = CreateDocumentData(documentFullPath, dataSheet, idGenerator);

                // Sheet-level settings are copied onto the data before any object is processed, so
                // object handlers already see them.
                schematicData.SchHandle = dataSheet.GetHandle();
                schematicData.SnapGridOn = dataSheet.GetSnapGridOn();
                schematicData.SnapGridSize = dataSheet.GetSnapGridSize();
                schematicData.ReuseBlockRevisionGuid = dataSheet.ReuseBlockRevisionGuid;
                schematicData.DissolvedReuseBlockInfos = DissolvedReuseBlockInfo.GetDissolvedReuseBlocksInfos(dataSheet);
                schematicData.ReuseBlocksInfosContainer = ReuseBlocksInfosContainerBuilder.Build(dataSheet);
                // The display unit goes through ChangeDisplayUnit rather than a plain assignment.
                schematicData.ChangeDisplayUnit(dataSheet.GetDisplayUnit());

                // Boundaries are taken from the sheet before Create, which passes
                // schematic.GetBoundingBox() into the new ModelBuilder.
                ModelBuilder.SetSchematicBoundaries(schematicData, dataSheet);

                var schematicBuilder = Create(schematicData);

                // The whole sheet is wrapped in a process action and pushed through the same
                // incremental path that later change batches use.
                var process = new SchProcessAction(dataSheet);
                // Uses the default fullPostProcess of false, so only entries flagged by the scrap
                // compiler reach the post pass.
                schematicBuilder.ProcessObjectsSynchronized(process);
                // The requested state is applied only after all objects are in the model.
                new SchematicStateProcessor(schematicData).ChangeStateAndProcess(state);

                // DocumentBuild runs last, once objects and state are in place.
                schematicBuilder.modelBuilder.DocumentBuild();

                return schematicBuilder;
            }
        }

        /// <summary>
        /// Create schematic builder for synchronization of model with layer 1 changes.
        /// </summary>
        public static SchematicBuilder Create(SchematicData schematic, bool forSpatialAnalysis = false)
        {
            // The bounding box is read once here; later boundary changes reach the builder through
            // SetSchematicBoundaries on the model builder.
            return new SchematicBuilder(schematic, schematic.GetBoundingBox(), forSpatialAnalysis);
        }

        /// <summary>
        /// Discards the list of scrap compiled containers; fullPostProcess decides whether
        /// connection links are re-finalised too.
        /// </summary>
        public void ProcessObjectsSynchronized(SchProcessAction process, bool fullPostProcess = false)
        {
            ProcessObjectsSynchronized(process, out var _, fullPostProcess);
        }

        /// <summary>
        /// Always runs the narrow post pass (fullPostProcess false) and hands back the containers
        /// whose entries or ports were re-updated.
        /// </summary>
        public void ProcessObjectsSynchronized(SchProcessAction process, out IReadOnlyList<SCHInterfaces.IBasicContainer> scrapCompiledObjects)
        {
            ProcessObjectsSynchronized(process, out scrapCompiledObjects, false);
        }

        /// <summary>
        /// The two phases must run in this order: ProcessObjects stores its transaction details on
        /// the process, and PostProcessObjects takes them back to decide what to re-update.
        /// </summary>
        private void ProcessObjectsSynchronized(SchProcessAction process, out IReadOnlyList<SCHInterfaces.IBasicContainer> scrapCompiledObjects, bool fullPostProcess)
        {
            ProcessObjects(process);
            PostProcessObjects(process, out scrapCompiledObjects, fullPostProcess);
        }

        /// <summary>
        /// Applies one change batch inside a single model transaction, then validates the model and
        /// updates subcircuit information for added components.
        /// </summary>
        private void ProcessObjects(SchProcessAction process)
        {
            // add/update schematic data from layer 1
            modelBuilder.StartTransaction();

            // Removals run first, then updates, then additions, so updates and additions are
            // applied to a model that no longer holds the deleted objects.
            foreach (var deleted in process.Deleted)
            {
                RemoveObjectInternal(deleted);
            }

            foreach (var updated in process.Updated)
            {
                // Updates pass deleteExisting true so the existing model object is replaced;
                // additions below pass false.
                UpdateObjectInternal(updated, true);
            }

            foreach (var added in process.Added)
            {
                UpdateObjectInternal(added, false);
            }

            // The finished transaction's details are kept on the process for PostProcessObjects to
            // take.
            process.SetTransactionDetails(modelBuilder.FinishTransaction());

            // checks model for unhandled changes
            modelBuilder.Validate();

            // Subcircuit information is updated only after the model transaction has closed and
            // been validated.
            ProcessComponents(process);
        }

        /// <summary>
        /// Resolves the schematic utilities from the IoC container on every call and updates
        /// subcircuit info once per added component.
        /// </summary>
        private void ProcessComponents(SchProcessAction process)
        {
            // create part subcircuit information
            var subcircuitManager = IoCProvider.Resolve<SCHInterfaces.ISchematicUtils>().SubcircuitManager();
            foreach (var componentAdded in process.ComponentsAdded)
            {
                subcircuitManager.UpdateComponentSubcircuitInfo(componentAdded);
            }
        }

        private void PostProcessObjects(SchProcessAction process, out IReadOnlyList<SCHInterfaces.IBasicContainer> scrapCompiledObjects, bool fullPostProcess)
        {
            // Set first so every early return below still leaves the shared empty list.
            scrapCompiledObjects = EmptyScrapCompiledObjects;

            var schematic = GetSchematicData();
            var schDataSheet = schematic.SchData;
            // Without layer 1 sheet data there is nothing to re-read, so the post pass is skipped.
            if (schDataSheet == null)
            {
                return;
            }

            // process models of post deleted objects after the others added/updated/deleted
            HashSet<string> objectsToPostProcessUniqueIds = new HashSet<string>(GetObjectsToPostProcessUniqueIds(schematic, process.TakeTransactionDetails(), fullPostProcess));
            if (objectsToPostProcessUniqueIds.Count == 0)
            {
                return;
            }

            // Created lazily, only when the first non-null container is recorded.
            List<SCHInterfaces.IBasicContainer> scrapCompiledObjectsTemp = null;
            // Ignores owners that are not IBasicContainer. It does not filter duplicates: a sheet
            // symbol with two matched entries is recorded twice.
            void AddScrapCompiledObject(SCHInterfaces.IBasicContainer scrapCompiledObject)
            {
                if (scrapCompiledObject == null)
                {
                    return;
                }
                if (scrapCompiledObjectsTemp == null)
                {
                    scrapCompiledObjectsTemp = new List<SCHInterfaces.IBasicContainer>();
                }
                scrapCompiledObjectsTemp.Add(scrapCompiledObject);
            }

            // A second, separate transaction for the post pass.
            modelBuilder.StartTransaction();

            // Scans the sheet objects and re-updates only those whose unique id, or whose entry's
            // id, is in the set.
            foreach (ISchDataObject schDataBase in schDataSheet.GetObjects<ISchDataObject>())
            {
                switch (schDataBase.GetObjectID())
                {
                        // Wires, buses and signal harnesses are matched on their own id and
                        // re-updated with deleteExisting true. For wires this re-runs
                        // CheckWireToProcess, which skips wires whose vertices and properties
                        // already match.
                        case Rt_Schematic.TObjectId.eWire:
                        case Rt_Schematic.TObjectId.eBus:
                        case Rt_Schematic.TObjectId.eSignalHarness:
                        {
                            if (objectsToPostProcessUniqueIds.Contains(schDataBase.GetUniqueId()))
                            {
                                UpdateObjectInternal(schDataBase, true);
                            }
                            break;
                        }
                        // For sheet symbols and harness connectors the ids are matched on the
                        // child entries, not on the container. Each matched entry is re-updated
                        // and its owner is recorded as a scrap compiled object.
                        case Rt_Schematic.TObjectId.eSheetSymbol:
                        case Rt_Schematic.TObjectId.eHarnessConnector:
                        {
                            if (schDataBase is ISchDataContainer schDataContainer)
                            {
                                foreach (ISchDataBasicEntry basicEntry in schDataContainer.GetObjects<ISchDataBasicEntry>())
                                {
                                    if (objectsToPostProcessUniqueIds.Contains(basicEntry.GetUniqueId()))
                                    {
                                        UpdateObjectInternal(basicEntry, true);
                                        AddScrapCompiledObject(basicEntry.GetOwner() as SCHInterfaces.IBasicContainer);
                                    }
                                }
                            }
                            break;
                        }
                        // A matched port is re-updated and its owner, when it is an
                        // IBasicContainer, is recorded.
                        case Rt_Schematic.TObjectId.ePort:
                        {
                            if (objectsToPostProcessUniqueIds.Contains(schDataBase.GetUniqueId()))
                            {
                                UpdateObjectInternal(schDataBase, true);
                                AddScrapCompiledObject(schDataBase.GetOwner() as SCHInterfaces.IBasicContainer);
                            }
                            break;
                        }
                        // Every other object type takes no part in the post pass.
                        default:
                        {
                            break;
                        }
                }
            }

            // Unlike the first pass, the details of this transaction are not kept.
            modelBuilder.FinishTransaction();

            // checks model for unhandled changes
            modelBuilder.Validate();

            // The shared empty list stays in place unless at least one container was recorded.
            if (scrapCompiledObjectsTemp != null)
            {
                scrapCompiledObjects = scrapCompiledObjectsTemp;
            }
        }

        /// <summary>
        /// Returns UniqueId of objects which requires finalization of model. For example connection locations and objects assigned to connections.
        /// </summary>
        private IEnumerable<string> GetObjectsToPostProcessUniqueIds(SchematicData schematic, TransactionDetails transactionDetails, bool fullPostProcess)
        {
            // Connection link ids already expanded; a List, so lookups are linear in the number of
            // links seen.
            var processedConnectionLinksIds = new List<Layer2Base.Design.Layer2Id>();

            // Returns true only the first time a link id is seen, so each link's connection ids
            // are yielded once. For example, if two wires of the same link are both affected, the
            // second one yields nothing.
            bool IsToProcess(Layer2Base.Design.Layer2Id connectionLinkId)
            {
                if (processedConnectionLinksIds.Contains(connectionLinkId))
                {
                    return false;
                }

                processedConnectionLinksIds.Add(connectionLinkId);
                return true;
            }

            foreach (var affectedObjectInfo in transactionDetails.AffectedObjectsInfos)
            {
                // In the narrow mode, entries not flagged by the scrap compiler are dropped
                // entirely. In full mode every entry is examined.
                if (!fullPostProcess && !affectedObjectInfo.AffectedBy.HasFlag(AffectionSource.eScrapCompiler))
                {
                    // there are no extra info used in post process, preprocess data are same. so we can skip full post process and handle only params for sheet objects
                    continue;
                }

                // A core object still present means the object was added or updated. A null
                // result, handled by the else branch, is treated as a removed object.
                var coreObject = schematic.GetCoreObject(affectedObjectInfo.Id);
                if (coreObject != null)
                {
                    switch (coreObject)
                    {
                        // A connection is expanded only in full mode and only when the model edit
                        // handler touched it. It then yields the ids of every connection in its
                        // current link.
                        case Connection:
                        {
                            if (!fullPostProcess || !affectedObjectInfo.AffectedBy.HasFlag(AffectionSource.eModelEditHandler))
                            {
                                // there are no extra info used in post process of new objects, preprocess data are same. so we can skip
                                break;
                            }

                            // The link is used without a null check, so every connection here is
                            // expected to belong to a link.
                            var connectionLink = schematic.GetConnectionLink(coreObject.Id);
                            if (!IsToProcess(connectionLink.Id))
                            {
                                break;
                            }

                            foreach (var connectionId in connectionLink.GetConnectionsIds())
                            {
                                yield return connectionId.ToString();
                            }
                            break;
                        }
                        // Ports, sheet entries and harness entries yield their own unique id only
                        // when the scrap compiler touched them. In the narrow mode this holds
                        // already, because of the filter at the top of the loop.
                        case Port:
                        case SheetEntry:
                        case HarnessEntry:
                        {
                            if (!affectedObjectInfo.AffectedBy.HasFlag(AffectionSource.eScrapCompiler))
                            {
                                // there are no extra info used in post process, preprocess data are same. so we can skip full post process and handle only params for sheet objects
                                break;
                            }

                            yield return coreObject.GetUniqueId();
                            break;
                        }
                    }
                }
                else if (fullPostProcess && affectedObjectInfo.AffectedBy.HasFlag(AffectionSource.eModelEditHandler)
                                         && transactionDetails.OldConnectionLinker.TryGetConnectionLink(affectedObjectInfo.Id, out var oldConnectionLink)) // Removed object
                {
                    foreach (var oldConnectionId in oldConnectionLink.GetConnectionsIds().Where(oldConnectionId => oldConnectionId != affectedObjectInfo.Id))
                    {
                        if (!schematic.GetConnectionLinker().TryGetConnectionLink(oldConnectionId, out var connectionLink) || !IsToProcess(connectionLink.Id))
                        {
                            continue;
                        }

                        foreach (var connectionId in connectionLink.GetConnectionsIds())
                        {
                            yield return connectionId.ToString();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Decides whether an object goes to the model builder. On updates, a wire whose geometry
        /// and kept properties are unchanged is skipped. In spatial mode everything else passes.
        /// Otherwise the object, or one of its containing owners, must be the sheet itself.
        /// </summary>
        private bool CheckObjectToProcess(ISchDataObject objectData, Layer2Base.Design.Layer2Id id, bool deleteExisting)
        {
            // Only wires
            if (deleteExisting)
            {
                // Only wires have this extra check, and only when an existing model object would
                // be replaced.
                if (objectData is ISchDataWire schDataWire && !CheckWireToProcess(schDataWire, id))
                {
                    return false;
                }
            }
            if (forSpatialAnalysis)
            {
                return true;
            }
            // The object itself may be the sheet, which ends the walk at once with true.
            do
            {
                if (objectData is ISchDataSheet)
                {
                    return true;
                }

                // An object not in a container cannot reach the sheet, so it is rejected.
                if (!objectData.GetInContainer())
                {
                    return false;
                }

                objectData = objectData.GetOwnerContainer();
            } while (objectData != null);

            // The owner chain ended without reaching a sheet.
            return false;
        }

        /// <summary>
        /// Returns false only when the wire is not a schematic block object and an existing
        /// Connection has exactly one junction per vertex, each vertex at its junction's location,
        /// and equal kept properties. Every other case asks for a rebuild.
        /// </summary>
        private bool CheckWireToProcess(ISchDataWire wireData, Layer2Base.Design.Layer2Id id)
        {
            // It is a new Wire or maybe very old Connection Overlap on wire geometry may changed.

            if (wireData.GetIsSchematicBlockObject())
            {
                return true;
            }

            SCHInterfaces.IWire wire = null;
            ISchDataVertices verticesData = null;
            // Called with index i + 1 for junction i. In spatial mode the location comes from the
            // owning wire's state, and it falls back to Point.Empty when the owner is not an
            // IWire.
            Base.Geometry.Point GetVertexLocation(int index) => !forSpatialAnalysis ? verticesData.GetLocation(index).ToPoint() : wire?.GetState_Vertex(index).ToPoint() ?? Base.Geometry.Point.Empty;

            int verticesSize;
            // In spatial mode the count comes from the owning IWire; an owner of another type
            // gives 0, so the wire is processed.
            if (forSpatialAnalysis)
            {
                wire = wireData.GetOwner() as SCHInterfaces.IWire;
                verticesSize = wire?.GetState_VerticesCount() ?? 0;
            }
            else
            {
                verticesData = wireData.GetVertices();
                verticesSize = verticesData.Count();
            }


            // A wire with no vertices is always processed.
            if (verticesSize > 0)
            {
                // No Connection under this id (a new wire) leaves junctions null, so the wire is
                // processed.
                var connection = GetSchematicData().GetObject<Connection>(id);
                var junctions = connection?.GetJunctions();
                // Counts must match exactly. With 3 vertices and 3 junctions, the locations read
                // for indexes 1, 2 and 3 are compared with junctions 0, 1 and 2; any difference
                // marks an overlap.
                if (junctions != null && junctions.Count == verticesSize)
                {
                    var overlaps = false;
                    for (var i = 0; i < verticesSize; ++i)
                    {
                        if (GetVertexLocation(i + 1) != junctions[i].Location)
                        {
                            overlaps = true;
                            break;
                        }
                    }

                    // Properties are compared only when the geometry already matched.
                    if (!overlaps && AreWirePropertiesKeptInLayer2Equal(wireData, connection))
                    {
                        return false;
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Compares the values that layer 2 keeps from a wire. Line width must match exactly, and
        /// interface and signal names match ignoring case. Color is checked only when the
        /// connection is a SignalHarness. A FunctionalConnectionLine never counts as equal, so such
        /// wires are always rebuilt.
        /// </summary>
        private bool AreWirePropertiesKeptInLayer2Equal(ISchDataWire wireData, Connection connection)
        {
            return wireData.GetLineWidth() == connection.LineWidth &&
                   wireData.AssignedInterface.EqualsIgnoreCase(connection.EsdInterfaceName) &&
                   wireData.AssignedInterfaceSignal.EqualsIgnoreCase(connection.EsdSignalName) &&
                   (!(connection is SignalHarness signalHarness) || wireData.GetColor() == signalHarness.Color) &&
                   connection is not FunctionalConnectionLine;
        }

        /// <summary>
        /// Central add and update dispatch. deleteExisting is true for updates and for the post
        /// pass, and false for additions. Records with no model object of their own rebuild their
        /// owner instead.
        /// </summary>
        private void UpdateObjectInternal(ISchDataObject objectData, bool deleteExisting)
        {
            Rt_Schematic.TObjectId dataObjectType = objectData.GetObjectID();

            #region Check whether DataObject is supported

            // Types in the ignored list for this document kind are dropped before the unique id is
            // checked.
            if (!IsObjectTypeSupported(dataObjectType))
            {
                return;
            }

            #endregion

            // A null or empty unique id throws ArgumentException, and the message tells which of
            // the two it was. The exception leaves ProcessObjectsSynchronized mid-batch.
            if (string.IsNullOrEmpty(objectData.GetUniqueId()))
            {
                throw new System.ArgumentException($"{(objectData.GetUniqueId() == null ? "Null" : "Empty")} UniqueId for object {objectData.GetObjectID()}");
            }

            var id = new Layer2Base.Design.Layer2Id(objectData.GetUniqueId());
            // Objects rejected by the wire or owner-chain checks stop here, before they are
            // registered.
            if (!CheckObjectToProcess(objectData, id, deleteExisting))
            {
                return;
            }

            // Ensure Layer2 connection model refresh for objects with connectivity when their container (if any) will change.
            modelBuilder.RegisterAutoConnectObject(id);

            // switch to free sub-parts, symbols and canvas, only some records are supported
            switch (dataObjectType)
            {
                case Rt_Schematic.TObjectId.eBlanket:
                    modelBuilder.AddBlanket(objectData as ISchDataBlanket, id, deleteExisting);
                    break;
                case Rt_Schematic.TObjectId.eBus:
                    modelBuilder.AddBus(objectData as ISchDataBus, id, deleteExisting);
                    break;
                case Rt_Schematic.TObjectId.eBusEntry:
                    modelBuilder.AddBusEntry(objectData as ISchDataBusEntry, id, deleteExisting);
                    break;
                case Rt_Schematic.TObjectId.eCompileMask:
                    modelBuilder.AddCompileMask(objectData as ISchDataCompileMask, id, deleteExisting);
                    break;
                case Rt_Schematic.TObjectId.eCrossSheetConnector:
                    modelBuilder.AddCrossSheetConnector(objectData as ISchDataCrossSheetConnector, id, deleteExisting);
                    break;
                // A designator has no model object; its owning component or schematic block is
                // rebuilt instead.
                case Rt_Schematic.TObjectId.eDesignator:
                    UpdateDesignatorOwner(objectData);
                    break;
                case Rt_Schematic.TObjectId.eHarnessConnector:
                    modelBuilder.AddHarnessConnector(objectData as ISchDataHarnessConnector, id, deleteExisting);
                    break;
                // A harness connector type rebuilds its owning harness connector.
                case Rt_Schematic.TObjectId.eHarnessConnectorType:
                    UpdateOwnerHarnessConnector(objectData);
                    break;
                // A harness entry is added only when its owner is a harness connector. The parent
                // is registered too, and AddHarnessEntry receives the parent id instead of the
                // deleteExisting flag; entries under any other owner are ignored.
                case Rt_Schematic.TObjectId.eHarnessEntry:
                {
                    if (objectData.GetOwnerContainer() is ISchDataHarnessConnector schDataHarnessConnectorParent)
                    {
                        var parentId = new Layer2Base.Design.Layer2Id(schDataHarnessConnectorParent.GetUniqueId());
                        modelBuilder.RegisterAutoConnectObject(parentId);
                        modelBuilder.AddHarnessEntry(objectData as ISchDataHarnessEntry, id, parentId);
                    }
                    break;
                }
                case Rt_Schematic.TObjectId.eJunction:
                    modelBuilder.AddManualJunction(objectData as ISchDataJunction, id, deleteExisting);
                    break;
                case Rt_Schematic.TObjectId.eNetLabel:
                    modelBuilder.AddNetLabel(objectData as ISchDataNetLabel, id, deleteExisting);
                    break;
                case Rt_Schematic.TObjectId.eNoERC:
                    modelBuilder.AddNoErc(objectData as ISchDataNoERC, id, deleteExisting);
                    break;
                // A parameter is routed by its owner's type. A pin parameter passes the pin to
                // UpdateOwnerComponent, which rebuilds the pin's component, while a component
                // parameter rebuilds the component itself. Whatever the route, the schematic data
                // is marked changed afterwards.
                case Rt_Schematic.TObjectId.eParameter:
                    switch (objectData.GetOwnerContainer()?.GetObjectID())
                    {
                        case Rt_Schematic.TObjectId.eParameterSet:
                            UpdateOwnerParameterSet(objectData);
                            break;
                        case Rt_Schematic.TObjectId.ePin:
                            UpdateOwnerComponent(objectData.GetOwnerContainer());
                            break;
                        case Rt_Schematic.TObjectId.eSchComponent:
                            UpdateOwnerComponent(objectData);
                            break;
                        // The model parameter is found by its SchData reference. The list is
                        // rebuilt when there is no match or when name, value or description differ
                        // under ordinal Equals. The new parameter is appended at the end, so with
                        // [P1, P2, P3] and P2 edited the result is [P1, P3, P2'].
                        case Rt_Schematic.TObjectId.eSheet when objectData is ISchDataParameter schDataParameter:
                        {
                            var schematicData = GetSchematicData();
                            var schParameters = schematicData.Parameters;
                            var matchedSchParameter = schParameters.FirstOrDefault(schParameter => schParameter.SchData == schDataParameter);
                            if (matchedSchParameter == null || !matchedSchParameter.Name.Equals(schDataParameter.GetName()) || !matchedSchParameter.Value.Equals(schDataParameter.GetText()) || !matchedSchParameter.Description.Equals(schDataParameter.GetDescription()))
                            {
                                // When there is no match, the filter compares each Id with null
                                // and so keeps every existing parameter.
                                var newParameters = new List<Parameter>(schParameters.Where(schParameter => schParameter.Id != matchedSchParameter?.Id)) { DataModelUtils.CreateParameter(schDataParameter) };
                                schematicData.SetParameters(newParameters);
                            }
                            break;
                        }
                        case Rt_Schematic.TObjectId.eSheetSymbol:
                            UpdateOwnerSheetSymbol(objectData);
                            break;
                    }
                    modelBuilder.SchematicDataChanged();
                    break;
                // A parameter set is added through the call that covers both parameter sets and
                // differential pairs.
                case Rt_Schematic.TObjectId.eParameterSet:
                    modelBuilder.AddParameterSetOrDifferentialPair(objectData as ISchDataParameterSet, id, deleteExisting);
                    break;
                // A pin has no model object of its own; its owning component is rebuilt.
                case Rt_Schematic.TObjectId.ePin:
                    UpdateOwnerComponent(objectData);
                    break;
                case Rt_Schematic.TObjectId.ePort:
                    modelBuilder.AddPort(objectData as ISchDataPort, id, deleteExisting);
                    break;
                case Rt_Schematic.TObjectId.ePowerObject:
                    modelBuilder.AddPowerObject(objectData as ISchDataPower, id, deleteExisting);
                    break;
                case Rt_Schematic.TObjectId.eProbe:
                    modelBuilder.AddProbe(objectData as ISchDataProbe, id, deleteExisting);
                    break;
                case Rt_Schematic.TObjectId.eSchComponent:
                    modelBuilder.AddPart(objectData as ISchDataComponent, id, deleteExisting);
                    break;
                // A sheet change re-collects all sheet parameters, boundaries and reuse block
                // infos from the sheet. The data is marked changed even if the object is not an
                // ISchDataSheet.
                case Rt_Schematic.TObjectId.eSheet:
                {
                    if (objectData is ISchDataSheet schDataSheet)
                    {
                        var schematicData = GetSchematicData();
                        schematicData.SetParameters(DataModelUtils.CollectParameters(schDataSheet).ToList());
                        modelBuilder.SetSchematicBoundaries(schDataSheet);
                        schematicData.DissolvedReuseBlockInfos = DissolvedReuseBlockInfo.GetDissolvedReuseBlocksInfos(schDataSheet);
                        schematicData.ReuseBlocksInfosContainer = ReuseBlocksInfosContainerBuilder.Build(schDataSheet);
                    }
                    modelBuilder.SchematicDataChanged();
                    break;
                }
                // Handled like a harness entry: only under a sheet symbol owner, which is
                // registered as well.
                case Rt_Schematic.TObjectId.eSheetEntry:
                {
                    if (objectData.GetOwnerContainer() is ISchDataSheetSymbol schSheetSymbolBase)
                    {
                        var schSheetSymbolBaseId = new Layer2Base.Design.Layer2Id(schSheetSymbolBase.GetUniqueId());
                        modelBuilder.RegisterAutoConnectObject(schSheetSymbolBaseId);
                        modelBuilder.AddSheetEntry(objectData as ISchDataSheetEntry, id, schSheetSymbolBaseId);
                    }
                    break;
                }
                // Sheet name and file name records rebuild their owning reuse sheet symbol or
                // sheet symbol.
                case Rt_Schematic.TObjectId.eSheetFileName:
                case Rt_Schematic.TObjectId.eSheetName:
                    UpdateSheetNamesOwner(objectData);
                    break;
                case Rt_Schematic.TObjectId.eSheetSymbol:
                    modelBuilder.AddSheetSymbol(objectData as ISchDataSheetSymbol, id, deleteExisting);
                    break;
                case Rt_Schematic.TObjectId.eSignalHarness:
                    modelBuilder.AddSignalHarness(objectData as ISchDataSignalHarness, id, deleteExisting);
                    break;
                // A wire becomes a Net in the model.
                case Rt_Schematic.TObjectId.eWire:
                    modelBuilder.AddNet(objectData as ISchDataWire, id, deleteExisting);
                    break;
                // An image has no model object; only the schematic data is marked changed.
                case Rt_Schematic.TObjectId.eImage:
                    modelBuilder.SchematicDataChanged();
                    break;
                // Arcs and beziers go through AddPolygon together with polygons.
                case Rt_Schematic.TObjectId.eArc:
                case Rt_Schematic.TObjectId.eBezier:
                case Rt_Schematic.TObjectId.ePolygon:
                    modelBuilder.AddPolygon(objectData as ISchDataPolygon, id, deleteExisting);
                    break;
                case Rt_Schematic.TObjectId.eNote:
                case Rt_Schematic.TObjectId.eText:
                    modelBuilder.AddTextFrame(objectData as ISchDataTextFrame, id, deleteExisting);
                    break;
                // The remaining graphic primitives all go through AddBaseObject.
                case Rt_Schematic.TObjectId.eEllipse:
                case Rt_Schematic.TObjectId.eEllipticalArc:
                case Rt_Schematic.TObjectId.eGraphicalObjectExtension:
                case Rt_Schematic.TObjectId.eLine:
                case Rt_Schematic.TObjectId.eMetaFile:
                case Rt_Schematic.TObjectId.eRectangle:
                case Rt_Schematic.TObjectId.eRoundRectangle:
                case Rt_Schematic.TObjectId.eSymbol:
                    modelBuilder.AddBaseObject(objectData as ISchDataGraphicalObject, id, deleteExisting);
                    break;
                case Rt_Schematic.TObjectId.eFunctionalBlock:
                    modelBuilder.AddFunctionalBlock(objectData as ISchDataFunctionalBlock, id, deleteExisting);
                    break;
                case Rt_Schematic.TObjectId.eFunctionalConnectionLine:
                    modelBuilder.AddFunctionalConnectionLine(objectData as ISchDataFunctionalConnectionLine, id, deleteExisting);
                    break;
                // A functional port label rebuilds its functional block only when that block is
                // the owner. The data is marked changed in either case.
                case Rt_Schematic.TObjectId.eESD_FunctionalPortLabel:
                    if (objectData.GetOwnerContainer()?.GetObjectID() == Rt_Schematic.TObjectId.eFunctionalBlock)
                    {
                        UpdateOwnerFunctionalBlock(objectData);
                    }
                    modelBuilder.SchematicDataChanged();
                    break;
                // AddSchematicBlock hands back the block's items, and each item is dispatched
                // again with the same deleteExisting flag. A block inside a block recurses one
                // level deeper.
                case Rt_Schematic.TObjectId.eSchematicBlock:
                    modelBuilder.AddSchematicBlock(objectData as ISchDataSchematicBlock, id, deleteExisting, out var schematicBlockItems);
                    schematicBlockItems.ForEach(schBlockObj => UpdateObjectInternal(schBlockObj, deleteExisting));
                    break;
                case Rt_Schematic.TObjectId.eReuseSheetSymbol:
                    modelBuilder.AddReuseSheetSymbol(objectData as ISchDataReuseSheetSymbol, id, deleteExisting);
                    break;
                // empty function for improve translation performance
                case Rt_Schematic.TObjectId.eImplementationsList:
                case Rt_Schematic.TObjectId.eImplementation:
                case Rt_Schematic.TObjectId.eSchHarnessDefinition:
                case Rt_Schematic.TObjectId.eHarnessType:
                case Rt_Schematic.TObjectId.eCrossProbe:
                case Rt_Schematic.TObjectId.eWiredGroup:
                case Rt_Schematic.TObjectId.eSignalHarnessCluster:
                case Rt_Schematic.TObjectId.ePullingNetLabelLine:
                case Rt_Schematic.TObjectId.eThickBezier:
                case Rt_Schematic.TObjectId.eCompProjectObjectLink:
                case Rt_Schematic.TObjectId.eLibSymbolEmbeddedLinkLabel:
                case Rt_Schematic.TObjectId.eLastDocumentName:
                case Rt_Schematic.TObjectId.eHarnessPin:
                case Rt_Schematic.TObjectId.ePortHarnessConnector:
                case Rt_Schematic.TObjectId.eImplementationParameterObject:
                case Rt_Schematic.TObjectId.eImplementationPinMap:
                case Rt_Schematic.TObjectId.eHarnessType2:
                case Rt_Schematic.TObjectId.eImplementationList2:
                case Rt_Schematic.TObjectId.eLanguagePropertySet:
                case Rt_Schematic.TObjectId.eRecovery:
                    break;
                // An unhandled type is only logged. No exception is thrown and the object is
                // skipped.
                default://not handled records, this message is for debug purpose
                    Logger.Error("Unhandled add object: {0}", objectData.GetObjectID());
                    break;
            }
        }

        /// <summary>
        /// Removal dispatch. Unlike the update path, there is no unique id check and no owner-chain
        /// or wire check, and most types are removed through a typed Remove&lt;T&gt; call.
        /// </summary>
        private void RemoveObjectInternal(ISchDataObject objectData)
        {
            Rt_Schematic.TObjectId dataObjectType = objectData.GetObjectID();

            #region Check whether DataObject is supported

            if (!IsObjectTypeSupported(dataObjectType))
            {
                return;
            }

            #endregion

            // The id is built without the null or empty check that the update path makes.
            var id = new Layer2Base.Design.Layer2Id(objectData.GetUniqueId());

            // Ensure Layer2 connection model refresh for objects with connectivity when their container (if any) will change.
            modelBuilder.RegisterAutoConnectObject(id);

            // switch to free sub-parts, symbols and canvas, only some records are supported
            switch (dataObjectType)
            {
                case Rt_Schematic.TObjectId.eBlanket:
                    modelBuilder.Remove<Blanket>(id);
                    break;
                case Rt_Schematic.TObjectId.eBus:
                    modelBuilder.Remove<Bus>(id);
                    break;
                case Rt_Schematic.TObjectId.eBusEntry:
                    modelBuilder.Remove<BusEntry>(id);
                    break;
                case Rt_Schematic.TObjectId.eCompileMask:
                    modelBuilder.Remove<CompileMask>(id);
                    break;
                case Rt_Schematic.TObjectId.eCrossSheetConnector:
                    modelBuilder.Remove<CrossSheetConnector>(id);
                    break;
                case Rt_Schematic.TObjectId.eHarnessConnector:
                    modelBuilder.Remove<HarnessConnector>(id);
                    break;
                // A harness entry is removed only when its owner is a harness connector, and that
                // parent is registered for a connection refresh.
                case Rt_Schematic.TObjectId.eHarnessEntry:
                {
                    if (objectData.GetOwnerContainer() is ISchDataHarnessConnector schDataHarnessConnectorParent)
                    {
                        var parentId = new Layer2Base.Design.Layer2Id(schDataHarnessConnectorParent.GetUniqueId());
                        modelBuilder.RegisterAutoConnectObject(parentId);
                        modelBuilder.Remove<HarnessEntry>(id);
                    }
                    break;
                }
                case Rt_Schematic.TObjectId.eJunction:
                    modelBuilder.Remove<ManualJunction>(id);
                    break;
                case Rt_Schematic.TObjectId.eNetLabel:
                    modelBuilder.Remove<NetLabel>(id);
                    break;
                case Rt_Schematic.TObjectId.eNoERC:
                    modelBuilder.Remove<NoErc>(id);
                    break;
                // Removing a parameter rebuilds the same owners as updating it. For a sheet
                // parameter, the matched model parameter is dropped from the list by Id, and with
                // no match the list is left as it is.
                case Rt_Schematic.TObjectId.eParameter:
                    switch (objectData.GetOwnerContainer()?.GetObjectID())
                    {
                        case Rt_Schematic.TObjectId.eParameterSet:
                            UpdateOwnerParameterSet(objectData);
                            break;
                        case Rt_Schematic.TObjectId.ePin:
                            UpdateOwnerComponent(objectData.GetOwnerContainer());
                            break;
                        case Rt_Schematic.TObjectId.eSchComponent:
                            UpdateOwnerComponent(objectData);
                            break;
                        case Rt_Schematic.TObjectId.eSheet when objectData is ISchDataParameter schDataParameter:
                        {
                            var schematicData = GetSchematicData();
                            var schParameters = schematicData.Parameters;
                            var matchedSchParameter = schParameters.FirstOrDefault(schParameter => schParameter.SchData == schDataParameter);
                            if (matchedSchParameter == null)
                            {
                                break;
                            }
                            schematicData.SetParameters(schParameters.Where(schParameter => schParameter.Id != matchedSchParameter.Id).ToList());
                            break;
                        }
                        case Rt_Schematic.TObjectId.eSheetSymbol:
                            UpdateOwnerSheetSymbol(objectData);
                            break;
                    }
                    modelBuilder.SchematicDataChanged();
                    break;
                // Removed through the untyped RemoveObject, because the model object may be either
                // a parameter set or a differential pair.
                case Rt_Schematic.TObjectId.eParameterSet:
                    modelBuilder.RemoveObject(id);
                    break;
                // The component is read through the removed pin's owner and rebuilt.
                case Rt_Schematic.TObjectId.ePin:
                    UpdateOwnerComponent(objectData);
                    break;
                case Rt_Schematic.TObjectId.ePort:
                    modelBuilder.Remove<Port>(id);
                    break;
                case Rt_Schematic.TObjectId.ePowerObject:
                    modelBuilder.Remove<PowerObject>(id);
                    break;
                case Rt_Schematic.TObjectId.eProbe:
                    modelBuilder.Remove<Probe>(id);
                    break;
                case Rt_Schematic.TObjectId.eSchComponent:
                    modelBuilder.Remove<Part>(id);
                    break;
                case Rt_Schematic.TObjectId.eSheetEntry:
                {
                    if (objectData.GetOwnerContainer() is ISchDataSheetSymbol schSheetSymbolBase)
                    {
                        var schSheetSymbolBaseId = new Layer2Base.Design.Layer2Id(schSheetSymbolBase.GetUniqueId());
                        modelBuilder.RegisterAutoConnectObject(schSheetSymbolBaseId);
                        modelBuilder.Remove<SheetEntry>(id);
                    }
                    break;
                }
                case Rt_Schematic.TObjectId.eSheetSymbol:
                    modelBuilder.Remove<SheetSymbol>(id);
                    break;
                case Rt_Schematic.TObjectId.eSignalHarness:
                    modelBuilder.Remove<SignalHarness>(id);
                    break;
                case Rt_Schematic.TObjectId.eWire:
                    modelBuilder.Remove<Net>(id);
                    break;
                case Rt_Schematic.TObjectId.eImage:
                    modelBuilder.SchematicDataChanged();
                    break;
                // Text frames and every graphic primitive are removed as SchematicObject.
                case Rt_Schematic.TObjectId.eNote:
                case Rt_Schematic.TObjectId.eText:
                case Rt_Schematic.TObjectId.eArc:
                case Rt_Schematic.TObjectId.eBezier:
                case Rt_Schematic.TObjectId.ePolygon:
                case Rt_Schematic.TObjectId.eEllipse:
                case Rt_Schematic.TObjectId.eEllipticalArc:
                case Rt_Schematic.TObjectId.eGraphicalObjectExtension:
                case Rt_Schematic.TObjectId.eLine:
                case Rt_Schematic.TObjectId.eMetaFile:
                case Rt_Schematic.TObjectId.eRectangle:
                case Rt_Schematic.TObjectId.eRoundRectangle:
                case Rt_Schematic.TObjectId.eSymbol:
                    modelBuilder.Remove<SchematicObject>(id);
                    break;
                case Rt_Schematic.TObjectId.eFunctionalBlock:
                    modelBuilder.Remove<FunctionalBlock>(id);
                    break;
                case Rt_Schematic.TObjectId.eFunctionalConnectionLine:
                    modelBuilder.Remove<FunctionalConnectionLine>(id);
                    break;
                case Rt_Schematic.TObjectId.eESD_FunctionalPortLabel:
                    if (objectData.GetOwnerContainer()?.GetObjectID() == Rt_Schematic.TObjectId.eFunctionalBlock)
                    {
                        UpdateOwnerFunctionalBlock(objectData);
                    }
                    modelBuilder.SchematicDataChanged();
                    break;
                // The block's own items are removed before the block itself.
                case Rt_Schematic.TObjectId.eSchematicBlock:
                    if (objectData is ISchDataSchematicBlock schematicBlock)
                    {
                        RemoveSchematicBlockItems(schematicBlock);
                    }
                    modelBuilder.Remove<SchematicBlock>(id);
                    break;
                case Rt_Schematic.TObjectId.eReuseSheetSymbol:
                    modelBuilder.Remove<ReuseSheetSymbol>(id);
                    break;
                // empty function for improve translation performance
                case Rt_Schematic.TObjectId.eImplementationsList:
                case Rt_Schematic.TObjectId.eImplementation:
                case Rt_Schematic.TObjectId.eSchHarnessDefinition:
                case Rt_Schematic.TObjectId.eHarnessType:
                case Rt_Schematic.TObjectId.eCrossProbe:
                case Rt_Schematic.TObjectId.eWiredGroup:
                case Rt_Schematic.TObjectId.eSignalHarnessCluster:
                case Rt_Schematic.TObjectId.ePullingNetLabelLine:
                case Rt_Schematic.TObjectId.eDesignator:
                case Rt_Schematic.TObjectId.eThickBezier:
                case Rt_Schematic.TObjectId.eSheetFileName:
                case Rt_Schematic.TObjectId.eSheetName:
                case Rt_Schematic.TObjectId.eCompProjectObjectLink:
                case Rt_Schematic.TObjectId.eLibSymbolEmbeddedLinkLabel:
                case Rt_Schematic.TObjectId.eLastDocumentName:
                case Rt_Schematic.TObjectId.eHarnessPin:
                case Rt_Schematic.TObjectId.ePortHarnessConnector:
                case Rt_Schematic.TObjectId.eImplementationParameterObject:
                case Rt_Schematic.TObjectId.eImplementationPinMap:
                case Rt_Schematic.TObjectId.eHarnessType2:
                case Rt_Schematic.TObjectId.eImplementationList2:
                case Rt_Schematic.TObjectId.eLanguagePropertySet:
                case Rt_Schematic.TObjectId.eRecovery:
                case Rt_Schematic.TObjectId.eHarnessConnectorType:
                case Rt_Schematic.TObjectId.eSheet:
                    break;
                default://not handled records, this message is for debug purpose
                    Logger.Error("Unhandled remove object: {0}", objectData.GetObjectID());
                    break;
            }
        }

        /// <summary>
        /// Electronics system design documents use their own ignored-type set; every other document
        /// uses the schematic set.
        /// </summary>
        private bool IsObjectTypeSupported(Rt_Schematic.TObjectId dataObjectType)
        {
            var schematic = modelBuilder.GetSchematicData();
            return schematic is ElectronicsSystemDesignDocumentData ? !ElectronicsSystemDesignModelConsts.IgnoredObjectsTypes.Contains(dataObjectType) : !SchModelConsts.IgnoredObjectsTypes.Contains(dataObjectType);
        }

        /// <summary>
        /// Only component and schematic block owners are rebuilt, each with deleteExisting true;
        /// designators under other owners are ignored. A block's returned items are dispatched
        /// again as updates.
        /// </summary>
        private void UpdateDesignatorOwner(ISchDataObject designatorOwnerChildObject)
        {
            switch (designatorOwnerChildObject.GetOwnerContainer())
            {
                case ISchDataComponent schDataComponent:
                {
                    var schDataComponentId = new Layer2Base.Design.Layer2Id(schDataComponent.GetUniqueId());
                    modelBuilder.RegisterAutoConnectObject(schDataComponentId);
                    modelBuilder.AddPart(schDataComponent, schDataComponentId, true);
                    break;
                }
                case ISchDataSchematicBlock schDataSchematicBlock:
                    var id = new Layer2Base.Design.Layer2Id(schDataSchematicBlock.GetUniqueId());
                    modelBuilder.RegisterAutoConnectObject(id);
                    modelBuilder.AddSchematicBlock(schDataSchematicBlock, id, true, out var schematicBlockItems);
                    schematicBlockItems.ForEach(schBlockObj => UpdateObjectInternal(schBlockObj, true));
                    break;
            }
        }

        /// <summary>
        /// Takes the child, not the component: the owner is rebuilt only when it is an
        /// ISchDataComponent, and it is registered for a connection refresh first.
        /// </summary>
        private void UpdateOwnerComponent(ISchDataObject componentChildObject)
        {
            if (componentChildObject.GetOwnerContainer() is ISchDataComponent schDataComponent)
            {
                var schDataComponentId = new Layer2Base.Design.Layer2Id(schDataComponent.GetUniqueId());
                modelBuilder.RegisterAutoConnectObject(schDataComponentId);
                modelBuilder.AddPart(schDataComponent, schDataComponentId, true);
            }
        }

        /// <summary>
        /// Rebuilds the owning harness connector, if there is one, with deleteExisting true.
        /// </summary>
        private void UpdateOwnerHarnessConnector(ISchDataObject harnessConnectorChildObject)
        {
            if (harnessConnectorChildObject.GetOwnerContainer() is ISchDataHarnessConnector schDataHarnessConnector)
            {
                var schDataHarnessConnectorId = new Layer2Base.Design.Layer2Id(schDataHarnessConnector.GetUniqueId());
                modelBuilder.RegisterAutoConnectObject(schDataHarnessConnectorId);
                modelBuilder.AddHarnessConnector(schDataHarnessConnector, schDataHarnessConnectorId, true);
            }
        }

        /// <summary>
        /// Rebuilds the owning parameter set, if there is one, through the parameter set or
        /// differential pair call.
        /// </summary>
        private void UpdateOwnerParameterSet(ISchDataObject parameterSetChildObject)
        {
            if (parameterSetChildObject.GetOwnerContainer() is ISchDataParameterSet schDataParameterSet)
            {
                var schDataParameterSetId = new Layer2Base.Design.Layer2Id(schDataParameterSet.GetUniqueId());
                modelBuilder.RegisterAutoConnectObject(schDataParameterSetId);
                modelBuilder.AddParameterSetOrDifferentialPair(schDataParameterSet, schDataParameterSetId, true);
            }
        }

        /// <summary>
        /// Rebuilds the owning sheet symbol, if there is one, with deleteExisting true.
        /// </summary>
        private void UpdateOwnerSheetSymbol(ISchDataObject sheetSymbolChildObject)
        {
            if (sheetSymbolChildObject.GetOwnerContainer() is ISchDataSheetSymbol schDataSheetSymbolParent)
            {
                var schDataSheetSymbolParentId = new Layer2Base.Design.Layer2Id(schDataSheetSymbolParent.GetUniqueId());
                modelBuilder.RegisterAutoConnectObject(schDataSheetSymbolParentId);
                modelBuilder.AddSheetSymbol(schDataSheetSymbolParent, schDataSheetSymbolParentId, true);
            }
        }

        /// <summary>
        /// The reuse sheet symbol case is checked first, so an owner matching both interfaces goes
        /// to AddReuseSheetSymbol.
        /// </summary>
        private void UpdateSheetNamesOwner(ISchDataObject sheetNamesOwnerChildObject)
        {
            switch (sheetNamesOwnerChildObject.GetOwnerContainer())
            {
                case ISchDataReuseSheetSymbol schDataReuseSheetSymbolParent:
                {
                    var sheetNamesOwnerParentId = new Layer2Base.Design.Layer2Id(schDataReuseSheetSymbolParent.GetUniqueId());
                    modelBuilder.RegisterAutoConnectObject(sheetNamesOwnerParentId);
                    modelBuilder.AddReuseSheetSymbol(schDataReuseSheetSymbolParent, sheetNamesOwnerParentId, true);
                    break;
                }
                case ISchDataSheetSymbol sheetSymbolParent:
                {
                    var sheetNamesOwnerParentId = new Layer2Base.Design.Layer2Id(sheetSymbolParent.GetUniqueId());
                    modelBuilder.RegisterAutoConnectObject(sheetNamesOwnerParentId);
                    modelBuilder.AddSheetSymbol(sheetSymbolParent, sheetNamesOwnerParentId, true);
                    break;
                }
            }
        }

        /// <summary>
        /// Rebuilds the owning functional block, if there is one, with deleteExisting true.
        /// </summary>
        private void UpdateOwnerFunctionalBlock(ISchDataObject functionalBlockChildObject)
        {
            if (functionalBlockChildObject.GetOwnerContainer() is ISchDataFunctionalBlock schDataFunctionalBlockParent)
            {
                var schDataFunctionalBlockParentId = new Layer2Base.Design.Layer2Id(schDataFunctionalBlockParent.GetUniqueId());
                modelBuilder.RegisterAutoConnectObject(schDataFunctionalBlockParentId);
                modelBuilder.AddFunctionalBlock(schDataFunctionalBlockParent, schDataFunctionalBlockParentId, true);
            }
        }

        // removes content of schematic block
        private void RemoveSchematicBlockItems(ISchDataSchematicBlock schematicBlock)
        {
            // Only direct children of the block in the spatial object set are visited.
            SchDataIterator iterator = new SchDataIterator(schematicBlock);
            iterator.SetDepth(TLookupDepth.eLookupFirstLevel);
            iterator.AddObjectIdFilter(DataModel.SchDataConsts.SpatialObjectSet);
            // Only items flagged as schematic block objects are removed. ToList collects them
            // first, so the removals do not run while the iterator is still walking the block.
            iterator.GetObjects<ISchDataObject>().Where(schBlockObj => schBlockObj.GetIsSchematicBlockObject()).ToList().ForEach(RemoveObjectInternal);
        }

        public SchematicData GetSchematicData()
        {
            // Returns the model that the model builder owns, not a separate copy made here.
            return modelBuilder.GetSchematicData();
        }

        public ModelBuilder GetModelBuilder()
        {
            // Exposes the model builder so callers can work on the model directly.
            return modelBuilder;
        }

        /// <summary>
        /// Assign state from passed SchematicBuilder instance.
        /// </summary>
        public void CopyState(SchematicBuilder schematicBuilder)
        {
            // Copies the other builder's model builder state into this one; the other builder is
            // read, not changed here.
            modelBuilder.CopyState(schematicBuilder.modelBuilder);
        }

        /// <summary>
        /// The decision is left entirely to the model builder.
        /// </summary>
        public bool IsAllowedToRefreshConnectionModel(Rt_Schematic.TObjectId changedObjectId) => modelBuilder.IsAllowedToRefreshConnectionModel(changedObjectId);

        /// <summary>
        /// Read and clear: returns true once per raised flag. Two calls after one change give true,
        /// then false.
        /// </summary>
        public bool TakePossibleProjectStructureChange()
        {
            if (!modelBuilder.PossibleProjectStructureChange)
            {
                return false;
            }

            modelBuilder.PossibleProjectStructureChange = false;
            return true;
        }

        public OngoingProjectContentChanges TakeOngoingProjectContentChanges()
        {
            // Handing out the ongoing changes is left to the model builder.
            return modelBuilder.TakeOngoingProjectContentChanges();
        }

        public void FinalizeScrapCompile()
        {
            // The model builder finishes the scrap compile work.
            modelBuilder.FinalizeScrapCompile();
        }

        /// <summary>
        /// Finding an object of type T at the point is left to the model builder.
        /// </summary>
        public T FindObject<T>(Point location) where T : CoreObject => modelBuilder.FindObject<T>(location);
    }
}
