/*
 * Pairs layer data with its board layer object and display state, and finds a layer in a list by
 * board name or by ODB or partition name.
 */
using System;
using System.Collections.Generic;

namespace PDNA.DataModel;

public class LayerObject
{
    public LayerInfo Info { get; set; }

    public PCB.IPCB_LayerObject LayerObj { get; set; }

    public string DisplayedName { get; set; }

    public bool PresentedInResults { get; set; }

    public bool IsSynthetic { get; set; }

    public static LayerObject FindByName(string layerName, IList<LayerObject> layers)
    {
        foreach (LayerObject layer in layers)
        {
            // Layers without Info are skipped. Names compare case-insensitively, and the first
            // match in list order is returned.
            if (layer.Info != null && layer.Info.LayerName.Equals(layerName, StringComparison.InvariantCultureIgnoreCase))
            {
                return layer;
            }
        }

        return null;
    }
    public static LayerObject FindByOdbName(string layerName, IList<LayerObject> layers)
    {
        foreach (LayerObject layer in layers)
        {
            if (layer.Info != null)
            {
                // Each layer is tested on its ODB name before its partition name, and the first
                // layer matching either one wins.
                if(layer.Info.OdbName.Equals(layerName, StringComparison.InvariantCultureIgnoreCase))
                    return layer;

                if (layer.Info.NameByPartition != null)
                    if(layer.Info.NameByPartition.Equals(layerName, StringComparison.InvariantCultureIgnoreCase))
                        return layer;
            }
        }

        return null;
    }
}
