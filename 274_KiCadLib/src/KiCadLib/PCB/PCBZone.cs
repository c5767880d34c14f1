/*
 * Holds a board zone as it is read from the file: one layer passed to the base, plus any further
 * layers in Layers, and an outline in Surface that gives the zone's bounding rectangle.
 * GetUsedLayers merges these layers into the caller's set after the base call has added its
 * entries.
 */
using System.Collections.Generic;

namespace KiCadLib.PCB
{
    /// <summary>
    /// A zone: its outline (Surface) on one layer or on a set of layers, its net, fill and
    /// thermal settings, the polygons the file gives as filled, and, for a keep-out zone, what it
    /// allows.
    /// </summary>
    internal class PCBZone : PCBPrimitive
    {
        public string Name { get; set; }
        public HashSet<PCBLayer> Layers { get; private set; }
        public int? Priority { get; set; }
        public ZoneHatchMode HatchMode { get; set; }
        public double? HatchSize { get; set; }
        public ZoneConnectPadsMode ConnectPadsMode { get; set; }
        public double? Clearance { get; set; }
        public double? MinThickness { get; set; }
        public bool? FilledAreasThickness { get; set; }
        public bool? Fill { get; set; }
        public string FillMode { get; set; }
        public int? ArcSegments { get; set; }
        public double? ThermalGap { get; set; }
        public double? ThermalBridgeWidth { get; set; }
        public ZoneSmoothingMode SmoothingMode { get; set; }
        public double? Radius { get; set; }
        public bool? Keepout { get; set; }
        public bool? TracksAllowed { get; set; }
        public bool? ViasAllowed { get; set; }
        public bool? CopperpourAllowed { get; set; }
        public Surface Surface { get; set; }
        public List<Surface> FilledPolygons { get; private set; }

        public PCBZone(PCBLayer layer, int tag) :
            base(layer, tag)
        {
            // Layers and FilledPolygons are created here and have private setters, so callers add
            // to them in place and never find them null.
            Layers = new HashSet<PCBLayer>();
            FilledPolygons = new List<Surface>();
        }

        public override CoordRect Rect()
        {
            // A zone without an outline yields a default CoordRect, not null.
            return Surface?.Rect() ?? new CoordRect();
        }

        public override void GetUsedLayers(HashSet<PCBLayer> layers)
        {
            base.GetUsedLayers(layers);
            // UnionWith skips layers already in the set, so a layer reported by both the base and
            // Layers appears once.
            layers.UnionWith(Layers);
        }

        public override string ToString()
        {
            return string.Format("Zone '{0}'", Name);
        }
    }
}
