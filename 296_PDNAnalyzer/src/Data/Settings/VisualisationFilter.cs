using System.Collections.Generic;
using System.Linq;
using PDNA.DataModel;
using PDNAnalyzer.Source_Code;

namespace PDNAnalyzer.Data.Settings
{
    /// <summary>
    /// What the result view draws for a selected node (no file of this part held it; written from
    /// its callers): the simulator's node holds all its networks, a network's node that network;
    /// the nets and layers drawn start as all of theirs and are checked off one by one.
    /// </summary>
    public class VisualisationFilter
    {
        public List<NetworkModel> AllNetworks { get; private set; }
        public List<LayerObject> AllLayers { get; private set; }
        public HashSet<NetObject> FilterNets { get; private set; }
        public HashSet<LayerObject> FilterLayers { get; private set; }

        public VisualisationFilter(SimulatorManager simulator, object node)
        {
            AllNetworks = node is NetworkModel network ? new List<NetworkModel> { network } : simulator.Networks.ToList();
            AllLayers = simulator.Layers.ToList();
            FilterNets = new HashSet<NetObject>(AllNetworks.SelectMany(x => x.PowerNets.Concat(x.GroundNets)));
            FilterLayers = new HashSet<LayerObject>(AllLayers);
        }

        /// <summary>Something is drawn only while a net and a layer are checked.</summary>
        public bool HaveSelection()
        {
            return FilterNets.Count > 0 && FilterLayers.Count > 0;
        }
    }
}
