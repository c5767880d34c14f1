/*
 * Lets the user drag the origin end of one or more ports to resize them while the far end stays
 * put. The cursor's offset from the first port's location is added to every selected port's width,
 * with a lower limit applied. Each location is then shifted back by the width change, so location
 * plus width stays the same. Hot spots and the starting cursor are the port locations.
 */
using Melnotro.Sch.Base.Utils;
using Basic.Scalar;
using Rt_Schematic;
using SCHInterfaces;

namespace Melnotro.Sch.Core.Interactive
{
	public class GraphicallyEditPortWidthFromOrigin : GraphicallyEditPort
	{
		public GraphicallyEditPortWidthFromOrigin(ISCH_GraphicalViewInterface schView,
			IGraphicalObject handleToObject)
			: base(schView, handleToObject)
		{
		}

		public GraphicallyEditPortWidthFromOrigin(ISCH_GraphicalViewInterface schView)
			: base(schView)
		{
		}

		protected override void TransformObject(rt_basic.TLocation location)
		{
			if (SelectionToUpdate == null)
				return;

			// Set from the first port only and reused for every other port, so all selected ports
			// change width by the same amount.
			int? initialValue = null;

			foreach (ISchPort port in SelectionToUpdate)
			{
				var state = port.GetState_Location();

				if (port.IsVertical())
				{
					initialValue = initialValue ?? port.GetState_Location().Y - location.Y;
					// The new width has a floor: the larger of 1000000 and twice the port's
					// height. Example: width 2000000 with the cursor 500000 below Y gives 2500000,
					// assuming the height is small.
					int height = System.Math.Max(port.GetState_Height() * 2, System.Math.Max(1000000, port.GetState_Width() + initialValue.Value));
					// Moves the origin by the width change, so Y + width keeps its old value. In
					// the example, the new Y is Y + 2000000 - 2500000, which lands on the cursor.
					state.Y = port.GetState_Location().Y + port.GetState_Width() - height;
					port.SetState_Width(height);
				}
				else
				{
					initialValue = initialValue ?? port.GetState_Location().X - location.X;
					int length = System.Math.Max(port.GetState_Height() * 2, System.Math.Max(1000000, port.GetState_Width() + initialValue.Value));
					state.X = port.GetState_Location().X + port.GetState_Width() - length;
					port.SetState_Width(length);
				}

				port.SetState_Location(state);
			}

			//Update the new cursor position
			LastLocation = location;
		}

		/// <summary>
		/// Puts one hot spot on each selected port's current location, which is the end being
		/// dragged.
		/// </summary>
		protected override void GetHotSpotsOfInterest(IHotSpotArray hotSpotArray)
		{
			hotSpotArray.Reset();
			if (SelectionToUpdate != null)
			{
				foreach (ISchPort port in SelectionToUpdate)
				{
					rt_basic.TLocation loc = new rt_basic.TLocation
					{
						X = port.GetState_Location().X,
						Y = port.GetState_Location().Y
					};
					hotSpotArray.AddSingleLocation(loc);
				}
			}
		}

		/// <summary>
		/// When the handled object is a port, the cursor starts on that port's location, so the
		/// drag begins with no offset.
		/// </summary>
		protected override rt_basic.TLocation GetCursorLocationFromObject()
		{
			rt_basic.TLocation location = base.GetCursorLocationFromObject();

			ISchPort port = ObjectHandle as ISchPort;
			if (port != null)
			{
				location = port.GetState_Location();
			}
			return location;
		}
	}
}
