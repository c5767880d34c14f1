/*
 * Lays out selected board objects, or rooms, by giving each one a node with a working bounding
 * box. Layout moves change only these boxes, and the final offsets are written back to the board
 * at the end. RunArrange wraps the selected movable primitives in nodes and calls
 * TNodeArranger.Run, which sorts the nodes, applies one method (edge alignment, centring,
 * spreading, expanding, contracting or grid snapping) to the boxes, and then calls ApplyPosition
 * or MoveToGrid on each node. TRectangleArranger packs nodes into rows inside a rectangle, and
 * TMatrixArranger places room nodes in columns after sorting them by a named key. Node boxes
 * include a clearance gap that ApplyPosition takes back out, so boxes and board coordinates stay
 * in step only through that pair.
 */
namespace Melnotro.Pcb.Tools.Placement;

using System.Collections.Generic;
using System;

using Melnotro.Pcb.DataModel.Iterators;
using Melnotro.Pcb.DataModel.Wrappers;
using Melnotro.Pcb.Common;
using WrapperUtils = Melnotro.Pcb.DataModel.Wrappers.Common.Utils;
using DataModelUtils = Melnotro.Pcb.DataModel.Common.Utils;
using ToolsUtils = Melnotro.Pcb.Tools.Common.Utils;
using TArrangerMethod = PcbDlgTypes.TArrangerMethod;
using IPCBGraphicalViewInterface = GraphicalInterface.IPCBGraphicalViewInterface;

public static partial class Align
{
	/// <summary>
	/// Working copy of one primitive's selection rectangle, grown by a clearance gap. The layout
	/// methods move only these fields; the board object changes only when ApplyPosition or
	/// MoveToGrid is called.
	/// </summary>
	private class TNode : IDisposable
	{
		/// <summary>
		/// The board object this node moves. Subclasses read it to reach the owning component or
		/// the room rule.
		/// </summary>
		public Primitive mPrimitive;

		/// <summary>
		/// LowX, LowY, HighX and HighY hold the box in board coordinates, including the gap on
		/// every side for plain and component nodes.
		/// </summary>
		public int LowX;

		public int LowY;

		public int HighX;

		public int HighY;

		/// <summary>
		/// The arranger that owns this node; TRoomNode casts it to TMatrixArranger to read the
		/// spacing settings.
		/// </summary>
		protected TNodeArranger arranger;

		/// <summary>
		/// Rectangle of the node's visible text. It starts as a default rectangle and is filled
		/// only by Spread for text nodes, and every move shifts it by the same delta as the box.
		/// </summary>
		private Basic.TCoordRect fNodeTextBr;

		/// <summary>
		/// Virtual so that component member nodes can use the clearance of their component instead
		/// of their own.
		/// </summary>
		public virtual int GetGap()
		{
			return Align.TNode.CalculateGap(mPrimitive);
		}

		/// <summary>
		/// Grows the box by the gap on all four sides. For example, X from 0 to 100 with gap 10
		/// becomes -10 to 110, so Width rises by 20.
		/// </summary>
		protected virtual void CalculateBoundingBox()
		{
			int gap = GetGap();
			LowX -= gap;
			LowY -= gap;
			HighX += gap;
			HighY += gap;
		}

		/// <summary>
		/// A null primitive gives 0. Components use the largest component-clearance gap and every
		/// other object uses the largest electrical clearance gap of its owner board. For a
		/// component with no Board owner, the call below throws.
		/// </summary>
		public static int CalculateGap(Primitive aPrimitive)
		{
			if (aPrimitive == null)
			{
				return 0;
			}
			if (aPrimitive.ObjectID == RT_PCB.TObjectId.eComponentObject)
			{
				return GetMaximumComponentClearanceGap(aPrimitive.OwnerBoard as Board);
			}
			return GetMaximumClearanceGap(aPrimitive.OwnerBoard as Board);
		}

		/// <summary>
		/// Walks the board's clearance rules in sorted order and keeps the largest MaxGap among
		/// rules with DRC enabled. A null board, or a list with no enabled rule, gives 0.
		/// </summary>
		private static int GetMaximumClearanceGap(Board board)
		{
			int result = 0;
			if (board == null)
			{
				return 0;
			}
			ListContainer listContainer = board.SortedRules[RT_PCB.TRuleKind.eRule_Clearance];
			for (int i = 0; i < listContainer.Count(); i++)
			{
				ClearanceConstraint clearanceConstraint = (ClearanceConstraint)listContainer.At(i);
				if (clearanceConstraint != null && clearanceConstraint.DRCEnabled)
				{
					int maxGap = clearanceConstraint.MaxGap();
					if (i == 0 || result < maxGap)
					{
						result = maxGap;
					}
				}
			}
			return result;
		}

		/// <summary>
		/// mPrimitive must be set before the rectangle is read, and the rectangle must be read
		/// before CalculateBoundingBox grows it. The virtual GetGap and CalculateBoundingBox of the
		/// subclass run here already.
		/// </summary>
		public TNode(Primitive aPrimitive, TNodeArranger aOwner)
		{
			this.arranger = aOwner;
			mPrimitive = aPrimitive;
			mPrimitive.GetState_BoundingRectangleForSelection(ref LowX, ref LowY, ref HighX, ref HighY);
			CalculateBoundingBox();
			this.fNodeTextBr = default(Basic.TCoordRect);
		}

		/// <summary>
		/// Math.Abs keeps the size positive even if the corners were ever stored in reverse order.
		/// </summary>
		public int Width()
		{
			return Math.Abs(HighX - LowX);
		}

		public int Height()
		{
			return Math.Abs(HighY - LowY);
		}

		/// <summary>
		/// Shifts the box and the text rectangle by the same delta, so the offset between the text
		/// and its box is preserved.
		/// </summary>
		public void MoveBy(int dx, int dy)
		{
			LowX += dx;
			LowY += dy;
			HighX += dx;
			HighY += dy;
			this.fNodeTextBr.Left += dx;
			this.fNodeTextBr.Bottom += dy;
			this.fNodeTextBr.Right += dx;
			this.fNodeTextBr.Top += dy;
		}

		/// <summary>
		/// Places the box's lower-left corner at the given point by working out a delta, so the
		/// text rectangle follows with the same offset.
		/// </summary>
		public void MoveTo(int aLowX, int aLowY)
		{
			int dx = aLowX - LowX;
			int dy = aLowY - LowY;
			LowX += dx;
			LowY += dy;
			HighX += dx;
			HighY += dy;
			this.fNodeTextBr.Left += dx;
			this.fNodeTextBr.Bottom += dy;
			this.fNodeTextBr.Right += dx;
			this.fNodeTextBr.Top += dy;
		}

		/// <summary>
		/// Places the text rectangle's Left/Bottom corner at the given point and moves the box by
		/// the same delta. Spread uses it to chain texts by their visible extents rather than by
		/// their boxes.
		/// </summary>
		public void MoveTextBrTo(int aLowX, int aLowY)
		{
			int dx = aLowX - this.fNodeTextBr.Left;
			int dy = aLowY - this.fNodeTextBr.Bottom;
			LowX += dx;
			LowY += dy;
			HighX += dx;
			HighY += dy;
			this.fNodeTextBr.Left += dx;
			this.fNodeTextBr.Bottom += dy;
			this.fNodeTextBr.Right += dx;
			this.fNodeTextBr.Top += dy;
		}

		/// <summary>
		/// True when either node's Y range has an end inside the other's, with ranges half-open at
		/// the top. For example, Y 0..100 against 50..150 gives true, but 0..100 against 100..200
		/// gives false, so boxes that only touch do not share a channel.
		/// </summary>
		public bool OnSameChanelX(Align.TNode aNode)
		{
			if ((aNode.LowY < LowY || aNode.LowY >= HighY) && (aNode.HighY > HighY || aNode.HighY <= LowY))
			{
				if (LowY < aNode.LowY || LowY >= aNode.HighY)
				{
					return HighY <= aNode.HighY && HighY > aNode.LowY;
				}
			}
			return true;
		}

		/// <summary>
		/// Same test as OnSameChanelX, but on the X ranges, for the vertical alignments.
		/// </summary>
		public bool OnSameChanelY(Align.TNode aNode)
		{
			if ((aNode.LowX < LowX || aNode.LowX >= HighX) && (aNode.HighX > HighX || aNode.HighX <= LowX))
			{
				if (LowX < aNode.LowX || LowX >= aNode.HighX)
				{
					return HighX <= aNode.HighX && HighX > aNode.LowX;
				}
			}
			return true;
		}

