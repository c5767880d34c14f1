/*
 * Keeps one layer stack provider per board: GetProvider returns the cached one, or on first
 * request creates, initializes and caches a new one, so a board's stackup is imported once until
 * its entry is removed. RemoveProvider and ClearProviders only drop cache entries; the next
 * request for that board imports again.
 */
using System.Collections.Generic;
using PCBInterfaces;
using RT_PCB;
using Rt_LayerStackManager.Interfaces;

namespace Melnotro.LayerStackManager.Module.PcbIntegration.Providers
{
    public class PcbLayerStackProviderManager
    {
        private readonly Dictionary<IPCB_Board, ILayerStackProvider> boardToLayerStackProvider;

        public PcbLayerStackProviderManager()
        {
            this.boardToLayerStackProvider = new Dictionary<IPCB_Board, ILayerStackProvider>();
        }

        public ILayerStackProvider GetProvider(RT_PCB.IPCB_Board board)
        {
            if (this.boardToLayerStackProvider.ContainsKey(board))
            {
                return this.boardToLayerStackProvider[board];
            }

            var layerStackProvider = new PcbLayerStackProvider();
            layerStackProvider.Initialize(board as IPCB_Board4);
            this.boardToLayerStackProvider.Add(board, layerStackProvider);

            return layerStackProvider;
        }

        /// <summary>
        /// Returns false when the board has no cached provider.
        /// </summary>
        public bool RemoveProvider(RT_PCB.IPCB_Board board)
        {
            if (!this.boardToLayerStackProvider.ContainsKey(board))
            {
                return false;
            }

            this.boardToLayerStackProvider.Remove(board);

            return true;
        }

        public void ClearProviders()
        {
            this.boardToLayerStackProvider.Clear();
        }
    }
}
