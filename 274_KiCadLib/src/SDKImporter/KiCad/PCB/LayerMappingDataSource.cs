/*
 * Holds one mapping record per distinct KiCad board layer across a project's boards and libraries.
 * It is a BindingList, so bound views see additions and removals. GetBoardKiCadLayersFromProject
 * fills the list with unmapped records. AdjustBoardMelnotroLayers then runs one
 * BoardLayerMapAdjustor per document, all sharing one used-layer set so no target goes to two
 * KiCad layers. AddRange and SubRange combine lists record by record, matching on the layer's full
 * name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using PCB;
using KiCadLib.PCB;

namespace SDKImporter.KiCad.PCB
{
    //============================================================================================
    class LayerMappingDataSource : BindingList<LayerMappingRecord>
    {
        //--------------------------------------------------------------------------------------------
        private LayerMappingRecord FindByBoardLayer(PCBBoardLayer boardLayer)
        {
            // Matches FullName with an ordinal, case-sensitive comparison and returns the first
            // hit or null.
            return this.Where(record =>
                                  record.KicadLayer is PCBBoardLayer &&
                                  record.KicadLayer.FullName.Equals(boardLayer.FullName))
                       .FirstOrDefault();
        }
        //--------------------------------------------------------------------------------------------
        public V7_Layer MelnotroLayerByBoardLayer(PCBBoardLayer boardLayer)
        {
            LayerMappingRecord record = FindByBoardLayer(boardLayer);
            return record == null ? null : record.MelnotroLayer;
        }
        //--------------------------------------------------------------------------------------------
        public LayerMappingRecord FindByName(string layerName)
        {
            // Unlike FindByBoardLayer, this ignores case, so names differing only in case find the
            // same record.
            return this.FirstOrDefault(r => String.Equals(r.KicadLayer.FullName, layerName, StringComparison.OrdinalIgnoreCase));
        }
        //--------------------------------------------------------------------------------------------
        private void GetKiCadLayerLayersFromDocument(PCBDocument document)
        {
            List<PCBLayer> layers = LayerUtilites.GetAllLayersFromDocument(document);
            foreach (PCBLayer layer in layers)
            {
                if (layer is PCBBoardLayer)
                {
                    PCBBoardLayer boardLayer = (PCBBoardLayer)layer;
                    // A layer whose FullName is already listed, from this or an earlier document,
                    // adds no second record.
                    if (FindByBoardLayer(boardLayer) == null)
                    {
                        Add(new LayerMappingRecord(boardLayer, TV6_Layer.eNoLayer));
                    }
                }
                else
                    throw new KiCadException(String.Format("Unknown Layer Type: {0}", layer.GetType()));
            }
        }
        //--------------------------------------------------------------------------------------------
        public void GetBoardKiCadLayersFromProject(Project project)
        {
            // Boards are read before libraries, which fixes the order of the records and so the
            // order in which adjustors meet them.
            foreach (PCBBoard pcbBoard in project.Documents.OfType<PCBBoard>())
            {
                GetKiCadLayerLayersFromDocument(pcbBoard);
            }

            foreach(PCBLibraryDocument pcbLibDoc in project.Documents.OfType<PCBLibraryDocument>())
            {
                GetKiCadLayerLayersFromDocument(pcbLibDoc);
            }
        }
        //--------------------------------------------------------------------------------------------
        public bool AdjustBoardMelnotroLayers(Project project, IPCB_LayerSet availableLayers)
        {
            // This set starts empty and every adjustor receives it as its used-layer set, so
            // targets claimed for one document stay claimed for the rest.
            IPCB_LayerSet availableMelnotroLayers = GlobalVars.PCBServer.LayerSet().EmptySet();
            bool result = true;

            foreach (PCBBoard pcbBoard in project.Documents.OfType<PCBBoard>())
            {
                // &= does not short-circuit, so every document is still adjusted after one reports
                // an unmapped layer. The result is true only if all of them succeed.
                result &= new BoardLayerMapAdjustor(this, pcbBoard, availableLayers, availableMelnotroLayers).Adjust();
            }

            foreach (PCBLibraryDocument pcbLibDoc in project.Documents.OfType<PCBLibraryDocument>())
            {
                result &= new BoardLayerMapAdjustor(this, pcbLibDoc, availableLayers, availableMelnotroLayers).Adjust();
            }

            return result;
        }
        //--------------------------------------------------------------------------------------------
        public void AddRange(LayerMappingDataSource src)
        {
            foreach (LayerMappingRecord record in src)
            {
                // Appends a new record for each source record without checking whether its name is
                // already present.
                Add(new LayerMappingRecord(record.KicadLayer, record.MelnotroLayer));
            }
        }
        //--------------------------------------------------------------------------------------------
        public void SubRange(LayerMappingDataSource src)
        {
            foreach (LayerMappingRecord record in src)
            {
                LayerMappingRecord dstRecord = FindByName(record.KicadLayer.FullName);
                // A record is removed only when both lists hold the name with the same mapped
                // state and their target IDs match. Example: if both sides map F.Cu to the same
                // layer ID it is dropped, while differing IDs keep it.
                if (dstRecord == null || record.IsMapped != dstRecord.IsMapped)
                    continue;
                V7_Layer srcLayer = new V7_Layer(record.MelnotroLayer);
                V7_Layer dstLayer = new V7_Layer(dstRecord.MelnotroLayer);

                if (srcLayer.ID == dstLayer.ID)
                    Remove(dstRecord);
            }
        }
    }
    //============================================================================================
}