		/// <summary>
		/// The box includes the gap, so the gap is added back to find where the real edge goes.
		/// Example: the primitive's left edge is at 1000 with gap 50, so the box starts at 950. If
		/// layout moved the box to 2000, dx = 2000 - 1000 + 50 = 1050 and the edge lands at 2050.
		/// An unmoved box gives dx = 0.
		/// </summary>
		public virtual void ApplyPosition()
		{
			int x = 0;
			int y = 0;
			int highX = 0;
			int highY = 0;
			mPrimitive.GetState_BoundingRectangleForSelection(ref x, ref y, ref highX, ref highY);
			int gap = GetGap();
			int dx = LowX - x + gap;
			int dy = LowY - y + gap;
			((Board)mPrimitive.OwnerBoard).ViewManager.GraphicallyInvalidatePrimitive(mPrimitive);
			// The view is invalidated before and after the move so both the old and the new area
			// redraw. EndModify sits in finally so the modify bracket closes even if the move
			// throws.
			mPrimitive.BeginModify(true);
			try
			{
				mPrimitive.MoveByXY(dx, dy);
			}
			finally
			{
				mPrimitive.EndModify(default(IntPtr));
				((Board)mPrimitive.OwnerBoard).ViewManager.GraphicallyInvalidatePrimitive(mPrimitive);
			}
		}

		/// <summary>
		/// Snaps the primitive's reference point onto the component grid by truncating toward zero.
		/// With grid 1000, x = 2500 goes to 2000 and x = -2500 goes to -2000. The working box is
		/// not read or updated.
		/// </summary>
		public virtual void MoveToGrid()
		{
			int x = mPrimitive.Getstate_x();
			int y = mPrimitive.Getstate_y();
			x = (int)Math.Round((Math.Truncate((double)x / ((Board)mPrimitive.OwnerBoard).ComponentGridSizeX) * ((Board)mPrimitive.OwnerBoard).ComponentGridSizeX));
			y = (int)Math.Round((Math.Truncate((double)y / ((Board)mPrimitive.OwnerBoard).ComponentGridSizeY) * ((Board)mPrimitive.OwnerBoard).ComponentGridSizeY));
			((Board)mPrimitive.OwnerBoard).ViewManager.GraphicallyInvalidatePrimitive(mPrimitive);
			mPrimitive.BeginModify(true);
			try
			{
				mPrimitive.MoveToXY(x, y);
			}
			finally
			{
				mPrimitive.EndModify(default(IntPtr));
				((Board)mPrimitive.OwnerBoard).ViewManager.GraphicallyInvalidatePrimitive(mPrimitive);
			}
		}

		/// <summary>
		/// Spread writes the measured text rectangle through this property before any node moves.
		/// </summary>
		public Basic.TCoordRect NodeTextBr
		{
			get
			{
				return this.fNodeTextBr;
			}
			set
			{
				this.fNodeTextBr = value;
			}
		}

		public void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// The base node holds nothing to release; TRoomNode overrides this to destroy its object
		/// group.
		/// </summary>
		protected virtual void Dispose(bool disposing)
		{
		}

		/// <summary>
		/// A null board throws here, while the electrical variant returns 0. A board with no host
		/// board gives 0 before any rule is read.
		/// </summary>
		private static int GetMaximumComponentClearanceGap(Board board)
		{
			if (board == null)
			{
				throw new ArgumentNullException("board");
			}
			if (WrapperUtils.GetIPCBBoard(board) == null)
			{
				return 0;
			}
			int result = 0;
			bool found = false;
			// The first enabled rule is taken whatever its value, because found is still false.
			// After that only a larger HorizontalGap replaces it. Vertical gaps are not read.
			ListContainer listContainer = board.SortedRules[RT_PCB.TRuleKind.eRule_ComponentClearance];
			for (int i = 0; i < listContainer.Count(); i++)
			{
				ComponentClearanceConstraint componentClearanceConstraint = (ComponentClearanceConstraint)listContainer.At(i);
				if (componentClearanceConstraint != null && componentClearanceConstraint.DRCEnabled && (!found || result < componentClearanceConstraint.HorizontalGap))
				{
					result = componentClearanceConstraint.HorizontalGap;
					found = true;
				}
			}
			return result;
		}
	}

	/// <summary>
	/// Node for a selected primitive that belongs to a component. The box comes from that
	/// primitive, but the move is applied to the whole component.
	/// </summary>
	private class TComponentPrimitiveNode : TNode
	{
		/// <summary>
		/// RunArrange creates this node only when vComponent is not null, so the cast always has a
		/// component to work on.
		/// </summary>
		private Comp GetComponent()
		{
			return (Comp)mPrimitive.vComponent;
		}

		private Comp Comp => GetComponent();

		/// <summary>
		/// Uses the component's clearance, so the member's box is grown by the component-clearance
		/// gap rather than the electrical one.
		/// </summary>
		public override int GetGap()
		{
			return CalculateGap(Comp);
		}

		/// <summary>
		/// The delta is measured on the member primitive's rectangle and then added to the
		/// component's reference point. The whole component therefore shifts exactly as far as the
		/// member's box moved.
		/// </summary>
		public override void ApplyPosition()
		{
			int x = 0;
			int y = 0;
			int highX = 0;
			int highY = 0;
			mPrimitive.GetState_BoundingRectangleForSelection(ref x, ref y, ref highX, ref highY);
			int gap = GetGap();
			int dx = LowX - x + gap;
			int dy = LowY - y + gap;
			((Board)mPrimitive.OwnerBoard).ViewManager.GraphicallyInvalidatePrimitive(Comp);
			Comp.BeginModify(true);
			try
			{
				Comp.MoveToXY(Comp.Getstate_x() + dx, Comp.Getstate_y() + dy);
			}
			finally
			{
				Comp.EndModify(default(IntPtr));
				((Board)mPrimitive.OwnerBoard).ViewManager.GraphicallyInvalidatePrimitive(Comp);
			}
		}

		/// <summary>
		/// Snaps the component's reference point, not the member primitive's, with the same
		/// truncating rule as the base node.
		/// </summary>
		public override void MoveToGrid()
		{
			int x = Comp.Getstate_x();
			int y = Comp.Getstate_y();
			x = (int)Math.Round((Math.Truncate((double)x / ((Board)Comp.OwnerBoard).ComponentGridSizeX) * ((Board)Comp.OwnerBoard).ComponentGridSizeX));
			y = (int)Math.Round((Math.Truncate((double)y / ((Board)Comp.OwnerBoard).ComponentGridSizeY) * ((Board)Comp.OwnerBoard).ComponentGridSizeY));
			((Board)Comp.OwnerBoard).ViewManager.GraphicallyInvalidatePrimitive(Comp);
			((Board)mPrimitive.OwnerBoard).ViewManager.GraphicallyInvalidatePrimitive(Comp);
			Comp.BeginModify(true);
			try
			{
				Comp.MoveToXY(x, y);
			}
			finally
			{
				Comp.EndModify(default(IntPtr));
				((Board)mPrimitive.OwnerBoard).ViewManager.GraphicallyInvalidatePrimitive(Comp);
			}
		}

		public TComponentPrimitiveNode(Primitive aPrimitive, TNodeArranger aOwner)
			: base(aPrimitive, aOwner)
		{
		}
	}

	/// <summary>
	/// Ordered list of nodes plus the board, the view and one fixed method. Run is the entry point:
	/// it sorts, lays out the boxes, then writes every node back.
	/// </summary>
	private class TNodeArranger : List<TNode>
	{
		/// <summary>
		/// Fixed at construction; Run uses it to choose both the sort order and the action.
		/// Subclasses pass eAlign_None and override Run.
		/// </summary>
		private readonly TArrangerMethod method;

		public Board Board;

		public IPCBGraphicalViewInterface PCBView_Graphical;

		/// <summary>
		/// Ascending by LowX.
		/// </summary>
		private static int CompareMinX(object item1, object item2)
		{
			return ((TNode)item1).LowX - ((TNode)item2).LowX;
		}

		/// <summary>
		/// The arguments are swapped, so this sorts descending by HighX; CompareMaxY does the same
		/// for HighY.
		/// </summary>
		private static int CompareMaxX(object item1, object item2)
		{
			return ((TNode)item2).HighX - ((TNode)item1).HighX;
		}

		private static int CompareMinY(object item1, object item2)
		{
			return ((TNode)item1).LowY - ((TNode)item2).LowY;
		}

		private static int CompareMaxY(object item1, object item2)
		{
			return ((TNode)item2).HighY - ((TNode)item1).HighY;
		}

		/// <summary>
		/// Descending by Height(), so the tallest box comes first. TRectangleArranger relies on
		/// this to start each row with its tallest node.
		/// </summary>
		private static int CompareWidth(object item1, object item2)
		{
			return ((TNode)item2).Height() - ((TNode)item1).Height();
		}

		private void InitialSpreadOverlappedMin()
		{
		}

		private void InitialSpreadOverlappedMax()
		{
		}

