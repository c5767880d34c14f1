/*
 * Completes the layer mapping for a footprint library by filling in entries that are still
 * unmapped. Adjust first tries to reuse the board's mapping, going from the footprint layer to its
 * board layer and then to the board's target layer, and falls back to the library's own
 * footprint-layer mapping; AdjustOnlyLibrary uses only the fallback. Both skip entries that are
 * already mapped or have no source layer or matching footprint layer, and both report through
 * their return value whether any assigned layer was found empty.
 */
using CRLib.PCB;
using PCB;
using System.Windows.Forms;

namespace SDKImporter.Zuken.CR5000.PCB
{
    class FootprintLibraryLayerMapAdjustor : LayerMapAdjustor
    {
        /// <summary>
        /// Links footprint layers to board layers, so library layers can follow the mapping already
        /// chosen for the board.
        /// </summary>
        private CRLayerMap footprintLayerMapForBoard;
        private LayerMappingDataSource boardlayerMap;

        public FootprintLibraryLayerMapAdjustor(LayerMappingDataSource layerMap, LayerMappingDataSource boardlayerMap, PCBFootprintLibrary footprintLibrary, 
            CRLayerMap footprintLayerMapForBoard, IPCB_LayerSet availableLayers, IPCB_LayerSet usedLayers) : base(layerMap, footprintLibrary, availableLayers, usedLayers)
        {
            this.footprintLayerMapForBoard = footprintLayerMapForBoard;
            this.boardlayerMap = boardlayerMap;
        }

        public override bool Adjust()
        {
            bool isFilled = false;
            // Only unmapped entries are touched, so mappings already set, for example by the user,
            // are kept.
            foreach (var item in LayerMap)
            {
                if (!item.IsMapped)
                {
                    if (item.ZukenLayer != null)
                    {
                        string fullName = item.ZukenLayer.FullName;
                        PCBFootprintLayer footLayer = Document.FindLayerByFullName(fullName) as PCBFootprintLayer;
                        if (footLayer != null)
                        {
                            PCBBoardLayer boardLayer = footprintLayerMapForBoard.BoardLayerByFootLayer(footLayer);
                            V7_Layer layer = null;
                            // The board mapping takes priority, so a footprint layer tied to a
                            // board layer lands on the same target layer as on the board; the
                            // library-only mapping is used only when there is no board layer.
                            if (boardLayer != null)
                            {
                                layer = new V7_Layer(boardlayerMap.MelnotroLayerByBoardLayer(boardLayer));
                            }
                            else
                            {
                                layer = MelnotroLayerByFootprintLayer(footLayer);
                            }
                            if (layer != null)
                            {
                                // Once isFilled is true the short-circuit stops further
                                // IsEmptyLayer calls, but later entries are still mapped.
                                isFilled = isFilled || IsEmptyLayer(layer);
                                SetLayerMapping(item, layer);
                            }
                        }
                    }
                    
                }
            }
            // Returns false if any assigned layer was reported empty, and true otherwise,
            // including when nothing was mapped at all.
            return !isFilled;
        }

        public bool AdjustOnlyLibrary()
        {
            bool isFilled = false;
            foreach (var item in LayerMap)
            {
                if (!item.IsMapped)
                {
                    if (item.ZukenLayer != null)
                    {
                        string fullName = item.ZukenLayer.FullName;
                        PCBFootprintLayer footLayer = Document.FindLayerByFullName(fullName) as PCBFootprintLayer;
                        if (footLayer != null)
                        {
                            V7_Layer layer = MelnotroLayerByFootprintLayer(footLayer);
                            if (layer != null)
                            {
                                isFilled = isFilled || IsEmptyLayer(layer);
                                SetLayerMapping(item, layer);
                            }
                        }
                    }

                }
            }
            return !isFilled;
        }
    }
}
