/*
 * Resizes the height of a port and its companions by dragging a handle placed one height away from
 * the port's location. The drag distance is measured once, from the first entry in
 * SelectionToUpdate, and applied to every port. Each port's height is clamped between 1,000,000
 * and half that port's own width.
 */
using rt_basic;
using SCHInterfaces;
using System;

namespace Melnotro.Sch.Commands.Interactive
{
    public class GraphicallyEditPortHeight : GraphicallyEditPort
    {
        public GraphicallyEditPortHeight(ISCH_GraphicalViewInterface schView,
            IGraphicalObject handleToObject)
            : base(schView, handleToObject)
        { }

        public GraphicallyEditPortHeight(ISCH_GraphicalViewInterface schView)
            : base(schView)
        { }

        protected override void TransformObject(TLocation location)
        {
            if (SelectionToUpdate == null)
            {
                return;
            }

            // Computed for the first port only and reused, so every port targets the same height
            // within its own width limit.
            int? dragDistance = null;
            foreach (var port in SelectionToUpdate)
            {
                TLocation firstEndPoint;
                if (port.IsVertical())
                {
                    // Vertical ports measure along X from the location's X plus half the height.
                    // Horizontal ports measure along Y from the location's Y plus half the height.
                    firstEndPoint = new TLocation
                    {
                        X = port.GetState_Location().X + (port.GetState_Height() / 2),
                        Y = port.GetState_Location().Y - (port.GetState_Width() / 2)
                    };
                    dragDistance = dragDistance ?? Math.Abs(location.X - firstEndPoint.X);
                }
                else
                {
                    var secondEndPoint = new TLocation
                    {
                        X = port.GetState_Location().X + (port.GetState_Width() / 2),
                        Y = port.GetState_Location().Y + (port.GetState_Height() / 2)
                    };
                    dragDistance = dragDistance ?? Math.Abs(location.Y - secondEndPoint.Y);
                }
                // With width 8,000,000, a distance of 2,500,000 gives a height of 2,500,000, a
                // distance of 300,000 gives 1,000,000, and a distance of 5,000,000 gives
                // 4,000,000. If half the width is below 1,000,000, the height becomes half the
                // width.
                port.SetState_Height(Math.Min(port.GetState_Width() / 2, Math.Max(1000000, dragDistance.Value)));
            }

            LastLocation = location;
        }

        protected override void GetHotSpotsOfInterest(IHotSpotArray hotSpotArray)
        {
            hotSpotArray.Reset();

            if (SelectionToUpdate == null)
            {
                return;
            }
            foreach (var port in SelectionToUpdate)
            {
                // The handle sits one height along Y for vertical ports and along X for horizontal
                // ones.
                var endpoint = new TLocation() { X = port.GetState_Location().X, Y = port.GetState_Location().Y + port.GetState_Height() };
                if (!port.IsVertical())
                {
                    endpoint.X = port.GetState_Location().X + port.GetState_Height();
                    endpoint.Y = port.GetState_Location().Y;
                }

                hotSpotArray.AddSingleLocation(endpoint);
            }
        }

        protected override TLocation GetCursorLocationFromObject()
        {
            var location = base.GetCursorLocationFromObject();
            if (ObjectHandle is ISchPort port)
            {
                location = port.GetState_Location();
                // The cursor starts one height to the right of the location, whatever the
                // orientation.
                location.X += port.GetState_Height();
            }

            return location;
        }
    }
}
