/*
 * Performs the same group height edit as GraphicallyEditPortHeight, but half the height is
 * subtracted when the reference point is built: in X for vertical ports and in Y for horizontal
 * ones. The hotspots and the starting cursor sit on each port's own location.
 */
using System;
using System.Linq;
using Melnotro.Sch.Layer2Base.Interactive;
using SCHInterfaces;
using rt_basic;

namespace Melnotro.Sch.Core.Interactive
{
    class GraphicallyEditPortHeightFromOrigin : GraphicallyEditPort
    {
        public GraphicallyEditPortHeightFromOrigin(ISCH_GraphicalViewInterface schView, IGraphicalObject handleToObject) 
            : base(schView, handleToObject) 
        { }

        public GraphicallyEditPortHeightFromOrigin(ISCH_GraphicalViewInterface schView) 
            : base(schView) 
        { }

        // Update the port based on the new cursor location.
        protected override void TransformObject(TLocation location)
        {
            if (SelectionToUpdate == null) return;
            
            // delta comes only from the edited port, the first in the list, and is then applied to
            // every port in the group.
            int? delta = null;
            foreach (var port in SelectionToUpdate)
            {
                if (port.IsVertical())
                {
                    var pointOfEnd = new TLocation { X = port.GetState_Location().X - (port.GetState_Height() / 2), 
                        Y = port.GetState_Location().Y - (port.GetState_Width() / 2)};
                    delta = delta ?? Math.Abs(location.X - pointOfEnd.X);
                }
                else
                {
                    TLocation pointOfEnd = new TLocation { X = port.GetState_Location().X + (port.GetState_Width() / 2), 
                        Y = port.GetState_Location().Y - (port.GetState_Height() / 2)};
                    delta = delta ?? Math.Abs(location.Y - pointOfEnd.Y);
                }
                // Clamped to at least 1000000 and at most half the width. When half the width is
                // below 1000000, for example with width 1200000, the height becomes 600000.
                port.SetState_Height(Math.Min(port.GetState_Width() / 2, Math.Max(1000000, delta.Value)));
            }
            LastLocation = location;
        }

        // This is called when we need to update the hot spots that may be cross-probed.
        protected override void GetHotSpotsOfInterest(IHotSpotArray hotSpotArray)
        {
            hotSpotArray.Reset();
            if (SelectionToUpdate != null)
                foreach (var port in SelectionToUpdate)
                {
                    // Each hotspot is the port's own location, unaffected by the height.
                    var point = new TLocation
                    {
                        X = port.GetState_Location().X,
                        Y = port.GetState_Location().Y,
                    };
                    hotSpotArray.AddSingleLocation(point);
                }
        }

        protected override TLocation GetCursorLocationFromObject()
        {
            TLocation loc = base.GetCursorLocationFromObject();

            if (ObjectHandle is ISchPort port)
            {
                // For a port, its location replaces the cursor position from the base class.
                loc = port.GetState_Location();
            }
            return loc;
        }
    }
}
