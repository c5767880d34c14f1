/*
 * Offers one-call placement commands that arrange the board's components by delegating to Align
 * with a fixed arranger method. Most commands are wrapped in Utility.InitProcess and ResetProcess
 * cursor changes. AutoPlaceRunDialog reads the horizontal, vertical and grid choices from the
 * align dialog and runs the matching commands in that order. The rectangle, room and room-arrange
 * commands take their input from a parameter list when it is given. Otherwise they ask the user to
 * pick locations on the board and repeat until a pick is cancelled.
 */
using System.Linq;
using Melnotro.Dxp.Interfaces;
using Melnotro.Pcb.DataModel.Wrappers;
using Basic;
using DXP;
using GraphicalInterface;
using PCBInterfaces;
using PcbDlgTypes;
using PCB;
using Melnotro.Pcb.DataModel.Wrappers.Common;
using RT_ClientServerInterface;
using RT_ParameterList;
using Melnotro.Pcb.Common;
using Melnotro.Pcb.DataModel.Iterators;
using xPCBTypes;
using PCBCore___OLE__coclasses_;
using RT_PCB;


namespace Melnotro.Pcb.Tools.Placement
{
    public static class AutoPlaceNew
    {
        /// <summary>
        /// Snaps components to the grid through Align, with the cursor changed for the duration of
        /// the call.
        /// </summary>
        public static void MoveAllCompsToGrid(Board aBoard, IPCBGraphicalViewInterface aPCBView_Graphical)
        {
            Utility.InitProcess();
            Align.RunArrange(aBoard, aPCBView_Graphical, TArrangerMethod.eArrangeOnGrid);
            Utility.ResetProcess();
        }

        public static void AutoPlaceSpreadXComps(Board aBoard, IPCBGraphicalViewInterface aPCBView_Graphical)
        {
            Utility.InitProcess();
            Align.RunArrange(aBoard, aPCBView_Graphical, TArrangerMethod.eSpreadHorizontalComps);
            Utility.ResetProcess();
        }

        public static void AutoPlaceSpreadYComps(Board aBoard, IPCBGraphicalViewInterface aPCBView_Graphical)
        {
            Utility.InitProcess();
            Align.RunArrange(aBoard, aPCBView_Graphical, TArrangerMethod.eSpreadVerticalComps);
            Utility.ResetProcess();
        }

        public static void AutoPlaceAlignLeft(Board aBoard, IPCBGraphicalViewInterface aPCBView_Graphical)
        {
            Utility.InitProcess();
            Align.RunArrange(aBoard, aPCBView_Graphical, TArrangerMethod.eAlignLeft);
            Utility.ResetProcess();
        }

        public static void AutoPlaceAlignRight(Board aBoard, IPCBGraphicalViewInterface aPCBView_Graphical)
        {
            Utility.InitProcess();
            Align.RunArrange(aBoard, aPCBView_Graphical, TArrangerMethod.eAlignRight);
            Utility.ResetProcess();
        }

        public static void AutoPlaceAlignTop(Board aBoard, IPCBGraphicalViewInterface aPCBView_Graphical)
        {
            Utility.InitProcess();
            Align.RunArrange(aBoard, aPCBView_Graphical, TArrangerMethod.eAlignTop);
            Utility.ResetProcess();
        }

        public static void AutoPlaceAlignBottom(Board aBoard, IPCBGraphicalViewInterface aPCBView_Graphical)
        {
            Utility.InitProcess();
            Align.RunArrange(aBoard, aPCBView_Graphical, TArrangerMethod.eAlignBottom);
            Utility.ResetProcess();
        }

        /// <summary>
        /// Unlike most wrappers here, no cursor change is made around this call or the vertical one
        /// below.
        /// </summary>
        public static void AutoPlaceCentreHoriziontal(Board aBoard, IPCBGraphicalViewInterface aPCBView_Graphical)
        {
            Align.RunArrange(aBoard, aPCBView_Graphical, TArrangerMethod.eCentreHoriziontal);
        }

