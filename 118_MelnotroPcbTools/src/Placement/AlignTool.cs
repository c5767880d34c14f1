/*
 * Exposes the arrange operations as static Tools_ methods, each of which passes its arguments
 * unchanged to the matching Align method and adds no checks or state of its own. The rectangle,
 * room-name, room-rule, outside-board and room-parameter variants all take the board and graphical
 * view first.
 */
using GraphicalInterface;
using Melnotro.Pcb.DataModel.Wrappers;
using PCBInterfaces;

namespace Melnotro.Pcb.Tools.Placement
{
    public static class AlignTool
    {
        public static void Tools_RunArrange(Board aBoard, IPCBGraphicalViewInterface aPCBView_Graphical, PcbDlgTypes.TArrangerMethod aMethod)
        {
            Align.RunArrange(aBoard, aPCBView_Graphical, aMethod);
        }

        /// <summary>
        /// The four corner values go through as given, and nothing here checks that the low values
        /// are below the high ones.
        /// </summary>
        public static void Tools_RunArrangeToRectangle(Board aBoard, IPCBGraphicalViewInterface aPCBView_Graphical, int aLowX, int aLowY, int aHighX, int aHighY)
        {
            Align.RunArrangeToRectangle(aBoard, aPCBView_Graphical, aLowX, aLowY, aHighX, aHighY);
        }

        public static void Tools_RunArrangeToRoom(Board aBoard, IPCBGraphicalViewInterface aPCBView_Graphical, string aRoomName)
        {
            Align.RunArrangeToRoom(aBoard, aPCBView_Graphical, aRoomName);
        }

        /// <summary>
        /// This is the only wrapper that returns a value, which is Align's bool result for
        /// arranging into the room given as a Rule.
        /// </summary>
        public static bool Tools_RunArrangeToRoomRule(Board aBoard, IPCBGraphicalViewInterface aPCBView_Graphical, Rule aRoom)
        {
            return Align.RunArrangeToRoom(aBoard, aPCBView_Graphical, aRoom);

        }

        public static void Tools_RunArrangeOutsideBoard(Board aBoard, IPCBGraphicalViewInterface aPCBView_Graphical)
        {
            Align.RunArrangeOutsideBoard(aBoard, aPCBView_Graphical);
        }

        public static void Tools_RunRoomArrange(Board aBoard, IPCBGraphicalViewInterface aPCBView_Graphical, IPCB_RoomAlignParameters aParams)
        {
            Align.RunRoomArrange(aBoard, aPCBView_Graphical, aParams);
        }
    }
}
