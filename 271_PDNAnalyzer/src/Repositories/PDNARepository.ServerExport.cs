/*
 * Gathers board and schematic data for the analyzer and exports simulation results to a server.
 * ExportToServerAsync writes the mesh results to a JSON file, then uploads it as either a vault
 * release or a work-in-progress revision through SendSimulationData, with
 * FindReleaseRevisionByName locating the release. The internal helpers walk the PCB with board,
 * group and schematic iterators, always destroying the iterator in a finally block, to build net
 * lists, component models with pins and parameters, and via size settings. Components are matched
 * from PCB to schematic by unique-id name and then enriched with schematic identifiers and pin
 * names.
 */
using Autofac;
using Messaging;
using Newtonsoft.Json;
using PCB;
using PDNAnalyzer.Contracts.Configuration;
using PDNAnalyzer.Contracts.DataModel;
using PDNAnalyzer.Contracts.DataModel.Enums;
using PDNAnalyzer.Contracts.Exceptions;
using PDNAnalyzer.Contracts.Helpers;
using PDNAnalyzer.Contracts.Repositories;
using PDNAnalyzer.Contracts.Services;
using PDNAnalyzer.DataModel;
using PDNAnalyzer.DataModel.Exporting;
using PDNAnalyzer.Extensions;
using SCH;
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading.Tasks;

namespace PDNAnalyzer.Repositories
{
    public partial class PDNARepository : IPDNARepository, IDisposable, ISimulationLogger
    {
        /// <summary>
        /// Exceptions from either phase, including the upload, are caught and reported to the
        /// message manager instead of reaching the caller. The two Task.Run blocks are awaited one
        /// after the other, so the upload phase only starts once the JSON file has been fully
        /// written and closed.
        /// </summary>
        public async Task ExportToServerAsync(IPDNADocument document, string mode)
        {
            string mrFileName;
            try
            {
                // With no usable document name, a random GUID names the file, so the export still
                // gets a unique file name.
                string projectFilename = Path.GetFileNameWithoutExtension(document.DocumentName);
                if (string.IsNullOrEmpty(projectFilename))
                {
                    projectFilename = Guid.NewGuid().ToString();
                }

                // The JSON is written beside the board file, or into the system temp folder if the
                // board path has no directory part.
                string outputSsdTempPath = Path.GetDirectoryName(((PDNADocument)document).BoardFileName);
                if (string.IsNullOrEmpty(outputSsdTempPath))
                {
                    outputSsdTempPath = Path.GetTempPath();
                }

                mrFileName = Path.Combine(outputSsdTempPath, projectFilename + ".json");

                await Task.Run(() =>
                {
                    // Voltage and current-density ranges are taken across all meshes, not per net,
                    // since null is passed as the net argument.
                    var meshes = document.SimulationResults.MeshResults.Children.ToArray();
                    document.VisualisationSettings.GetRangeForNet(meshes, null, MeshKind.VoltageDrop, out var minVoltage, out var maxVoltage);
                    document.VisualisationSettings.GetRangeForNet(meshes, null, MeshKind.CurrentDensity, out var minDensity, out var maxDensity);
                    var zVoltageCorrection = document.VisualisationSettings.CalculateBoardZCorrection(document.SimulationResults.Layers);

                    // Board origin falls back to 0,0 when the board field is null.
                    var mrDto = new SimulationMeshDto
                    {
                        MinVoltage = minVoltage,
                        MaxVoltage = maxVoltage,
                        MinDensity = minDensity,
                        MaxDensity = maxDensity,
                        BoardOriginX = board?.GetState_XOrigin() ?? 0,
                        BoardOriginY = board?.GetState_YOrigin() ?? 0,
                    };

                    foreach (var mesh in meshes)
                    {
                        mrDto.Meshes.Add(mesh.ToExportedMeshDto(document.VisualisationSettings, zVoltageCorrection));
                    }

                    // File.CreateText overwrites any earlier export with the same name; the using
                    // block closes the file before the upload phase reads it.
                    using (StreamWriter file = File.CreateText(mrFileName))
                    {
                        var serializer = new JsonSerializer();
                        serializer.Serialize(file, mrDto);
                    }
                });

                await Task.Run(() =>
                {
                    var currentProject = DxpHelper.GetCurrentProject();
                    if (currentProject == null)
                    {
                        return;
                    }

                    // Without a VCS project the upload goes out as a release: the release is
                    // looked up by the project file name, and nothing is sent if none is found.
                    var vcsProj = currentProject.DM_GetVCSProject() as RT_VcsInterfaces.IVcsProject;
                    if (vcsProj == null)
                    {
                        var release = FindReleaseRevisionByName(currentProject, document,
                            Path.GetFileNameWithoutExtension(currentProject.DM_ProjectFullPath()));
                        if (release != null)
                        {
                            SendSimulationData("release", mrFileName, release.FolderGUID, release.GUID);
                        }
                        return;
                    }

                    var projGuid = currentProject.DM_ManagedProjectGUID();
                    var hasProjGuid = !string.IsNullOrEmpty(projGuid);
                    // The comparison ignores case, so any casing of "DeveloperMode" turns off the
                    // work-in-progress upload; any other value, including null, turns it on.
                    var isWipMethod = !string.Equals(mode, "DeveloperMode", StringComparison.InvariantCultureIgnoreCase);

                    if (isWipMethod && hasProjGuid)
                    {
                        // Only the item at index 0 of the revision list is sent, and it is sent
                        // against the managed project GUID; projects without that GUID send
                        // nothing here.
                        var revisions = vcsProj.GetRevisions(
                            Path.GetDirectoryName(currentProject.DM_ProjectFullPath()), null);
                        if (revisions != null && revisions.GetCount() > 0)
                        {
                            var latest = revisions.GetItems(0) as RT_VcsInterfaces.IVcsRevisionInfo;
                            if (latest != null)
                            {
                                SendSimulationData("wip", mrFileName, projGuid, latest.GetRevision());
                            }
                        }
                    }
                });
            }
            catch (Exception e)
            {
                ReportToMessageManager(document?.DocumentName, SimulationLogItemSeverity.Error, e.Message);
            }
        }

