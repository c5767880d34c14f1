/*
 * Resizes the height of a port and its companions from a handle at each port's own location. The
 * distance is measured once, from the first port in SelectionToUpdate, relative to a point half a
 * height below the location's X or Y. Every port's height is then clamped between 1,000,000 and
 * half its own width.
 */
using rt_basic;
using SCHInterfaces;
using System;

namespace Melnotro.Sch.Commands.Interactive
{
    internal class GraphicallyEditPortHeightFromOrigin : GraphicallyEditPort
    {
        public GraphicallyEditPortHeightFromOrigin(ISCH_GraphicalViewInterface schView, IGraphicalObject handleToObject)
            : base(schView, handleToObject)
        { }

        public GraphicallyEditPortHeightFromOrigin(ISCH_GraphicalViewInterface schView)
            : base(schView)
        { }

        protected override void TransformObject(TLocation location)
        {
            if (SelectionToUpdate == null)
            {
                return;
            }

            // Computed from the first port only and reused for all ports.
            int? dragDistance = null;
            foreach (var port in SelectionToUpdate)
            {
                TLocation firstEndPoint;
                if (port.IsVertical())
                {
                    // For a horizontal port at Y 10,000,000 with height 2,000,000, the reference Y
                    // is 9,000,000, so a cursor at Y 12,000,000 gives a distance of 3,000,000.
                    firstEndPoint = new TLocation
                    {
                        X = port.GetState_Location().X - port.GetState_Height() / 2,
                        Y = port.GetState_Location().Y - port.GetState_Width() / 2
                    };
                    dragDistance = dragDistance ?? Math.Abs(location.X - firstEndPoint.X);
                }
                else
                {
                    var secondEndPoint = new TLocation
                    {
                        X = port.GetState_Location().X + port.GetState_Width() / 2,
                        Y = port.GetState_Location().Y - port.GetState_Height() / 2
                    };
                    dragDistance = dragDistance ?? Math.Abs(location.Y - secondEndPoint.Y);
                }
                // For example, a width of 4,000,000 caps the height at 2,000,000 however far the
                // drag goes.
                port.SetState_Height(Math.Min(port.GetState_Width() / 2, Math.Max(1000000, dragDistance.Value)));
            }

            LastLocation = location;
        }

        protected override void GetHotSpotsOfInterest(IHotSpotArray hotSpotArray)
        {
            hotSpotArray.Reset();

            if (SelectionToUpdate != null)
            {
                foreach (var port in SelectionToUpdate)
                {
                    // One hot spot per port, at its location.
                    var endpoint = new TLocation() { X = port.GetState_Location().X, Y = port.GetState_Location().Y };
                    hotSpotArray.AddSingleLocation(endpoint);
                }
            }
        }

        protected override TLocation GetCursorLocationFromObject()
        {
            var location = base.GetCursorLocationFromObject();
            if (ObjectHandle is ISchPort port)
            {
                // The cursor starts on the edited port's location, matching its hot spot.
                location = port.GetState_Location();
            }

            return location;
        }
    }
}
