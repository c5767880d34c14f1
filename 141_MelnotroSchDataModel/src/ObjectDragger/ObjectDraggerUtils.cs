/*
 * Holds shared drag-state values and helpers. An object's drag state is stored in its
 * LongGeneralField and its moved-list mark in its GeneralField, so these helpers read and write
 * those fields directly, and any other writer of the same fields changes what they report. The
 * class also orders wires for comparison and tests whether listed objects sit on a wire.
 */
using Melnotro.Sch.Base.Extensions;
using SCHInterfaces;
using RT_SafeInterfaceList;
using Rt_Schematic;
using rt_basic;

namespace Melnotro.Sch.DataModel.ObjectDragger
{
	public static class ObjectDraggerUtils
	{
		public enum WireOrientation
		{
			Unknown = 0,
			Horizontal = 1,
			Vertical = 2
		}

		/// <summary>
		/// These values are written to LongGeneralField by SetDragState. AddedToMovedList is
		/// instead the value the moved-list helpers write to GeneralField.
		/// </summary>
		public const int InitialState = 0;

		public const int AddedToMovedList = 1;

		public const int MovingObject = 10;

		public const int MovingPinOwner = 20;

		public const int InsertedWire = 100;

		public const int ConnectedWire = 200;

		public const int MainMoveObjectIsWire = 1000;

		/// <summary>
		/// The states the net stagger gives the objects it drags: one it may drag, one it moved,
		/// the primary object of the drag, a wire connected to the dragged objects alone, and one
		/// left where it is.
		/// </summary>
		public const int DraggableObject = 2000;

		public const int MovedObject = 2001;

		public const int DragPrimaryObject = 2002;

		public const int DragExclusivelyConnectedWire = 2003;

		public const int DontDrag = 2004;

		/// <summary>
		/// Object kinds that may sit on a wire. LocationBelongsToWire requires every listed
		/// graphical object to be one of these.
		/// </summary>
		public static readonly TObjectId[] WireBelongObjects = new TObjectId[]
		{
			TObjectId.eNetLabel,
			TObjectId.eNoERC,
			TObjectId.eErrorMarker,
			TObjectId.eProbe,
			TObjectId.eParameterSet
		};

		/// <summary>
		/// Static, so a single line placement mode is shared by every caller in the process.
		/// </summary>
		public static TLinePlaceMode CurrentLineMode { get; set; } = TLinePlaceMode.eLine90Start;

		public static bool IsWireInserted(IGraphicalObject gObject)
		{
			// Compares against the InsertedWire value.
			return gObject.GetState_LongGeneralField() == 100;
		}

		public static int GetDragState(IGraphicalObject gObject)
		{
			return gObject.GetState_LongGeneralField();
		}

		public static void SetDragState(IGraphicalObject gObject, int toSet)
		{
			gObject.SetState_LongGeneralField(toSet);
		}

		public static bool IsAddedToMovedList(IGraphicalObject gObject)
		{
			return gObject.GetState_GeneralField() == 1;
		}

		public static void MarkAsAddedToMovedList(IGraphicalObject gObject)
		{
			gObject.SetState_GeneralField(1);
		}

		public static void ClearMovedListMark(IGraphicalObject gObject)
		{
			gObject.SetState_GeneralField(0);
		}

		public static bool IsWireInserted(IWire wire)
		{
			return wire.GetState_LongGeneralField() == 100;
		}

		/// <summary>
		/// False when the wire's state is MovingObject or MainMoveObjectIsWire, and true for every
		/// other state.
		/// </summary>
		public static bool WireCanBeStaggered(IWire wire)
		{
			if (wire.GetState_LongGeneralField() != 10)
			{
				return wire.GetState_LongGeneralField() != 1000;
			}
			return false;
		}

		public static bool CanMoveHarnessWire(IGraphicalObject aGraphicalObject, IGraphicalObject aOriginalObjectToMove, bool aMoveSelection)
		{
			// Refuses only when a single object rather than a selection is moved, that object is a
			// harness wire, and this object is a different one not marked as inserted.
			if (!aMoveSelection && aOriginalObjectToMove != null && aOriginalObjectToMove.GetState_ObjectId() == TObjectId.eHarnessWire && aGraphicalObject != aOriginalObjectToMove && aGraphicalObject.GetState_LongGeneralField() != 100)
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// Orders wires by vertex count, then by each vertex's X and then Y, then by line width,
		/// then by color. Zero means all of these match.
		/// </summary>
		public static int CmpPolyline(IWire a, IWire b)
		{
			int result = a.GetState_VerticesCount() - b.GetState_VerticesCount();
			if (result != 0)
			{
				return result;
			}
			for (int verticesCount = a.GetState_VerticesCount(), index = 1; index <= verticesCount; index++)
			{
				TLocation vertex = a.GetState_Vertex(index);
				TLocation vertex2 = b.GetState_Vertex(index);
				result = vertex.X - vertex2.X;
				if (result != 0)
				{
					return result;
				}
				result = vertex.Y - vertex2.Y;
				if (result != 0)
				{
					return result;
				}
			}
			result = (int)a.GetState_LineWidth() - (int)b.GetState_LineWidth();
			if (result != 0)
			{
				return result;
			}
			result = (int)(a.GetState_Color() - b.GetState_Color());
			return result;
		}

		/// <summary>
		/// False for a null list or a harness wire. Otherwise true when every graphical entry is a
		/// wire-belonging kind lying on the polyline. Non-graphical entries are skipped, so an
		/// empty list gives true.
		/// </summary>
		public static bool LocationBelongsToWire(IWire wire, ISafeInterfaceList list)
		{
			if (list == null || wire is ISchHarnessWire)
			{
				return false;
			}
			bool allOnWire = true;
			int count = list.GetCount_ISafeInterfaceList();
			for (int index = 0; index < count; index++)
			{
				if (list.Get_ISafeInterfaceList(index) is IGraphicalObject graphicalObject)
				{
					allOnWire = graphicalObject.GetState_ObjectId().OneOf(WireBelongObjects) && wire.IsPointOnPolyline(graphicalObject.GetState_Location(), true) != 0;
				}
				if (!allOnWire)
				{
					break;
				}
			}
			return allOnWire;
		}
	}
}
