/*
 * Holds the editable list of layer mappings for a project, one record per distinct imported board
 * or footprint layer, and runs the automatic assignment over it. Records are first seeded with
 * eNoLayer targets from each board or footprint library. The Adjust methods then build one
 * adjustor per document, all sharing one used-layer set per pass, so a target marked used for one
 * document is withheld from the next. As a BindingList it can back a data-bound view. Its lookup
 * and range helpers read targets by layer and merge or subtract lists.
 */
using System;
using System.Linq;

using System.ComponentModel;

using CRLib.PCB;

namespace SDKImporter.Zuken.CR5000.PCB
{
    internal class LayerMappingDataSource : BindingList<LayerMappingRecord>
    {
        /// <summary>
        /// Linear search that matches only board-layer records, by exact case-sensitive FullName.
        /// Footprint records with the same name are not matched, so a board layer and a footprint
        /// layer can each have their own record.
        /// </summary>
        private LayerMappingRecord FindByBoardLayer(PCBBoardLayer boardLayer)
        {
            foreach (LayerMappingRecord layerMapping in this)
            {
                if (layerMapping.ZukenLayer is PCBBoardLayer)
                {
                    if (layerMapping.ZukenLayer.FullName.Equals(boardLayer.FullName))
                    {
                        return layerMapping;
                    }
                }
            }
            return null;
        }

