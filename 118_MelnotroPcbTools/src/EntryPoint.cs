/*
 * Exposes placement, pad and via conversion, teardrop, via-fencing and report commands to COM
 * callers through one class. Most methods receive raw COM objects, turn them into typed managed
 * wrappers with DataModel.Wrappers.EntryPoint.GetManagedWrapper, and hand them with the remaining
 * arguments to a static method in a tool class. The possible wrapper types are Board, Rule, Group,
 * Primitive and PCBComponentLibrary. The tool classes are UnusedPadsRemoval, ViaShielding,
 * ViaStitching, AlignTool, AutoPlac, AutoPlaceNew, UnGroup, PadToVia, CompTool, TeardropTool,
 * MicrostripeBuilder and ReportsTool. The class keeps no state between calls apart from the shared
 * Instance, so any required order of calls is set by the caller and the tool classes. Returned
 * values are passed straight back.
 */
using System;
using System.Runtime.InteropServices;

namespace Melnotro.Pcb.Tools
{
    /// <summary>
    /// ComVisible exposes the class to COM, and ClassInterfaceType.None stops a class interface
    /// from being generated, so COM clients reach the object only through the interfaces it
    /// implements, such as IToolsEntryPoint; a new public method that no implemented interface
    /// declares is therefore not reachable from COM by that alone.
    /// </summary>
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    public class EntryPoint : EntryPoint_intf.IToolsEntryPoint
    {
        /// <summary>
        /// Single shared instance, created once when the type is initialized; the class declares no
        /// instance fields, so every call behaves the same whichever instance it goes through.
        /// </summary>
        public static readonly EntryPoint Instance = new();

        #region PcbTools

        /// <summary>
        /// Explicit interface implementation, so it can be called only through an IToolsEntryPoint
        /// reference and not on EntryPoint directly; the same holds for every method written as
        /// EntryPoint_intf.IToolsEntryPoint.Name below.
        /// </summary>
        void EntryPoint_intf.IToolsEntryPoint.RemoveUnusedPads(object board)
        {
            // The wrapper factory is written with its full namespace because inside this class a
            // bare EntryPoint means this class itself, not the one in DataModel.Wrappers.
            PadTools.UnusedPadsRemoval.Execute(Melnotro.Pcb.DataModel.Wrappers.EntryPoint.GetManagedWrapper<DataModel.Wrappers.Board>(board));
        }
        #endregion


        #region AutoplacereGui
        /// <summary>
        /// Only the board is wrapped; the document view and the parameter list are handed on as the
        /// raw interop interfaces.
        /// </summary>
        void EntryPoint_intf.IToolsEntryPoint.ApplyViaShielding(object board, RT_ClientServerInterface.IServerDocumentView AView, RT_ParameterList.IParameterList AParameters)
        {
            ViaTools.ViaShielding.Tools_ApplyViaShielding(Melnotro.Pcb.DataModel.Wrappers.EntryPoint.GetManagedWrapper<DataModel.Wrappers.Board>(board), AView, AParameters);
        }

        /// <summary>
        /// Same argument list as ApplyViaShielding, but the call goes to ViaStitching instead of
        /// ViaShielding.
        /// </summary>
        void EntryPoint_intf.IToolsEntryPoint.ApplyViaStitching(object board, RT_ClientServerInterface.IServerDocumentView AView, RT_ParameterList.IParameterList AParameters)
        {
            ViaTools.ViaStitching.Tools_ApplyViaStitching(Melnotro.Pcb.DataModel.Wrappers.EntryPoint.GetManagedWrapper<DataModel.Wrappers.Board>(board), AView, AParameters);
        }

        /// <summary>
        /// The four ints go on in the order low X, low Y, high X, high Y; since all four are int,
        /// swapping any two here would still compile but would hand the callee a different
        /// rectangle.
        /// </summary>
        void EntryPoint_intf.IToolsEntryPoint.RunArrangeToRectangle(object board, GraphicalInterface.IPCBGraphicalViewInterface aPCBView_Graphical, int aLowX, int aLowY, int aHighX, int aHighY)
        {
            Melnotro.Pcb.Tools.Placement.AlignTool.Tools_RunArrangeToRectangle(Melnotro.Pcb.DataModel.Wrappers.EntryPoint.GetManagedWrapper<DataModel.Wrappers.Board>(board), aPCBView_Graphical, aLowX, aLowY, aHighX, aHighY);
        }

        /// <summary>
        /// The room is given only by its name string, with no lookup or check here, so an unknown
        /// or empty name reaches Tools_RunArrangeToRoom unchanged.
        /// </summary>
        void EntryPoint_intf.IToolsEntryPoint.RunArrangeToRoom(object board, GraphicalInterface.IPCBGraphicalViewInterface aPCBView_Graphical, string aRoomName)
        {
            Melnotro.Pcb.Tools.Placement.AlignTool.Tools_RunArrangeToRoom(Melnotro.Pcb.DataModel.Wrappers.EntryPoint.GetManagedWrapper<DataModel.Wrappers.Board>(board), aPCBView_Graphical, aRoomName);
        }

        /// <summary>
        /// Unlike RunArrangeToRoom, the room arrives as a COM object and is wrapped as a Rule; the
        /// bool from Tools_RunArrangeToRoomRule is returned to the caller unchanged.
        /// </summary>
        bool EntryPoint_intf.IToolsEntryPoint.RunArrangeToRoomRule(object board, GraphicalInterface.IPCBGraphicalViewInterface aPCBView_Graphical, object aRoom)
        {
            return Melnotro.Pcb.Tools.Placement.AlignTool.Tools_RunArrangeToRoomRule(Melnotro.Pcb.DataModel.Wrappers.EntryPoint.GetManagedWrapper<DataModel.Wrappers.Board>(board), aPCBView_Graphical, Melnotro.Pcb.DataModel.Wrappers.EntryPoint.GetManagedWrapper<DataModel.Wrappers.Rule>(aRoom));
        }

        /// <summary>
        /// Takes only the board and the graphical view; there is no area argument, unlike the
        /// rectangle and room variants above.
        /// </summary>
        void EntryPoint_intf.IToolsEntryPoint.RunArrangeOutsideBoard(object board, GraphicalInterface.IPCBGraphicalViewInterface aPCBView_Graphical)
        {
            Melnotro.Pcb.Tools.Placement.AlignTool.Tools_RunArrangeOutsideBoard(Melnotro.Pcb.DataModel.Wrappers.EntryPoint.GetManagedWrapper<DataModel.Wrappers.Board>(board), aPCBView_Graphical);
        }
        #endregion


        #region PcbTools

        /// <summary>
        /// A public method rather than an explicit one, so managed code can also call it on
        /// EntryPoint.Instance. In with MarshalAs(Interface) marks the board and view as COM
        /// interface pointers passed into the call; argMethod is forwarded as the arranger enum
        /// value without any check.
        /// </summary>
        public void RunArrange(
          [In, MarshalAs(UnmanagedType.Interface)] Object argBoard,
            [In, MarshalAs(UnmanagedType.Interface)] GraphicalInterface.IPCBGraphicalViewInterface argPCBView_Graphical,
            PcbDlgTypes.TArrangerMethod argMethod)
        {
            Melnotro.Pcb.Tools.Placement.AlignTool.Tools_RunArrange(Melnotro.Pcb.DataModel.Wrappers.EntryPoint.GetManagedWrapper<DataModel.Wrappers.Board>(argBoard), argPCBView_Graphical, argMethod);
        }

        /// <summary>
        /// Only the board is wrapped; the room-alignment parameters stay the raw PCBInterfaces
        /// interface.
        /// </summary>
        public void RunRoomArrange(
         [In, MarshalAs(UnmanagedType.Interface)] Object argBoard,
         [In, MarshalAs(UnmanagedType.Interface)] GraphicalInterface.IPCBGraphicalViewInterface argPCBView_Graphical,
         [In, MarshalAs(UnmanagedType.Interface)] PCBInterfaces.IPCB_RoomAlignParameters argParams)
        {
            Melnotro.Pcb.Tools.Placement.AlignTool.Tools_RunRoomArrange(Melnotro.Pcb.DataModel.Wrappers.EntryPoint.GetManagedWrapper<DataModel.Wrappers.Board>(argBoard), argPCBView_Graphical, argParams);
        }

        /// <summary>
        /// argProcessSingle is marshalled as a one-byte I1 bool and argConfirmString as a BSTR, so
        /// the COM side has to declare a single byte and a BSTR for them; argObjectKinds and the
        /// argPreproc interface are forwarded without wrapping.
        /// </summary>
        public void RunUnGroup(
            [In, MarshalAs(UnmanagedType.Interface)] Object argBoard,
            [MarshalAs(UnmanagedType.I1)] bool argProcessSingle,
            RT_PCB.TObjectSet argObjectKinds,
            [MarshalAs(UnmanagedType.BStr)] string argConfirmString,
            [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IProcPrimitive argPreproc)
        {
            Melnotro.Pcb.Tools.Convertors.UnGroup.Execute(Melnotro.Pcb.DataModel.Wrappers.EntryPoint.GetManagedWrapper<DataModel.Wrappers.Board>(argBoard), argProcessSingle, argObjectKinds, argConfirmString, argPreproc);
        }

        /// <summary>
        /// Takes only the board, with no view, like MoveAllCompsToGrid below; both go to AutoPlac.
        /// </summary>
        public void MoveAllRoomsToGrid([In, MarshalAs(UnmanagedType.Interface)] Object argBoard)
        {
            Melnotro.Pcb.Tools.Placement.AutoPlac.MoveAllRoomsToGrid(Melnotro.Pcb.DataModel.Wrappers.EntryPoint.GetManagedWrapper<DataModel.Wrappers.Board>(argBoard));
        }

        public void MoveAllCompsToGrid([In, MarshalAs(UnmanagedType.Interface)] Object argBoard)
        {
            Melnotro.Pcb.Tools.Placement.AutoPlac.MoveAllCompsToGrid(Melnotro.Pcb.DataModel.Wrappers.EntryPoint.GetManagedWrapper<DataModel.Wrappers.Board>(argBoard));
        }
        /// <summary>
        /// The BSTR file name is forwarded as is; this method neither checks that the file exists
        /// nor opens it.
        /// </summary>
        public void PlaceFromFile(
            [In, MarshalAs(UnmanagedType.Interface)] Object argBoard,
            [MarshalAs(UnmanagedType.BStr)] string argFileName)
        {
            Melnotro.Pcb.Tools.Placement.AutoPlac.PlaceFromFile(Melnotro.Pcb.DataModel.Wrappers.EntryPoint.GetManagedWrapper<DataModel.Wrappers.Board>(argBoard), argFileName);
        }

        /// <summary>
        /// Board and graphical view go to AutoPlac.ShoveComponents; there are no other options.
        /// </summary>
        public void ShoveComponents(
           [In, MarshalAs(UnmanagedType.Interface)] Object argBoard,
            [In, MarshalAs(UnmanagedType.Interface)] GraphicalInterface.IPCBGraphicalViewInterface argPCBView_Graphical)
        {
            Melnotro.Pcb.Tools.Placement.AutoPlac.ShoveComponents(Melnotro.Pcb.DataModel.Wrappers.EntryPoint.GetManagedWrapper<DataModel.Wrappers.Board>(argBoard), argPCBView_Graphical);
        }

        /// <summary>
        /// Name and comment each get their own position value and their own I1 no-change flag. They
        /// are forwarded as name position, comment position, name flag, comment flag, and because
        /// each pair shares a type, swapping two of them would still compile.
        /// </summary>
        public void AutopositionText(
            [In, MarshalAs(UnmanagedType.Interface)] Object argBoard,
            RT_PCB.TTextAutoposition argNamePosition,
            RT_PCB.TTextAutoposition argCommentPosition,
            [MarshalAs(UnmanagedType.I1)] bool argNameNoChange,
            [MarshalAs(UnmanagedType.I1)] bool argCommentNoChange)
        {
            Melnotro.Pcb.Tools.Placement.AutoPlac.AutopositionText(Melnotro.Pcb.DataModel.Wrappers.EntryPoint.GetManagedWrapper<DataModel.Wrappers.Board>(argBoard), argNamePosition, argCommentPosition, argNameNoChange, argCommentNoChange);
        }

        /// <summary>
        /// The int from the callee is returned unchanged. The four CompGridCorrect methods differ
        /// only in axis (X or Y) and in Up or Down, and each passes one coordinate together with
        /// the board wrapper.
        /// </summary>
        public int CompGridCorrectUpX(
            [In, MarshalAs(UnmanagedType.Interface)] Object argBoard,
            int argX)
        {
            return Melnotro.Pcb.Tools.Placement.AutoPlac.CompGridCorrectUpX(Melnotro.Pcb.DataModel.Wrappers.EntryPoint.GetManagedWrapper<DataModel.Wrappers.Board>(argBoard), argX);
        }

        public int CompGridCorrectDownX(
           [In, MarshalAs(UnmanagedType.Interface)] Object argBoard,
            int argX)
        {
            return Melnotro.Pcb.Tools.Placement.AutoPlac.CompGridCorrectDownX(Melnotro.Pcb.DataModel.Wrappers.EntryPoint.GetManagedWrapper<DataModel.Wrappers.Board>(argBoard), argX);
        }

        public int CompGridCorrectUpY(
           [In, MarshalAs(UnmanagedType.Interface)] Object argBoard,
            int argY)
        {
            return Melnotro.Pcb.Tools.Placement.AutoPlac.CompGridCorrectUpY(Melnotro.Pcb.DataModel.Wrappers.EntryPoint.GetManagedWrapper<DataModel.Wrappers.Board>(argBoard), argY);
        }

        public int CompGridCorrectDownY(
            [In, MarshalAs(UnmanagedType.Interface)] Object argBoard,
            int argY)
        {
            return Melnotro.Pcb.Tools.Placement.AutoPlac.CompGridCorrectDownY(Melnotro.Pcb.DataModel.Wrappers.EntryPoint.GetManagedWrapper<DataModel.Wrappers.Board>(argBoard), argY);
        }

        /// <summary>
        /// Most AutoPlaceNew forwards from here on take just the board and view and return nothing;
        /// they differ only in which static method they call.
        /// </summary>
        public void AutoPlaceSpreadXComps(
            [In, MarshalAs(UnmanagedType.Interface)] Object argBoard,
            [In, MarshalAs(UnmanagedType.Interface)] GraphicalInterface.IPCBGraphicalViewInterface argPCBView_Graphical)
        {
            Melnotro.Pcb.Tools.Placement.AutoPlaceNew.AutoPlaceSpreadXComps(Melnotro.Pcb.DataModel.Wrappers.EntryPoint.GetManagedWrapper<DataModel.Wrappers.Board>(argBoard), argPCBView_Graphical);
        }

        public void AutoPlaceSpreadYComps(
            [In, MarshalAs(UnmanagedType.Interface)] Object argBoard,
            [In, MarshalAs(UnmanagedType.Interface)] GraphicalInterface.IPCBGraphicalViewInterface argPCBView_Graphical)
        {
            Melnotro.Pcb.Tools.Placement.AutoPlaceNew.AutoPlaceSpreadYComps(Melnotro.Pcb.DataModel.Wrappers.EntryPoint.GetManagedWrapper<DataModel.Wrappers.Board>(argBoard), argPCBView_Graphical);
        }

        /// <summary>
        /// The four alignment commands (left, right, top, bottom) share this two-argument shape and
        /// call the AutoPlaceNew method with the same name.
        /// </summary>
        public void AutoPlaceAlignLeft(
            [In, MarshalAs(UnmanagedType.Interface)] Object argBoard,
            [In, MarshalAs(UnmanagedType.Interface)] GraphicalInterface.IPCBGraphicalViewInterface argPCBView_Graphical)
        {
            Melnotro.Pcb.Tools.Placement.AutoPlaceNew.AutoPlaceAlignLeft(Melnotro.Pcb.DataModel.Wrappers.EntryPoint.GetManagedWrapper<DataModel.Wrappers.Board>(argBoard), argPCBView_Graphical);
        }

        public void AutoPlaceAlignRight(
            [In, MarshalAs(UnmanagedType.Interface)] Object argBoard,
            [In, MarshalAs(UnmanagedType.Interface)] GraphicalInterface.IPCBGraphicalViewInterface argPCBView_Graphical)
        {
            Melnotro.Pcb.Tools.Placement.AutoPlaceNew.AutoPlaceAlignRight(Melnotro.Pcb.DataModel.Wrappers.EntryPoint.GetManagedWrapper<DataModel.Wrappers.Board>(argBoard), argPCBView_Graphical);
        }

        public void AutoPlaceAlignTop(
            [In, MarshalAs(UnmanagedType.Interface)] Object argBoard,
            [In, MarshalAs(UnmanagedType.Interface)] GraphicalInterface.IPCBGraphicalViewInterface argPCBView_Graphical)
        {
            Melnotro.Pcb.Tools.Placement.AutoPlaceNew.AutoPlaceAlignTop(Melnotro.Pcb.DataModel.Wrappers.EntryPoint.GetManagedWrapper<DataModel.Wrappers.Board>(argBoard), argPCBView_Graphical);
        }

        public void AutoPlaceAlignBottom(
            [In, MarshalAs(UnmanagedType.Interface)] Object argBoard,
            [In, MarshalAs(UnmanagedType.Interface)] GraphicalInterface.IPCBGraphicalViewInterface argPCBView_Graphical)
        {
            Melnotro.Pcb.Tools.Placement.AutoPlaceNew.AutoPlaceAlignBottom(Melnotro.Pcb.DataModel.Wrappers.EntryPoint.GetManagedWrapper<DataModel.Wrappers.Board>(argBoard), argPCBView_Graphical);
        }

        /// <summary>
        /// Like the other commands in this group, only the board is wrapped before the call.
        /// </summary>
        public void AutoPlaceCentreHoriziontal(
            [In, MarshalAs(UnmanagedType.Interface)] Object argBoard,
            [In, MarshalAs(UnmanagedType.Interface)] GraphicalInterface.IPCBGraphicalViewInterface argPCBView_Graphical)
        {
            Melnotro.Pcb.Tools.Placement.AutoPlaceNew.AutoPlaceCentreHoriziontal(Melnotro.Pcb.DataModel.Wrappers.EntryPoint.GetManagedWrapper<DataModel.Wrappers.Board>(argBoard), argPCBView_Graphical);
        }

        public void AutoPlaceCentreVertical(
            [In, MarshalAs(UnmanagedType.Interface)] Object argBoard,
            [In, MarshalAs(UnmanagedType.Interface)] GraphicalInterface.IPCBGraphicalViewInterface argPCBView_Graphical)
        {
            Melnotro.Pcb.Tools.Placement.AutoPlaceNew.AutoPlaceCentreVertical(Melnotro.Pcb.DataModel.Wrappers.EntryPoint.GetManagedWrapper<DataModel.Wrappers.Board>(argBoard), argPCBView_Graphical);
        }

        /// <summary>
        /// The Expand and Contract commands come in X and Y pairs with identical signatures, so
        /// routing one to another's callee would compile without complaint.
        /// </summary>
        public void AutoPlaceExpandXComps(
            [In, MarshalAs(UnmanagedType.Interface)] Object argBoard,
            [In, MarshalAs(UnmanagedType.Interface)] GraphicalInterface.IPCBGraphicalViewInterface argPCBView_Graphical)
        {
            Melnotro.Pcb.Tools.Placement.AutoPlaceNew.AutoPlaceExpandXComps(Melnotro.Pcb.DataModel.Wrappers.EntryPoint.GetManagedWrapper<DataModel.Wrappers.Board>(argBoard), argPCBView_Graphical);
        }

        public void AutoPlaceExpandYComps(
            [In, MarshalAs(UnmanagedType.Interface)] Object argBoard,
            [In, MarshalAs(UnmanagedType.Interface)] GraphicalInterface.IPCBGraphicalViewInterface argPCBView_Graphical)
        {
            Melnotro.Pcb.Tools.Placement.AutoPlaceNew.AutoPlaceExpandYComps(Melnotro.Pcb.DataModel.Wrappers.EntryPoint.GetManagedWrapper<DataModel.Wrappers.Board>(argBoard), argPCBView_Graphical);
        }

        public void AutoPlaceContractXComps(
            [In, MarshalAs(UnmanagedType.Interface)] Object argBoard,
            [In, MarshalAs(UnmanagedType.Interface)] GraphicalInterface.IPCBGraphicalViewInterface argPCBView_Graphical)
        {
            Melnotro.Pcb.Tools.Placement.AutoPlaceNew.AutoPlaceContractXComps(Melnotro.Pcb.DataModel.Wrappers.EntryPoint.GetManagedWrapper<DataModel.Wrappers.Board>(argBoard), argPCBView_Graphical);
        }

        public void AutoPlaceContractYComps(
           [In, MarshalAs(UnmanagedType.Interface)] Object argBoard,
            [In, MarshalAs(UnmanagedType.Interface)] GraphicalInterface.IPCBGraphicalViewInterface argPCBView_Graphical)
        {
            Melnotro.Pcb.Tools.Placement.AutoPlaceNew.AutoPlaceContractYComps(Melnotro.Pcb.DataModel.Wrappers.EntryPoint.GetManagedWrapper<DataModel.Wrappers.Board>(argBoard), argPCBView_Graphical);
        }

        /// <summary>
        /// Takes the same two arguments as the alignment commands; no options are passed in from
        /// the caller.
        /// </summary>
        public void AutoPlaceRunDialog(
            [In, MarshalAs(UnmanagedType.Interface)] Object argBoard,
            [In, MarshalAs(UnmanagedType.Interface)] GraphicalInterface.IPCBGraphicalViewInterface argPCBView_Graphical)
        {
            Melnotro.Pcb.Tools.Placement.AutoPlaceNew.AutoPlaceRunDialog(Melnotro.Pcb.DataModel.Wrappers.EntryPoint.GetManagedWrapper<DataModel.Wrappers.Board>(argBoard), argPCBView_Graphical);
        }

        /// <summary>
        /// argParameters is cast with as to IWideParameterList, so if the caller's object does not
        /// implement that interface the callee receives null instead of an exception being thrown
        /// here; for example, a list that exposes only IParameterList reaches AutoPlaceToRectangle
        /// as null.
        /// </summary>
        public void AutoPlaceToRectangle(
            [In, MarshalAs(UnmanagedType.Interface)] Object argBoard,
            [In, MarshalAs(UnmanagedType.Interface)] GraphicalInterface.IPCBGraphicalViewInterface argPCBView_Graphical,
           [In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters)
        {
            Melnotro.Pcb.Tools.Placement.AutoPlaceNew.AutoPlaceToRectangle(Melnotro.Pcb.DataModel.Wrappers.EntryPoint.GetManagedWrapper<DataModel.Wrappers.Board>(argBoard), argPCBView_Graphical, argParameters as RT_ParameterList.IWideParameterList);
        }

        /// <summary>
        /// Same cast as AutoPlaceToRectangle: the list reaches AutoPlaceToRoom as an
        /// IWideParameterList or as null, never as a plain IParameterList.
        /// </summary>
        public void AutoPlaceToRoom(
            [In, MarshalAs(UnmanagedType.Interface)] Object argBoard,
            [In, MarshalAs(UnmanagedType.Interface)] GraphicalInterface.IPCBGraphicalViewInterface argPCBView_Graphical,
           [In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters)
        {
            Melnotro.Pcb.Tools.Placement.AutoPlaceNew.AutoPlaceToRoom(Melnotro.Pcb.DataModel.Wrappers.EntryPoint.GetManagedWrapper<DataModel.Wrappers.Board>(argBoard), argPCBView_Graphical, argParameters as RT_ParameterList.IWideParameterList);
        }

        /// <summary>
        /// Two-argument forward like the alignment commands; the name matches AlignTool's
        /// RunArrangeOutsideBoard above, but the call goes to AutoPlaceNew.
        /// </summary>
        public void AutoPlaceOutsideBoard(
            [In, MarshalAs(UnmanagedType.Interface)] Object argBoard,
            [In, MarshalAs(UnmanagedType.Interface)] GraphicalInterface.IPCBGraphicalViewInterface argPCBView_Graphical)
        {
            Melnotro.Pcb.Tools.Placement.AutoPlaceNew.AutoPlaceOutsideBoard(Melnotro.Pcb.DataModel.Wrappers.EntryPoint.GetManagedWrapper<DataModel.Wrappers.Board>(argBoard), argPCBView_Graphical);
        }

        /// <summary>
        /// Unlike the two methods above, ArrangeRooms hands on the IParameterList without any cast,
        /// so no null can be substituted for it here.
        /// </summary>
        public void ArrangeRooms(
            [In, MarshalAs(UnmanagedType.Interface)] Object argBoard,
            [In, MarshalAs(UnmanagedType.Interface)] GraphicalInterface.IPCBGraphicalViewInterface argPCBView_Graphical,
            [In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters)
        {
            Melnotro.Pcb.Tools.Placement.AutoPlaceNew.ArrangeRooms(Melnotro.Pcb.DataModel.Wrappers.EntryPoint.GetManagedWrapper<DataModel.Wrappers.Board>(argBoard), argPCBView_Graphical, argParameters);
        }

        /// <summary>
        /// The four SideBySide commands mirror the plain alignment ones, with the same arguments,
        /// but call the SideBySide methods in AutoPlaceNew.
        /// </summary>
        public void AutoPlaceAlignLeftSideBySide(
           [In, MarshalAs(UnmanagedType.Interface)] Object argBoard,
           [In, MarshalAs(UnmanagedType.Interface)] GraphicalInterface.IPCBGraphicalViewInterface argPCBView_Graphical)
        {
            Melnotro.Pcb.Tools.Placement.AutoPlaceNew.AutoPlaceAlignLeftSideBySide(Melnotro.Pcb.DataModel.Wrappers.EntryPoint.GetManagedWrapper<DataModel.Wrappers.Board>(argBoard), argPCBView_Graphical);
        }

        public void AutoPlaceAlignRightSideBySide(
                  [In, MarshalAs(UnmanagedType.Interface)] Object argBoard,
                  [In, MarshalAs(UnmanagedType.Interface)] GraphicalInterface.IPCBGraphicalViewInterface argPCBView_Graphical)
        {
            Melnotro.Pcb.Tools.Placement.AutoPlaceNew.AutoPlaceAlignRightSideBySide(Melnotro.Pcb.DataModel.Wrappers.EntryPoint.GetManagedWrapper<DataModel.Wrappers.Board>(argBoard), argPCBView_Graphical);
        }

        public void AutoPlaceAlignTopSideBySide(
                  [In, MarshalAs(UnmanagedType.Interface)] Object argBoard,
                  [In, MarshalAs(UnmanagedType.Interface)] GraphicalInterface.IPCBGraphicalViewInterface argPCBView_Graphical)
        {
            Melnotro.Pcb.Tools.Placement.AutoPlaceNew.AutoPlaceAlignTopSideBySide(Melnotro.Pcb.DataModel.Wrappers.EntryPoint.GetManagedWrapper<DataModel.Wrappers.Board>(argBoard), argPCBView_Graphical); ;
        }

        public void AutoPlaceAlignBottomSideBySide(
                  [In, MarshalAs(UnmanagedType.Interface)] Object argBoard,
                  [In, MarshalAs(UnmanagedType.Interface)] GraphicalInterface.IPCBGraphicalViewInterface argPCBView_Graphical)
        {
            Melnotro.Pcb.Tools.Placement.AutoPlaceNew.AutoPlaceAlignBottomSideBySide(Melnotro.Pcb.DataModel.Wrappers.EntryPoint.GetManagedWrapper<DataModel.Wrappers.Board>(argBoard), argPCBView_Graphical);
        }
        #endregion

        #region Replace Pads With Vias
        /// <summary>
        /// No selection is passed in; PadToVia receives only the wrapped board, so whatever it acts
        /// on has to come from that wrapper.
        /// </summary>
        void EntryPoint_intf.IToolsEntryPoint.ReplaceSelectedPadsWithVias([In, MarshalAs(UnmanagedType.Interface)] object board)
        {
            Melnotro.Pcb.Tools.Convertors.PadToVia.Tools_ReplaceSelectedPadsWithVias(Melnotro.Pcb.DataModel.Wrappers.EntryPoint.GetManagedWrapper<DataModel.Wrappers.Board>(board));
        }

        /// <summary>
        /// Reverse direction of ReplaceSelectedPadsWithVias, with the same board-only argument.
        /// </summary>
        void EntryPoint_intf.IToolsEntryPoint.ReplaceSelectedViasWithPads([In, MarshalAs(UnmanagedType.Interface)] object board)
        {
            Melnotro.Pcb.Tools.Convertors.PadToVia.Tools_ReplaceSelectedViasWithPads(Melnotro.Pcb.DataModel.Wrappers.EntryPoint.GetManagedWrapper<DataModel.Wrappers.Board>(board));
        }
        #endregion

        #region SwapComponents
        /// <summary>
        /// The board wrapper and the raw graphical view go to CompTool.Execute.
        /// </summary>
        void EntryPoint_intf.IToolsEntryPoint.RunSwapComponents(object board, GraphicalInterface.IPCBGraphicalViewInterface aPCBView_Graphical)
        {
            Melnotro.Pcb.Tools.Placement.CompTool.Execute(Melnotro.Pcb.DataModel.Wrappers.EntryPoint.GetManagedWrapper<DataModel.Wrappers.Board>(board), aPCBView_Graphical);
        }
        #endregion

        #region Teardrop

        /// <summary>
        /// The teardrop entry points are public, not explicit, and carry no MarshalAs attributes,
        /// so their arguments fall under default interop marshalling. Here the board is wrapped and
        /// the parameter list is forwarded unwrapped.
        /// </summary>
        public void TearDrops(object board, RT_ParameterList.IParameterList argParameters)
        {
            Melnotro.Pcb.Tools.Teardrops.TeardropTool.Tools_TearDrops(Melnotro.Pcb.DataModel.Wrappers.EntryPoint.GetManagedWrapper<DataModel.Wrappers.Board>(board), argParameters);
        }

        /// <summary>
        /// net is wrapped as a Group. show carries no MarshalAs, unlike the I1 bools in RunUnGroup
        /// and AutopositionText, so it falls under default bool marshalling.
        /// </summary>
        public void ShowTearDropsForNet(object board, object net, bool show)
        {
            Melnotro.Pcb.Tools.Teardrops.TeardropTool.Tools_ShowTearDropsForNet(Melnotro.Pcb.DataModel.Wrappers.EntryPoint.GetManagedWrapper<DataModel.Wrappers.Board>(board), Melnotro.Pcb.DataModel.Wrappers.EntryPoint.GetManagedWrapper<DataModel.Wrappers.Group>(net), show);
        }

        /// <summary>
        /// padVia is wrapped as a generic Primitive, so one signature accepts a pad or a via; no
        /// check of its kind is made here.
        /// </summary>
        public void RemoveTearDropsFromPadVia(object board, object padVia)
        {
            Melnotro.Pcb.Tools.Teardrops.TeardropTool.Tools_RemoveTearDropsFromPadVia(Melnotro.Pcb.DataModel.Wrappers.EntryPoint.GetManagedWrapper<DataModel.Wrappers.Board>(board), Melnotro.Pcb.DataModel.Wrappers.EntryPoint.GetManagedWrapper<DataModel.Wrappers.Primitive>(padVia));
        }

        /// <summary>
        /// The component is also wrapped as a Primitive rather than a component type; the four
        /// RemoveTearDropsFrom methods share this board-plus-primitive shape and differ only in the
        /// TeardropTool method they call.
        /// </summary>
        public void RemoveTearDropsFromComponent(object board, object component)
        {
            Melnotro.Pcb.Tools.Teardrops.TeardropTool.Tools_RemoveTearDropsFromComponent(Melnotro.Pcb.DataModel.Wrappers.EntryPoint.GetManagedWrapper<DataModel.Wrappers.Board>(board), Melnotro.Pcb.DataModel.Wrappers.EntryPoint.GetManagedWrapper<DataModel.Wrappers.Primitive>(component));
        }

        public void RemoveTearDropsFromConnectedTracks(object board, object primitive)
        {
            Melnotro.Pcb.Tools.Teardrops.TeardropTool.Tools_RemoveTearDropsFromConnectedTracks(Melnotro.Pcb.DataModel.Wrappers.EntryPoint.GetManagedWrapper<DataModel.Wrappers.Board>(board), Melnotro.Pcb.DataModel.Wrappers.EntryPoint.GetManagedWrapper<DataModel.Wrappers.Primitive>(primitive));
        }

        public void RemoveTearDropsFromTouch(object board, object primitive)
        {
            Melnotro.Pcb.Tools.Teardrops.TeardropTool.Tools_RemoveTearDropsFromTouch(Melnotro.Pcb.DataModel.Wrappers.EntryPoint.GetManagedWrapper<DataModel.Wrappers.Board>(board), Melnotro.Pcb.DataModel.Wrappers.EntryPoint.GetManagedWrapper<DataModel.Wrappers.Primitive>(primitive));
        }

        /// <summary>
        /// Board-only forward; no selection is passed, so TeardropTool works from the board wrapper
        /// alone.
        /// </summary>
        public void RemoveTearDropsOnSelected(object board)
        {
            Melnotro.Pcb.Tools.Teardrops.TeardropTool.Tools_RemoveTearDropsOnSelected(Melnotro.Pcb.DataModel.Wrappers.EntryPoint.GetManagedWrapper<DataModel.Wrappers.Board>(board));
        }

        /// <summary>
        /// Board-only forward to Tools_RemoveDropsViolation, with the same shape as
        /// RemoveTearDropsOnSelected.
        /// </summary>
        public void RemoveDropsViolation(object board)
        {
            Melnotro.Pcb.Tools.Teardrops.TeardropTool.Tools_RemoveDropsViolation(Melnotro.Pcb.DataModel.Wrappers.EntryPoint.GetManagedWrapper<DataModel.Wrappers.Board>(board));
        }

        #endregion

        #region MakeMicrostrip
        /// <summary>
        /// aOptions is forwarded untouched to MicrostripeBuilder.Execute together with the wrapped
        /// board.
        /// </summary>
        void EntryPoint_intf.IToolsEntryPoint.MakeMicrostrip([In, MarshalAs(UnmanagedType.Interface)] object board, RT_PCB.TMicrostripeOptions aOptions)
        {
            Melnotro.Pcb.Tools.Convertors.MicrostripeBuilder.Execute(Melnotro.Pcb.DataModel.Wrappers.EntryPoint.GetManagedWrapper<DataModel.Wrappers.Board>(board), aOptions);
        }
        #endregion

        #region Via Fencing
        /// <summary>
        /// Via fencing has Run, Apply and Cancel variants for both shielding and stitching, all
        /// taking the same board, view and parameters; shielding variants call ViaShielding and
        /// stitching variants call ViaStitching, and this pairing must be kept when a variant is
        /// added.
        /// </summary>
        void EntryPoint_intf.IToolsEntryPoint.RunViaFencingShielding([In, MarshalAs(UnmanagedType.Interface)] object board, RT_ClientServerInterface.IServerDocumentView AView, RT_ParameterList.IParameterList AParameters)
        {
            ViaTools.ViaShielding.Tools_RunViaFencingShielding(Melnotro.Pcb.DataModel.Wrappers.EntryPoint.GetManagedWrapper<DataModel.Wrappers.Board>(board), AView, AParameters);
        }

        void EntryPoint_intf.IToolsEntryPoint.RunViaFencingStitching([In, MarshalAs(UnmanagedType.Interface)] object board, RT_ClientServerInterface.IServerDocumentView AView, RT_ParameterList.IParameterList AParameters)
        {
            ViaTools.ViaStitching.Tools_RunViaFencingStitching(Melnotro.Pcb.DataModel.Wrappers.EntryPoint.GetManagedWrapper<DataModel.Wrappers.Board>(board), AView, AParameters);
        }

        /// <summary>
        /// The Apply variants follow the Run pair above with the same arguments; only the callee
        /// name changes.
        /// </summary>
        void EntryPoint_intf.IToolsEntryPoint.ApplyViaFencingShielding([In, MarshalAs(UnmanagedType.Interface)] object board, RT_ClientServerInterface.IServerDocumentView AView, RT_ParameterList.IParameterList AParameters)
        {
            ViaTools.ViaShielding.Tools_ApplyViaFencingShielding(Melnotro.Pcb.DataModel.Wrappers.EntryPoint.GetManagedWrapper<DataModel.Wrappers.Board>(board), AView, AParameters);
        }

        void EntryPoint_intf.IToolsEntryPoint.ApplyViaFencingStitching([In, MarshalAs(UnmanagedType.Interface)] object board, RT_ClientServerInterface.IServerDocumentView AView, RT_ParameterList.IParameterList AParameters)
        {
            ViaTools.ViaStitching.Tools_ApplyViaFencingStitching(Melnotro.Pcb.DataModel.Wrappers.EntryPoint.GetManagedWrapper<DataModel.Wrappers.Board>(board), AView, AParameters);
        }

        /// <summary>
        /// The Cancel variants also take the full view and parameter list, and forward them
        /// unwrapped like Run and Apply do.
        /// </summary>
        void EntryPoint_intf.IToolsEntryPoint.CancelViaFencingShielding([In, MarshalAs(UnmanagedType.Interface)] object board, RT_ClientServerInterface.IServerDocumentView AView, RT_ParameterList.IParameterList AParameters)
        {
            ViaTools.ViaShielding.Tools_CancelViaFencingShielding(Melnotro.Pcb.DataModel.Wrappers.EntryPoint.GetManagedWrapper<DataModel.Wrappers.Board>(board), AView, AParameters);
        }

        void EntryPoint_intf.IToolsEntryPoint.CancelViaFencingStitching([In, MarshalAs(UnmanagedType.Interface)] object board, RT_ClientServerInterface.IServerDocumentView AView, RT_ParameterList.IParameterList AParameters)
        {
            ViaTools.ViaStitching.Tools_CancelViaFencingStitching(Melnotro.Pcb.DataModel.Wrappers.EntryPoint.GetManagedWrapper<DataModel.Wrappers.Board>(board), AView, AParameters);
        }

        /// <summary>
        /// argUnionIndex is forwarded as a plain int with no range check here.
        /// ApplyViaShieldingChanges and ApplyViaStitchingChanges are the only via commands that
        /// take it, and they take no view or parameter list.
        /// </summary>
        void EntryPoint_intf.IToolsEntryPoint.ApplyViaShieldingChanges(object board, int argUnionIndex)
        {
            ViaTools.ViaShielding.Tools_ApplyViaShieldingChanges(Melnotro.Pcb.DataModel.Wrappers.EntryPoint.GetManagedWrapper<DataModel.Wrappers.Board>(board), argUnionIndex);
        }

        void EntryPoint_intf.IToolsEntryPoint.ApplyViaStitchingChanges(object board, int argUnionIndex)
        {
            ViaTools.ViaStitching.Tools_ApplyViaStitchingChanges(Melnotro.Pcb.DataModel.Wrappers.EntryPoint.GetManagedWrapper<DataModel.Wrappers.Board>(board), argUnionIndex);
        }
        #endregion

        #region Report
        /// <summary>
        /// The only entry point without a board: the BSTR file name and the one-byte I1 CSV flag go
        /// straight to ReportsTool.
        /// </summary>
        void EntryPoint_intf.IToolsEntryPoint.DisplayReportFile([MarshalAs(UnmanagedType.BStr)] string argFileName, [MarshalAs(UnmanagedType.I1)] bool argIsCSV)
        {
            Melnotro.Pcb.Tools.Reports.ReportsTool.Tools_DisplayReportFile(argFileName, argIsCSV);
        }

        /// <summary>
        /// The file name comes before the output options here; the options interface is forwarded
        /// unwrapped.
        /// </summary>
        void EntryPoint_intf.IToolsEntryPoint.ReportNetlistStatus([In, MarshalAs(UnmanagedType.Interface)] object argBoard, [MarshalAs(UnmanagedType.BStr)] string argFileName, RT_Report_intf.IReportOutputOptions argReportOutputOptions)
        {
            Melnotro.Pcb.Tools.Reports.ReportsTool.Tools_ReportNetlistStatus(Melnotro.Pcb.DataModel.Wrappers.EntryPoint.GetManagedWrapper<DataModel.Wrappers.Board>(argBoard), argFileName, argReportOutputOptions);
        }

        /// <summary>
        /// The parameter list comes before the board, and Tools_ReportSpecs takes them in that same
        /// order. The file name comes last, after the options, unlike ReportNetlistStatus where it
        /// comes before them.
        /// </summary>
        void EntryPoint_intf.IToolsEntryPoint.ReportSpecs([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters, [In, MarshalAs(UnmanagedType.Interface)] object argBoard, RT_Report_intf.IReportOutputOptions argBoardInfoReportOptions, [MarshalAs(UnmanagedType.BStr)] string argFileName)
        {
            Melnotro.Pcb.Tools.Reports.ReportsTool.Tools_ReportSpecs(argParameters, Melnotro.Pcb.DataModel.Wrappers.EntryPoint.GetManagedWrapper<DataModel.Wrappers.Board>(argBoard), argBoardInfoReportOptions, argFileName);
        }

        /// <summary>
        /// Both file name and format are BSTR strings passed on as is, with no check here; reading
        /// argFormat is left to Tools_ReportPickNPlace.
        /// </summary>
        void EntryPoint_intf.IToolsEntryPoint.ReportPickNPlace([In, MarshalAs(UnmanagedType.Interface)] object argBoard, [MarshalAs(UnmanagedType.BStr)] string argFileName, [MarshalAs(UnmanagedType.BStr)] string argFormat)
        {
            Melnotro.Pcb.Tools.Reports.ReportsTool.Tools_ReportPickNPlace(Melnotro.Pcb.DataModel.Wrappers.EntryPoint.GetManagedWrapper<DataModel.Wrappers.Board>(argBoard), argFileName, argFormat);
        }
        
        /// <summary>
        /// The library argument is wrapped as PCBComponentLibrary alongside the board.
        /// CreateReportForComponent and CreateReportForLibrary have identical signatures and differ
        /// only in the ReportsTool method called, so swapping the two calls would still compile.
        /// </summary>
        void EntryPoint_intf.IToolsEntryPoint.CreateReportForComponent([In, MarshalAs(UnmanagedType.Interface)] object argBoard, [MarshalAs(UnmanagedType.BStr)] string argFileName, [In, MarshalAs(UnmanagedType.Interface)] Object argComponentLibrary)
        {
            Melnotro.Pcb.Tools.Reports.ReportsTool.Tools_CreateReportForComponent(Melnotro.Pcb.DataModel.Wrappers.EntryPoint.GetManagedWrapper<DataModel.Wrappers.Board>(argBoard), argFileName, Melnotro.Pcb.DataModel.Wrappers.EntryPoint.GetManagedWrapper<DataModel.Wrappers.PCBComponentLibrary>(argComponentLibrary));
        }

        void EntryPoint_intf.IToolsEntryPoint.CreateReportForLibrary([In, MarshalAs(UnmanagedType.Interface)] object argBoard, [MarshalAs(UnmanagedType.BStr)] string argFileName, [In, MarshalAs(UnmanagedType.Interface)] Object argComponentLibrary)
        {
            Melnotro.Pcb.Tools.Reports.ReportsTool.Tools_CreateReportForLibrary(Melnotro.Pcb.DataModel.Wrappers.EntryPoint.GetManagedWrapper<DataModel.Wrappers.Board>(argBoard), argFileName, Melnotro.Pcb.DataModel.Wrappers.EntryPoint.GetManagedWrapper<DataModel.Wrappers.PCBComponentLibrary>(argComponentLibrary));
        }
        #endregion
    }
}