		/// <summary>
		/// Splits the current order into fronts. A front starts at one node and takes each
		/// following node whose LowX (or LowY) lies within one grid step of that first node.
		/// Returns the front count minus one. Example: LowX 0, 500, 5000, 9000 with grid 1000 gives
		/// fronts {0,500}, {5000}, {9000} and the result 2. An empty list gives -1. The list must
		/// already be sorted on the same axis.
		/// </summary>
		private int CountFronts(bool horizontal)
		{
			int frontIndex = -1;
			int index = 0;
			bool sameFront = false;
			while (index < base.Count)
			{
				TNode node = base[index];
				frontIndex++;
				int firstLowX = node.LowX;
				int firstLowY = node.LowY;
				if (horizontal)
				{
					do
					{
						index++;
						if (index >= base.Count)
						{
							break;
						}
						node = base[index];
						// Membership is measured against the front's first node, not the previous
						// one. A chain of nodes each 600 apart with grid 1000 therefore splits
						// after the second node.
						sameFront = Math.Abs(firstLowX - node.LowX) <= (long)Math.Round(Board.ComponentGridSizeX);
					}
					while (sameFront);
				}
				else
				{
					do
					{
						index++;
						if (index >= base.Count)
						{
							break;
						}
						node = base[index];
						sameFront = Math.Abs(firstLowY - node.LowY) <= (long)Math.Round(Board.ComponentGridSizeY);
					}
					while (sameFront);
				}
			}
			return frontIndex;
		}

		/// <summary>
		/// True only for text objects whose host primitive exposes IPCB_Text3. A null node, a
		/// missing host primitive or any other object type gives false with text set to null.
		/// </summary>
		private static bool TryGetText(TNode node, out RT_PCB.IPCB_Text3 text)
		{
			text = null;
			if (node == null)
			{
				return false;
			}
			RT_PCB.IPCB_Primitive hostPrimitive = WrapperUtils.ConvertPrimitive(node.mPrimitive);
			if (hostPrimitive == null)
			{
				return false;
			}
			if (node.mPrimitive.ObjectID != RT_PCB.TObjectId.eTextObject)
			{
				return false;
			}
			text = hostPrimitive as RT_PCB.IPCB_Text3;
			return text != null;
		}

		public TNodeArranger(Board aBoard, IPCBGraphicalViewInterface aPCBView_Graphical, TArrangerMethod aMethod)
		{
			Board = aBoard;
			this.PCBView_Graphical = aPCBView_Graphical;
			this.method = aMethod;
		}

		/// <summary>
		/// Disposes each node, which for room nodes destroys their board-side group. It then
		/// empties the list so no disposed node stays in it.
		/// </summary>
		protected virtual void Dispose(bool disposing)
		{
			if (!disposing)
			{
				return;
			}
			int count = base.Count;
			for (int i = 0; i < count; i++)
			{
				((IDisposable)base[i])?.Dispose();
			}
			this.Clear();
		}

		/// <summary>
		/// List.Sort is not stable, so nodes with equal keys may change order. A value with no case
		/// leaves the order as it was.
		/// </summary>
		public virtual void Resort(TNodeSortMethod aMethod)
		{
			switch (aMethod)
			{
			case TNodeSortMethod.eSortMinX:
				this.Sort(CompareMinX);
				break;
			case TNodeSortMethod.eSortMaxX:
				this.Sort(CompareMaxX);
				break;
			case TNodeSortMethod.eSortMinY:
				this.Sort(CompareMinY);
				break;
			case TNodeSortMethod.eSortMaxY:
				this.Sort(CompareMaxY);
				break;
			case TNodeSortMethod.eSortWidth:
				this.Sort(CompareWidth);
				break;
			}
		}

		/// <summary>
		/// The user picks a point and then a primitive on the board. Every other node is centred on
		/// that node's box along X (horizontal method) or Y, and its other coordinate is kept.
		/// </summary>
		public void Center()
		{
			// Returns the last node whose primitive matches, or null when the picked object was
			// not in the selection.
			TNode FindNodeWithPrimitive(Primitive primitive)
			{
				TNode found = null;
				int index = 0;
				int count = base.Count;
				while (index < count)
				{
					if (base[index].mPrimitive == primitive)
					{
						found = base[index];
					}
					index++;
				}
				return found;
			}
			bool horizontal = method == TArrangerMethod.eAlign_CenterHorizontal;
			int x0 = 0;
			int y0 = 0;
			RT_PCB.IPCB_Primitive p = null;
			PCBInterfaces.IPCB_Board2 hostBoard = WrapperUtils.GetIPCBBoard(Board);
			if (hostBoard == null)
			{
				throw new ArgumentNullException("iBoard");
			}
			// When ChooseLocation returns false, p stays null and the method returns without
			// moving anything. When several objects lie under the point, the view asks the user to
			// choose.
			if (hostBoard.ChooseLocation(ref x0, ref y0, "Select a Primitive"))
			{
				RT_PCB.IPCB_ServerInterface pcbServer = global::PCB.GlobalVars.PCBServer;
				if (pcbServer == null)
				{
					throw new ArgumentNullException("pcbServerInterface");
				}
				RT_PCB.IPCB_LayerSet allLayers = pcbServer.LayerSet().AllLayers();
				RT_PCB.TObjectSet primitives = new RT_PCB.TObjectSet(RT_PCB.Consts.AllPrimitives);
				p = PCBView_Graphical.GetObjectAtXYAskUserIfAmbiguous(x0, y0, primitives, allLayers, RT_PCB.TEditingAction.eEditAction_Select, null, false);
			}
			if (p == null)
			{
				return;
			}
			Primitive picked = DataModelUtils.ConvertPrimitive<Primitive>(p);
			TNode target = FindNodeWithPrimitive(picked);
			if (target == null)
			{
				return;
			}
			if (horizontal)
			{
				int index = 0;
				int count = base.Count;
				while (index < count)
				{
					TNode node = base[index];
					if (node != target)
					{
						// Offsets the node so the two centres match. For example, target LowX 1000
						// with width 400 and node width 100 give x = 200 - 50 = 150, so the node
						// starts at 1150 and both centres are at 1200. Integer halves can leave a
						// one-unit difference for odd widths.
						int x = (target.HighX - target.LowX) / 2 - (node.HighX - node.LowX) / 2;
						node.MoveTo(target.LowX + x, node.LowY);
					}
					index++;
				}
				// Re-sorts along the other axis after the moves; the list order matters for the
				// later write-back only as iteration order.
				this.Resort(TNodeSortMethod.eSortMinY);
				this.InitialSpreadOverlappedMin();
			}
			else
			{
				int index = 0;
				int count = base.Count;
				while (index < count)
				{
					TNode node = base[index];
					if (node != target)
					{
						int y = (target.HighY - target.LowY) / 2 - (node.HighY - node.LowY) / 2;
						node.MoveTo(node.LowX, target.LowY + y);
					}
					index++;
				}
				this.Resort(TNodeSortMethod.eSortMinX);
				this.InitialSpreadOverlappedMin();
			}
		}

