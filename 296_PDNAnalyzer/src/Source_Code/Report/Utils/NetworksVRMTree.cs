/*
 * Arranges networks by voltage regulator, making each regulator's output network a child of its
 * input network. It then maps every network to its depth. A root node with no network first holds
 * every network, and AddChild moves each output node under its feeding network.
 * GetNetworksLevelsMap gathers the nodes and recomputes levels from the root, so top-level
 * networks get 1 and each regulator step adds one.
 */
using PDNA.DataModel;
using System.Collections.Generic;
using System.Linq;

namespace PDNAnalyzer.Source_Code.Report.Utils
{
    public class NetworksVRMTree
    {
        public NetworkModel OwnNetwork { get; private set; }
        public NetworksVRMTree Parent { get; private set; }
        public List<NetworksVRMTree> Children { get; private set; }

        public int Level { get; private set; }

        /// <summary>
        /// This node registers with its parent before its own Children list exists, which works
        /// because AddChild touches only the parent's list.
        /// </summary>
        public NetworksVRMTree(NetworkModel ownNetwork, NetworksVRMTree parentNode) 
        { 
            OwnNetwork = ownNetwork;
            Parent = parentNode;

            if (Parent != null)
            {
                Parent.AddChild(this);
            }

            Children = new List<NetworksVRMTree>();
            Level = 0;
        }

        /// <summary>
        /// The child is detached from its current parent first, so it sits in only one Children
        /// list. Level stays stale until RefreshLevel runs.
        /// </summary>
        public void AddChild(NetworksVRMTree child)
        {
            if (child.Parent != null)
            {
                child.Parent.Children.Remove(child);
            }

            child.Parent = this;
            Children.Add(child);
        }

        /// <summary>
        /// The root constructor gives each network a node under this root. Each regulator whose
        /// input and output networks are both in the list then moves the output node under the
        /// input node. A network fed by several regulators ends up under the last one processed,
        /// and a network listed twice makes Dictionary.Add throw.
        /// </summary>
        public NetworksVRMTree(IList<VoltageRegulatorModel> voltageRegulators, IList<NetworkModel> networks)
        {
            OwnNetwork = null;
            Parent = null;
            Children = new List<NetworksVRMTree>();
            Level = 0;

            Dictionary<NetworkModel, NetworksVRMTree> networkToBranchMap = new Dictionary<NetworkModel, NetworksVRMTree>();
            foreach (NetworkModel network in networks)
            {
                networkToBranchMap.Add(network, new NetworksVRMTree(network, this));
            }

            foreach (VoltageRegulatorModel vrm in voltageRegulators)
            {
                NetworkModel networkIn = networks.FirstOrDefault(x => vrm.InNetwork == x);
                if (networkIn == null)
                {
                    continue;
                }

                NetworkModel networkOut = networks.FirstOrDefault(x => vrm.OutNetwork == x);
                if (networkOut == null)
                {
                    continue;
                }

                networkToBranchMap[networkIn].AddChild(networkToBranchMap[networkOut]);
            }
        }

        /// <summary>
        /// Collects nodes depth first, each parent before its children.
        /// </summary>
        public void CollectAllNodes(List<NetworksVRMTree> collection)
        {
            collection.Add(this);
            foreach (NetworksVRMTree child in Children)
            {
                child.CollectAllNodes(collection);
            }
        }

        public void RefreshLevel()
        {
            Level = Parent == null ? 0 : Parent.Level + 1;

            foreach (NetworksVRMTree child in Children)
            {
                child.RefreshLevel();
            }
        }

        public Dictionary<NetworkModel, int> GetNetworksLevelsMap()
        {
            List<NetworksVRMTree> allNodes = new List<NetworksVRMTree>();
            CollectAllNodes(allNodes);
            // Levels are recomputed here, because AddChild does not update them.
            RefreshLevel();

            Dictionary<NetworkModel, int> resultMap = new Dictionary<NetworkModel, int>();
            foreach(NetworksVRMTree tree in allNodes)
            {
                // The root has no network and is left out of the map.
                if (tree.OwnNetwork != null)
                {
                    resultMap.Add(tree.OwnNetwork, tree.Level);
                }
            }

            return resultMap;
        }
    }
}
