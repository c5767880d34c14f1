/*
 * Holds a deserialized simulation result as a list of children and answers queries over them. It
 * filters children by net, layer, 2D/3D kind or need to draw, merges their bound boxes and voltage
 * or current-density ranges, and locates via islands. Most queries scan Children on each call,
 * while the overall bounding box and the noise filter are created on first use and kept.
 * FindBoundingVIAIsland collects per-child island boxes, and FindViasInfo reduces them to one hole
 * diameter, peak current density and net name. ShiftVoltage, flashing and BeforeDestroying forward
 * to every child.
 */
using Newtonsoft.Json;
using PDNA.DataModel;
using PDNAnalyzer.Data.Common;
using PDNAnalyzer.Data.Settings;
using System;
using System.Collections.Generic;

namespace PDNAnalyzer.Data
{
    public class JsonResult
    {
        [JsonProperty("Children")]
        public IList<JsonResultChild> Children { get; set; }
        [JsonProperty("Project")]
        public string Project { get; set; }
        [JsonProperty("Simulation")]
        public string Simulation { get; set; }
        /// <summary>
        /// Created on the first FilterCurrentDensityNoise call and reused afterwards.
        /// </summary>
        private CurrentDensityNoiseFilter currentDensityNoiseFilter = null;
        public void BeforeDestroying()
        {
            foreach (var child in Children)
            {
                child.BeforeDestroying();
            }
        }

        public void FilterCurrentDensityNoise(SimulateResult simulateResult, bool enableFilter)
        {
            // The filter is built from the SimulateResult passed on the first call only; later
            // calls reuse it and only switch it on or off.
            if (currentDensityNoiseFilter == null)
            {
                currentDensityNoiseFilter = new CurrentDensityNoiseFilter(simulateResult);

            }

            currentDensityNoiseFilter.Apply(enableFilter);
        }

        /// <summary>
        /// Cache for BoundingBox, filled on the first read.
        /// </summary>
        private BoundBox boundingBox = null;

        public BoundBox BoundingBox
        {
            get
            {
                // Merged once, so children added or changed after the first read are not
                // reflected, whereas VoltageBounds is recomputed on each read.
                if (boundingBox == null)
                {
                    boundingBox = new BoundBox();
                    foreach (var child in Children)
                    {
                        boundingBox.AddBoundBox(child.BoundBox);
                    }
                }
                return boundingBox;
            }
        }
        /// <summary>
        /// Collects the distinct net objects of all children; duplicates collapse according to
        /// NetObject's equality.
        /// </summary>
        public HashSet<NetObject> AllNets()
        {
            HashSet<NetObject> result = new HashSet<NetObject>();
            foreach (var child in Children)
            {
                result.Add(child.NetObject);
            }
            return result;
        }
        public HashSet<LayerObject> AllLayers()
        {
            HashSet<LayerObject> result = new HashSet<LayerObject>();
            foreach (var child in Children)
            {
                result.Add(child.LayerObject);
            }
            return result;
        }

        /// <summary>
        /// Keeps children in their original order, filtered by each child's NeedDraw check against
        /// the settings.
        /// </summary>
        public List<JsonResultChild> GetChildrenWhichNeedToDraw(VisualisationSettings settings)
        {
            List<JsonResultChild> result = new List<JsonResultChild>(Children.Count);
            foreach (var child in Children)
            {
                if (child.NeedDraw(settings))
                {
                    result.Add(child);
                }
            }
            return result;
        }

        /// <summary>
        /// Merges the current-density ranges of the given children into one range; an empty list
        /// yields a fresh BoundLine.
        /// </summary>
        public BoundLine GetChildrenCurrencyBounds(List<JsonResultChild> children)
        {
            var result = new BoundLine();
            foreach (var child in children)
            {
                result.AddBoundLine(child.CurrentDensityBounds);
            }
            return result;
        }