		/// <summary>
		/// Places the fronts at equal steps between the first and last node's low edge along the
		/// axis. A text that follows another text, and that belongs to a run with a measured
		/// spacing, is chained behind it using that run's average spacing.
		/// </summary>
		public void Spread()
		{
			// A null text gives a default rectangle.
			Basic.TCoordRect GetActualBr(RT_PCB.IPCB_Text3 text)
			{
				Basic.TCoordRect result = default(Basic.TCoordRect);
				if (text == null)
				{
					return result;
				}
				result = text.GetActualTextBr();
				return result;
			}
			// Stores each text node's current text rectangle so that MoveTextBrTo and
			// previous.NodeTextBr work from real extents. It must run before any node moves, so
			// the rectangles start in step with the boxes.
			void UpdateNodesTextBr()
			{
				RT_PCB.IPCB_Text3 nodeText;
				int index = 0;
				int count = base.Count;
				while (index < count)
				{
					if (TryGetText(base[index], out nodeText))
					{
						base[index].NodeTextBr = GetActualBr(nodeText);
					}
					index++;
				}
			}
			// Finds runs of consecutive text nodes. Each text preceded by a text joins the current
			// run, and its distance from the previous text's rectangle along the axis is added up.
			// A non-text node closes the run. Example: texts A, B, C with rectangle gaps of 100
			// and 300 record B and C with gap 200. A itself is never recorded because it has no
			// text before it.
			List<TNodeRec> GetTexGroupsGap(bool horizontal1)
			{
				int groupCount = 0;
				int groupBrDistance = 0;
				List<TNode> localList = new List<TNode>();
				List<TNodeRec> outputList = new List<TNodeRec>();
				// Gives every node in the closed run the run's integer average distance. A total
				// distance of 0 gives gap 0, which Spread treats as no chain.
				void ListToResult()
				{
					int gap = 0;
					TNodeRec item = default(TNodeRec);
					if (localList.Count == 0)
					{
						return;
					}
					if (groupCount > 0 && groupBrDistance > 0)
					{
						gap = groupBrDistance / groupCount;
					}
					for (int index = 0; index < localList.Count; index++)
					{
						item.Node = localList[index];
						item.Gap = gap;
						outputList.Add(item);
					}
					groupCount = 0;
					groupBrDistance = 0;
					localList.Clear();
				}
				// Starts at 1 because each test also looks at the node before.
				int nodeIndex = 1;
				int count = base.Count;
				while (nodeIndex < count)
				{
					if (TryGetText(base[nodeIndex], out var text))
					{
						if (TryGetText(base[nodeIndex - 1], out var previousText))
						{
							localList.Add(base[nodeIndex]);
							groupCount++;
							Basic.TCoordRect br = GetActualBr(text);
							Basic.TCoordRect previousBr = GetActualBr(previousText);
							if (horizontal1)
							{
								groupBrDistance += Math.Abs(br.Left - previousBr.Right);
							}
							else
							{
								groupBrDistance += Math.Abs(br.Bottom - previousBr.Top);
							}
						}
					}
					else
					{
						ListToResult();
					}
					nodeIndex++;
				}
				ListToResult();
				List<TNodeRec> result = new List<TNodeRec>();
				int outputIndex = 0;
				int outputCount = outputList.Count;
				while (outputIndex < outputCount)
				{
					result.Add(outputList[outputIndex]);
					outputIndex++;
				}
				return result;
			}
			// Linear lookup; a node that is not in the list gets 0.
			int GetTextGap(TNode node, List<TNodeRec> list)
			{
				int result = 0;
				if (list == null || list.Count == 0)
				{
					return result;
				}
				int index = 0;
				int count = list.Count;
				while (index < count)
				{
					if (list[index].Node == node)
					{
						result = list[index].Gap;
						break;
					}
					index++;
				}
				return result;
			}
			bool horizontal = method == TArrangerMethod.eAlign_SpreadHorizontal;
			RT_PCB.IPCB_Text3 hostText = null;
			// Fewer than three nodes leaves nothing to spread between the two ends.
			if (base.Count < 3)
			{
				return;
			}
			// Front count minus one, which is the number of steps between the first and last
			// front. A value of 0 means every node is in one front.
			int groupIndex = this.CountFronts(horizontal);
			if (groupIndex == 0)
			{
				return;
			}
			TNode first = base[0];
			TNode last = base[base.Count - 1];
			// Integer step per front. Example: first LowX 0, last LowX 90000 and 3 steps give
			// 30000, so the fronts land at 0, 30000, 60000 and 90000.
			int step = (horizontal ? (last.LowX - first.LowX) : (last.LowY - first.LowY)) / groupIndex;
			// Steps shorter than 10000 board units stop the spread before any node moves.
			if (step < 10000)
			{
				return;
			}
			int nodeIndex = 0;
			// Reused as the running front counter, so it restarts at -1 and the first front gets
			// index 0.
			groupIndex = -1;
			// The text spacings must be measured before any node moves, because later moves change
			// the rectangles they read.
			List<TNodeRec> texGroupsGap = GetTexGroupsGap(horizontal);
			UpdateNodesTextBr();
			while (nodeIndex < base.Count)
			{
				TNode node = base[nodeIndex];
				groupIndex++;
				int firstLowX = node.LowX;
				int firstLowY = node.LowY;
				bool sameGroup;
				if (horizontal)
				{
					sameGroup = false;
					do
					{
						// The node at index 0 never takes the text path, so the very first node is
						// always placed by its box.
						if (nodeIndex != 0 && TryGetText(node, out hostText))
						{
							TNode previous = base[nodeIndex - 1];
							if (!TryGetText(previous, out var previousText) || GetTextGap(node, texGroupsGap) == 0)
							{
								// Keeps the text's snap point at the same offset from its box and
								// places the box so the snap point lands at first.LowX +
								// groupIndex * step + gap. The snap point is read from the board,
								// which has not moved yet.
								node.MoveTo(first.LowX + groupIndex * step - (hostText.GetState_SnapPointX() - node.LowX) + node.GetGap(), node.LowY);
							}
							else
							{
								// Places the text's left edge after the previous text's right edge
								// plus the run's average spacing. The previous node has already
								// moved, so its NodeTextBr is current.
								node.MoveTextBrTo(previous.NodeTextBr.Right + GetTextGap(node, texGroupsGap), node.NodeTextBr.Bottom);
							}
						}
						else
						{
							// Every non-text node in a front gets the same LowX, which lines the
							// front up on its step.
							node.MoveTo(first.LowX + groupIndex * step, node.LowY);
						}
						nodeIndex++;
						if (nodeIndex >= base.Count)
						{
							break;
						}
						node = base[nodeIndex];
						// firstLowX was taken before the move, so front membership is judged on
						// the original positions.
						sameGroup = Math.Abs(firstLowX - node.LowX) <= (long)Math.Round(Board.ComponentGridSizeX);
					}
					while (sameGroup);
				}
				else
				{
					sameGroup = false;
					do
					{
						if (nodeIndex != 0 && TryGetText(node, out hostText))
						{
							TNode previous = base[nodeIndex - 1];
							if (!TryGetText(previous, out var previousText) || GetTextGap(node, texGroupsGap) == 0)
							{
								node.MoveTo(node.LowX, first.LowY + groupIndex * step - (hostText.GetState_SnapPointY() - node.LowY) + node.GetGap());
							}
							else
							{
								node.MoveTextBrTo(node.NodeTextBr.Left, previous.NodeTextBr.Top + GetTextGap(node, texGroupsGap));
							}
						}
						else
						{
							node.MoveTo(node.LowX, first.LowY + groupIndex * step);
						}
						nodeIndex++;
						if (nodeIndex >= base.Count)
						{
							break;
						}
						node = base[nodeIndex];
						sameGroup = Math.Abs(firstLowY - node.LowY) <= (long)Math.Round(Board.ComponentGridSizeY);
					}
					while (sameGroup);
				}
			}
		}

		/// <summary>
		/// Shifts each front by its index times one grid step, so each gap between successive
		/// fronts grows by one step. With grid 1000, fronts move by 0, 1000, 2000 and so on.
		/// </summary>
		public void Expand()
		{
			bool horizontal = method == TArrangerMethod.eAlign_ExpandLeftToRight;
			int index = 0;
			int groupIndex = -1;
			bool sameGroup = false;
			while (index < base.Count)
			{
				TNode node = base[index];
				int firstLowX = node.LowX;
				int firstLowY = node.LowY;
				groupIndex++;
				if (horizontal)
				{
					do
					{
						// The product is formed in long and then cast back to int for MoveBy.
						node.MoveBy((int)(groupIndex * (long)Math.Round(Board.ComponentGridSizeX)), 0);
						index++;
						if (index >= base.Count)
						{
							break;
						}
						node = base[index];
						sameGroup = Math.Abs(firstLowX - node.LowX) <= (long)Math.Round(Board.ComponentGridSizeX);
					}
					while (sameGroup);
				}
				else
				{
					do
					{
						node.MoveBy(0, (int)(groupIndex * (long)Math.Round(Board.ComponentGridSizeY)));
						index++;
						if (index >= base.Count)
						{
							break;
						}
						node = base[index];
						sameGroup = Math.Abs(firstLowY - node.LowY) <= (long)Math.Round(Board.ComponentGridSizeY);
					}
					while (sameGroup);
				}
			}
		}

		/// <summary>
		/// Mirror of Expand: front n moves back by n grid steps, so each gap between fronts shrinks
		/// by one step.
		/// </summary>
		public void Contract()
		{
			bool horizontal = method == TArrangerMethod.eAlign_ContractLeftToRight;
			int index = 0;
			int groupIndex = -1;
			bool sameGroup = false;
			while (index < base.Count)
			{
				TNode node = base[index];
				int firstLowX = node.LowX;
				int firstLowY = node.LowY;
				groupIndex++;
				if (horizontal)
				{
					do
					{
						node.MoveBy((int)(-groupIndex * (long)Math.Round(Board.ComponentGridSizeX)), 0);
						index++;
						if (index >= base.Count)
						{
							break;
						}
						node = base[index];
						sameGroup = Math.Abs(firstLowX - node.LowX) <= (long)Math.Round(Board.ComponentGridSizeX);
					}
					while (sameGroup);
				}
				else
				{
					do
					{
						node.MoveBy(0, (int)(-groupIndex * (long)Math.Round(Board.ComponentGridSizeY)));
						index++;
						if (index >= base.Count)
						{
							break;
						}
						node = base[index];
						sameGroup = Math.Abs(firstLowY - node.LowY) <= (long)Math.Round(Board.ComponentGridSizeY);
					}
					while (sameGroup);
				}
			}
			// Re-sorts so the list order matches the new positions.
			this.InitialSpreadOverlappedMin();
			if (horizontal)
			{
				this.Resort(TNodeSortMethod.eSortMinX);
			}
			else
			{
				this.Resort(TNodeSortMethod.eSortMinY);
			}
		}

