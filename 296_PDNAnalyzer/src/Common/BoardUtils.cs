using PCB;

namespace PDNAnalyzer.Common
{
    /// <summary>
    /// Provides utility methods for working with Melnotro PCB boards and components
    /// </summary>
    public static class BoardUtils
    {
        /// <summary>
        /// Finds all components matching the specified object ID on a PCB board
        /// </summary>
        public static List<object> FindComponents(IPCB_Board board, TObjectId objectId)
        {
            // Empty when nothing on the board matches; the method never returns null.
            var result = new List<object>();
            
            // The iterator is destroyed in the finally block, so it is released even if a filter
            // call or the iteration throws.
            IPCB_BoardIterator boardIterator = IPCB_BoardHelper.BoardIterator_Create(board);
            
            try
            {
                // Add object type filter
                IPCB_AbstractIteratorHelper.AddFilter_ObjectSet(
                    boardIterator,
                    new PCB.TObjectSet(objectId));
                
                // Add all layers filter
                IPCB_AbstractIteratorHelper.AddFilter_LayerSet(
                    boardIterator,
                    PCBConstant.V6AllLayersSet);
                
                // Set iteration method
                IPCB_BoardIteratorHelper.AddFilter_Method(boardIterator, TIterationMethod.eProcessAll);
                
                // Iterate through all found components
                IPCB_Primitive boardPrimitive = IPCB_AbstractIteratorHelper.FirstPCBObject(boardIterator);
                // The loop ends when NextPCBObject returns null.
                while (boardPrimitive != null)
                {
                    result.Add(boardPrimitive);
                    boardPrimitive = IPCB_AbstractIteratorHelper.NextPCBObject(boardIterator);
                }
            }
            finally
            {
                // Clean up iterator
                IPCB_BoardHelper.BoardIterator_Destroy(board, ref boardIterator);
            }
            
            return result;
        }

        /// <summary>
        /// Checks if two layer sets intersect based on their layer stack positions
        /// </summary>
        public static bool IsLayersAcrossed(
            Dictionary<uint, int> v7layersIDStack,
            IPCB_LayerObject startLayerObjectA,
            IPCB_LayerObject stopLayerObjectA,
            IPCB_LayerObject startLayerObjectB,
            IPCB_LayerObject stopLayerObjectB)
        {
            // Get stack positions for layer set A
            int v7IDA1 = v7layersIDStack[IPCB_LayerObjectHelper.V7_LayerID(startLayerObjectA).ID];
            // Every layer passed in must be a key in v7layersIDStack, or the lookup throws
            // KeyNotFoundException. Start and stop may come in either order, which is why Min and
            // Max are taken.
            int v7IDA2 = v7layersIDStack[IPCB_LayerObjectHelper.V7_LayerID(stopLayerObjectA).ID];
            int v7MinIDA = Math.Min(v7IDA1, v7IDA2);
            int v7MaxIDA = Math.Max(v7IDA1, v7IDA2);
            
            // Get stack positions for layer set B
            int v7IDB1 = v7layersIDStack[IPCB_LayerObjectHelper.V7_LayerID(startLayerObjectB).ID];
            int v7IDB2 = v7layersIDStack[IPCB_LayerObjectHelper.V7_LayerID(stopLayerObjectB).ID];
            int v7MinIDB = Math.Min(v7IDB1, v7IDB2);
            int v7MaxIDB = Math.Max(v7IDB1, v7IDB2);
            
            // Check for non-overlapping ranges
            if (v7MinIDA > v7MaxIDB) return false;
            if (v7MinIDB > v7MaxIDA) return false;
            
            return true;
        }

        /// <summary>
        /// Verifies if a via or pad is connected to the specified layer range
        /// </summary>
        public static bool CheckViaOrPadLayers(
            IPCB_Primitive viaOrPad,
            IPCB_LayerObject startLayer,
            IPCB_LayerObject stopLayer,
            Dictionary<uint, int> v7layersIDStack)
        {
            // A null primitive never counts as connected.
            if (viaOrPad == null) return false;
            
            switch (IPCB_PrimitiveHelper.GetState_ObjectID(viaOrPad))
            {
                case TObjectId.ePadObject:
                    IPCB_Pad pad = viaOrPad as IPCB_Pad;
                    var padLayer = IPCB_PrimitiveHelper.GetState_Layer(pad);
                    // A multilayer pad reaches every layer. Any other pad must sit exactly on the
                    // start or stop layer, so a pad on a layer between them does not match.
                    if (padLayer == TV6_Layer.eMultiLayer) return true;
                    if (IPCB_LayerObjectHelper.V6_LayerID(startLayer) == padLayer) return true;
                    if (IPCB_LayerObjectHelper.V6_LayerID(stopLayer) == padLayer) return true;
                    // A pad that matches neither layer falls through to the false below.
                    break;
                    
                case TObjectId.eViaObject:
                    IPCB_Via via = viaOrPad as IPCB_Via;
                    // A via matches when its own start-to-stop span overlaps the requested span.
                    return IsLayersAcrossed(
                        v7layersIDStack,
                        via.GetState_StartLayer(),
                        via.GetState_StopLayer(),
                        startLayer,
                        stopLayer);
            }
            
            // Object types other than pads and vias are never treated as connected.
            return false;
        }

        /// <summary>
        /// Finds a via or pad at the specified coordinates between two layers
        /// </summary>
        public static IPCB_Primitive FindViaOrPadByCoords(
            IPCB_Board board,
            int locationX,
            int locationY,
            IPCB_LayerObject startLayer,
            IPCB_LayerObject stopLayer,
            Dictionary<uint, int> v7layersIDStack)
        {
            PCB.TObjectSet objectSet = new PCB.TObjectSet(TObjectId.eViaObject, TObjectId.ePadObject);
            IPCB_SpatialIterator boardIterator = IPCB_BoardHelper.SpatialIterator_Create(board);
            
            // Configure iterator filters
            IPCB_AbstractIteratorHelper.AddFilter_ObjectSet(boardIterator, objectSet);
            IPCB_AbstractIteratorHelper.AddFilter_LayerSet(boardIterator, PCBConstant.V6AllLayersSet);
            // The search box reaches 2 units on each side of the point. For a point at (100, 50)
            // the box runs from (98, 48) to (102, 52).
            boardIterator.AddFilter_Area(locationX - 2, locationY - 2, locationX + 2, locationY + 2);

            // Search for matching via/pad
            IPCB_Primitive foundVia = IPCB_AbstractIteratorHelper.FirstPCBObject(boardIterator);
            while (foundVia != null)
            {
                if (CheckViaOrPadLayers(foundVia, startLayer, stopLayer, v7layersIDStack))
                {
                    // The first primitive in iteration order that passes the layer check is kept.
                    // If none passes, the loop runs out and the method returns null.
                    break;
                }
                foundVia = IPCB_AbstractIteratorHelper.NextPCBObject(boardIterator);
            }

            // Clean up iterator
            IPCB_BoardHelper.SpatialIterator_Destroy(board, ref boardIterator);
            
            return foundVia;
        }
    }
}
