/*
 * Lengthens or shortens a port and its companions along their main axis by dragging a handle one
 * width away from the location. The first port in SelectionToUpdate turns the cursor position into
 * a width change, and the same change is added to every port. Each resulting width is kept at
 * least twice that port's height and at least 1,000,000.
 */
using rt_basic;
using SCHInterfaces;
using System;

namespace Melnotro.Sch.Commands.Interactive
{
    internal class GraphicallyEditPortWidth : GraphicallyEditPort
    {
        public GraphicallyEditPortWidth(ISCH_GraphicalViewInterface schView, IGraphicalObject handleToObject)
            : base(schView, handleToObject)
        { }

        public GraphicallyEditPortWidth(ISCH_GraphicalViewInterface schView)
            : base(schView)
        { }

        protected override void TransformObject(TLocation location)
        {
            if (SelectionToUpdate == null)
            {
                return;
            }

            int? dragDistance = null;
            foreach (var port in SelectionToUpdate)
            {
                // The change is derived from the first port only.
                if (!dragDistance.HasValue)
                {
                    if (port.IsVertical())
                    {
                        // Vertical ports measure along Y and horizontal ports along X. At X 0 with
                        // width 5,000,000 and height 1,000,000, a cursor at X 7,000,000 gives a
                        // length of 7,000,000 and a change of +2,000,000. A cursor left of the
                        // origin clamps the length to 2,000,000, giving a change of -3,000,000.
                        var length = Math.Max(port.GetState_Height() * 2, Math.Max(1000000, location.Y - port.GetState_Location().Y));
                        dragDistance = length - port.GetState_Width();
                    }
                    else
                    {
                        var length = Math.Max(port.GetState_Height() * 2, Math.Max(1000000, location.X - port.GetState_Location().X));
                        dragDistance = length - port.GetState_Width();
                    }
                }
                // Applied as a delta, so ports keep their width differences. A companion of width
                // 3,000,000 becomes 5,000,000 with +2,000,000, while with -3,000,000 it drops to
                // the larger of twice its height and 1,000,000.
                port.SetState_Width(Math.Max(port.GetState_Height() * 2, Math.Max(1000000, port.GetState_Width() + dragDistance.Value)));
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
                // The handle sits one width along Y for vertical ports and along X for horizontal
                // ones.
                var endpoint = new TLocation() { X = port.GetState_Location().X, Y = port.GetState_Location().Y + port.GetState_Width() };
                if (!port.IsVertical())
                {
                    endpoint.X = port.GetState_Location().X + port.GetState_Width();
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
                // The cursor starts on the edited port's handle.
                if (port.IsVertical())
                {
                    location.Y += port.GetState_Width();
                }
                else
                {
                    location.X += port.GetState_Width();
                }
            }

            return location;
        }
    }
}