		/// <summary>
		/// For each node after the first, walks the earlier nodes from nearest to farthest. An
		/// earlier node sharing the Y channel raises edge to its HighX; any other earlier node
		/// moves this node's LowX onto that node's LowX. The moves happen inside the loop, so later
		/// channel tests see the moved node. Finally the node starts at edge, after the rightmost
		/// overlapping node. Edge starts at 0, so an edge of exactly 0 causes no final move.
		/// </summary>
		public void AlignLeft()
		{
			int index = 1;
			int count = base.Count;
			while (index < count)
			{
				TNode node = base[index];
				int edge = 0;
				for (int otherIndex = index - 1; otherIndex >= 0; otherIndex--)
				{
					TNode other = base[otherIndex];
					if (node.OnSameChanelX(other))
					{
						if (edge < other.HighX)
						{
							edge = other.HighX;
						}
					}
					else
					{
						node.MoveBy(other.LowX - node.LowX, 0);
					}
				}
				if (edge != 0)
				{
					node.MoveBy(edge - node.LowX, 0);
				}
				index++;
			}
		}

		/// <summary>
		/// Edge starts at the first node's HighX and drops to the smallest LowX among earlier nodes
		/// in the same channel; non-overlapping nodes pull this node's right edge onto theirs. A
		/// nonzero edge finally puts this node's right edge there.
		/// </summary>
		public void AlignRight()
		{
			int index = 1;
			int count = base.Count;
			while (index < count)
			{
				TNode node = base[index];
				int edge = base[0].HighX;
				for (int otherIndex = index - 1; otherIndex >= 0; otherIndex--)
				{
					TNode other = base[otherIndex];
					if (node.OnSameChanelX(other))
					{
						if (edge > other.LowX)
						{
							edge = other.LowX;
						}
					}
					else
					{
						node.MoveBy(other.HighX - node.HighX, 0);
					}
				}
				if (edge != 0)
				{
					node.MoveBy(edge - node.HighX, 0);
				}
				index++;
			}
		}

		/// <summary>
		/// Same scheme as AlignRight on the Y axis: edge starts at the first node's HighY and drops
		/// to the lowest overlapping LowY, then the node's top is placed on it.
		/// </summary>
		public void AlignTop()
		{
			int index = 1;
			int count = base.Count;
			while (index < count)
			{
				TNode node = base[index];
				int edge = base[0].HighY;
				for (int otherIndex = index - 1; otherIndex >= 0; otherIndex--)
				{
					TNode other = base[otherIndex];
					if (node.OnSameChanelY(other))
					{
						if (edge > other.LowY)
						{
							edge = other.LowY;
						}
					}
					else
					{
						node.MoveBy(0, other.HighY - node.HighY);
					}
				}
				if (edge != 0)
				{
					node.MoveBy(0, edge - node.HighY);
				}
				index++;
			}
		}

		/// <summary>
		/// Same scheme as AlignLeft on the Y axis: edge becomes the highest HighY of earlier
		/// overlapping nodes, and the node's bottom is placed there.
		/// </summary>
		public void AlignBottom()
		{
			int index = 1;
			int count = base.Count;
			while (index < count)
			{
				TNode node = base[index];
				int edge = 0;
				for (int otherIndex = index - 1; otherIndex >= 0; otherIndex--)
				{
					TNode other = base[otherIndex];
					if (node.OnSameChanelY(other))
					{
						if (edge < other.HighY)
						{
							edge = other.HighY;
						}
					}
					else
					{
						node.MoveBy(0, other.LowY - node.LowY);
					}
				}
				if (edge != 0)
				{
					node.MoveBy(0, edge - node.LowY);
				}
				index++;
			}
		}

		/// <summary>
		/// Like AlignLeft, but edge becomes the smallest LowX among earlier nodes in the same
		/// channel, with 0 meaning unset. With the MinX sort from Run, separated nodes end on the
		/// leftmost earlier edge. An overlapping earlier node at exactly LowX 0 leaves edge at 0
		/// and the node unmoved.
		/// </summary>
		public void AlignLeftNew()
		{
			int index = 1;
			int count = base.Count;
			while (index < count)
			{
				TNode node = base[index];
				int edge = 0;
				for (int otherIndex = index - 1; otherIndex >= 0; otherIndex--)
				{
					TNode other = base[otherIndex];
					if (node.OnSameChanelX(other))
					{
						if (edge == 0 || edge > other.LowX)
						{
							edge = other.LowX;
						}
					}
					else
					{
						node.MoveBy(other.LowX - node.LowX, 0);
					}
				}
				if (edge != 0)
				{
					node.MoveBy(edge - node.LowX, 0);
				}
				index++;
			}
		}

		/// <summary>
		/// Edge starts at the first node's HighX and rises to the largest HighX of earlier
		/// overlapping nodes. Non-overlapping nodes pull the right edge onto theirs. A nonzero edge
		/// finally puts this node's right edge there.
		/// </summary>
		public void AlignRightNew()
		{
			int index = 1;
			int count = base.Count;
			while (index < count)
			{
				TNode node = base[index];
				int edge = base[0].HighX;
				for (int otherIndex = index - 1; otherIndex >= 0; otherIndex--)
				{
					TNode other = base[otherIndex];
					if (node.OnSameChanelX(other))
					{
						if (edge < other.HighX)
						{
							edge = other.HighX;
						}
					}
					else
					{
						node.MoveBy(other.HighX - node.HighX, 0);
					}
				}
				if (edge != 0)
				{
					node.MoveBy(edge - node.HighX, 0);
				}
				index++;
			}
		}

		/// <summary>
		/// Top-edge counterpart of AlignRightNew: edge rises to the highest HighY among earlier
		/// overlapping nodes, and the node's top is placed on it.
		/// </summary>
		public void AlignTopNew()
		{
			int index = 1;
			int count = base.Count;
			while (index < count)
			{
				TNode node = base[index];
				int edge = base[0].HighY;
				for (int otherIndex = index - 1; otherIndex >= 0; otherIndex--)
				{
					TNode other = base[otherIndex];
					if (node.OnSameChanelY(other))
					{
						if (edge < other.HighY)
						{
							edge = other.HighY;
						}
					}
					else
					{
						node.MoveBy(0, other.HighY - node.HighY);
					}
				}
				if (edge != 0)
				{
					node.MoveBy(0, edge - node.HighY);
				}
				index++;
			}
		}

		/// <summary>
		/// Bottom-edge counterpart of AlignLeftNew: edge falls to the lowest LowY among earlier
		/// overlapping nodes, with 0 meaning unset.
		/// </summary>
		public void AlignBottomNew()
		{
			int index = 1;
			int count = base.Count;
			while (index < count)
			{
				TNode node = base[index];
				int edge = 0;
				for (int otherIndex = index - 1; otherIndex >= 0; otherIndex--)
				{
					TNode other = base[otherIndex];
					if (node.OnSameChanelY(other))
					{
						if (edge == 0 || edge > other.LowY)
						{
							edge = other.LowY;
						}
					}
					else
					{
						node.MoveBy(0, other.LowY - node.LowY);
					}
				}
				if (edge != 0)
				{
					node.MoveBy(0, edge - node.LowY);
				}
				index++;
			}
		}