        public static void AutoPlaceCentreVertical(Board aBoard, IPCBGraphicalViewInterface aPCBView_Graphical)
        {
            Align.RunArrange(aBoard, aPCBView_Graphical, TArrangerMethod.eCentreVertical);
        }

        public static void AutoPlaceExpandXComps(Board aBoard, IPCBGraphicalViewInterface aPCBView_Graphical)
        {
            Utility.InitProcess();
            Align.RunArrange(aBoard, aPCBView_Graphical, TArrangerMethod.eExpandHorizontal);
            Utility.ResetProcess();
        }

        public static void AutoPlaceExpandYComps(Board aBoard, IPCBGraphicalViewInterface aPCBView_Graphical)
        {
            Utility.InitProcess();
            Align.RunArrange(aBoard, aPCBView_Graphical, TArrangerMethod.eExpandVertical);
            Utility.ResetProcess();
        }

        public static void AutoPlaceContractXComps(Board aBoard, IPCBGraphicalViewInterface aPCBView_Graphical)
        {
            Utility.InitProcess();
            Align.RunArrange(aBoard, aPCBView_Graphical, TArrangerMethod.eContractHorizontal);
            Utility.ResetProcess();
        }

        public static void AutoPlaceContractYComps(Board aBoard, IPCBGraphicalViewInterface aPCBView_Graphical)
        {
            Utility.InitProcess();
            Align.RunArrange(aBoard, aPCBView_Graphical, TArrangerMethod.eContractVertical);
            Utility.ResetProcess();
        }

        public static void AutoPlaceRunDialog(Board aBoard, IPCBGraphicalViewInterface aPCBView_Graphical)
        {
            // The dialog fills these through ref; only the three values decide what runs.
            TArrangerMethod lHorizontalOption = default;
            TArrangerMethod lVerticalOption = default;
            bool lArrangeToGrid = false;

            IPCB_Board2 IBoard = Melnotro.Pcb.DataModel.Wrappers.Common.Utils.GetIPCBBoard(aBoard);
            IBoard.GetState_UIManager().RunAlignDialog(ref lHorizontalOption, ref lVerticalOption, ref lArrangeToGrid);

            // The horizontal choice runs first, then the vertical one, then the grid snap. For
            // example, eAlignLeft, eAlignTop and true run align-left, align-top and then the grid
            // snap. Values with no case here do nothing.
            switch (lHorizontalOption)
            {
                case TArrangerMethod.eAlignLeft:
                    AutoPlaceAlignLeft(aBoard, aPCBView_Graphical);
                    break;
                case TArrangerMethod.eCentreHoriziontal:
                    AutoPlaceCentreHoriziontal(aBoard, aPCBView_Graphical);
                    break;
                case TArrangerMethod.eAlignRight:
                    AutoPlaceAlignRight(aBoard, aPCBView_Graphical);
                    break;
                case TArrangerMethod.eSpreadHorizontalComps:
                    AutoPlaceSpreadXComps(aBoard, aPCBView_Graphical);
                    break;
                case TArrangerMethod.eNoneHorizontal:
                case TArrangerMethod.eNoneVertical:
                case TArrangerMethod.eArrangeOnGrid:
                    //NOP
                    break;
            }

            // Expand, contract and none are listed as no-ops, so only the four align and spread
            // choices act vertically.
            switch (lVerticalOption)
            {
                //Vertical Align Options
                case TArrangerMethod.eAlignTop:
                    AutoPlaceAlignTop(aBoard, aPCBView_Graphical);
                    break;
                case TArrangerMethod.eCentreVertical:
                    AutoPlaceCentreVertical(aBoard, aPCBView_Graphical);
                    break;
                case TArrangerMethod.eAlignBottom:
                    AutoPlaceAlignBottom(aBoard, aPCBView_Graphical);
                    break;
                case TArrangerMethod.eSpreadVerticalComps:
                    AutoPlaceSpreadYComps(aBoard, aPCBView_Graphical);
                    break;
                case TArrangerMethod.eNoneVertical:
                case TArrangerMethod.eExpandVertical:
                case TArrangerMethod.eContractVertical:
                    //NOP
                    break;
            }

            // The grid snap runs last, after any alignment has moved the components.
            if (lArrangeToGrid)
            {
                MoveAllCompsToGrid(aBoard, aPCBView_Graphical);
            }
        }

