/*
 * Collects the output of one simulation run and turns it into pass/fail results. The Load methods
 * read the mesh JSON and the via, pin and virtual-pin CSV files, matching pin rows to board pins
 * by their ODB designators, and ReadyToAnalyze reports when these inputs are present.
 * AnalyzeResult then builds a spatial grid of vias, applies via current limits, collects per-net
 * current density violations and builds one NetworkResult per network, which FullyLoaded and
 * IsPassCritieria depend on. A map from mesh children to drawn mesh ids turns viewer picks into
 * interpolated voltage or current density values. DataState and the stored settings track whether
 * the results still match the current settings.
 */
using PCB;
using PDNA.DataModel;
using PDNA.DataModel.ResultDataModel;
using PDNAnalyzer.Data.Common;
using PDNAnalyzer.Data.Settings;
using PDNAnalyzer.Source_Code;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using static PDNA.DataModel.ResultDataModel.NetResult;

namespace PDNAnalyzer.Data
{
    public class SimulateResult
    {
        /// <summary>
        /// Grid parameters handed to RegularNet, one for the X and Y axes and one for the Z axis,
        /// when AnalyzeResult builds the via lookup grid.
        /// </summary>
        private const int ViasRegularNetCacheNetSizeXY = 40;
        private const int ViasRegularNetCacheNetSizeZ = 5;
        private JsonResult jsonResult;
        private List<ViaResult> viasResult;
        private CsvViasResult csvViasResult;
        private List<PinObjectResult> pinsResult;
        private List<VirtualPinResult> virtualPinsResult;
        private List<NetworkResult> networkResults;
        private List<NetResult> netsResult;
        /// <summary>
        /// Spatial index of via bound boxes, rebuilt by AnalyzeResult and queried by FindVia; it is
        /// null before the first analysis.
        /// </summary>
        private RegularNet<CsvViaResultItem> viasRegularNet;
        /// <summary>
        /// Empty at construction, Loaded through MarkDataQualityAsLoaded, Analized at the end of
        /// AnalyzeResult, and Obsoleted only when MarkDataAsObsoleted is called.
        /// </summary>
        public enum DataState
        {
            Empty,
            Loaded,
            Analized,
            Obsoleted
        }

        public double TotalPowerConsumption { get; set; }
        public SimulationSettings LastSuccessfullSettings { get; private set; }
        public DataState CurrentDataState { get; private set; }

        /// <summary>
        /// Links each mesh child to the id it was drawn under; FindJsonResultChild and
        /// CalculatePatchValue both search it by value, so those lookups are linear in the number
        /// of meshes.
        /// </summary>
        Dictionary<JsonResultChild, int> meshIdMap = new Dictionary<JsonResultChild, int>();

        public SimulateResult()
        {
            CurrentDataState = DataState.Empty;
        }

        public RegularNet<CsvViaResultItem> ViasRegularNet => viasRegularNet;

        /// <summary>
        /// Without a stored successful run there is nothing to be stale against, so NoObsoleted is
        /// returned; otherwise the stored settings are compared with the current ones.
        /// </summary>
        public SimulationSettingsBase.ObsolescenceType GetObsoletnce(SimulationSettings currentSettings)
        {
            if (LastSuccessfullSettings == null)
            {
                return SimulationSettingsBase.ObsolescenceType.NoObsoleted;
            }
            return LastSuccessfullSettings.Compare(currentSettings);
        }

        public void MarkDataQualityAsLoaded(SimulationSettings lastSuccessfullSettings)
        {
            CurrentDataState = DataState.Loaded;
            // This clone is what GetObsoletnce later compares against the current settings.
            LastSuccessfullSettings = lastSuccessfullSettings.Clone(lastSuccessfullSettings.Simulator);
        }

        public void MarkDataQualityAsAnalized()
        {
            CurrentDataState = DataState.Analized;
        }

        public void MarkDataAsObsoleted()
        {
            CurrentDataState = DataState.Obsoleted;
        }
        public bool FullyLoaded()
        {
            // all results are loaded
            if (!ReadyToAnalyze())
            {
                return false;
            }
            // networkResults is set only by AnalyzeResult, so this stays false until an analysis
            // has run, even when every input file is loaded.
            if (networkResults == null)
            {
                return false;
            }
            return true;
        }