        public BoundLine GetChildrenVoltageBounds(List<JsonResultChild> children)
        {
            var result = new BoundLine();
            foreach (var child in children)
            {
                result.AddBoundLine(child.VoltageBounds);
            }
            return result;
        }
        public BoundBox GetChildrenBounds(IList<JsonResultChild> children = null)
        {
            // A null argument means all children.
            if (children == null) children = Children;
            var result = new BoundBox();
            foreach (var child in children)
            {
                result.AddBoundBox(child.BoundBox);
            }
            return result;
        }
        /// <summary>
        /// Distinct net names, in HashSet enumeration order, which is not sorted.
        /// </summary>
        public List<String> GetAllNets()
        {
            HashSet<String> nets = new HashSet<string>();
            foreach (var child in Children)
            {
                nets.Add(child.Net);
            }
            return new List<String>(nets);
        }

        public List<String> GetAllLayers()
        {
            HashSet<String> layers = new HashSet<string>();
            foreach (var child in Children)
            {
                layers.Add(child.Layer);
            }
            return new List<String>(layers);
        }

        public List<JsonResultChild> GetAllChildrenByNetwork(NetworkModel network, 
            bool use2DLayers, bool use3DLayers)
        {
            // Power nets are scanned before ground nets, and the results are concatenated without
            // removing repeats, so a net listed in both appears twice.
            var result = new List<JsonResultChild>();
            foreach (var net in network.PowerNets)
            {
                result.AddRange(GetAllChildrenByNet(net.Name,
                    use2DLayers, use3DLayers));
            }

            foreach (var net in network.GroundNets)
            {
                result.AddRange(GetAllChildrenByNet(net.Name,
                    use2DLayers, use3DLayers));
            }
            return result;
        }

        public List<JsonResultChild> GetAllChildren(bool use2DLayers, bool use3DLayers)
        {
            List<JsonResultChild> children = new List<JsonResultChild>();
            foreach (var child in Children)
            {
                // A child is skipped if it is 3D while 3D is off, or if it is 2D while 2D is off;
                // a child that is neither passes both tests. With use2DLayers false and
                // use3DLayers true, only 2D children drop out.
                if(!child.IsLayer3D() || use3DLayers)
                if (!child.IsLayer2D() || use2DLayers)
                    children.Add(child);
            }
            return children;
        }

        public List<JsonResultChild> GetAllChildren(NetObject netObject, LayerObject layerObject)
        {
            List<JsonResultChild> children = new List<JsonResultChild>();
            foreach (var child in Children)
            {
                // Compared with ==, which is reference equality unless these types overload it.
                if (child.NetObject == netObject && child.LayerObject == layerObject)
                    children.Add(child);
            }
            return children;
        }

        public List<JsonResultChild> GetAllChildrenByNet(String net, 
            bool use2DLayers, bool use3DLayers)
        {
            List<JsonResultChild> children = new List<JsonResultChild>();
            foreach (var child in Children)
            {
                if (!child.IsLayer3D() || use3DLayers)
                    if (!child.IsLayer2D() || use2DLayers)
                        if (child.Net.Equals(net))
                            children.Add(child);
            }
            return children;
        }
        public List<JsonResultChild> GetAllChildrenByLayer(String layer)
        {
            List<JsonResultChild> children = new List<JsonResultChild>();
            foreach (var child in Children)
            {
                if (child.Layer.Equals(layer)) children.Add(child);
            }
            return children;
        }
        public List<JsonResultChild> GetAllChildrenByLayerObject(LayerObject layer)
        {
            List<JsonResultChild> children = new List<JsonResultChild>();
            foreach (var child in Children)
            {
                if (child.LayerObject == layer) children.Add(child);
            }
            return children;
        }

