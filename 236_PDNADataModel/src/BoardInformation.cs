/*
 * Holds the loaded board's nets, components and layer info with change notification, plus an
 * optional ODB cache whose rename list maps board names to ODB names and back. Each forward lookup
 * for a net, component or pin searches the rename list for a record with the same original name
 * and unique ID. Components and pins must also have equal X and Y. With no cache, no list or no
 * match, the board name is returned unchanged. GetOriginalName goes the other way, matching on the
 * new name only.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PDNA.Common;

namespace PDNA.DataModel;

public class BoardInformation : ObservableObject
{
    private IEnumerable<NetObject> nets;

    private IEnumerable<ComponentObject> components;

    private IEnumerable<LayerInfo> layersInfo;

    public PCB.IPCB_Board Board { get; set; }

    public string BoardFile { get; set; }
    public ODBCache OdbCache { get; set; }

    public string OdbFile
    {
        get
        {
            // Gives the cached ODB path only when a cache exists and the file is still on disk.
            // Otherwise it returns an empty string rather than null or a missing path.
            if (OdbCache is { ODBFile: var odbFile } && System.IO.File.Exists(odbFile))
            {
                return odbFile;
            }

            return "";
        }
    }

    public IEnumerable<NetObject> Nets
    {
        get
        {
            return nets;
        }
        set
        {
            SetProperty(ref nets, value, "Nets");
        }
    }

    public IEnumerable<ComponentObject> Components
    {
        get
        {
            return components;
        }
        set
        {
            SetProperty(ref components, value, "Components");
        }
    }

    public IEnumerable<LayerInfo> LayersInfo
    {
        get
        {
            return layersInfo;
        }
        set
        {
            SetProperty(ref layersInfo, value, "LayersInfo");
        }
    }


    public string GetOdbNetName(NetObject net)
    {
        string odbNetName = net.Name;
        //change the name from the melnotro to odb name
        if (OdbCache is { RenamedPrimList: not null })
        {
            // Nets are matched on name and unique ID only, with a case-sensitive comparison, and
            // the first matching record wins.
            var renamedPrim = OdbCache.RenamedPrimList.FirstOrDefault(x => x.OriginalName == odbNetName && x.UniqueID == net.UniqueID);
            if (renamedPrim != null)
            {
                odbNetName = renamedPrim.NewName;
            }
        }

        return odbNetName;
    }

    public string GetOdbComponentDesignator(ComponentObject component)
    {
        string designator = component.Designator;
        //change the name from the melnotro to odb name
        if (OdbCache is { RenamedPrimList: not null })
        {
            // Coordinates must match as well, so a component whose X or Y differs from the
            // recorded values keeps its board designator.
            var renamedPrim = OdbCache.RenamedPrimList.FirstOrDefault(x =>
                x.OriginalName == designator && x.UniqueID == component.UniqueID && x.X == component.X && x.Y == component.Y);
            if (renamedPrim != null)
            {
                designator = renamedPrim.NewName;
            }
        }

        return designator;
    }

    public string GetOdbPinDesignator(PinObject pinObject)
    {
        var designator = pinObject.Designator;
        //change the name from the melnotro to odb name
        if (OdbCache != null && OdbCache.RenamedPrimList != null)
        {
            // Same rule as for components: name, unique ID and both coordinates must all agree.
            var renamedPrim = OdbCache.RenamedPrimList.FirstOrDefault(x =>
                x.OriginalName == designator &&
                x.UniqueID == pinObject.UniqueID &&
                x.X == pinObject.X &&
                x.Y == pinObject.Y);
            if (renamedPrim != null)
            {
                designator = renamedPrim.NewName;
            }
        }

        return designator;
    }


    public string GetOriginalName(string odbName)
    {
        string altName = odbName;

        if (OdbCache is { RenamedPrimList: { } })
        {
            // The reverse lookup ignores unique ID and coordinates and compares
            // case-insensitively. If two records share a new name, the first one in the list
            // decides the result.
            var renamedPrim = OdbCache.RenamedPrimList.FirstOrDefault(x =>
                string.Equals(x.NewName, odbName, StringComparison.InvariantCultureIgnoreCase));

            if (renamedPrim != null)
            {
                altName = renamedPrim.OriginalName;
            }
        }

        return altName;
    }
}
