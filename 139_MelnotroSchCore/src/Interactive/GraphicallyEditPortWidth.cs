/*
 * Changes the width of a port and of every companion port in SelectionToUpdate by one shared
 * amount, measured from the edited port's location to the cursor. The hotspots and the starting
 * cursor sit at the far end, one width from the location along the port's axis.
 */
using rt_basic;
using SCHInterfaces;
using System;

namespace Melnotro.Sch.Core.Interactive
{
    class GraphicallyEditPortWidth : GraphicallyEditPort
    {
        public GraphicallyEditPortWidth(ISCH_GraphicalViewInterface schView, IGraphicalObject handleToObject) 
            : base(schView, handleToObject) 
        { }

        public GraphicallyEditPortWidth(ISCH_GraphicalViewInterface schView) 
            : base(schView) 
        { }

        // Update the port based on the new cursor location.
        protected override void TransformObject(TLocation location)
        {
            if (SelectionToUpdate == null) return;
            
            int? delta = null;
            foreach (var port in SelectionToUpdate)
            {
                // Only the edited port, first in the list, sets delta: the change from its current
                // width to its new clamped width.
                if (delta == null)
                {
                    if (port.IsVertical())
                    {
                        // Vertical ports measure along Y and horizontal ones along X. Example:
                        // with width 3000000, height 500000, location X 0 and cursor X 5000000,
                        // the new width is 5000000 and delta is 2000000, so a companion of width
                        // 2000000 becomes 4000000.
                        int height = Math.Max(port.GetState_Height() * 2, Math.Max(1000000, location.Y - port.GetState_Location().Y));
                        delta = height - port.GetState_Width();
                    }
                    else
                    {
                        // A cursor behind the location gives a negative distance, and the Max
                        // calls then raise the width to at least 1000000 and at least twice the
                        // height.
                        int width = Math.Max(port.GetState_Height() * 2, Math.Max(1000000, location.X - port.GetState_Location().X));
                        delta = width - port.GetState_Width();
                    }
                }
                // Ports that are shorter than the edited one are held at the same minimums that
                // were enforced on it.
                port.SetState_Width(Math.Max(port.GetState_Height() * 2, Math.Max(1000000, port.GetState_Width() + delta.Value)));
            }
            LastLocation = location;
        }

        // This is called when we need to update the hot spots that may be cross-probed.
        protected override void GetHotSpotsOfInterest(IHotSpotArray hotSpotArray)
        {
            hotSpotArray.Reset();
            if (SelectionToUpdate == null) return;
            
            foreach (var port in SelectionToUpdate)
            {
                var point = new TLocation
                {
                    X = port.GetState_Location().X,
                    Y = port.GetState_Location().Y + (port.GetState_Width()),
                };
                // Horizontal ports move the hotspot along X instead of Y.
                if (!port.IsVertical())
                {
                    point.X = port.GetState_Location().X + (port.GetState_Width());
                    point.Y = port.GetState_Location().Y;
                }
                hotSpotArray.AddSingleLocation(point);
            }
        }

        protected override TLocation GetCursorLocationFromObject()
        {
            TLocation loc = base.GetCursorLocationFromObject();

            if (ObjectHandle is ISchPort port)
            {
                loc = port.GetState_Location();
                // Adds the width along the port's own axis.
                if (port.IsVertical())
                    loc.Y += port.GetState_Width();
                else
                    loc.X += port.GetState_Width();
            }
            return loc;
        }
    }
}
