/*
 * Sets the height of a port and of every companion port in SelectionToUpdate, using one offset
 * measured on the edited port and applied to all of them. The hotspots and the starting cursor sit
 * at the point one height away from each port's location.
 */
using rt_basic;
using SCHInterfaces;
using System;

namespace Melnotro.Sch.Core.Interactive
{
    public class GraphicallyEditPortHeight : GraphicallyEditPort
    {
        public GraphicallyEditPortHeight(ISCH_GraphicalViewInterface schView, IGraphicalObject handleToObject) 
            : base(schView, handleToObject) 
        { }

        public GraphicallyEditPortHeight(ISCH_GraphicalViewInterface schView) 
            : base(schView) 
        { }
        
        protected override void TransformObject(TLocation location)
        {
            if (SelectionToUpdate == null) return;
            
            // Only the first port in the list, the edited one, sets delta. It is the cursor's
            // distance to a point offset by half the height, measured along X for vertical ports
            // and along Y for horizontal ones.
            int? delta = null;
            foreach (var port in SelectionToUpdate)
            {
                if (port.IsVertical())
                {
                    var pointOfEnd = new TLocation { X = port.GetState_Location().X + (port.GetState_Height() / 2), 
                        Y = port.GetState_Location().Y - (port.GetState_Width() / 2)};
                    delta = delta ?? Math.Abs(location.X - pointOfEnd.X);
                }
                else
                {
                    TLocation pointOfEnd = new TLocation { X = port.GetState_Location().X + (port.GetState_Width() / 2), 
                        Y = port.GetState_Location().Y + (port.GetState_Height() / 2)};
                    delta = delta ?? Math.Abs(location.Y - pointOfEnd.Y);
                }
                // The height is at least 1000000 and at most half the width, and Min is applied
                // last. Width 4000000 with delta 500000 gives 1000000, and with delta 3000000
                // gives 2000000. Width 1500000 gives 750000 whatever the delta.
                port.SetState_Height(Math.Min(port.GetState_Width() / 2, Math.Max(1000000, delta.Value)));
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
                    Y = port.GetState_Location().Y + (port.GetState_Height()),
                };
                // Vertical ports place the hotspot one height along Y; horizontal ports place it
                // along X instead.
                if (!port.IsVertical())
                {
                    point.X = port.GetState_Location().X + (port.GetState_Height());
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
                // The cursor starts at the location plus the height in X for both orientations.
                loc.X += port.GetState_Height();
            }
            return loc;
        }
    }
}
