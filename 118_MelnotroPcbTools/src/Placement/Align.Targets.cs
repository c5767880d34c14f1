namespace Melnotro.Pcb.Tools.Placement;

using System.Collections.Generic;
using System.Text.RegularExpressions;

using Melnotro.Pcb.DataModel.Wrappers;
using IPCBGraphicalViewInterface = GraphicalInterface.IPCBGraphicalViewInterface;

/// <summary>
/// Arranging the selected components into a rectangle, a room or the space below the board, and
/// arranging rooms in rows and columns.
/// </summary>
public static partial class Align
{
	/// <summary>
	/// The selected components that may be moved, as nodes of the arranger.
	/// </summary>
	private static void AddSelectedComponents(Board aBoard, TNodeArranger aArranger)
	{
		aBoard.ProcessAllComponents(p =>
		{
			if (p.Selected && IsMoveablePrimitive(p))
				aArranger.Add(new TNode(p, aArranger));
		});
	}

	/// <summary>
	/// Packs the selected components in rows into the rectangle, from its top left corner down.
	/// </summary>
	public static void RunArrangeToRectangle(Board aBoard, IPCBGraphicalViewInterface aPCBView_Graphical, int aLowX, int aLowY, int aHighX, int aHighY)
	{
		var arranger = new TRectangleArranger(aBoard, aPCBView_Graphical, aLowX, aLowY, aHighX, aHighY);
		AddSelectedComponents(aBoard, arranger);
		arranger.Run();
	}

	/// <summary>
	/// Packs the selected components into the room's rectangle; false when there is none to move.
	/// </summary>
	public static bool RunArrangeToRoom(Board aBoard, IPCBGraphicalViewInterface aPCBView_Graphical, Rule aRoom)
	{
		if (aRoom == null)
			return false;
		int lx = 0, ly = 0, hx = 0, hy = 0;
		aRoom.GetState_BoundingRectangle(ref lx, ref ly, ref hx, ref hy);
		var arranger = new TRectangleArranger(aBoard, aPCBView_Graphical, lx, ly, hx, hy);
		AddSelectedComponents(aBoard, arranger);
		if (arranger.Count == 0)
			return false;
		arranger.Run();
		return true;
	}

	/// <summary>
	/// Packs the selected components in rows below the board, as wide as the board.
	/// </summary>
	public static void RunArrangeOutsideBoard(Board aBoard, IPCBGraphicalViewInterface aPCBView_Graphical)
	{
		RunArrangeToRectangle(aBoard, aPCBView_Graphical, aBoard.BoardMinimumX, aBoard.BoardMinimumY, aBoard.BoardMaximumX, aBoard.BoardMinimumY);
	}

	/// <summary>
	/// Places the selected rooms (all rooms when none is selected) with their objects in rows and
	/// columns from the origin, sorted and spaced as the parameters say.
	/// </summary>
	public static void RunRoomArrange(Board aBoard, IPCBGraphicalViewInterface aPCBView_Graphical, PCBInterfaces.IPCB_RoomAlignParameters aParams)
	{
		var rooms = new List<Primitive>();
		aBoard.ProcessAllRules(p =>
		{
			if (p is ConfinementConstraint)
				rooms.Add(p);
		});
		if (rooms.Exists(r => r.Selected))
			rooms.RemoveAll(r => !r.Selected);
		if (rooms.Count == 0 || aParams.GetState_ColCount() <= 0)
			return;

		var arranger = new TMatrixArranger(aBoard, aPCBView_Graphical, aParams.GetState_RowCount(), aParams.GetState_ColCount(),
			aParams.GetState_OriginX(), aParams.GetState_OriginY(), aParams.GetState_SortName(), aParams.GetState_Ascending())
		{
			AutoSpacing = aParams.GetState_AutoSpacing(),
			SpacingX = aParams.GetState_SpacingX(),
			SpacingY = aParams.GetState_SpacingY(),
			MoveToGrid = aParams.GetState_MoveToGrid(),
		};
		foreach (var room in rooms)
			arranger.Add(new TRoomNode(room, arranger));
		arranger.Run();
	}

	private partial class TRoomNode
	{
		/// <summary>
		/// The component class of the room's channel, as the room's scope names it
		/// (InComponentClass('name')); empty for a room that names none.
		/// </summary>
		private string GetChannelClassName()
		{
			var match = Regex.Match(Room().Scope1Expression ?? string.Empty, @"InComponentClass\(\s*'([^']*)'\s*\)", RegexOptions.IgnoreCase);
			return match.Success ? match.Groups[1].Value : string.Empty;
		}
	}
}
