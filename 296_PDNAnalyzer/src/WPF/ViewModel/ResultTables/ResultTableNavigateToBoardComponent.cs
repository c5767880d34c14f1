/*
 * Finds the board primitive behind a via or pin row of a result table and highlights it, and
 * numbers the board's physical layers in stack order. NavigateToResultComponent picks a finder by
 * the row's runtime type. Via rows are matched by coordinates and layer span through BoardUtils,
 * which also receives the layer-ID-to-stack-index map built here. Pin rows are matched by a
 * spatial pad search and the pin descriptor. Only a found primitive is passed to the AD service
 * for highlighting.
 */
using PCB;
using PDNA.DataModel;
using PDNA.Services;
using PDNAnalyzer.Common;
using PDNAnalyzer.Source_Code;
using System.Collections.Generic;

namespace PDNAnalyzer.WPF.ViewModel.ResultTables
{
    public static class ResultTableNavigateToBoardComponent
    {
        public static void NavigateToResultComponent(this SimulatorManager simulator, object targetObject)
        {
            if (targetObject == null)
            {
                return;
            }
            IPCB_Primitive pcbObject = null;
            if (targetObject is ViaResult)
            {
                pcbObject = FindViaPrimitive(simulator, targetObject as ViaResult);
            }
            if (targetObject is PinObjectResult)
            {
                pcbObject = FindPinPrimitive(simulator, targetObject as PinObjectResult);
            }

            // Rows that are neither via nor pin results, and searches that found nothing, leave
            // pcbObject null, so no highlight request is made.
            if (pcbObject != null)
            {
                PDNAServiceProvider.ADService.HighlightPrimitive(pcbObject);                            
            }
        }

        /// <summary>
        /// Maps each physical layer's V7 ID to its zero-based position, walking the stack from
        /// First through Next. For example, a three-layer board gives its three IDs the values 0, 1
        /// and 2 in iteration order. Dictionary.Add throws if two physical layers report the same
        /// ID.
        /// </summary>
        public static Dictionary<uint, int> GetV7LayersIDStack(this IPCB_Board board)
        {
            int stackCounter = 0;
            IPCB_LayerStack layerStack = board.GetState_LayerStack();
            IPCB_LayerObject layerObject = layerStack.First(TLayerClassID.eLayerClass_Physical);
            Dictionary<uint, int> v7LayersIDStack = new Dictionary<uint, int>();
            while (layerObject != null)
            {
                uint layerId = layerObject.V7_LayerID().ID;
                v7LayersIDStack.Add(layerId, stackCounter++);
                layerObject = layerStack.Next(TLayerClassID.eLayerClass_Physical, layerObject);
            }
            return v7LayersIDStack;
        }

        private static IPCB_Primitive FindViaPrimitive(SimulatorManager simulator, ViaResult targetViaResult)
        {
            // Calculate Origin adjustment 
            int originX = simulator.Board.GetState_XOrigin(); 
            int originY = simulator.Board.GetState_YOrigin();
            // Get View coordinate
            int XCoord = EDP.Utils.MilsToCoord(targetViaResult.LocationX) + originX;
            int YCoord = EDP.Utils.MilsToCoord(targetViaResult.LocationY) + originY;
            // Start and end layers are resolved by their ODB names against the simulator's layer
            // list, so the search covers the via's layer span.
            LayerObject startLayer = LayerObject.FindByOdbName(targetViaResult.StartLayer, simulator.Layers);
            LayerObject endLayer = LayerObject.FindByOdbName(targetViaResult.EndLayer, simulator.Layers);
            return BoardUtils.FindViaOrPadByCoords(simulator.Board, XCoord, YCoord, startLayer.LayerObj, endLayer.LayerObj, simulator.Board.GetV7LayersIDStack());
        }

        private static IPCB_Primitive FindPinPrimitive(SimulatorManager simulator, PinObjectResult targetPinResult)
        {
            RT_PCB.TObjectSet objectSet = new RT_PCB.TObjectSet(new TObjectId[] { TObjectId.ePadObject });
            // The search window is the pin position ±2 in the pin's own coordinate units, so only
            // pads at or very near that point are examined; all layers are included.
            IPCB_SpatialIterator iterator = simulator.Board.SpatialIterator_Create();
            iterator.AddFilter_ObjectSet(objectSet);
            iterator.AddFilter_LayerSet(PCBConstant.V6AllLayersSet);
            iterator.AddFilter_Area(targetPinResult.Pin.X - 2, targetPinResult.Pin.Y - 2, targetPinResult.Pin.X + 2, targetPinResult.Pin.Y + 2);
            IPCB_Primitive item = iterator.FirstPCBObject();
            while (item != null)
            {
                IPCB_Pad currentPad = item as IPCB_Pad;
                string pinDesc = currentPad.GetState_PinDescriptorString();
                // Several pads can fall in the window; the first whose descriptor equals the pin's
                // descriptor, ignoring case, is returned. Pads with empty descriptors never match.
                if (!string.IsNullOrEmpty(pinDesc) && pinDesc.Equals(targetPinResult.Pin.Descriptor, System.StringComparison.InvariantCultureIgnoreCase))
                {
                    // The iterator is destroyed on both the match exit and the no-match exit
                    // below.
                    simulator.Board.SpatialIterator_Destroy(ref iterator);
                    return item;
                }
                item = iterator.NextPCBObject();
            }
            simulator.Board.SpatialIterator_Destroy(ref iterator);
            return null;
        }
    }
}