        private LayerMappingRecord FindByFootprintLayer(PCBFootprintLayer footprintLayer)
        {
            foreach (LayerMappingRecord layerMapping in this)
            {
                if (layerMapping.ZukenLayer is PCBFootprintLayer)
                {
                    if (layerMapping.ZukenLayer.FullName.Equals(footprintLayer.FullName))
                    {
                        return layerMapping;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Returns null when the layer has no record, which differs from a record whose target is
        /// eNoLayer.
        /// </summary>
        public global::PCB.V7_Layer MelnotroLayerByBoardLayer(PCBBoardLayer boardLayer)
        {
            LayerMappingRecord layerMapping = FindByBoardLayer(boardLayer);
            if (layerMapping == null)
            {
                return null;
            }
            return layerMapping.MelnotroLayer;
        }

        public global::PCB.V7_Layer MelnotroLayerByFootprintLayer(PCBFootprintLayer footprintLayer)
        {
            LayerMappingRecord layerMapping = FindByFootprintLayer(footprintLayer);
            if (layerMapping == null)
            {
                return null;
            }
            return layerMapping.MelnotroLayer;
        }

        /// <summary>
        /// Unlike the typed finders, this ignores the layer kind and compares names
        /// case-insensitively, returning the first match in list order.
        /// </summary>
        public LayerMappingRecord FindByName(string layerName)
        {
            return this.FirstOrDefault(r => string.Equals(r.ZukenLayer.FullName, layerName, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// Adds an unmapped record for each layer not already listed. Calling it for several
        /// documents, or more than once, leaves one record per distinct full name and kind, and
        /// existing records keep their targets.
        /// </summary>
        private void GetZukenLayersFromDocument(PCBDocument document)
        {
            foreach (var zukenLayer in LayerUtilites.GetAllLayersFromDocument(document))
            {
                if (zukenLayer is PCBBoardLayer)
                {
                    PCBBoardLayer boardLayer = (PCBBoardLayer)zukenLayer;
                    if (FindByBoardLayer(boardLayer) == null)
                    {
                        Add(
                            new LayerMappingRecord(boardLayer, RT_PCB.TV6_Layer.eNoLayer)
                            );
                    }
                }
                else if (zukenLayer is PCBFootprintLayer)
                {
                    PCBFootprintLayer footprintLayer = (PCBFootprintLayer)zukenLayer;
                    if (FindByFootprintLayer(footprintLayer) == null)
                    {
                        Add(new LayerMappingRecord(footprintLayer, RT_PCB.TV6_Layer.eNoLayer));
                    }
                }
                else
                {
                    throw new ZukenException(string.Format("Unknown Layer Type: {0}", zukenLayer.GetType()));
                }
            }
        }

        public void GetBoardZukenLayersFromProject(Project project)
        {
            foreach (var board in project.Documents.OfType<PCBBoard>())
            {
                GetZukenLayersFromDocument(board);
            }
        }

        /// <summary>
        /// usedLayers starts empty and is shared by all boards in this pass. Adjust is called
        /// before the &amp;&amp;, so every board is adjusted even after an earlier failure. The
        /// result is true only if all boards succeed, and it is true when there are no boards.
        /// </summary>
        public bool AdjustBoardMelnotroLayers(Project project, RT_PCB.IPCB_LayerSet availableLayers)
        {
            RT_PCB.IPCB_LayerSet usedLayers = GlobalVars.PCBServer.LayerSet().EmptySet();

            bool result = true;

            foreach (PCBBoard board in project.Documents.OfType<PCBBoard>())
            {
                result = new BoardLayerMapAdjustor(this, board, availableLayers, usedLayers).Adjust() && result;
            }

            return result;
        }

        public void GetFootprintZukenLayersFromProject(Project project)
        {
            foreach (PCBFootprintLibrary footLib in project.Documents.OfType<PCBFootprintLibrary>())
            {
                GetZukenLayersFromDocument(footLib);
            }
        }

        public bool AdjustFootprintMelnotroLayers(Project project, RT_PCB.IPCB_LayerSet availableLayers)
        {
            RT_PCB.IPCB_LayerSet usedLayers = GlobalVars.PCBServer.LayerSet().EmptySet();

            bool result = true;

            PCBBoard correspondingBoard = null;

            foreach (PCBFootprintLibrary footLib in project.Documents.OfType<PCBFootprintLibrary>())
            {
                correspondingBoard = null;
                // With more than one board, a library is paired with the board whose source file
                // name without extension matches, ignoring case; main.x pairs with MAIN.y, for
                // example. Otherwise, including the single-board case, the first board is used,
                // and its layer map named "A" is passed on together with the project's board layer
                // map.
                if (project.Documents.OfType<PCBBoard>().Count() > 0)
                {
                    if (project.Documents.OfType<PCBBoard>().Count() > 1)
                    {
                        foreach (PCBBoard board in project.Documents.OfType<PCBBoard>())
                        {
                            if (string.Compare(
                                System.IO.Path.GetFileNameWithoutExtension(board.SrcFileName),
                                System.IO.Path.GetFileNameWithoutExtension(footLib.SrcFileName),
                                StringComparison.OrdinalIgnoreCase) == 0)
                            {
                                correspondingBoard = board;
                                break;
                            }
                        }
                    }

                    if (correspondingBoard == null)
                    {
                        correspondingBoard = project.Documents.OfType<PCBBoard>().First();
                    }

                    result = new FootprintLibraryLayerMapAdjustor(this, project.BoardLayerMap,
                        footLib, correspondingBoard.LayerMaps.FindMapByName("A"),
                        availableLayers, usedLayers).Adjust() && result;
                }
                else
                {
                    // Without any board, the library is adjusted on its own, with no board map to
                    // follow.
                    FootprintLibraryLayerMapAdjustor adjustor = new FootprintLibraryLayerMapAdjustor(
                        this, null, footLib, null, availableLayers, usedLayers
                        );

                    result = adjustor.AdjustOnlyLibrary() && result;
                }
            }

            return result;
        }

        /// <summary>
        /// Each record is copied, so later reassignment of MelnotroLayer here does not change src.
        /// The layer objects themselves are shared, and duplicates are not checked.
        /// </summary>
        public void AddRange(LayerMappingDataSource src)
        {
            foreach (LayerMappingRecord r in src)
            {
                Add(new LayerMappingRecord(r.ZukenLayer, r.MelnotroLayer));
            }
        }

        /// <summary>
        /// Removes the records that src also has with the same name, compared case-insensitively,
        /// and the same target layer ID. A record whose mapped state differs from the src record's
        /// is kept without comparing IDs.
        /// </summary>
        public void SubRange(LayerMappingDataSource src)
        {
            foreach (LayerMappingRecord r in src)
            {
                LayerMappingRecord myRecord = FindByName(r.ZukenLayer.FullName);
                if (myRecord == null || r.IsMapped != myRecord.IsMapped)
                {
                    continue;
                }

                global::PCB.V7_Layer srcAltLayer = new global::PCB.V7_Layer(r.MelnotroLayer);
                global::PCB.V7_Layer myAltLayer = new global::PCB.V7_Layer(myRecord.MelnotroLayer);

                if (srcAltLayer.ID == myAltLayer.ID)
                {
                    Remove(myRecord);
                }
            }
        }
    }
}