        /// <summary>
        /// Arranges components into a rectangle given by two corners. It uses the Location1 and
        /// Location2 parameters when all four are present, and otherwise asks the user for corners
        /// repeatedly.
        /// </summary>
        public static void AutoPlaceToRectangle(Board aBoard, IPCBGraphicalViewInterface aPCBView_Graphical, IWideParameterList parameters)
        {
            //If called from the raw layout, we get the coordinates from the parameter list
            int x1 = 0, y1 = 0, x2 = 0, y2 = 0;

            string xx1;
            string yy1;
            string xx2;
            string yy2;

            // The && chain stops at the first missing parameter, so all four coordinates are
            // needed to skip the dialog.
            if (                               
                parameters.GetState_Parameter("Location1.x",out xx1) &&
                parameters.GetState_Parameter("Location1.y", out yy1) &&
                parameters.GetState_Parameter("Location2.x", out xx2) &&
                parameters.GetState_Parameter("Location2.y", out yy2)
                )
            {
                // Each text coordinate is converted into board units before the single arrange
                // call.
                Melnotro.Pcb.Common.Utility.String2Unit(xx1, ref x1);
                Melnotro.Pcb.Common.Utility.String2Unit(yy1, ref y1);
                Melnotro.Pcb.Common.Utility.String2Unit(xx2, ref x2);
                Melnotro.Pcb.Common.Utility.String2Unit(yy2, ref y2);
                Align.RunArrangeToRectangle(aBoard, aPCBView_Graphical, x1, y1, x2, y2);
                return;
            }

            //Otherwise we popup a dialog
            IPCB_Board2 IBoard = Melnotro.Pcb.DataModel.Wrappers.Common.Utils.GetIPCBBoard(aBoard);
            bool lStatus = IBoard.ChooseRectangleByCorners("Choose first corner", "Choose second corner", ref x1, ref y1, ref x2, ref y2);
            // Every pair of corners the user picks triggers another arrange; the loop ends only
            // when a corner pick returns false.
            while (lStatus)
            {
                Align.RunArrangeToRectangle(aBoard, aPCBView_Graphical, x1, y1, x2, y2);
                lStatus = IBoard.ChooseRectangleByCorners("Choose first corner", "Choose second corner", ref x1, ref y1, ref x2, ref y2);
            }
        }

        /// <summary>
        /// Arranges the selected components into the room the "Room" parameter names; without it
        /// the user picks a point and the room holding it is used, until the pick is cancelled.
        /// </summary>
        public static void AutoPlaceToRoom(Board aBoard, IPCBGraphicalViewInterface aPCBView_Graphical, IWideParameterList parameters)
        {
            string roomName = null;
            if (parameters != null && parameters.GetState_Parameter("Room", out roomName))
            {
                Align.RunArrangeToRoom(aBoard, aPCBView_Graphical, roomName);
                return;
            }

            IPCB_Board2 IBoard = Melnotro.Pcb.DataModel.Wrappers.Common.Utils.GetIPCBBoard(aBoard);
            int x = 0, y = 0;
            while (IBoard.ChooseLocation(ref x, ref y, "Choose room"))
            {
                Rule room = null;
                // Scans the rules for the first ConfinementConstraint whose bounding rectangle
                // contains the picked point, with edges included. For example, point (10,5)
                // matches a room from (0,0) to (10,10). Once a room is found, later rules are
                // skipped.
                aBoard.ProcessAllRules(p =>
                {
                    int lx = 0, ly = 0, hx = 0, hy = 0;
                    if (room != null || p is not ConfinementConstraint)
                        return;
                    p.GetState_BoundingRectangle(ref lx, ref ly, ref hx, ref hy);
                    if (x >= lx && x <= hx && y >= ly && y <= hy)
                        room = (Rule)p;
                });
                // A point outside every room arranges nothing, and the loop asks for another
                // location.
                if (room != null)
                    Align.RunArrangeToRoom(aBoard, aPCBView_Graphical, room);
            }
        }

