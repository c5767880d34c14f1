/*
 * Swaps pairs of components on the board one pair per loop pass. Swapped are position, layer, flip
 * state, rotation, union membership, and the placement of the designator and comment labels. Run
 * calls SelectComponents for each pair, refuses to act on locked components, and captures every
 * value before any write. It then edits both components inside one BeginModify and EndModify
 * bracket. It keeps looping only while the selection step asks for another swap. SetUnionIndex is
 * shared by removal, which uses index 0, and by AddPrimitiveToUnion.
 */
using Melnotro.Pcb.DataModel.Iterators;
using Melnotro.Pcb.DataModel.Wrappers;
using Melnotro.Pcb.DataModel.Wrappers.Common;
using Melnotro.Pcb.Common;
using DXP;
using GraphicalInterface;
using PCBCore___OLE__coclasses_;
using PCBInterfaces;
using RT_ClientServerInterface;
using RT_PCB;

namespace Melnotro.Pcb.Tools.Placement;

public partial class CompTool
{
    private readonly IPCB_Board2 iBoard;


    public CompTool(Board board)
    {
        iBoard = Melnotro.Pcb.DataModel.Wrappers.Common.Utils.GetIPCBBoard(board);
        fBoard = board;
    }


    public static void Execute(Board board, IPCBGraphicalViewInterface aPCBView_Graphical)
    {
        var lTool = new CompTool(board);
        lTool.Run(board, aPCBView_Graphical);
    }
    public void Run(Board board, IPCBGraphicalViewInterface aPCBView_Graphical)
    {
        // Detaching means writing union index 0 to every child primitive and to both labels.
        void RemovePrimitiveFromUnion(Primitive prim)
        {
            SetUnionIndex(prim as Group, 0);
        }
        // The loop ends when selection fails, a component is not movable, or swapAgain is false.
        while (true)
        {
            if (!SelectComponents(out var comp1, out var comp2, out var swapAgain))
                break;

            if (!comp1.Moveable() || !comp2.Moveable())
            {
                IUIDialogManager iuiDialogManager = GlobalVars.ClientApi?.GetUIDialogManager();
                // Without a dialog manager the command stops without showing the warning.
                if (iuiDialogManager == null)
                    break;
                iuiDialogManager.ShowWarning("One or more components are locked. The swap components command cannot be executed.", "Warning");
                break;
            }

            comp1.BeginModify(true);
            comp2.BeginModify(true);

            try
            {
                //temporary variables to hold component properties (needed for swap)
                var comp1NameAutoPosition = comp1.NameAutoPosition;
                // All values are read before any write, because later writes to comp1 would
                // otherwise change what is copied to comp2.
                var comp2NameAutoPosition = comp2.NameAutoPosition;
                var comp1NameX = comp1.Name.x;
                var comp2NameX = comp2.Name.x;
                var comp1NameY = comp1.Name.y;
                var comp2NameY = comp2.Name.y;
                var comp1NameRotation = comp1.Name.Rotation;
                var comp2NameRotation = comp2.Name.Rotation;
                var comp1NameMirror = comp1.Name.Mirror;
                var comp2NameMirror = comp2.Name.Mirror;
                var comp1CommentAutoPosition = comp1.CommentAutoPosition;
                var comp2CommentAutoPosition = comp2.CommentAutoPosition;
                var comp1CommentX = comp1.Comment.x;
                var comp2CommentX = comp2.Comment.x;
                var comp1CommentY = comp1.Comment.y;
                var comp2CommentY = comp2.Comment.y;
                var comp1CommentRotation = comp1.Comment.Rotation;
                var comp2CommentRotation = comp2.Comment.Rotation;
                var comp1CommentMirror = comp1.Comment.Mirror;
                var comp2CommentMirror = comp2.Comment.Mirror;
                var comp1Layer = comp1.Layer;
                var comp2Layer = comp2.Layer;
                var comp1Rotation = comp1.Rotation;
                var comp2Rotation = comp2.Rotation;
                var comp1X = comp1.x;
                var comp2X = comp2.x;
                var comp1Y = comp1.y;
                var comp2Y = comp2.y;
                var comp1Col = comp1.FlippedOnLayer;
                var comp2Col = comp2.FlippedOnLayer;

                // Each flip flag is cleared before the layer change and then set to the other
                // component's captured flag, so each ends with the other's flip state.
                comp1.FlippedOnLayer = false;
                comp2.FlippedOnLayer = false;
                comp1.SetLayer(comp2Layer, true);
                comp2.SetLayer(comp1Layer, true);
                comp1.FlippedOnLayer = comp2Col;
                comp2.FlippedOnLayer = comp1Col;

                // Rotation turns by the difference from the current angle. For example, comp1 at
                // 90 and comp2 at 270 turn comp1 by 180 and comp2 by -180.
                comp1.SetState_RotateBy(comp2Rotation - comp1.Rotation);
                comp1.Rotation = comp2Rotation;
                comp2.SetState_RotateBy(comp1Rotation - comp2.Rotation);
                comp2.Rotation = comp1Rotation;

                // Each move uses the component's current position after rotation. For example,
                // comp1 at (100,0) and comp2 at (300,50) move comp1 by (200,50) and comp2 by
                // (-200,-50).
                comp1.MoveByXY(comp2X - comp1.x, comp2Y - comp1.y);
                comp2.MoveByXY(comp1X - comp2.x, comp1Y - comp2.y);

                var comp1UnionIndex = comp1.UnionIndex;
                var comp2UnionIndex = comp2.UnionIndex;

                // Both components leave their unions before either joins, so each ends in the
                // other's former union. For example, unions 3 and 0 give comp2 union 3 and comp1
                // union 0.
                if (comp1UnionIndex > 0 || comp2UnionIndex > 0)
                {
                    if (comp1UnionIndex > 0)
                        RemovePrimitiveFromUnion(comp1);
                    if (comp2UnionIndex > 0)
                        RemovePrimitiveFromUnion(comp2);
                    AddPrimitiveToUnion(comp2, comp1UnionIndex, board);
                    AddPrimitiveToUnion(comp1, comp2UnionIndex, board);
                }

                // Label positions are written after the move, so each label ends where the other
                // component's label was, not where the move carried it.
                comp1.Name.Setstate_x(comp2NameX);
                comp2.Name.Setstate_x(comp1NameX);
                comp1.Name.Setstate_y(comp2NameY);
                comp2.Name.Setstate_y(comp1NameY);
                comp1.Name.Rotation = comp2NameRotation;
                comp2.Name.Rotation = comp1NameRotation;
                comp1.Name.Mirror = comp2NameMirror;
                comp2.Name.Mirror = comp1NameMirror;
                comp1.SetState_PlaceNameAutoposition(comp2NameAutoPosition);
                comp2.SetState_PlaceNameAutoposition(comp1NameAutoPosition);

                comp1.Comment.Setstate_x(comp2CommentX);
                comp2.Comment.Setstate_x(comp1CommentX);
                comp1.Comment.Setstate_y(comp2CommentY);
                comp2.Comment.Setstate_y(comp1CommentY);
                comp1.Comment.Rotation = comp2CommentRotation;
                comp2.Comment.Rotation = comp1CommentRotation;
                comp1.Comment.Mirror = comp2CommentMirror;
                comp2.Comment.Mirror = comp1CommentMirror;
                comp1.SetState_PlaceCommentAutoposition(comp2CommentAutoPosition);
                comp2.SetState_PlaceCommentAutoposition(comp1CommentAutoPosition);
            }
            finally
            {
                // Both modifications are ended even when a step above throws.
                comp1.EndModify();
                comp2.EndModify();
            }

            if (!swapAgain)
                break;

            // Both components are deselected before the next selection pass.
            comp1.Selected = false;
            comp2.Selected = false;
        }
    }





    private void AddPrimitiveToUnion(Primitive prim, int unionIndex, Board board)
    {

        // The union manager is told first, and then every child and label gets the same index.
        board.TrivialUnionManager.DirectAddPrimitiveToUnion(unionIndex, prim, default(TUnionTypeID));

        SetUnionIndex(prim as Group, unionIndex);
    }

    /// <summary>
    /// Walks the group's children on all layers, then casts the group to Comp to reach its name and
    /// comment labels, so it needs a component.
    /// </summary>
    internal static void SetUnionIndex(Group group, int unionIndex)
    {
        using var iterator = new GroupIterator(group);
        iterator.SetState_FilterAllLayers();

        var prim = iterator.First();
        while (prim != null)
        {
            prim.UnionIndex = unionIndex;
            prim = iterator.Next();
        }

        var comp = (Comp)group;
        comp.Name.UnionIndex = unionIndex;
        comp.Comment.UnionIndex = unionIndex;
    }

    /// <summary>
    /// An odd pass asks for the first component and an even pass for the second: pass 1 gives
    /// first, pass 2 gives second.
    /// </summary>
    internal static string GetPromtForPass(int pass)
    {
        return DelphiMath.Odd(pass)
            ? "Select first component"
            : "Select second component";
    }
}
