/*
 * Maps footprint layers to board layers through named lists of correspondences, each pairing one
 * footprint layer with a set of board layers. CRLayerMap answers lookups in both directions by
 * scanning its lists in order and caching the first hit for each layer. CRLayerMapList builds a
 * new map from every list, across all its maps, whose name begins with a given text.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace CRLib.PCB
{
    class LayerMapCorrespondence
    {
        public PCBFootprintLayer FootLayer { get; set; }

        public HashSet<PCBBoardLayer> BoardLayers => boardLayers;

        private HashSet<PCBBoardLayer> boardLayers = new HashSet<PCBBoardLayer>();
    }

    class LayerMapCorrespondenceList : List<LayerMapCorrespondence>
    {
        public string Name { get; set; }
    }

    class CRLayerMap
    {
        private List<LayerMapCorrespondenceList> correspondenceList = new List<LayerMapCorrespondenceList>();

        private Dictionary<PCBBoardLayer, PCBFootprintLayer> boardLayersCache =
            new Dictionary<PCBBoardLayer, PCBFootprintLayer>();

        private Dictionary<PCBFootprintLayer, PCBBoardLayer> footprintLayersCache =
            new Dictionary<PCBFootprintLayer, PCBBoardLayer>();

        public List<LayerMapCorrespondenceList> CorrespondenceLists => correspondenceList;

        //
        // queries
        //

        public PCBFootprintLayer FootLayerByBoardLayer(PCBBoardLayer boardLayer)
        {
            // Only hits are cached, so a board layer with no correspondence is searched again on
            // every call, and a cached answer is returned even if CorrespondenceLists changed
            // after it was stored.
            if(boardLayersCache.TryGetValue(boardLayer, out PCBFootprintLayer footLayer))
                return footLayer;

            foreach(LayerMapCorrespondenceList correspondenceList in CorrespondenceLists)
            {
                foreach(LayerMapCorrespondence correspondence in correspondenceList)
                {
                    if(correspondence.BoardLayers.Contains(boardLayer))
                    {
                        footLayer = correspondence.FootLayer;

                        // Add cannot meet a duplicate here because the cache check above found no
                        // entry for this layer.
                        boardLayersCache.Add(boardLayer, footLayer);

                        return footLayer;
                    }
                }
            }

            return null;
        }

        public PCBBoardLayer BoardLayerByFootLayer(PCBFootprintLayer footLayer)
        {
            // The cache is keyed by the object passed in, while the scan below matches by full
            // name.
            if(footprintLayersCache.TryGetValue(footLayer, out PCBBoardLayer boardLayer))
                return boardLayer;

            foreach(LayerMapCorrespondenceList correspondenceList in CorrespondenceLists)
            {
                foreach(LayerMapCorrespondence correspondence in correspondenceList)
                {
                    // Matching is by full name, so a different object with the same class and name
                    // finds the same correspondence.
                    if(correspondence.FootLayer.FullName == footLayer.FullName)
                    {
                       // Prefers a board layer of the kind that matches the footprint layer:
                       // conductive for CONDUCTIVE, non-conductive for any other type.
                       if(correspondence.FootLayer.LayerType == FootprintLayerType.CONDUCTIVE)
                       {
                            boardLayer = correspondence.BoardLayers.FirstOrDefault(layer => layer is PCBConductiveLayer);
                       }
                       else
                       {
                            boardLayer = correspondence.BoardLayers.FirstOrDefault(layer => layer is PCBNonConductiveLayer);
                       }

                       // Falls back to any board layer in the set; the pick follows HashSet
                       // enumeration order, which is not the order of insertion.
                       if(boardLayer == null)
                            boardLayer = correspondence.BoardLayers.FirstOrDefault();

                        // An empty set ends the whole search with null, even if a later list would
                        // match.
                        if(boardLayer == null)
                            return null;

                        footprintLayersCache.Add(footLayer, boardLayer);

                        return boardLayer;
                    }
                }
            }

            return null;
        }
    }

    class CRLayerMapList : List<CRLayerMap>
    {
        public CRLayerMap FindMapByName(string name)
        {
            // Always returns a map, empty when nothing matches; names are compared ignoring case
            // by prefix, so "top" takes lists named "TOP" and "Top_side".
            CRLayerMap result = new CRLayerMap();

            foreach(CRLayerMap map in this)
            {
                foreach(LayerMapCorrespondenceList correspondenceList in map.CorrespondenceLists)
                {
                    if(correspondenceList.Name.Equals(name, StringComparison.OrdinalIgnoreCase) || correspondenceList.Name.StartsWith(name, StringComparison.OrdinalIgnoreCase))
                        result.CorrespondenceLists.Add(correspondenceList);
                }
            }

            return result;
        }
    }
}
