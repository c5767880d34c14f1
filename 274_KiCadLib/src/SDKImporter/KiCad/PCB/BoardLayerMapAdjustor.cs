/*
 * Maps the still-unmapped records of a shared layer map to target layers for one board or library
 * document. It makes two passes over the map, conductive layers first and then non-conductive
 * ones. ProcessMappings filters the records and hands each one, with its layer from this document,
 * to a delegate. The delegate picks a target through the base class lookups and claims it with
 * SetLayerMapping. The result reports whether every layer the passes reached got a target.
 */
using System;
using PCB;
using KiCadLib.PCB;

namespace SDKImporter.KiCad.PCB
{
    //============================================================================================
    class BoardLayerMapAdjustor : LayerMapAdjustor
    {
        //--------------------------------------------------------------------------------------------
        private delegate void ProcessMappingDelegate(LayerMappingRecord layerMapping, PCBBoardLayer boardLayer);
        //--------------------------------------------------------------------------------------------
        // Property
        private PCBBoard Board { get { return (PCBBoard)Document; } } 
        //--------------------------------------------------------------------------------------------
        // Constructor
        public BoardLayerMapAdjustor(LayerMappingDataSource layerMap, PCBDocument board, IPCB_LayerSet availableLayers, IPCB_LayerSet usedLayers)
            : base(layerMap, board, availableLayers, usedLayers) { }
        //--------------------------------------------------------------------------------------------
        public override bool Adjust()
        {
            // Both anonymous delegates capture this flag, and once any processed layer gets no
            // target it stays true. Records that ProcessMappings skips never change it.
            bool emptyLayerExists = false;

            // The conductive pass runs first, so this document's copper layers claim their targets
            // before any non-conductive record is considered.
            ProcessMappings(delegate(LayerMappingRecord layerMapping, PCBBoardLayer kicadLayer)
            {
                V7_Layer melnotroLayer = MelnotroLayerByConductiveLayer((PCBConductiveLayer)kicadLayer);
                emptyLayerExists = emptyLayerExists || IsEmptyLayer(melnotroLayer);

                // SetLayerMapping ignores an empty target, so the record stays unmapped and a
                // later document sharing the map can still try it.
                SetLayerMapping(layerMapping, melnotroLayer);
            }, typeof(PCBConductiveLayer));

            ProcessMappings(delegate(LayerMappingRecord layerMapping, PCBBoardLayer kicadLayer)
            {
                V7_Layer melnotroLayer = MelnotroLayerByNonConductiveLayer((PCBNonConductiveLayer)kicadLayer);
                emptyLayerExists = emptyLayerExists || IsEmptyLayer(melnotroLayer);

                SetLayerMapping(layerMapping, melnotroLayer);
            }, typeof(PCBNonConductiveLayer));

            // Return true if all layers were mapped
            return !(emptyLayerExists);
        }

        //--------------------------------------------------------------------------------------------
        private void ProcessMappings(ProcessMappingDelegate dlg, System.Type layerClass)
        {
            foreach (LayerMappingRecord layerMapping in LayerMap)
            {
                // Records already mapped, by an earlier pass or an earlier document sharing this
                // map, are left untouched, as are records with no KiCad layer.
                if (layerMapping.IsMapped || layerMapping.KicadLayer == null)
                {
                    continue;
                }
                string kicadLayerName = layerMapping.KicadLayer.Name;
                // The lookup uses the short Name within this document. A layer that this document
                // lacks is skipped, so another document can map the record later.
                PCBBoardLayer boardLayer = (PCBBoardLayer)Document.FindLayerByName(kicadLayerName);
                if (boardLayer == null) continue;
                // The type must match exactly, so an instance of a subclass of layerClass is not
                // passed on. A null layerClass lets every found layer through.
                if (layerClass == null || boardLayer.GetType().Equals(layerClass))
                {
                    dlg(layerMapping, boardLayer);
                }
            }
        }
    }
    //============================================================================================
}
