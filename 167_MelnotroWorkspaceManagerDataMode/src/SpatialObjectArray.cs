/*
 * Spatial index of one schematic sheet: each net item and pin is filed twice, by Y in
 * HorizontalArray and by X in VerticalArray, so lookups along either axis find it. Setup binds the
 * sheet and sets the thread's unit system, and Reset clears everything.
 */
using static Rt_Schematic.Consts;
using Melnotro.WorkspaceManager.Core;
using TUnitSystem = Rt_Schematic.TUnitSystem;

namespace Melnotro.WorkspaceManager.DataModel
{
	internal class SpatialObjectArray : AbstractObject
	{
		public Connective Sheet
		{
			get;
			private set;
		}

		public HorizontalVertical HorizontalArray
		{
			get;
			private set;
		}

		public HorizontalVertical VerticalArray
		{
			get;
			private set;
		}

		public SpatialObjectArray()
			: base(null)
		{
			HorizontalArray = new HorizontalVertical();
			VerticalArray = new HorizontalVertical();
			// Reset runs after both arrays exist, so Sheet starts null and the arrays start empty.
			Reset();
		}

		public void SetUnitSystem(TUnitSystem aUnitSystem)
		{
			// UvSheetUnitSystem is thread-static, so this affects only the calling thread.
			SpatialUtils.UvSheetUnitSystem = aUnitSystem;
		}

		public void Reset()
		{
			Sheet = null;
			HorizontalArray.Reset();
			VerticalArray.Reset();
		}

		public void AddNetItem(NetItem netItem)
		{
			if (netItem != null)
			{
				HorizontalArray.InsertAtCoord(netItem.Location.Y, netItem);
				VerticalArray.InsertAtCoord(netItem.Location.X, netItem);
			}
		}

		public void AddPin(Pin pin)
		{
			if (pin != null)
			{
				HorizontalArray.InsertAtCoord(pin.Location.Y, pin);
                VerticalArray.InsertAtCoord(pin.Location.X, pin);
			}
		}

		public bool IntersectItemAtLocation(rt_basic.TLocation location)
		{
			ConnectiveList aArray = null;
			// Looks only in the vertical channel for location.X; true when a NetItem there lies
			// within the tolerance of location on both axes.
			if (VerticalArray.ArrayFromCoord(location.X, ref aArray) && aArray.FirstThat((object item) => item is NetItem netItem && SpatialUtils.LocationsEqual(netItem.Location, location)) != null)
			{
				return true;
			}
			return false;
		}

		public void Setup(DocumentBaseSCH aSheet)
		{
			Sheet = aSheet;
			HorizontalArray.Setup(Sheet);
			VerticalArray.Setup(Sheet);
			// Without an SCH entity, the thread keeps its previous unit system.
			if (aSheet.SCHEntity != null)
			{
				SpatialUtils.UvSheetUnitSystem = ((DocumentSCHEntity)aSheet.SCHEntity).UnitSystem;
			}
		}
	}
}
