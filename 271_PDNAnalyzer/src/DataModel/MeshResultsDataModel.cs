/*
 * Holds the flat list of per-mesh-item simulation results for one project and simulation pair. It
 * computes their combined bounding box and voltage range on first read and offers filters that
 * pick items by net object, layer object, network or net name. GetAllChildrenByNetwork and
 * GetAllChildrenByNets both go through GetAllChildrenByNet, which matches on the item's net name
 * string and can leave out 2D or 3D layer items. The filters read whatever Children holds when
 * they are enumerated; the cached bounds reflect only the children present at their first read.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using PDNAnalyzer.Contracts.DataModel;

namespace PDNAnalyzer.DataModel
{
    class MeshResultsDataModel : IMeshResultsDataModel
    {
        /// <summary>
        /// Callers fill this through the mutable Children list; the interface view at the explicit
        /// implementation exposes the same list as a read-only sequence.
        /// </summary>
        private IList<IMeshItemResultDataModel> children = new List<IMeshItemResultDataModel>();
        /// <summary>
        /// Stays null until BoundingBox is first read, then is kept and not recomputed.
        /// </summary>
        private BoundingBox boundingBox;
        private BoundLine voltageBounds;

        public MeshResultsDataModel(string project, string simulation)
        {
            this.Project = project;
            this.Simulation = simulation;
        }

        IEnumerable<IMeshItemResultDataModel> IMeshResultsDataModel.Children => this.children;

        public IList<IMeshItemResultDataModel> Children => this.children;

        public string Project { get; }
        public string Simulation { get; }

        public BoundingBox BoundingBox
        {
            get
            {
                // With no children, the cached result is a default-constructed BoundingBox.
                if (this.boundingBox == null)
                {
                    this.boundingBox = new BoundingBox();
                    foreach (IMeshItemResultDataModel child in this.Children)
                    {
                        this.boundingBox.AddBoundBox(child.BoundingBox);
                    }
                }
                return this.boundingBox;
            }
        }

        public BoundLine VoltageBounds
        {
            get
            {
                // Same lazy scheme as BoundingBox: child voltage ranges are merged once and reused
                // on later reads.
                if (this.voltageBounds == null)
                {
                    this.voltageBounds = new BoundLine();
                    foreach (IMeshItemResultDataModel child in this.Children)
                    {
                        this.voltageBounds.AddBoundLine(child.VoltageBounds);
                    }
                }
                return this.voltageBounds;
            }
        }

        /// <summary>
        /// Both tests must pass, and a null NetInfo or LayerInfo on an item matches any net or
        /// layer. For example, an item with null NetInfo and LayerInfo equal to layerObject is
        /// returned for every netObject.
        /// </summary>
        public IEnumerable<IMeshItemResultDataModel> GetAllChildren(INetDataModel netObject, ILayerDataModel layerObject)
        {
            foreach (IMeshItemResultDataModel resultObject in this.Children)
            {
                if (resultObject.NetInfo == null || resultObject.NetInfo.Equals(netObject))
                {
                    if (resultObject.LayerInfo == null || resultObject.LayerInfo.Equals(layerObject))
                    {
                        yield return resultObject;
                    }
                }
            }
        }


        /// <summary>
        /// Items with null LayerInfo are returned for every layer.
        /// </summary>
        public IEnumerable<IMeshItemResultDataModel> GetAllChildrenByLayer(ILayerDataModel layerObject)
        {
            foreach (IMeshItemResultDataModel resultObject in this.Children)
            {
                if (resultObject.LayerInfo == null || resultObject.LayerInfo.Equals(layerObject))
                {
                    yield return resultObject;
                }
            }
        }

        /// <summary>
        /// Children whose Net name is missing from document.AvailableNetsMap are skipped. Repeats
        /// are dropped with a linear Contains check, so each net appears once in first-seen order.
        /// </summary>
        public IEnumerable<INetDataModel> GetAllNetsOfChildren(IPDNADocument document)
        {
            List<INetDataModel> nets = new List<INetDataModel>();
            foreach (IMeshItemResultDataModel resultObject in this.Children)
            {
                if (document.AvailableNetsMap.TryGetValue(resultObject.Net, out INetDataModel netObject) && !nets.Contains(netObject))
                {
                    nets.Add(netObject);
                }
            }
            return nets;
        }

        /// <summary>
        /// Power-net items come first, then ground-net items. A net listed in both collections has
        /// its items added twice.
        /// </summary>
        public IEnumerable<IMeshItemResultDataModel> GetAllChildrenByNetwork(INetworkDataModel network, bool use2DLayers, bool use3DLayers)
        {
            List<IMeshItemResultDataModel> children = new List<IMeshItemResultDataModel>();
            foreach (INetDataModel net in network.PowerNets)
            {
                children.AddRange(this.GetAllChildrenByNet(net.Name, use2DLayers, use3DLayers));
            }
            foreach (INetDataModel net in network.GroundNets)
            {
                children.AddRange(this.GetAllChildrenByNet(net.Name, use2DLayers, use3DLayers));
            }
            return children;
        }

        public IEnumerable<IMeshItemResultDataModel> GetAllChildrenByNets(INetDataModel[] nets, bool use2DLayers, bool use3DLayers)
        {
            // Deferred: no filtering happens until the result is enumerated.
            return nets.SelectMany(net => this.GetAllChildrenByNet(net.Name, use2DLayers, use3DLayers));
        }

        public IEnumerable<IMeshItemResultDataModel> GetAllChildrenByNet(string net, bool use2DLayers, bool use3DLayers)
        {
            // The layer-kind checks run before the name test. An item flagged neither 2D nor 3D
            // passes both checks whatever the flags. For example, a 3D item is skipped when
            // use3DLayers is false even if its net matches.
            foreach (IMeshItemResultDataModel resultObject in this.Children)
            {
                if (resultObject.IsLayer3D && !use3DLayers)
                {
                    continue;
                }

                if (resultObject.IsLayer2D && !use2DLayers)
                {
                    continue;
                }

                // string.Equals compares ordinally, so a net name that differs only in letter case
                // does not match.
                if (resultObject.Net.Equals(net))
                {
                    yield return resultObject;
                }
            }
        }

        public void Clear()
        {
            // Only the list is emptied; BoundingBox and VoltageBounds keep any values already
            // cached.
            this.children.Clear();
        }
    }
}
