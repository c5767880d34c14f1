/*
 * Drags a port's origin to change its width while the port's far end stays put. TransformObject
 * takes a single offset from the first selected port and applies it to every selected port. Hot
 * spots and the starting cursor sit on each port's location, so the drag begins at the origin
 * being moved.
 */
using Melnotro.Sch.Base.Utils;
using rt_basic;
using SCHInterfaces;

namespace Melnotro.Sch.Commands.Interactive
{
    public class GraphicallyEditPortWidthFromOrigin : GraphicallyEditPort
    {
        public GraphicallyEditPortWidthFromOrigin(ISCH_GraphicalViewInterface schView, IGraphicalObject handleToObject)
            : base(schView, handleToObject)
        {
        }

        public GraphicallyEditPortWidthFromOrigin(ISCH_GraphicalViewInterface schView) : base(schView)
        {
        }

        protected override void TransformObject(TLocation location)
        {
            if (SelectionToUpdate == null)
            {
                return;
            }

            // Stays null until the first port sets it. Every later port reuses that first offset,
            // even a port of the other orientation.
            int? diff = null;
            foreach (var port in SelectionToUpdate)
            {
                var locationToSet = port.GetState_Location();

                if (port.IsVertical())
                {
                    // For a vertical port the width value is its vertical extent, so the offset
                    // comes from Y. Example: port Y 5,000,000, width 2,000,000, height 300,000,
                    // cursor Y 4,000,000 gives an offset of 1,000,000 and a new extent of
                    // 3,000,000.
                    diff = diff ?? (port.GetState_Location().Y - location.Y);
                    // The new extent is at least 1,000,000 and at least twice the port's height,
                    // however far the cursor moves past the far end.
                    var newHeight = System.Math.Max(port.GetState_Height() * 2, System.Math.Max(1000000, port.GetState_Width() + diff.Value));
                    // Moves the origin by however much the extent grew, so origin plus width stays
                    // fixed. In the example, Y becomes 5,000,000 + 2,000,000 − 3,000,000 =
                    // 4,000,000, and the end stays at 7,000,000.
                    locationToSet.Y = port.GetState_Location().Y + port.GetState_Width() - newHeight;
                    port.SetState_Width(newHeight);
                }
                else
                {
                    diff = diff ?? (port.GetState_Location().X - location.X);
                    var newWidth = System.Math.Max(port.GetState_Height() * 2, System.Math.Max(1000000, port.GetState_Width() + diff.Value));
                    locationToSet.X = port.GetState_Location().X + port.GetState_Width() - newWidth;
                    port.SetState_Width(newWidth);
                }
                port.SetState_Location(locationToSet);
            }
            LastLocation = location;
        }

        protected override void GetHotSpotsOfInterest(IHotSpotArray hotSpotArray)
        {
            hotSpotArray.Reset();
            if (SelectionToUpdate != null)
            {
                foreach (var port in SelectionToUpdate )
                {
                    var hotSpot = new TLocation {X = port.GetState_Location().X, Y = port.GetState_Location().Y};
                    hotSpotArray.AddSingleLocation(hotSpot);
                }
            }
        }

        protected override TLocation GetCursorLocationFromObject()
        {
            var pos = base.GetCursorLocationFromObject();

            // When the handle is a port, the cursor starts at the port's origin instead of the
            // base class's position.
            var port = ObjectHandle as ISchPort;
            if (port != null)
            {
                pos = port.GetState_Location();
            }
            return pos;
        }
    }
}
