// Stands in for the native host program's board (see HostPcbBoard.cs): what a board's export (283's web review
// export) and an importer's statistics read of it besides its objects: its outline as a geometric polygon (one
// contour of the outline's points; none when it has no points, HostPcbContours), its layers' names and its layer
// sets, the host's signal, plane, mechanical and non-signal layers: a board of the stand-in has only the layers of
// its stack, so the first two hold its copper layers of their kind and the others are empty.
using System;
using System.Collections.Generic;
using System.Linq;
using Basic;
using RT_PCB;

namespace Host.Pcb
{
    public sealed partial class HostPcbBoard
    {
        private Dictionary<String, Func<Object[], Object>> ExportMembers() => new Dictionary<String, Func<Object[], Object>>
        {
            ["GetState_BoardLayerSetManager"] = a => LayerSetManager(),
            ["LayerName"] = a => LayerObject((TV7_Layer)a[0]).GetState_LayerName(),
            ["LayerIterator_IncludeNonEditable"] = a => LayerIterator(TLayerClassID.eLayerClass_All),
        };

        /// <summary>The board's layer sets by name, each holding the stack's layers that <c>Of</c> keeps.</summary>
        private IPCB_BoardLayerSetManager LayerSetManager()
        {
            var sets = new (String Name, Func<TV7_LayerWrapper, Boolean> Of)[]
            {
                ("&Signal Layers", l => l.IsSignalLayer()),
                ("&Plane Layers", l => l.IsInternalPlaneLayer()),
                ("&Mechanical Layers", l => false),
                ("&NonSignal Layers", l => false),
            }.Select(set => HostObject.Of<IPCB_BoardLayerSet>(new Dictionary<String, Func<Object[], Object>>
            {
                ["GetName"] = a => set.Name,
                ["GetLayers"] = a => HostLayerSets.NewSet(new HashSet<UInt32>(Layers.Select(l => l.V7_LayerID()).Where(l => set.Of((TV7_LayerWrapper)l)).Select(l => l.ID))),
            })).ToList();
            return HostObject.Of<IPCB_BoardLayerSetManager>(new Dictionary<String, Func<Object[], Object>>
            {
                ["GetState_Count"] = a => sets.Count,
                ["GetState_LayerSetByIndex"] = a => sets[(Int32)a[0]],
            });
        }

        /// <summary>The outline's points as a geometric polygon of one contour (RT_PCB.IPCB_GeometricPolygon, IPCB_Contour).</summary>
        private IPCB_GeometricPolygon OutlinePolygon()
        {
            var contour = HostPcbContours.NewContour();
            for (var i = 0; i < Outline.GetState_PointCount(); i++)
                contour.AddPoint(Outline.GetState_Segments(i).vx, Outline.GetState_Segments(i).vy);
            return HostObject.Of<IPCB_GeometricPolygon>(new Dictionary<String, Func<Object[], Object>>
            {
                ["GetState_Count"] = a => contour.GetState_Count() == 0 ? 0 : 1,
                ["GetState_Contour"] = a => contour,
            });
        }
    }
}