        public bool ReadyToAnalyze()
        {
            // all results are loaded
            if (jsonResult == null || jsonResult.Children == null || jsonResult.Children.Count == 0)
            {
                return false;
            }

            // An empty via list is accepted; only the pin and virtual-pin lists must contain
            // entries.
            if (viasResult == null)
            {
                return false;
            }

            if (pinsResult == null || pinsResult.Count == 0)
            {
                return false;
            }

            if (virtualPinsResult == null || virtualPinsResult.Count == 0)
            {
                return false;
            }
            return true;
        }

        public IEnumerable<PinObjectResult> PinsResult => pinsResult;
        public IEnumerable<VirtualPinResult> VirtualPinsResult => virtualPinsResult;
        public IEnumerable<ViaResult> ViasResult => viasResult;
        public IEnumerable<NetResult> NetsResult => netsResult;
        public CsvViasResult CsvViasResult => csvViasResult;
        public JsonResult JsonResult => jsonResult;
        /// <summary>
        /// Returns null both before any analysis and when the network has no result.
        /// </summary>
        public NetworkResult GetNetworkResult(NetworkModel network)
        {
            if (networkResults != null)
            {
                return networkResults.FirstOrDefault(x => x.Network == network);
            }
            return null;
        }
        public List<NetworkResult> GetNetworkResults()
        {
            return networkResults;
        }

        public CompPinResult FindCompPinResult(NetworkModel network, CompPinModel pinModel)
        {
            NetworkResult networkResult = GetNetworkResult(network);
            if (networkResult != null)
            {
                return networkResult.CompPinModelResults.FirstOrDefault(x => x.PinModel == pinModel);
            }
            return null;
        }

        /// <summary>
        /// The file is opened before the previous result is released, so a missing file leaves the
        /// current result in place; BeforeDestroying runs on the old result just before the new
        /// JSON replaces it.
        /// </summary>
        public void LoadMeshResultFromFile(string fileName)
        {
            using (StreamReader file = File.OpenText(fileName))
            {
                if (jsonResult != null)
                {
                    jsonResult.BeforeDestroying();
                }
                jsonResult = Newtonsoft.Json.JsonConvert.DeserializeObject<JsonResult>(file.ReadToEnd());
            }
        }

        public void ClearMeshesMap()
        {
            meshIdMap.Clear();
        }