        /// <summary>
        /// Posts the exported file as a multipart request to the Simulation push endpoint. The
        /// endpoint is derived from the discovery service's MCADCS URL by removing the
        /// "/McadService.svc" part and appending the API path. The session id from the server
        /// manager is sent as the Authorization header, and the response from Execute is not
        /// examined.
        /// </summary>
        private static void SendSimulationData(string projectType, string fileName, string projectGuid, string revision)
        {
            // Use RestSharp directly with unlimited timeout to avoid 10-minute timeout
            RestSharp.RestClient client = new RestSharp.RestClient(new Uri(DXP.IEDMS_DXPServerManagerHelper.GetDiscoveryService(EDP.Utils.GetDXPServerManager()).GetServiceURL("MCADCS").Replace("/McadService.svc", string.Empty), UriKind.Absolute).AbsoluteUri + "/api/v2.0/Simulation/push") { Timeout = -1 };

            RestSharp.RestRequest request = new RestSharp.RestRequest(RestSharp.Method.POST);
            request.AddHeader("Authorization", EDP.Utils.GetDXPServerManager()?.GetSessionID());

            // The metadata carries only the bare file name, not its path, while the file content
            // itself is attached below.
            string requestJson = JsonConvert.SerializeObject(new
            {
                ProjectGuid = projectGuid,
                Creator = "PdnAnalyzer",
                Data = new
                {
                    ProjectType = projectType,
                    Revision = revision,
                    MdProjectId = string.Empty,
                    FileNames = new
                    {
                        FileName = Path.GetFileName(fileName)
                    }
                }
            });
            request.AddParameter("requestJson", requestJson);
            request.AddFile("requestFiles", fileName);

            client.Execute(request);
        }