		public virtual void Run()
		{
			// With fewer than two nodes there is nothing to align against, so nothing moves on the
			// board.
			if (base.Count < 2)
			{
				return;
			}
			// The first switch picks the sort order each action relies on; methods without a case
			// here keep the order they were added in.
			switch (method)
			{
			case TArrangerMethod.eAlign_MoveToGrid:
			case TArrangerMethod.eAlign_LeftEdges:
			case TArrangerMethod.eAlign_CenterHorizontal:
			case TArrangerMethod.eAlign_ExpandLeftToRight:
			case TArrangerMethod.eAlign_ContractLeftToRight:
			case TArrangerMethod.eAlign_SpreadHorizontal:
				this.Resort(TNodeSortMethod.eSortMinX);
				this.InitialSpreadOverlappedMin();
				break;
			case TArrangerMethod.eAlign_RightEdges:
				this.Resort(TNodeSortMethod.eSortMaxX);
				this.InitialSpreadOverlappedMax();
				break;
			case TArrangerMethod.eAlign_TopEdges:
				this.Resort(TNodeSortMethod.eSortMaxY);
				this.InitialSpreadOverlappedMax();
				break;
			case TArrangerMethod.eAlign_BottomEdges:
			case TArrangerMethod.eAlign_CenterVertical:
			case TArrangerMethod.eAlign_ExpandBottomToTop:
			case TArrangerMethod.eAlign_ContractBottomToTop:
			case TArrangerMethod.eAlign_SpreadVertical:
				this.Resort(TNodeSortMethod.eSortMinY);
				this.InitialSpreadOverlappedMin();
				break;
			}
			// The second switch runs the layout on the boxes only. A method with no case returns
			// here, so nothing is written to the board.
			switch (method)
			{
			case TArrangerMethod.eAlign_ExpandLeftToRight:
			case TArrangerMethod.eAlign_ExpandBottomToTop:
				this.Expand();
				break;
			case TArrangerMethod.eAlign_ContractLeftToRight:
			case TArrangerMethod.eAlign_ContractBottomToTop:
				this.Contract();
				break;
			case TArrangerMethod.eAlign_LeftEdges:
				this.AlignLeftNew();
				break;
			case TArrangerMethod.eAlign_RightEdges:
				this.AlignRightNew();
				break;
			case TArrangerMethod.eAlign_TopEdges:
				this.AlignTopNew();
				break;
			case TArrangerMethod.eAlign_BottomEdges:
				this.AlignBottomNew();
				break;
			case TArrangerMethod.eAlign_DistributeHorizontally:
				this.AlignLeft();
				break;
			case TArrangerMethod.eAlign_EqualHorizontalSpacing:
				this.AlignRight();
				break;
			case TArrangerMethod.eAlign_DistributeVertically:
				this.AlignTop();
				break;
			case TArrangerMethod.eAlign_EqualVerticalSpacing:
				this.AlignBottom();
				break;
			case TArrangerMethod.eAlign_SpreadHorizontal:
			case TArrangerMethod.eAlign_SpreadVertical:
				this.Spread();
				break;
			case TArrangerMethod.eAlign_CenterHorizontal:
			case TArrangerMethod.eAlign_CenterVertical:
				this.Center();
				break;
			case TArrangerMethod.eAlign_MoveToGrid:
				break;
			default:
				return;
			}
			// Writes every node back: grid snapping reads the board positions directly, and all
			// other methods move each object by its box delta.
			int count = base.Count;
			int index = 0;
			while (index < count)
			{
				TNode node = base[index];
				if (method == TArrangerMethod.eAlign_MoveToGrid)
				{
					node.MoveToGrid();
				}
				else
				{
					node.ApplyPosition();
				}
				index++;
			}
		}

		/// <summary>
		/// A node paired with the average text spacing of its run, as found by GetTexGroupsGap.
		/// </summary>
		private struct TNodeRec
		{
			public TNode Node;

			public int Gap;
		}

		public enum TNodeSortMethod
		{
			eSortMinX,
			eSortMaxX,
			eSortMinY,
			eSortMaxY,
			eSortWidth
		}
	}

	/// <summary>
	/// Packs the nodes into rows inside a fixed rectangle, tallest first, and then writes them all
	/// back.
	/// </summary>
	private class TRectangleArranger : TNodeArranger
	{
		private readonly int lowX;

		private readonly int lowY;

		private readonly int highX;

		private readonly int highY;

		/// <summary>
		/// True stacks rows upward from lowY; false, the constructor's value, stacks them downward
		/// from highY with each row hanging below rowY.
		/// </summary>
		public bool GrowUp;

		public TRectangleArranger(Board aBoard, IPCBGraphicalViewInterface aPCBView_Graphical, int aLowX, int aLowY, int aHighX, int aHighY)
			: base(aBoard, aPCBView_Graphical, TArrangerMethod.eAlign_None)
		{
			this.lowX = aLowX;
			this.lowY = aLowY;
			this.highX = aHighX;
			this.highY = aHighY;
			this.GrowUp = false;
		}

		public override void Run()
		{
			Resort(TNodeSortMethod.eSortWidth);
			int rowHeight = 0;
			int x = lowX;
			// The first row starts 100000 units inside the rectangle's bottom or top edge.
			int rowY = GrowUp ? (lowY + 100000) : (highY - 100000);
			int count = base.Count;
			for (int index = 0; index < count; index++)
			{
				TNode node = base[index];
				if (rowHeight < node.Height())
				{
					rowHeight = node.Height();
				}
				// A node that would cross highX starts a new row at lowX. rowHeight is raised
				// before this test, so the step also covers the wrapping node; with tallest-first
				// order that node is never taller than the row. A first node wider than the
				// rectangle wraps at once and starts one row away.
				if (x + node.Width() > highX)
				{
					x = lowX;
					if (GrowUp)
					{
						rowY += rowHeight;
					}
					else
					{
						rowY -= rowHeight;
					}
					rowHeight = node.Height();
				}
				if (GrowUp)
				{
					node.MoveTo(x, rowY);
				}
				else
				{
					// Downward rows align each node's top edge on rowY instead of its bottom edge.
					node.MoveTo(x, node.LowY + (rowY - node.HighY));
				}
				x += node.Width();
			}
			int applyCount = base.Count;
			int applyIndex = 0;
			while (applyIndex < applyCount)
			{
				base[applyIndex].ApplyPosition();
				applyIndex++;
			}
		}
	}

	private partial class TRoomNode : TNode
	{
		/// <summary>
		/// Movable objects and accordion unions found in the room. The group is built once in the
		/// constructor and moved by the same delta as the room.
		/// </summary>
		private readonly Group roomObjects;

		/// <summary>
		/// Width, Height, Area, CompCount and ChannelName are the sort keys for TMatrixArranger.
		/// Width and Height are the room's raw bounding size, since room boxes get no gap.
		/// </summary>
		public int Width;

		public int Height;

		public double Area;

		public int CompCount;

		public string ChannelName;

		/// <summary>
		/// The room's offset from the component grid at construction, which MoveToGrid later
		/// restores.
		/// </summary>
		private int gridOffsetX;

		private int gridOffsetY;

		private Group GetRoomObjects()
		{
			Group group = new Group();
			// Registers each movable primitive, counting it when asked, and also any accordion
			// union, which is registered without being counted.
			void AddToGroup(List<Primitive> primList, bool calcCompCount = false)
			{
				int index = 0;
				int lastIndex = primList.Count - 1;
				while (index <= lastIndex)
				{
					Primitive primitive = primList[index];
					if (IsMoveablePrimitive(primitive))
					{
						group.RegisterWithGroupWarehouse(primitive);
						if (calcCompCount)
						{
							CompCount++;
						}
					}
					else if (IsAccordionPrimitive(primitive))
					{
						group.RegisterWithGroupWarehouse(primitive);
					}
					index++;
				}
			}
			List<Primitive> netList = new List<Primitive>();
			List<Primitive> compList = new List<Primitive>();
			List<Primitive> primitiveList = new List<Primitive>();
			List<Primitive> unconnectedList = new List<Primitive>();

			ToolsUtils.FindRoomObjects(false, true, (Board)Room().OwnerBoard, Room(), compList, netList, primitiveList, unconnectedList, true, false);
			// CompCount must be reset before the lists are added, because AddToGroup only
			// increments it.
			CompCount = 0;
			// Only movable objects from the component netList add to CompCount, and CompCount is one
			// of the sort keys.
			AddToGroup(compList, true);
			AddToGroup(primitiveList, false);
			AddToGroup(unconnectedList, false);
			return group;
		}

		private void GetRoomAttributes()
		{
			Basic.TCoordRect bounds = default(Basic.TCoordRect);
			// Width, Height and Area are measured once here and are not updated when the room
			// moves; Area takes the absolute signed area of the room polygon.
			Room().GetState_BoundingRectangle(ref bounds.Left, ref bounds.Bottom, ref bounds.Right, ref bounds.Top);
			Width = bounds.Right - bounds.Left;
			Height = bounds.Top - bounds.Bottom;
			Area = Math.Abs(Room().Region.Polyshape.GetSignedArea());
			ChannelName = GetChannelClassName();
		}

		/// <summary>
		/// Example: a reference x of 2300 with grid 1000 stores an offset of 300.
		/// </summary>
		private void GetGridOffsets()
		{
			gridOffsetX = Align.GridOffset(Room().Getstate_x(), Board().ComponentGridSizeX);
			gridOffsetY = Align.GridOffset(Room().Getstate_y(), Board().ComponentGridSizeY);
		}

		/// <summary>
		/// mPrimitive must be a ConfinementConstraint, otherwise this cast throws.
		/// </summary>
		public ConfinementConstraint Room()
		{
			return (ConfinementConstraint)mPrimitive;
		}

		private Board Board()
		{
			return (Board)Room().OwnerBoard;
		}

		/// <summary>
		/// Opens a modify bracket on every object in the group; RoomObjectsEndModify must follow to
		/// close them all.
		/// </summary>
		private void RoomObjectsBeginModify()
		{
			using GroupIterator groupIterator = new GroupIterator(this.roomObjects);
			groupIterator.SetState_FilterObject(DataModelUtils.AllObjects);
			for (Primitive primitive = groupIterator.First(); primitive != null; primitive = groupIterator.Next())
			{
				primitive.BeginModify(true);
			}
		}

