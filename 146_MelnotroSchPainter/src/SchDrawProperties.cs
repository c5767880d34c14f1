/*
 * Holds the per-draw values a painter reads: selection and junction colors and radii, wire and bus
 * connection arrays, masking and dimming state, display toggles, the owner document, and two
 * caches. It has no logic; callers fill it and the painter reads it.
 */
using System.Collections.Generic;
using System.Drawing;
using Melnotro.GeometryMaker;
using Melnotro.Sch.Painter;
using Rt_Schematic;
using SCHInterfaces;

namespace Melnotro.Sch.Painter
{
    public class SchDrawProperties
    {
        public Color SelectionColor { get; set; }
        public IConnectionsArray WireConnections { get; set; }
        public IConnectionsArray BusConnections { get; set; }
        public Color WireAutoJunctionsColor { get; set; }
        public Color BusAutoJunctionsColor { get; set; }
        public int RadiusJunctionWire { get; set; }
        public int RadiusJunctionBus { get; set; }
        public IGraphicalObject FirstSelectedObj { get; set; }   // used on component and pin drawing
        public bool IsInEditorView { get; set; }
        public bool DisplayStringsAsRotated { get; set; }
        public ISchDocument OwnerDocument { get; set; }

        public bool DocumentIsMasked { get; set; }
        public bool DocumentIsDimmed { get; set; }
        public bool ShowAlternateSymbols { get; set; }
        public int AFDimLevel { get; set; }
        public int PhysicalViewDimLevel { get; set; }
        public Color DocumentAreaColor { get; set; }
        public Rectangle DocumentOwnBoundingRectangle { get; set; }
        public bool WireDisplay { get; set; }
        public bool BusDisplay { get; set; }
        public bool MarkManualParameters { get; set; }
        public bool ShowPinDesignator { get; set; }
        /// <summary>
        /// Both caches start empty, so entries can be added without a null check. CloneWithNewGroup
        /// gives each clone the same SchDrawProperties instance, so these caches are shared by
        /// every context copied from one Init.
        /// </summary>
        public Dictionary<IGraphicalObject, DrawObjectInfo> DrawObjectsCache { get; set; } = new Dictionary<IGraphicalObject, DrawObjectInfo>(); // used to cache object difference extended shape info
        public Dictionary<int, FontInfo> FontCache { get; set; } = new Dictionary<int, FontInfo>();
    }
}