        /// <summary>
        /// Finds the vault item revision whose HRID is "SRC-" plus the given name among revisions
        /// tagged with this project's managed GUID. Returns null when no revisions are tagged, when
        /// none has that HRID, or when a vault call throws, which is reported to the message
        /// manager.
        /// </summary>
        private Melnotro.Sdk.DxpAppServer.VaultItemRevision FindReleaseRevisionByName(RT_Workspace.IProject project, IPDNADocument document, string releaseName)
        {
            try
            {
                var releaseSrcName = "SRC-" + releaseName;
                var mrService = new Melnotro.Sdk.DxpAppServer.VaultClient(
                    DXP.IEDMS_DXPServerManagerHelper.GetDiscoveryService(EDP.Utils.GetDXPServerManager()).VaultUrl())
                { SessionID = EDP.Utils.GetDXPServerManager()?.GetSessionID() };

                // Single quotes in the GUID are doubled so the value stays inside the quoted
                // literal of the query text.
                var defResults = mrService.GetItemRevisionParameters($"HRID = 'melnotro.project.guid' AND ParameterValue = '{project.DM_ManagedProjectGUID()?.Replace("'", "''")}'");
                var projectMrs =
                    defResults.Select(m => m.ItemRevisionGUID)
                        .Distinct()
                        .ToList();
                // Each revision GUID is wrapped in quotes (with its own quotes doubled) so the
                // list can be joined into an IN clause, e.g. 'a','b'.
                var itemRevisionGUIDs = projectMrs.Select(m => $"'{m?.Replace("'", "''")}'").Distinct();
                if (!projectMrs.Any())
                {
                    return null;
                }

                var projectGUIDsList = string.Join(",", itemRevisionGUIDs);
                // Revisions are ordered newest release date first, so if several share the HRID
                // the most recently released one is returned.
                var filteredMrs = mrService.GetItemRevisions($"GUID IN ({projectGUIDsList})", new Melnotro.Sdk.DxpAppServer.VaultRequestOptions(Melnotro.Sdk.DxpAppServer.VaultRequestOption.Parameters, Melnotro.Sdk.DxpAppServer.VaultRequestOption.loMetaData, Melnotro.Sdk.DxpAppServer.VaultRequestOption.GetById)).OrderByDescending(x => x.ReleaseDate);
                return filteredMrs.FirstOrDefault(it => string.Equals(it.HRID, releaseSrcName));
            }
            catch (Exception e)
            {
                ReportToMessageManager(document?.DocumentName, SimulationLogItemSeverity.Error, e.Message);
            }

            return null;
        }

        /// <summary>
        /// Forwards the feature name to the analytics monitor.
        /// </summary>
        public void TrackState(string feature)
        {
            AnalyticsMonitor.TrackFeature(feature);
        }

        #region Internal methods

        /// <summary>
        /// Collects every via on the board as a (size, hole size) pair and orders them by size.
        /// Via1Size is set from the Item2 value of the first entry and Via2Size from that of the
        /// last, both converted with CoordToMils. With no board or no vias, the settings stay
        /// unchanged.
        /// </summary>
        private void LoadMinMaxViasInfo(ISimulationSettings settings, IPCB_Board pcbBoard)
        {
            // Arrange vias
            var vias = new List<Tuple<int, int>>();
            if (pcbBoard != null)
            {
                var pcbGroupIterator = pcbBoard.BoardIterator_Create();
                try
                {
                    // Iterator filters restrict the walk to via objects on all layers.
                    pcbGroupIterator.AddFilter_ObjectSet(new TObjectSet(TObjectId.eViaObject));
                    pcbGroupIterator.AddFilter_LayerSet(PCBConstant.V6AllLayersSet);
                    pcbGroupIterator.AddFilter_Method(TIterationMethod.eProcessAll);

                    IPCB_Primitive pcbObject = pcbGroupIterator.FirstPCBObject();
                    while (pcbObject != null)
                    {
                        if (pcbObject is IPCB_Via pcbVia)
                        {
                            var via = pcbVia.GetState_Size();
                            var hole = pcbVia.GetState_HoleSize();

                            vias.Add(new Tuple<int, int>(via, hole));
                            pcbObject = pcbGroupIterator.NextPCBObject();
                        }
                    }
                }
                finally
                {
                    pcbBoard.BoardIterator_Destroy(ref pcbGroupIterator);
                }
            }

            var sortedVias = vias.OrderBy(x => x.Item1).ToArray();
            if (sortedVias.Length > 0)
            {
                // The cast requires settings to be the concrete SimulationSettings type; any other
                // implementation throws here.
                var settingsModel = (SimulationSettings)settings;
                var minVia = sortedVias.First();
                settingsModel.Via1Size = minVia.Item2.CoordToMils();
                var maxVia = sortedVias.Last();
                settingsModel.Via2Size = maxVia.Item2.CoordToMils();
            }
        }


        /// <summary>
        /// Builds one NetDataModel per board net, recording whether the net touches any polygon or
        /// plane and how many pads it connects. Returns an empty list when the board is null.
        /// </summary>
        private IEnumerable<NetDataModel> GetNetList(IPCB_Board pcbBoard)
        {
            var ret = new List<NetDataModel>();

            if (pcbBoard != null)
            {
                var pcbGroupIterator = pcbBoard.BoardIterator_Create();
                try
                {
                    pcbGroupIterator.AddFilter_ObjectSet(new TObjectSet(TObjectId.eNetObject));
                    pcbGroupIterator.AddFilter_LayerSet(PCBConstant.V6AllLayersSet);
                    pcbGroupIterator.AddFilter_Method(TIterationMethod.eProcessAll);

                    IPCB_Primitive pcbObject = pcbGroupIterator.FirstPCBObject();
                    while (pcbObject != null)
                    {
                        if (pcbObject is IPCB_Net ipcbNetItem)
                        {
                            var item = new NetDataModel(ipcbNetItem.GetState_UniqueId(), ipcbNetItem.GetState_Name());
                            // Each call here opens a full board scan in
                            // GetNetConnectedToPolygonOrPlanes, so the cost grows with nets times
                            // polygons.
                            item.ConnectWithPolyAndPlanes = GetNetConnectedToPolygonOrPlanes(ipcbNetItem);
                            item.Connections = GetNetConnection(ipcbNetItem);
                            ret.Add(item);
                            pcbObject = pcbGroupIterator.NextPCBObject();
                        }
                    }
                }
                finally
                {
                    pcbBoard.BoardIterator_Destroy(ref pcbGroupIterator);
                }
            }

            return ret;
        }

        /// <summary>
        /// Scans polygons and split planes on the board and returns true at the first one whose net
        /// equals the given net; the finally block still destroys the iterator on that early
        /// return.
        /// </summary>
        private bool GetNetConnectedToPolygonOrPlanes(IPCB_Net net)
        {
            var pcbBoard = net.GetState_Board();

            var pcbGroupIterator = pcbBoard.BoardIterator_Create();
            try
            {
                TObjectId[] filterForPolygons =
                {
                    TObjectId.ePolyObject, // polygon includes split planes as well as manually placed polygons
                    TObjectId.eSplitPlaneObject // Also include negative ePlanes objects (in case of "cutouts")
                };
                pcbGroupIterator.AddFilter_ObjectSet(new TObjectSet(filterForPolygons));
                pcbGroupIterator.AddFilter_LayerSet(PCBConstant.V6AllLayersSet);
                pcbGroupIterator.AddFilter_Method(TIterationMethod.eProcessAll);

                IPCB_Primitive pcbObject = pcbGroupIterator.FirstPCBObject();
                while (pcbObject != null)
                {
                    var objectNet = pcbObject.GetState_Net();
                    if (objectNet == net)
                    {
                        return true;
                    }

                    pcbObject = pcbGroupIterator.NextPCBObject();
                }
            }
            finally
            {
                pcbBoard.BoardIterator_Destroy(ref pcbGroupIterator);
            }

            return false;
        }

        /// <summary>
        /// Counts the pad objects in the net's own group, which serves as the net's connection
        /// count; other primitive kinds are ignored.
        /// </summary>
        private int GetNetConnection(IPCB_Net net)
        {
            var ret = 0;

            var pcbGroupIterator = net.GroupIterator_Create();
            try
            {
                IPCB_Primitive pcbObject = pcbGroupIterator.FirstPCBObject();
                while (pcbObject != null)
                {
                    if (pcbObject.GetState_ObjectID() == TObjectId.ePadObject)
                    {
                        ret++;
                    }
                    pcbObject = pcbGroupIterator.NextPCBObject();
                }
            }
            finally
            {
                net.GroupIterator_Destroy(ref pcbGroupIterator);
            }

            return ret;
        }

        /// <summary>
        /// Cross-probes from an analyzer component to its schematic component. A unique-id match,
        /// compared after TrimUniqueId, probes at once and returns. Otherwise the designator match
        /// that comes last across all schematic documents (compared ignoring case) is probed, and
        /// nothing happens if there is no match at all.
        /// </summary>
        public void CrossProbe(IComponentDataModel modelComponent)
        {
            var project = DxpHelper.GetProjectByDocumentName(board);
            // Component mappings are requested for the board file before the schematic components
            // are read; the result is not used here.
            project.DM_ComponentMappings(board.GetState_FileName());
            
            RT_Workspace.IComponent candidate = null;
            foreach (var prjDocument in DxpHelper.GetSchematicDocuments(project))
            {
                foreach (var component in GetDocumentComponents(prjDocument))
                {
                    if (TrimUniqueId(component.DM_UniqueId()) == TrimUniqueId(modelComponent.SchUniqueId))
                    {
                        component.DM_DoCrossProbe();
                        return;
                    }

                    if (string.Equals(component.DM_LogicalDesignator(), modelComponent.Designator, StringComparison.InvariantCultureIgnoreCase))
                    {
                        candidate = component;
                    }
                }
            }

            candidate?.DM_DoCrossProbe();
        }

        /// <summary>
        /// Keeps only the text after the last backslash, e.g. "\A1\B2" gives "B2". An id with no
        /// backslash, or one ending in a backslash such as "A1\", is returned whole.
        /// </summary>
        private string TrimUniqueId(string identity)
        {
            int offset = identity.LastIndexOf(@"\", StringComparison.Ordinal);
            return offset != -1 && offset != identity.Length - 1 ? identity[(offset + 1)..] : identity;
        }

        /// <summary>
        /// Builds analyzer component models for every PCB component that has a designator text.
        /// Pins and location come from the PCB; schematic identifiers, pin names and parameters are
        /// added when a schematic component with a matching unique-id name exists. Components with
        /// a positive Resistance are reported as hint messages.
        /// </summary>
        private IEnumerable<IComponentDataModel> GetComponentList(PDNADocument doc, IPCB_Board pcbBoard)
        {
            var schComponents = new Dictionary<string, RT_Workspace.IComponent>();
            var project = DxpHelper.GetProjectByDocumentName(pcbBoard);
            project.DM_ComponentMappings(pcbBoard.GetState_FileName());

            foreach (var schComponent in DxpHelper.GetSchematicDocuments(project).SelectMany(GetDocumentComponents))
            {
                // Schematic components are keyed by unique-id name; if two share a name, the later
                // one replaces the earlier.
                schComponents[schComponent.DM_UniqueIdName()] = schComponent;
            }

            var dataModel = project.DM_DataModel();

            var ret = new List<IComponentDataModel>();
            var pcbGroupIterator = pcbBoard.BoardIterator_Create();
            try
            {
                pcbGroupIterator.AddFilter_ObjectSet(new TObjectSet(TObjectId.eComponentObject));
                pcbGroupIterator.AddFilter_LayerSet(PCBConstant.V6AllLayersSet);
                pcbGroupIterator.AddFilter_Method(TIterationMethod.eProcessAll);

                IPCB_Primitive pcbObject = pcbGroupIterator.FirstPCBObject();
                while (pcbObject != null)
                {
                    var pcbComponent = pcbObject as IPCB_Component;
                    var pcbComponentName = pcbComponent?.GetState_Name()?.GetState_Text();
                    var pcbComponentComment = pcbComponent?.GetState_Comment()?.GetState_Text();

                    // Components with no designator text are skipped entirely, and a missing
                    // comment becomes an empty string.
                    if (!string.IsNullOrEmpty(pcbComponentName))
                    {
                        if (string.IsNullOrEmpty(pcbComponentComment))
                        {
                            pcbComponentComment = string.Empty;
                        }

                        var componentModel = new ComponentDataModel(pcbComponent.GetState_UniqueId(),
                            pcbComponentName, pcbComponent.GetState_SourceDescription(), pcbComponentComment);
                        componentModel.FootprintId = GetFootprintId(pcbComponent);
                        SetStateFromPcbComponent(doc, componentModel, pcbComponent);

                        // The PCB source unique id is a path-like string, and only its final
                        // segment is used as the lookup key into the schematic map.
                        var schCompFullName = Path.GetFileName(pcbComponent.GetState_SourceUniqueId());
                        if (!string.IsNullOrEmpty(schCompFullName) && schComponents.TryGetValue(schCompFullName, out var schComponent))
                        {
                            var schDocComponent = GetSchematicComponent(schComponent, dataModel);
                            if (schDocComponent != null)
                            {
                                SetStateFromSchComponent(componentModel, schDocComponent);
                            }

                            var propertyCount = schComponent.DM_ParameterCount();
                            for (var i = 0; i < propertyCount; i++)
                            {
                                var param = schComponent.DM_Parameters(i);
                                // Parameters already on the model are kept, so for a repeated name
                                // only the first value is stored.
                                if (!componentModel.Parameters.ContainsKey(param.DM_Name()))
                                {
                                    componentModel.Parameters.Add(param.DM_Name(), param.DM_Value());
                                }
                            }
                        }

                        ret.Add(componentModel);
                    }

                    pcbObject = pcbGroupIterator.NextPCBObject();
                }

                foreach (var component in ret)
                {
                    if (component.Resistance > 0)
                    {
                        DxpHelper.ReportHintMessage(Path.GetFileName(pcbBoard.GetState_FileName()), $"{component.Value} ==> {component.Resistance}");
                    }
                }
            }
            finally
            {
                pcbBoard.BoardIterator_Destroy(ref pcbGroupIterator);
            }

            return ret;
        }

        /// <summary>
        /// Resolves the schematic object behind a workspace component through the unified data
        /// model, inside a BeginRead/EndRead pair. Returns null when there is no data model, when
        /// the handle does not resolve to an ISch_Component, or when the lookup throws.
        /// </summary>
        private ISch_Component GetSchematicComponent(RT_Workspace.IComponent component, RT_Workspace.IUnifiedDataModel dataModel)
        {
            ISch_Component ret = null;

            if (dataModel == null)
            {
                return null;
            }

            dataModel.BeginRead();
            try
            {
                if (dataModel.SupportsInterface(component.DM_SchHandle(), out var magicObject) && magicObject != null)
                {
                    ret = magicObject as ISch_Component;
                }
            }
            catch (Exception)
            {
            }
            finally
            {
                dataModel.EndRead();
            }

            return ret;
        }

        /// <summary>
        /// Lazily yields the non-null components of a document; the count is read again on every
        /// loop pass.
        /// </summary>
        private IEnumerable<RT_Workspace.IComponent> GetDocumentComponents(RT_Workspace.IDocument document)
        {
            for (var i = 0; i < document.DM_ComponentCount(); ++i)
            {
                var component = document.DM_Components(i);

                if (component != null)
                {
                    yield return component;
                }
            }
        }
        
        /// <summary>
        /// Lazily yields primitives of a PCB group filtered by object kind and an optional
        /// predicate; no object ids means no kind filter. Because this is an iterator, the group
        /// iterator is only destroyed when enumeration completes or the enumerator is disposed, so
        /// callers should finish or dispose it.
        /// </summary>
        public IEnumerable<IPCB_Primitive> GetPcbGroupObjects(IPCB_Group pcbGroup, Predicate<IPCB_Primitive> acceptPrimitiveFunc = null, params TObjectId[] objectIds)
        {
            var groupIterator = pcbGroup.GroupIterator_Create();
            try
            {
                if (objectIds.Count() == 0)
                {
                    groupIterator.SetState_FilterAll();
                }
                else
                {
                    groupIterator.AddFilter_ObjectSet(new TObjectSet(objectIds));
                }

                IPCB_Primitive item = groupIterator.FirstPCBObject();
                while (item != null)
                {
                    if (acceptPrimitiveFunc == null || acceptPrimitiveFunc(item))
                    {
                        yield return item;
                    }

                    item = groupIterator.NextPCBObject();
                }
            }
            finally
            {
                pcbGroup.GroupIterator_Destroy(ref groupIterator);
            }
        }
        
        /// <summary>
        /// Identifies a pad by name and position, e.g. pad "1" at (1000, 2000) gives "1-1000-2000".
        /// </summary>
        private string GetPcbPadHash(IPCB_Pad pad)
        {
            return $"{pad.GetState_Name()}-{pad.GetState_XLocation()}-{pad.GetState_YLocation()}";
        }

        /// <summary>
        /// Replaces the model's pins with one pin per distinct pad hash among pads that have a net,
        /// then sets the model's location from the PCB component.
        /// </summary>
        private void SetStateFromPcbComponent(PDNADocument doc, ComponentDataModel componentModel, IPCB_Component component)
        {
            var pins = new List<IPinDataModel>();
            var pinHashes = new HashSet<string>();
            // ToList enumerates the group fully up front, so the group iterator is destroyed
            // before the loop body runs.
            foreach (var pcbPad in GetPcbGroupObjects(component, p => p.GetState_Net() != null, TObjectId.ePadObject).Cast<IPCB_Pad>().ToList())
            {
                var hash = GetPcbPadHash(pcbPad);
                if (!pinHashes.Contains(hash))
                {
                    var location = new LocationDataModel(pcbPad.GetState_XLocation(), pcbPad.GetState_YLocation());
                    // If the pad's net name is not in AvailableNetsMap, TryGetValue leaves
                    // netModel null and the pin is created without a net model.
                    doc.AvailableNetsMap.TryGetValue(pcbPad.GetState_Net().GetState_Name(), out var netModel);
                    var pin = new PinDataModel(pcbPad.GetState_UniqueId(), componentModel, pcbPad.GetState_Name(), netModel, pcbPad.GetState_PinDescriptorString(), location);
                    pins.Add(pin);
                    pinHashes.Add(hash);
                }
            }

            componentModel.PinsClear();
            componentModel.AddPinsRange(pins);

            var componentLocation = new LocationDataModel(component.GetState_XLocation(), component.GetState_YLocation());
            componentModel.SetLocation(componentLocation);
        }

        /// <summary>
        /// Copies schematic identifiers onto the model and renames each PCB pin after the first
        /// schematic pin with the same designator; pins without a match keep their names.
        /// </summary>
        private void SetStateFromSchComponent(ComponentDataModel component, ISch_Component schComponent)
        {
            component.SchUniqueId = schComponent.GetState_UniqueId();
            component.VaultGuid = schComponent.GetState_VaultGUID();
            component.ItemGuid = schComponent.GetState_ItemGUID();
            component.RevisionGuid = schComponent.GetState_RevisionGUID();
            component.DesignItemId = schComponent.GetState_DesignItemId();
            var schPins = GetComponentPins(schComponent);
            foreach (var pcbPin in component.Pins.OfType<PinDataModel>())
            {
                var schPin = schPins.FirstOrDefault(x => x.GetState_Designator() == pcbPin.Designator);
                if (schPin != null)
                {
                    pcbPin.Name = schPin.GetState_Name();
                }
            }
        }

        /// <summary>
        /// Returns the footprint pattern, or pattern plus "_" plus library reference when the
        /// component has a source unique id, e.g. "SOIC8" and "LM358" give "SOIC8_LM358". Null
        /// parts count as empty strings.
        /// </summary>
        private string GetFootprintId(IPCB_Component component)
        {
            var footprintName = component.GetState_Pattern() ?? string.Empty;
            if (component.GetState_SourceUniqueId() == null)
            {
                return footprintName;
            }

            return footprintName + "_" + (component.GetState_SourceLibReference() ?? string.Empty);
        }

        /// <summary>
        /// Collects the component's schematic pins into a list eagerly, so the schematic iterator
        /// is destroyed before the pins are returned.
        /// </summary>
        private IEnumerable<ISch_Pin> GetComponentPins(ISch_Component component)
        {
            var ret = new List<ISch_Pin>();
            var schIterator = component.SchIterator_Create();
            try
            {
                var iteratorLayers = new SCH.TObjectSet { Rt_Schematic.TObjectId.ePin };
                schIterator.AddFilter_ObjectSet(iteratorLayers);
                var schObject = schIterator.FirstSchObject();
                while (schObject != null)
                {
                    var pin = schObject as ISch_Pin;

                    if (pin != null)
                    {
                        ret.Add(pin);
                    }

                    schObject = schIterator.NextSchObject();
                }
            }
            finally
            {
                component.SchIterator_Destroy(ref schIterator);
            }

            return ret;
        }
        #endregion 
    }
}