		private void RoomObjectsEndModify()
		{
			using GroupIterator groupIterator = new GroupIterator(this.roomObjects);
			groupIterator.SetState_FilterObject(DataModelUtils.AllObjects);
			for (Primitive primitive = groupIterator.First(); primitive != null; primitive = groupIterator.Next())
			{
				primitive.EndModify(default(IntPtr));
			}
		}

		/// <summary>
		/// Collects each net touched by the room's objects only once, descending into components as
		/// groups. It then marks each net's connectivity invalid after the move.
		/// </summary>
		private void UpdateAffectedNets()
		{
			List<Net> affectedNets = new List<Net>();
			void GetAffectedNetsInGroup(Group group)
			{
				using GroupIterator groupIterator = new GroupIterator(group);
				for (Primitive primitive = groupIterator.First(); primitive != null; primitive = groupIterator.Next())
				{
					if (primitive.ObjectID == RT_PCB.TObjectId.eComponentObject)
					{
						GetAffectedNetsInGroup((Comp)primitive);
						continue;
					}
					Net net = primitive.vNet as Net;
					if (net != null && primitive.InNet() && affectedNets.IndexOf(net) < 0)
					{
						affectedNets.Add(net);
					}
				}
			}

			GetAffectedNetsInGroup(roomObjects);
			for (int index = 0; index < affectedNets.Count; index++)
			{
				affectedNets[index].ConnectivelyInValidate();
			}
		}

		/// <summary>
		/// Shaped to serve as the ItemMethod passed to ProcessItems, so each group member can be
		/// redrawn.
		/// </summary>
		private void GraphicallyInvalidate(ContainedObject p)
		{
			if (mPrimitive != null)
			{
				((Board)mPrimitive.OwnerBoard).ViewManager.GraphicallyInvalidatePrimitive((Primitive)p);
			}
		}

		/// <summary>
		/// Left empty, so room boxes equal the room's bounding rectangle with no gap, and
		/// ApplyPosition adds no gap back.
		/// </summary>
		protected override void CalculateBoundingBox()
		{
		}

		/// <summary>
		/// With AutoSpacing the gap comes from the clearance rules; otherwise it comes from the
		/// arranger's SpacingX. The owner must be a TMatrixArranger, or the cast throws.
		/// </summary>
		protected int Get_GapX()
		{
			int result = GetGap();
			if (!((TMatrixArranger)arranger).AutoSpacing)
			{
				result = ((TMatrixArranger)arranger).SpacingX;
			}
			return result;
		}

		protected int Get_GapY()
		{
			int result = GetGap();
			if (!((TMatrixArranger)arranger).AutoSpacing)
			{
				result = ((TMatrixArranger)arranger).SpacingY;
			}
			return result;
		}

		public int GapX => Get_GapX();

		public int GapY => Get_GapY();

		/// <summary>
		/// Moves the room and its object group by the same delta, with no gap correction. The inner
		/// finally closes every modify bracket, and the outer one repaints even when the move
		/// fails. Nets are invalidated only after EndModify.
		/// </summary>
		public override void ApplyPosition()
		{
			int x = 0;
			int y = 0;
			int highX = 0;
			int highY = 0;
			mPrimitive.GetState_BoundingRectangleForSelection(ref x, ref y, ref highX, ref highY);
			int dx = LowX - x;
			int dy = LowY - y;
			GraphicallyInvalidate(mPrimitive);
			try
			{
				RoomObjectsBeginModify();
				mPrimitive.BeginModify(true);
				try
				{
					mPrimitive.MoveToXY(mPrimitive.Getstate_x() + dx, mPrimitive.Getstate_y() + dy);
					roomObjects.MoveByXY(dx, dy);
					roomObjects.SetState_XSizeYSize();
				}
				finally
				{
					mPrimitive.EndModify(default(IntPtr));
					RoomObjectsEndModify();
				}
				UpdateAffectedNets();
			}
			finally
			{
				GraphicallyInvalidate(mPrimitive);
				roomObjects.ProcessItems((ItemMethod)GraphicallyInvalidate, DataModelUtils.AllObjects);
			}
		}

		/// <summary>
		/// Restores the grid offset captured at construction instead of snapping to a grid line.
		/// Example: stored offset 300, reference x now 5800 and grid 1000 give a current offset of
		/// 800, so dx = 300 - 800 = -500 and x becomes 5300.
		/// </summary>
		public override void MoveToGrid()
		{
			int dx = Align.GridOffset(Room().Getstate_x(), Board().ComponentGridSizeX);
			int dy = Align.GridOffset(Room().Getstate_y(), Board().ComponentGridSizeY);
			dx = gridOffsetX - dx;
			dy = gridOffsetY - dy;
			GraphicallyInvalidate(mPrimitive);
			RoomObjectsBeginModify();
			mPrimitive.BeginModify(true);
			try
			{
				mPrimitive.MoveToXY(mPrimitive.Getstate_x() + dx, mPrimitive.Getstate_y() + dy);
				roomObjects.MoveByXY(dx, dy);
				roomObjects.SetState_XSizeYSize();
			}
			finally
			{
				mPrimitive.EndModify(default(IntPtr));
				RoomObjectsEndModify();
				GraphicallyInvalidate(mPrimitive);
				roomObjects.ProcessItems((ItemMethod)GraphicallyInvalidate, DataModelUtils.AllObjects);
			}
		}

		/// <summary>
		/// The base constructor first sets mPrimitive and the raw box. The group, the sort keys and
		/// the grid offsets all read mPrimitive, so they must follow it.
		/// </summary>
		public TRoomNode(Primitive aPrimitive, TNodeArranger aOwner)
			: base(aPrimitive, aOwner)
		{
			roomObjects = GetRoomObjects();
			GetRoomAttributes();
			GetGridOffsets();
		}

		/// <summary>
		/// Destroys the host-side object behind the primitive. A null primitive does nothing, and a
		/// missing PCB server throws.
		/// </summary>
		private static void CleanBoardSide(Primitive primitive)
		{
			if (primitive == null)
			{
				return;
			}
			RT_PCB.IPCB_Primitive hostPrimitive = WrapperUtils.ConvertPrimitive(primitive);
			if (hostPrimitive != null)
			{
				RT_PCB.IPCB_ServerInterface pcbServer = global::PCB.GlobalVars.PCBServer;
				if (pcbServer == null)
				{
					throw new ArgumentNullException("pcbServerInterface");
				}
				pcbServer.DestroyPCBObject(ref hostPrimitive);
			}
		}

		private static bool IsAccordionPrimitive(Primitive primitive)
		{
			SmartUnionObject smartUnionObject = primitive as SmartUnionObject;
			if (smartUnionObject != null)
			{
				return smartUnionObject.UnionType == RT_PCB.TSmartUnionObjectType.eSmartUnion_Accordion;
			}
			return false;
		}