        public static void AutoPlaceOutsideBoard(Board aBoard, IPCBGraphicalViewInterface aPCBView_Graphical)
        {
            Utility.InitProcess();
            Align.RunArrangeOutsideBoard(aBoard, aPCBView_Graphical);
            Utility.ResetProcess();
        }

        /// <summary>
        /// Runs the room-align dialog and, if it is confirmed, arranges rooms from an origin taken
        /// from the dialog or picked by the user.
        /// </summary>
        public static void ArrangeRooms(Board aBoard, IPCBGraphicalViewInterface aPCBView_Graphical, IParameterList parameters)
        {
            IPCB_Board2 lBoard = Melnotro.Pcb.DataModel.Wrappers.Common.Utils.GetIPCBBoard(aBoard);
            IPCB_RoomAlignParameters lParameters = lBoard.CreateRoomAlignParameters();

            if (lBoard.GetState_UIManager().RunInterfacedRoomAlignDialog(lBoard, lParameters))
            {
                int lChosenOriginX = lParameters.GetState_OriginX();
                int lChosenOriginY = lParameters.GetState_OriginY();
                //If coord don't exist then choose them.
                if (((lChosenOriginX != -1) && (lChosenOriginY != -1)) || (lBoard.ChooseLocation(ref lChosenOriginX, ref lChosenOriginY, "Choose location")))
                {
                    // The chosen or picked origin is written back so RunRoomArrange sees the final
                    // coordinates.
                    lParameters.SetState_OriginX(lChosenOriginX);
                    lParameters.SetState_OriginY(lChosenOriginY);
                    Align.RunRoomArrange(aBoard, aPCBView_Graphical, lParameters);
                }
            }
        }



        /// <summary>
        /// The four side-by-side commands follow the same pattern, each with its own arranger
        /// method.
        /// </summary>
        public static void AutoPlaceAlignLeftSideBySide(Board aBoard, IPCBGraphicalViewInterface aPCBView_Graphical)
        {
            Utility.InitProcess();
            Align.RunArrange(aBoard, aPCBView_Graphical, TArrangerMethod.eAlignLeftSideBySide);
            Utility.ResetProcess();
        }

        public static void AutoPlaceAlignRightSideBySide(Board aBoard, IPCBGraphicalViewInterface aPCBView_Graphical)
        {
            Utility.InitProcess();
            Align.RunArrange(aBoard, aPCBView_Graphical, TArrangerMethod.eAlignRightSideBySide);
            Utility.ResetProcess();
        }

        public static void AutoPlaceAlignTopSideBySide(Board aBoard, IPCBGraphicalViewInterface aPCBView_Graphical)
        {
            Utility.InitProcess();
            Align.RunArrange(aBoard, aPCBView_Graphical, TArrangerMethod.eAlignTopSideBySide);
            Utility.ResetProcess();
        }

        public static void AutoPlaceAlignBottomSideBySide(Board aBoard, IPCBGraphicalViewInterface aPCBView_Graphical)
        {
            Utility.InitProcess();
            Align.RunArrange(aBoard, aPCBView_Graphical, TArrangerMethod.eAlignBottomSideBySide);
            Utility.ResetProcess();
        }
    }
}
