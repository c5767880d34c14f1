/*
 * Board helpers that cast to the extended board interfaces and build a map from ODB-style layer
 * names to layer ids. GetOdbLayerNameMap walks the board's layers in iterator order and turns each
 * name into a cleaned, unique key. Dielectric layers other than solder mask are renamed to
 * numbered substrate names.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using DXP;
using PCB;
using V7_Layer = PCB.V7_Layer;

namespace SIAnalyzer.Helpers
{
    public static class PcbHelper
    {
        public static IPCB_BoardEx3 AsBoardEx3(this IPCB_Board board)
        {
            return board as IPCB_BoardEx3;
        }

        public static IPCB_BoardEx AsBoardEx(this IPCB_Board board)
        {
            return board as IPCB_BoardEx;
        }

        public static IDictionary<string, V7_Layer> GetOdbLayerNameMap(IPCB_Board board)
        {
            // Keys compare without case, matching the set used for uniqueness, so Top and top
            // count as duplicates.
            var map = new Dictionary<string, V7_Layer>(StringComparer.OrdinalIgnoreCase);
            var iterator = IPCB_BoardHelper.LayerIterator(board);
            iterator.SetBeforeFirst();

            var subNum = 1;
            var layerNames = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            
            while (iterator.Next())
            {
                var layerObj = IPCB_LayerObjectIteratorHelper.LayerObject(iterator);
                var layerName = layerObj.GetState_LayerName();
                var odbLayerName = GetOdbLayerNameFromLayerName(layerNames, layerName);
                var v7Layer = new V7_Layer(IPCB_LayerObjectHelper.V7_LayerID(layerObj));
                
                // Substrate name saving in form substrate-num
                if (v7Layer.InDielectricLayers() && !v7Layer.IsSolderMaskLayer())
                {
                    odbLayerName = $"substrate-{subNum}";
                    subNum++;
                }

                layerNames.Add(odbLayerName);
                map.Add(odbLayerName, v7Layer);
            }

            return map;
        }

        private static string GetOdbLayerNameFromLayerName(HashSet<string> layerNames, string layerName)
        {
            // Every character except dots, digits, word characters, plus and minus becomes an
            // underscore. A numeric suffix is then added until the name is unused: Top Layer twice
            // gives Top_Layer, then Top_Layer_1.
            string name = Regex.Replace(layerName, @"[^\.\d\w_+-]", "_");
            string result = name;
            int i = 1;
            while (layerNames.Contains(result))
            {
                result = $"{name}_{i}";
                i++;
            }

            return result;
        }
    }
}