		/// <summary>
		/// Destroys the board-side group first and then disposes the wrapper, before the base
		/// clean-up runs.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				CleanBoardSide(roomObjects);
				roomObjects?.Dispose();
			}
			base.Dispose(disposing);
		}
	}

	/// <summary>
	/// Places room nodes in rows of columnCount starting at the origin, with rows stacked upward.
	/// The order comes from the named sort key.
	/// </summary>
	private class TMatrixArranger : TNodeArranger
	{
		private readonly int rowCount;

		private readonly int columnCount;

		private readonly int originX;

		private readonly int originY;

		/// <summary>
		/// AutoSpacing, SpacingX and SpacingY are set by the caller and read through TRoomNode.GapX
		/// and GapY.
		/// </summary>
		public bool AutoSpacing;

		public int SpacingX;

		public int SpacingY;

		private readonly bool growUp;

		private readonly bool ascendingSort;

		private readonly string sortFncName;

		/// <summary>
		/// When set, each room is moved back to its original grid offset after placement.
		/// </summary>
		public bool MoveToGrid;

		/// <summary>
		/// Orders by channel name in alphanumeric order, and by room name when the channel names
		/// are equal.
		/// </summary>
		private static int CompareRoomByChannelName(object item1, object item2)
		{
			TRoomNode first = (TRoomNode)item1;
			TRoomNode second = (TRoomNode)item2;
			int order = Utility.AlphaNumericCompareText(first.ChannelName, second.ChannelName);
			if (order == 0)
			{
				order = Utility.AlphaNumericCompareText(first.Room().Name, second.Room().Name);
			}
			return order;
		}

		public TMatrixArranger(Board aBoard, IPCBGraphicalViewInterface aPCBView_Graphical, int aRowCount, int aColummCount, int aOriginX, int aOriginY, string aSortFncName, bool aAscendingSort)
			: base(aBoard, aPCBView_Graphical, TArrangerMethod.eAlign_None)
		{
			rowCount = aRowCount;
			columnCount = aColummCount;
			originX = aOriginX;
			originY = aOriginY;
			growUp = true;
			sortFncName = aSortFncName;
			ascendingSort = aAscendingSort;
		}

		/// <summary>
		/// Every node must be a TRoomNode, since the gaps are read through casts. Example: with
		/// columnCount 3, indexes 3 and 6 start new rows.
		/// </summary>
		public override void Run()
		{
			Resort(sortFncName);
			int rowHeight = 0;
			int x = originX;
			int rowY = originY;
			int nodeCount = Count;
			for (int index = 0; index < nodeCount; index++)
			{
				TNode node = base[index];
				if (rowHeight < node.Height())
				{
					rowHeight = node.Height();
				}
				// rowHeight is raised with this node before the wrap test, so the step upward
				// covers the tallest of the finished row and this node.
				if (index > 0 && index % columnCount == 0)
				{
					x = originX;
					if (growUp)
					{
						rowY = rowY + rowHeight + ((TRoomNode)node).GapY;
					}
					else
					{
						rowY = rowY - rowHeight - ((TRoomNode)node).GapY;
					}
					rowHeight = node.Height();
				}
				if (growUp)
				{
					node.MoveTo(x, rowY);
				}
				else
				{
					node.MoveTo(x, node.LowY + (rowY - node.HighY));
				}
				// Example: origin 0, widths 5000 and GapX 500 put the second room at 5500 and the
				// third at 11000.
				x = x + node.Width() + ((TRoomNode)node).GapX;
			}
			int applyCount = Count;
			int applyIndex = 0;
			while (applyIndex < applyCount)
			{
				base[applyIndex].ApplyPosition();
				applyIndex++;
			}
			// Runs after ApplyPosition because MoveToGrid reads each room's new board position.
			if (MoveToGrid)
			{
				int count = Count;
				for (int index = 0; index < count; index++)
				{
					TNode node = base[index];
					node.MoveToGrid();
				}
			}
		}

		/// <summary>
		/// An unknown name returns at once, leaving the order unchanged and not reversed.
		/// Descending order is made by reversing the ascending sort.
		/// </summary>
		public void Resort(string aMethod)
		{
			if (string.Equals(aMethod, "Channel Name"))
			{
				this.Sort(CompareRoomByChannelName);
			}
			else if (string.Equals(aMethod, "Room Width"))
			{
				this.Sort(CompareRoomByRoomWidth);
			}
			else if (string.Equals(aMethod, "Room Height"))
			{
				this.Sort(CompareRoomByRoomHeight);
			}
			else if (string.Equals(aMethod, "Room Component Count"))
			{
				this.Sort(CompareRoomByCompCount);
			}
			else if (string.Equals(aMethod, "Room Area"))
			{
				this.Sort(CompareRoomByRoomArea);
			}
			else
			{
				return;
			}
			if (!ascendingSort)
			{
				this.Reverse();
			}
		}

		/// <summary>
		/// Ascending by width, with height breaking ties; CompareRoomByRoomHeight swaps the two
		/// keys.
		/// </summary>
		private static int CompareRoomByRoomWidth(object item1, object item2)
		{
			TRoomNode first = (TRoomNode)item1;
			TRoomNode second = (TRoomNode)item2;
			int order = first.Width - second.Width;
			if (order == 0)
			{
				order = first.Height - second.Height;
			}
			return order;
		}

		private static int CompareRoomByRoomHeight(object item1, object item2)
		{
			TRoomNode first = (TRoomNode)item1;
			TRoomNode second = (TRoomNode)item2;
			int order = first.Height - second.Height;
			if (order == 0)
			{
				order = first.Width - second.Width;
			}
			return order;
		}

		private static int CompareRoomByCompCount(object item1, object item2)
		{
			return ((TRoomNode)item1).CompCount - ((TRoomNode)item2).CompCount;
		}

		private static int CompareRoomByRoomArea(object item1, object item2)
		{
			// The difference is a double, so Math.Sign turns it into the -1, 0 or 1 the sort
			// expects.
			return Math.Sign(((TRoomNode)item1).Area - ((TRoomNode)item2).Area);
		}
	}

	public static void RunArrange(Board aBoard, IPCBGraphicalViewInterface aPCBView_Graphical, TArrangerMethod aMethod)
	{
		// onlyTexts stays true only if every selected movable primitive is a text. firstIsComponent ends up true
		// only when the first free primitive added is a component.
		bool onlyTexts = true;
		List<Primitive> selectedPrimitives = new List<Primitive>();
		bool firstIsComponent = false;
		TNodeArranger arranger = new TNodeArranger(aBoard, aPCBView_Graphical, aMethod);
		using (BoardIterator boardIterator = new BoardIterator(aBoard))
		{
			boardIterator.SetState_FilterAll();
			for (Primitive primitive = boardIterator.First(); primitive != null; primitive = boardIterator.Next())
			{
				// Only selected movable objects are taken. A member of a component counts only
				// while the component itself is movable and not selected.
				if (primitive.Selected && Align.IsMoveablePrimitive(primitive))
				{
					if (primitive.vComponent != null)
					{
						Group group = primitive.vComponent;
						if (Align.IsMoveablePrimitive(group) && !group.Selected)
						{
							selectedPrimitives.Add(primitive);
						}
					}
					else
					{
						selectedPrimitives.Add(primitive);
						if (primitive.ObjectID == RT_PCB.TObjectId.eComponentObject)
						{
							if (selectedPrimitives.Count == 1)
							{
								firstIsComponent = true;
							}
							firstIsComponent = firstIsComponent && primitive.ObjectID == RT_PCB.TObjectId.eComponentObject;
						}
					}
					// MiscFlag1 is cleared on every candidate here and then used below as an
					// already-has-a-node marker.
					primitive.vComponent?.SetMiscFlag1(false);
					primitive.SetMiscFlag1(false);
					onlyTexts = onlyTexts && primitive.ObjectID == RT_PCB.TObjectId.eTextObject;
				}
			}
			// When the first candidate is a component, every candidate gets a plain node,
			// including component members.
			if (firstIsComponent)
			{
				foreach (Primitive item in selectedPrimitives)
				{
					if (!item.MiscFlag1())
					{
						arranger.Add(new TNode(item, arranger));
					}
					item.SetMiscFlag1(true);
				}
			}
			else
			{
				foreach (Primitive item in selectedPrimitives)
				{
					// Otherwise, a member of a component gets one TComponentPrimitiveNode per
					// component, unless every candidate is a text. The component's flag stops a
					// second node, and the first member found supplies the box.
					if (item.vComponent != null && !onlyTexts)
					{
						if (!item.vComponent.MiscFlag1())
						{
							arranger.Add(new TComponentPrimitiveNode(item, arranger));
						}
						item.vComponent.SetMiscFlag1(true);
					}
					else
					{
						if (!item.MiscFlag1())
						{
							arranger.Add(new TNode(item, arranger));
						}
						item.SetMiscFlag1(true);
					}
				}
			}
			// Run executes while the board iterator is still open.
			arranger.Run();
		}
	}

	public static void RunArrangeToRoom(Board aBoard, IPCBGraphicalViewInterface aPCBView_Graphical, string aRoomName)
	{
		// An unknown rule name returns without changing anything.
		Rule rule = aBoard.GetState_RuleByRuleName(aRoomName);
		if (rule == null)
		{
			return;
		}
		RunArrangeToRoom(aBoard, aPCBView_Graphical, rule);
	}

	private static bool IsMoveablePrimitive(Primitive? aPrimitive)
	{
		if (aPrimitive == null)
		{
			return false;
		}
		// Movable means the object reports itself movable and is not held by an undissolved reuse
		// block.
		return aPrimitive.Moveable() && !IsPrimitiveBelongToUndissolvedReuseBlock(aPrimitive);
	}

	internal static bool IsPrimitiveBelongToUndissolvedReuseBlock(Primitive aPrimitive)
	{
		bool result = false;
		int unionIndex = aPrimitive.UnionIndex;
		// A UnionIndex of 0 means the object belongs to no union, so it cannot be in a reuse
		// block.
		if (unionIndex == 0)
		{
			return result;
		}
		Board board = (Board?)aPrimitive.OwnerBoard;
		if (board == null)
		{
			return result;
		}
		var smartUnionByIndex = board.UnionManager.GetSmartUnionByIndex(unionIndex);
		if (smartUnionByIndex is ReuseBlock reuseBlock)
		{
			result = !reuseBlock.Dissolved;
		}
		return result;
	}

	/// <summary>
	/// Remainder of a coordinate off the grid, truncated toward zero, so it takes the coordinate's
	/// sign. Example: 2300 with grid 1000 gives 300, and -2300 gives -300.
	/// </summary>
	private static int GridOffset(int aCoord, double aGrid)
	{
		return (int)((long)aCoord - Math.Round(Math.Truncate((double)aCoord / aGrid) * aGrid));
	}
}