        public Dictionary<String, List<JsonResultChild>> GetAllLayerChildren()
        {
            var nets = GetAllLayers();
            var netChildrens = new Dictionary<String, List<JsonResultChild>>();
            foreach (var net in nets)
            {
                // Keys come from GetAllLayers, which are distinct, so Add cannot hit a duplicate
                // key.
                netChildrens.Add(net, GetAllChildrenByLayer(net));
            }
            return netChildrens;
        }
        public bool FindBoundingVIAIsland(double viaCenterMilsX,
                                              double viaCenterMilsY, 
                                              double viaMilsZFrom,
                                              double viaMilsZTo,
                                              out Dictionary<JsonResultChild, BoundBox> islands)
        {
            islands = new Dictionary<JsonResultChild, BoundBox>();
            // Only children that are not 2D layers are searched.
            var children = this.GetAllChildren(false, true);
            foreach (var child in children)
            {
                var boundingBox = child.FindIslandBounding(viaCenterMilsX, 
                                                           viaCenterMilsY, 
                                                           viaMilsZFrom, 
                                                           viaMilsZTo);
                if (boundingBox != null)
                {
                    // Each child contributes at most one island box, since the child is the
                    // dictionary key.
                    islands.Add(child, boundingBox);
                }
            }

            return islands.Count > 0;
        }

        public bool FindViasInfo(double viaCenterMilsX, double viaCenterMilsY, double viaMilsZFrom, double viaMilsZTo, 
                                 out string netName, out double maxCurrentDensity, out double holeDiameter)
        {
            netName = null;
            // These start values let the first island's diameter and density win the Min and Max
            // below. On a false return the outputs keep these values and netName stays null.
            holeDiameter = double.MaxValue;
            maxCurrentDensity = double.MinValue;

            if (!FindBoundingVIAIsland(viaCenterMilsX, viaCenterMilsY, viaMilsZFrom,
                viaMilsZTo, out var islandsBound))
            {
                return false;
            }

            foreach (var child in islandsBound.Keys)
            {
                // The island box serves as the key into child.Islands that selects the island
                // passed to the hole and density calculations.
                double? holeRadius = MeshTools.CalculateHoleRadius(child.Vertices, child.Islands[islandsBound[child]]);
                // A found radius is doubled into a diameter; without one, the smaller side of the
                // island box is used. A radius of 5 gives 10, and a 12 by 8 box gives 8.
                if (holeRadius == null) holeRadius = System.Math.Min(islandsBound[child].DimensionX.Size, islandsBound[child].DimensionY.Size); else holeRadius *= 2;
                // Over all islands this keeps the smallest diameter and the largest density, while
                // netName ends as the net of the last island visited.
                holeDiameter = System.Math.Min(holeDiameter, holeRadius.Value);
                maxCurrentDensity = System.Math.Max(maxCurrentDensity, child.MaxCurrentDensityForIsland(child.Islands[islandsBound[child]]));
                netName = child.Net;
            }
            return true;
        }

        /// <summary>
        /// Recomputed over all children on every read.
        /// </summary>
        public BoundLine VoltageBounds
        {
            get
            {
                var result = new BoundLine();
                foreach (var child in Children)
                {
                    result.AddBoundLine(child.VoltageBounds);
                }
                return result;
            }
        }

        public void ShiftVoltage(PDNAnalyzer.Source_Code.SimulatorManager simulator, double shiftingValue)
        {
            foreach (JsonResultChild child in Children)
            {
                child.ShiftVoltage(simulator, shiftingValue);
            }
        }

        public void TurnOnEquipotentialLinesFlashing()
        {
            foreach(JsonResultChild child in Children)
            {
                child.TurnOnEquipotentialLinesFlashing();
            }

        }

        /// <summary>
        /// Maps each 2D layer name to its Z when the child's box has zero Z extent. The first flat
        /// child per layer name wins, and layers with no flat child are absent.
        /// </summary>
        public Dictionary<string, double> GetFlatLayerZValue()
        {
            var result = new Dictionary<string, double>();
            foreach (var jsonResultChild in Children)
            {
                if (jsonResultChild.IsLayer2D() && !result.ContainsKey(jsonResultChild.Layer)
                                                                        && jsonResultChild.BoundBox.DimensionZ.Min ==
                                                                        jsonResultChild.BoundBox.DimensionZ.Max)
                    result.Add(jsonResultChild.Layer, jsonResultChild.BoundBox.DimensionZ.Min);
            }

            return result;
        }
    }
}