        /// <summary>
        /// With duplicate ids, the first match in dictionary enumeration order wins; null means no
        /// child is mapped to the id.
        /// </summary>
        public JsonResultChild FindJsonResultChild(int meshId)
        {
            foreach (var child in meshIdMap.Keys)
            {
                if (meshIdMap[child] == meshId)
                {
                    return child;
                }
            }
            return null;
        }
        /// <summary>
        /// Registering a child a second time overwrites its id instead of throwing, as
        /// Dictionary.Add would.
        /// </summary>
        public void UpdateMeshIdMap(JsonResultChild child, int meshId)
        {
            if (meshIdMap.ContainsKey(child))
            {
                meshIdMap[child] = meshId;
            }
            else
            {
                meshIdMap.Add(child, meshId);
            }
        }
        /// <summary>
        /// Each virtual-pin row goes through a chain of lookups: its component designator to an ID
        /// in the component-id CSV, that ID to a VirtualCompId, its pin designator to a pin-to-pin
        /// row, and that row's component and pin designators to a board pin. A row that fails any
        /// step is dropped without notice, and each step takes the first match.
        /// </summary>
        public void LoadVirtualPinsResult(BoardInformation boardInfo, IEnumerable<PinObject> pinObjects, IEnumerable<VirtualCompId> vcompIds, string vpinsFileName, string vpin2pinFileName, string vcomp2IdFileName)
        {
            virtualPinsResult = new List<VirtualPinResult>();
            CsvVirtualPinsResult csvVirtualPinsResult = new CsvVirtualPinsResult(vpinsFileName);
            CsvVirtualComponentIds csvVirtualComponentIds = new CsvVirtualComponentIds(vcomp2IdFileName);
            CsvPin2PinResult csvPin2PinResult = new CsvPin2PinResult(vpin2pinFileName);
            foreach (var item in csvVirtualPinsResult.VirtualPinsResult)
            {
                var csvCompIdItem = csvVirtualComponentIds.VirtualCompIDs.FirstOrDefault(x => x.ComponentDesignator == item.ComponentDesignator);
                if (csvCompIdItem != null)
                {
                    var vcompIdItem = vcompIds.FirstOrDefault(x => x.ID.ToString() == csvCompIdItem.ID);
                    if (vcompIdItem != null)
                    {
                        // Pin designators in the virtual-pin CSV are joined with a hyphen, so a
                        // pin-to-pin row for virtual component VC1, pin 3, matches the designator
                        // VC1-3.
                        var csvPin2PinItem = csvPin2PinResult.Pin2Pins.FirstOrDefault(x => item.PinDesignator == x.VirtualComponentDesignator + "-" + x.VirtualPinDesignator);
                        if (csvPin2PinItem != null)
                        {
                            var pinObject = pinObjects.FirstOrDefault(x => x != null && x.Component != null &&
                            boardInfo.GetOdbComponentDesignator(x.Component) == csvPin2PinItem.ComponentDesignator &&
                            boardInfo.GetOdbPinDesignator(x) == csvPin2PinItem.PinDesignator
                            );
                            if (pinObject != null)
                            {
                                // Current is stored as a magnitude, so a negative CSV value
                                // becomes positive.
                                virtualPinsResult.Add(new VirtualPinResult(vcompIdItem.Model, pinObject, item.Voltage, System.Math.Abs(item.Current)));
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Rows whose component and pin designators match no board pin are skipped; the list is
        /// replaced on every call.
        /// </summary>
        public void LoadPinsResult(string fileName, BoardInformation boardInfo, IEnumerable<PinObject> pinObjects)
        {
            pinsResult = new List<PinObjectResult>();
            CsvPinsResult csvPinsResult = new CsvPinsResult(fileName);
            foreach (var item in csvPinsResult.PinsResult)
            {
                var pinObject = pinObjects.FirstOrDefault(x => x != null && x.Component != null &&
                boardInfo.GetOdbComponentDesignator(x.Component) == item.ComponentDesignator &&
                boardInfo.GetOdbPinDesignator(x) == item.PinDesignator
                );
                if (pinObject != null)
                {
                    pinsResult.Add(new PinObjectResult(pinObject, item.Voltage, System.Math.Abs(item.Current)));
                }
            }
        }

        /// <summary>
        /// Looks up the via whose bound box holds the point on the given layer, using board
        /// coordinates converted to mils and the layer's Z. Returns null when the layer has no info
        /// or no via is close enough, and needs the grid built by AnalyzeResult.
        /// </summary>
        public CsvViaResultItem FindVia(int x, int y, LayerObject layer)
        {
            if (layer.Info == null)
            {
                return null;
            }
            double layerZInMm = layer.Info.Z;
            double mx = Common.Math.ConvertCoordToMil(x);
            double my = Common.Math.ConvertCoordToMil(y);
            double z = Common.Math.ConvertMMsToMil(layerZInMm * 1000);
            // The grid narrows the search to vias near the point before the exact containment and
            // distance tests.
            IEnumerable<CsvViaResultItem> vias = viasRegularNet.GetObjectsForPoint(mx, my, 1);
            // Containment uses a tolerance of 1, and the squared center-distance limit of 500
            // allows a radius of about 22.4 units; the first via that passes both tests is
            // returned.
            foreach (CsvViaResultItem v in vias)
            {
                // contains x,y,z
                if (v.ObjectPosition != null && v.ObjectPosition.BoundBox.IsPointInRange(mx, my, z, 1))
                {
                    // distance so 20 mils from via
                    if (v.ObjectPosition.BoundBox.DistanceSqrFromCenter(mx, my) <= 500) //20 * 20 = 400 + 100
                    {
                        return v;
                    }
                }
            }
            return null;
        }
        /// <summary>
        /// The mesh result loaded at this moment is passed to CsvViasResult. Each parsed row is
        /// copied into a ViaResult whose hole diameter becomes ViaSize, and its limits are filled
        /// in later by AnalyzeResult.
        /// </summary>
        public void LoadViasResult(string fileName, IPCB_Board board, IList<LayerObject> layers, double viaWallThicknessInMil)
        {
            viasResult = new List<ViaResult>();
            csvViasResult = new CsvViasResult(fileName, board, layers, JsonResult, viaWallThicknessInMil);
            foreach (var csvVia in csvViasResult.ViasResult)
            {
                ViaResult viaItem = new ViaResult()
                {
                    Net = csvVia.Net,
                    LocationX = csvVia.LocationX,
                    LocationY = csvVia.LocationY,
                    StartLayer = csvVia.StartLayer,
                    EndLayer = csvVia.EndLayer,
                    StartLayerVoltage = csvVia.StartLayerVoltage,
                    EndLayerVoltage = csvVia.EndLayerVoltage,
                    Current = csvVia.Current,
                    MaxCurrentDensity = csvVia.MaxCurrentDensity,
                    ViaSize = csvVia.HoleDiameter,
                };
                viasResult.Add(viaItem);
            }
        }

        /// <summary>
        /// A network counts as a root when one of its pin models is a battery source and no
        /// regulator outputs into it.
        /// </summary>
        private bool IsRootNetwork(NetworkModel network, IEnumerable<VoltageRegulatorModel> vrms)
        {
            return (network.PinModels.FirstOrDefault(x => x is BatterySourceModel) != null &&
                !vrms.Any(x => x.OutNetwork == network));
        }

        /// <summary>
        /// Needs the mesh and via results loaded, since both are dereferenced here. The steps run
        /// in order: rebuild the via grid, filter current density noise, set via limits, build
        /// per-net results, build one NetworkResult per network from those net results, then sum
        /// their power.
        /// </summary>
        public void AnalyzeResult(SimulatorManager simulator, ConductorsSettings conductorsSettings, IEnumerable<NetworkModel> networks, IEnumerable<VoltageRegulatorModel> vrms)
        {
            // Rebuilt on every analysis so the grid follows the currently loaded mesh and vias.
            viasRegularNet = null;
            if (viasRegularNet == null)
            {
                BoundBox jsonBoundBox = jsonResult.BoundingBox;
                // The grid spans the mesh bounding box, and each via is inserted by its own bound
                // box.
                viasRegularNet = new RegularNet<CsvViaResultItem>(jsonBoundBox.DimensionX.Min, jsonBoundBox.DimensionX.Max, ViasRegularNetCacheNetSizeXY,
                    jsonBoundBox.DimensionY.Min, jsonBoundBox.DimensionY.Max, ViasRegularNetCacheNetSizeXY,
                    jsonBoundBox.DimensionZ.Min, jsonBoundBox.DimensionZ.Max, ViasRegularNetCacheNetSizeZ);
                foreach (var item in csvViasResult.ViasResult)
                {
                    viasRegularNet.AddRect(item.ObjectPosition.BoundBox, 1, item);
                }
            }

            // Filtering receives this object and runs after the grid exists, before any density
            // limit is checked.
            jsonResult.FilterCurrentDensityNoise(this, simulator.Settings.Visualisation.EnableCurrentDensityNoiseFiltering);

            if (ViasResult != null)
            {
                foreach (ViaResult viaItem in ViasResult)
                {
                    // update via parameters
                    double viaSize = EDP.Utils.CoordToMils(viaItem.ViaSize);
                    // ViaSize is in board coordinates and is converted to mils for the drill
                    // current table lookup.
                    viaItem.MaxCurrentCriteria = conductorsSettings.DrillMaxCurrentSettings.GetMaxAvailCurrentForDrill(viaSize);
                    viaItem.MaxCurrentDensityCriteria = conductorsSettings.ViaMaxCurrentDensity;
                }
            }

            netsResult = new List<NetResult>();
            var allNets = jsonResult.GetAllNets();
            foreach (string net in allNets)
            {
                NetResult netResult = new NetResult();
                netsResult.Add(netResult);
                netResult.Net = net;
                // FailedVias is a deferred LINQ query, so it is evaluated each time it is
                // enumerated and sees the via limits set above; net names match
                // case-insensitively.
                netResult.FailedVias = ViasResult.Where(x => String.Equals(x.Net, net, StringComparison.InvariantCultureIgnoreCase)).Where(x => !x.IsPassCritieria());
                List <NonViaViolation> nonViaViolations = new List<NonViaViolation>();
                netResult.NonViaViolations = nonViaViolations;
                
                var children = JsonResult.GetAllChildrenByNet(net, true, false);
                // Each mesh child of the net is checked against the internal or surface limit,
                // chosen by its layer.
                foreach (var currentChildResult in children)
                {
                    // check internal layers
                    var maxCurrentDensity = currentChildResult.IsInternalLayer(simulator) ?
                        simulator.Settings.Conductors.InternalLayersMaxCurrentDensity :
                        simulator.Settings.Conductors.SurfaceLayersMaxCurrentDensity;

                    // A limit of zero turns the check off for that child.
                    if (maxCurrentDensity == 0)
                    {
                        continue;
                    }
                    var maxCurrentDensityMax = currentChildResult.CurrentDensityBounds.Max;
                    const double EPS = 0.00000001;

                    // Only the child's peak density is reported, located at the first vertex whose
                    // density equals the peak within EPS; a search result of -1 records nothing.
                    // For example, a surface limit of 50 and a peak of 72 yield one violation at
                    // the first vertex holding 72.
                    if (maxCurrentDensityMax > maxCurrentDensity)
                    {
                        var maxIndex = currentChildResult.FindFirstPointByCurrentDensity(maxCurrentDensityMax, EPS);
                        if (maxIndex != -1)
                        {
                            NonViaViolation nonViaViolation = new NonViaViolation();
                            nonViaViolation.ActualCurrentDensity = maxCurrentDensityMax;
                            nonViaViolation.MaxCurrentDensity = maxCurrentDensity;
                            nonViaViolation.Layer = currentChildResult.Layer;
                            nonViaViolation.X = currentChildResult.Vertices[maxIndex][0];
                            nonViaViolation.Y = currentChildResult.Vertices[maxIndex][1];
                            nonViaViolation.Z = currentChildResult.Vertices[maxIndex][2];
                            nonViaViolations.Add(nonViaViolation);
                        }
                    }
                }
            }
            
            networkResults = new List<NetworkResult>();
            foreach (NetworkModel network in networks)
            {
                // A regulator is handed to every network it feeds or is fed from, so one regulator
                // can appear in two networks.
                var networkVRMSList = vrms.Where(x => x.InNetwork == network || x.OutNetwork == network);
                NetworkResult nr = new NetworkResult(network, virtualPinsResult, networkVRMSList, netsResult);
                networkResults.Add(nr);
            }
            // Total power is the sum over all networks; with no networks it is zero.
            TotalPowerConsumption = networkResults.Select(x => x.PowerConsumption).Sum();
            MarkDataQualityAsAnalized();
        }

        /// <summary>
        /// Only valid after AnalyzeResult; with no networks, All returns true.
        /// </summary>
        public bool IsPassCritieria()
        {
            return networkResults.All(x => x.IsPassCritieria());
        }

        /// <summary>
        /// Layer names are deduplicated with case-sensitive comparison, unlike ContainsLayer, which
        /// ignores case; the set is empty when no mesh is loaded.
        /// </summary>
        public HashSet<string> GetLayerNames()
        {
            HashSet<string> layerNames = new HashSet<string>();
            if (jsonResult != null)
            {
                foreach (var item in jsonResult.Children)
                {
                    layerNames.Add(item.Layer);
                }
            }
            return layerNames;
        }

        public bool ContainsLayer(string layerName)
        {
            foreach (var item in jsonResult.Children)
            {
                if (item.Layer.Equals(layerName, StringComparison.OrdinalIgnoreCase))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Scans every density value of every mesh child and returns double.MinValue when no mesh
        /// or no values are loaded.
        /// </summary>
        public double GetMaximumCurrentDensity()
        {
            double maxResult = double.MinValue;
            if (jsonResult != null && jsonResult.Children.Count() > 0)
            {
                foreach (var child in jsonResult.Children)
                {
                    foreach (var density in child.CurrentDensity)
                    {
                        if (density > maxResult)
                        {
                            maxResult = density;
                        }
                    }
                }
            }
            return maxResult;
        }

        /// <summary>
        /// Steps through densities at or above the threshold, one hit per call, keeping its cursor
        /// in settings as CurrentChildIndex and CurrentMaxIndex. After a hit at child 2, index 5,
        /// the next call skips children 0 and 1 and resumes child 2 at index 6. When no further hit
        /// exists, the cursor resets to -1, -1 and the next call restarts from the first child.
        /// Returns false at once for a non-positive threshold or a voltage mesh.
        /// </summary>
        public bool GetNextCurrentDensity(VisualisationSettings settings, out double x, out double y, out string net, out string layer, out double value)
        {
            x = 0;
            y = 0;
            net = "";
            layer = "";
            value = 0;
            if (settings.CurrentDensityThreshold <= 0 || settings.LoadMeshKind == VisualisationSettings.MeshKind.Voltage)
            {
                return false;
            }
            if (jsonResult != null && jsonResult.Children.Count() > 0)
            {
                for (int childIndex = 0; childIndex < jsonResult.Children.Count(); childIndex++)
                {
                    if (childIndex < settings.CurrentChildIndex)
                    {
                        continue;
                    }
                    JsonResultChild child = jsonResult.Children[childIndex];
                    // Children that would not be drawn under these settings are skipped.
                    if (child.NeedDraw(settings))
                    {
                        for (int index = 0; index < child.CurrentDensity.Count(); index++)
                        {
                            if (childIndex == settings.CurrentChildIndex && index <= settings.CurrentMaxIndex)
                            {
                                continue;
                            }
                            if (child.CurrentDensity[index] >= settings.CurrentDensityThreshold)
                            {
                                settings.CurrentChildIndex = childIndex;
                                settings.CurrentMaxIndex = index;
                                x = child.Vertices[index][0];
                                y = child.Vertices[index][1];
                                net = child.Net;
                                layer = child.Layer;
                                value = child.CurrentDensity[index];
                                return true;
                            }
                        }
                    }
                }
            }
            settings.CurrentChildIndex = -1;
            settings.CurrentMaxIndex = -1;
            return false;
        }
        /// <summary>
        /// Resolves the mesh id through meshIdMap, converts the intersection point from board
        /// coordinates to mils and interpolates the selected quantity over the picked triangle.
        /// Returns false when the id is unknown or an index is out of range.
        /// </summary>
        internal bool CalculatePatchValue(int meshId, int patchIndex0, int patchIndex1, int patchIndex2,
            int intersectX, int intersectY, int intersectZ, VisualisationSettings loadMeshSettings, out double value, out string meshName)
        {
            JsonResultChild meshResultItem = null;
            value = 0;
            meshName = "";
            foreach (var child in meshIdMap.Keys)
            {
                if (meshIdMap[child] == meshId)
                {
                    meshResultItem = child;
                    break;
                }
            }
            if (meshResultItem == null)
            {
                return false;
            }
            meshName = meshResultItem.Name;

            return CalculateItemPatchValue(meshResultItem, patchIndex0, patchIndex1, patchIndex2,
                Common.Math.ConvertCoordToMil(intersectX), Common.Math.ConvertCoordToMil(intersectY), Common.Math.ConvertCoordToMil(intersectZ), loadMeshSettings, out value);
        }

        private bool ValidPatchIndex(JsonResultChild meshResultItem, int patchIndex)
        {
            return patchIndex >= 0 && patchIndex < meshResultItem.Vertices.Count;
        }

        /// <summary>
        /// Interpolates by barycentric weights: each vertex's value is weighted by the area of the
        /// sub-triangle formed by the intersection point and the other two vertices, and the sum is
        /// divided by the total area. At vertex 0 the value is results[0]; at the midpoint of the
        /// edge between vertices 0 and 1, those two get equal halves and vertex 2 gets zero, giving
        /// their average.
        /// </summary>
        private bool CalculateItemPatchValue(JsonResultChild meshResultItem, int patchIndex0, int patchIndex1, int patchIndex2,
                                                double intersectX, double intersectY, double intersectZ, VisualisationSettings loadMeshSettings, out double value)
        {
            value = 0;
            // Indices are checked against Vertices only; Voltage and CurrentDensity are read with
            // the same indices.
            if (!ValidPatchIndex(meshResultItem, patchIndex0) ||
                !ValidPatchIndex(meshResultItem, patchIndex1) ||
                !ValidPatchIndex(meshResultItem, patchIndex2))
            {
                return false;
            }

            IList<double>[] triangles = { meshResultItem.Vertices[patchIndex0], meshResultItem.Vertices[patchIndex1], meshResultItem.Vertices[patchIndex2] };
            double[] results = new double[3];
            if (loadMeshSettings.LoadMeshKind == VisualisationSettings.MeshKind.Voltage)
            {
                results[0] = meshResultItem.Voltage[patchIndex0];
                results[1] = meshResultItem.Voltage[patchIndex1];
                results[2] = meshResultItem.Voltage[patchIndex2];
            }
            else // loadMeshSettings.LoadMeshKind == VisualisationSettings.LoadMeshKinds.CurrentDensity
            {
                results[0] = meshResultItem.CurrentDensity[patchIndex0];
                results[1] = meshResultItem.CurrentDensity[patchIndex1];
                results[2] = meshResultItem.CurrentDensity[patchIndex2];
            }

            // The point's Z is replaced by the third vertex's Z, placing it at that vertex's
            // height before the areas are measured.
            intersectZ = triangles[2][2];

            double sumAreaPercentage = 0;
            for (int index = 0; index < 3; index++)
            {
                var point1 = triangles[(index + 1) % 3];
                var point2 = triangles[(index + 2) % 3];

                Vector3D v1 = Vector3D.Vec3Create(intersectX, intersectY, intersectZ);
                v1 = Vector3D.Vec3Sub(v1, Vector3D.Vec3Create(point1[0], point1[1], point1[2]));
                Vector3D v2 = Vector3D.Vec3Create(point2[0], point2[1], point2[2]);
                v2 = Vector3D.Vec3Sub(v2, Vector3D.Vec3Create(point1[0], point1[1], point1[2]));
                double area = 0.5 * Vector3D.Vec3Length(Vector3D.Vec3Cross(v1, v2));
                sumAreaPercentage += area;
                double result = results[index];
                value += area * result;
            }
            // For a degenerate triangle where every area is zero, value stays 0 and true is still
            // returned.
            if (sumAreaPercentage > 0)
            {
                value = value / sumAreaPercentage;
            }
            return true;
        }

        /// <summary>
        /// Names of the network's power and ground nets are gathered case-insensitively and matched
        /// against via nets the same way.
        /// </summary>
        public IEnumerable<ViaResult> FindViaResultsForNetwork(NetworkModel network)
        {
            HashSet<string> networkNetNames = new HashSet<string>(StringComparer.InvariantCultureIgnoreCase);
            foreach (var item in network.GroundNets)
            {
                networkNetNames.Add(item.Name);
            }
            foreach (var item in network.PowerNets)
            {
                networkNetNames.Add(item.Name);
            }

            return ViasResult.Where(x => networkNetNames.Contains(x.Net, StringComparer.InvariantCultureIgnoreCase));
        }

        /// <summary>
        /// Returns null before any analysis or when no net result has the name, compared
        /// case-insensitively.
        /// </summary>
        public PDNA.DataModel.ResultDataModel.NetResult GetNetResult(NetObject net)
        {
            if (netsResult == null)
            {
                return null;
            }
            return netsResult.FirstOrDefault(x => String.Equals(x.Net, net.Name, StringComparison.InvariantCultureIgnoreCase));
        }
    }
}
