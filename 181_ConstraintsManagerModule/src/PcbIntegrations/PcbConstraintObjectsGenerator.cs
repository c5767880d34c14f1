/*
 * Builds cross-net and pin-pair data from whatever object a provider delegate returns. Each call
 * invokes the delegate afresh, so results follow the board it currently yields. When no delegate
 * is set, or the object is not the board interface a method needs, that method returns an empty
 * result.
 */
using System;
using System.Collections.Generic;
using ConstraintsManager.Contracts.DataModels.ConstraintNodes;
using ConstraintsManager.Contracts.DataModels.XNets;
using ConstraintsManager.Contracts.Services;
using System.Linq;
using ConstraintsManager.Contracts.DataModels.PinPairs;

namespace ConstraintsManager.Module.PcbIntegrations
{
    public class PcbConstraintObjectsGenerator : IConstraintObjectsGenerator
    {
        private Func<object> dataSourceProvider;

        public void SetDataSourceProvider(Func<object> dataSourceProvider)
        {
            this.dataSourceProvider = dataSourceProvider;
        }

        public IEnumerable<IConstraintXNetData> GenerateXNets(string srcNetsNamesStr)
        {
            // XNets need IPCB_Board4 while pin pairs need IPCB_BoardEx, so one board object may
            // serve one kind of result and not the other.
            if (dataSourceProvider?.Invoke() is PCBInterfaces.IPCB_Board4 board)
                 return new PcbXNetsGenerator(board).Generate(srcNetsNamesStr);

            return Enumerable.Empty<IConstraintXNetData>();
        }

        public IEnumerable<IConstraintPinPairData> GeneratePinPairs(IEnumerable<IConstraintNodeData> nodes)
        {
            if (dataSourceProvider?.Invoke() is RT_PCB.IPCB_BoardEx board)
                 return new PcbPinPairsGenerator(board).Generate(nodes);

            return Enumerable.Empty<IConstraintPinPairData>();
        }

        /// <summary>
        /// Maps each node to the set of nodes it may pair with; an empty dictionary comes back when
        /// no suitable board is available.
        /// </summary>
        public Dictionary<IConstraintNodeData, HashSet<IConstraintNodeData>> GenerateAllPossiblePinPairs(IEnumerable<IConstraintNodeData> nodes)
        {
            if (dataSourceProvider?.Invoke() is RT_PCB.IPCB_BoardEx board)
                return new PcbPinPairsGenerator(board).GenerateAllPossiblePinPairs(nodes);

            return new Dictionary<IConstraintNodeData, HashSet<IConstraintNodeData>>();
        }
    }
}
