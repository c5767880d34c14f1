/*
 * Declares a COM interface that lets unmanaged callers run board operations implemented in managed
 * code through a fixed vtable. The interface holds no state. Every method except DisplayReportFile
 * and ReportSpecs takes the board as its first argument, as an untyped interface pointer. That
 * argument is followed by a view, a parameter list, another object or plain values. Strings cross
 * as BSTRs and booleans as single bytes. Nothing here enforces an order between related calls,
 * such as the Run, Apply and Cancel variants; any such order is left to the caller and the
 * implementing class.
 */
using System;
using System.Runtime.InteropServices;

using RT_PCB;
using PcbDlgTypes;

using Datalib0_intf; //IProcPrimitive

namespace Melnotro.Pcb.Tools
{
    namespace EntryPoint_intf
    {
        /// <summary>
        /// The Guid fixes the interface ID that callers query for. InterfaceIsIUnknown exposes a
        /// bare vtable with no IDispatch, so callers bind by slot position. Reordering, inserting
        /// or removing members, or changing the Guid, therefore breaks already compiled native
        /// callers.
        /// </summary>
        [ComVisible(true)]
        [Guid("20615ACD-0415-409A-B40C-E3A485A1789E")]
        [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
        public interface IToolsEntryPoint
        {
            /// <summary>
            /// Object marshalled as UnmanagedType.Interface behaves as a plain IUnknown pointer.
            /// The callee receives the board untyped and must cast it to the interface it needs.
            /// The same applies to every Object argument below.
            /// </summary>
            void RemoveUnusedPads([In, MarshalAs(UnmanagedType.Interface)] Object argBoard);

            /// <summary>
            /// A void method exported to COM appears natively as returning an HRESULT. An exception
            /// thrown by the implementing class reaches the caller as a failure code instead of
            /// crossing the boundary.
            /// </summary>
            void ApplyViaShielding(
            [In, MarshalAs(UnmanagedType.Interface)] Object argBoard,
            [In, MarshalAs(UnmanagedType.Interface)] RT_ClientServerInterface.IServerDocumentView argView,
            [In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

            /// <summary>
            /// Same parameter types and order as ApplyViaShielding, so a caller that uses the wrong
            /// slot runs the other operation with no marshalling error.
            /// </summary>
            void ApplyViaStitching(
            [In, MarshalAs(UnmanagedType.Interface)] Object argBoard,
            [In, MarshalAs(UnmanagedType.Interface)] RT_ClientServerInterface.IServerDocumentView argView,
            [In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

            /// <summary>
            /// The view and parameter list carry no MarshalAs here. Interface-typed parameters
            /// already marshal as interface pointers by default, so the native shape matches the
            /// Apply methods above.
            /// </summary>
            void RunViaFencingShielding(
            [In, MarshalAs(UnmanagedType.Interface)] Object board,
            RT_ClientServerInterface.IServerDocumentView AView,
            RT_ParameterList.IParameterList AParameters);

            void RunViaFencingStitching(
            [In, MarshalAs(UnmanagedType.Interface)] Object board,
            RT_ClientServerInterface.IServerDocumentView AView,
            RT_ParameterList.IParameterList AParameters);

            /// <summary>
            /// The Run, Apply and Cancel fencing variants share one signature and are told apart
            /// only by slot.
            /// </summary>
            void ApplyViaFencingShielding([In, MarshalAs(UnmanagedType.Interface)] Object board,
            RT_ClientServerInterface.IServerDocumentView AView,
            RT_ParameterList.IParameterList AParameters);

            void ApplyViaFencingStitching(
            [In, MarshalAs(UnmanagedType.Interface)] Object board,
            RT_ClientServerInterface.IServerDocumentView AView,
            RT_ParameterList.IParameterList AParameters);

            void CancelViaFencingShielding(
            [In, MarshalAs(UnmanagedType.Interface)] Object board,
            RT_ClientServerInterface.IServerDocumentView AView,
            RT_ParameterList.IParameterList AParameters);

            void CancelViaFencingStitching(
            [In, MarshalAs(UnmanagedType.Interface)] Object board,
            RT_ClientServerInterface.IServerDocumentView AView,
            RT_ParameterList.IParameterList AParameters);

            /// <summary>
            /// Takes a plain 32-bit int instead of a view and parameter list. This declaration sets
            /// no range for it.
            /// </summary>
            void ApplyViaShieldingChanges(
            [In, MarshalAs(UnmanagedType.Interface)] Object argBoard,
            int argUnionIndex);

            void ApplyViaStitchingChanges(
            [In, MarshalAs(UnmanagedType.Interface)] Object argBoard,
            int argUnionIndex);

            void RunArrange(
            [In, MarshalAs(UnmanagedType.Interface)] Object argBoard,
            [In, MarshalAs(UnmanagedType.Interface)] GraphicalInterface.IPCBGraphicalViewInterface argPCBView_Graphical,
            TArrangerMethod argMethod);

            /// <summary>
            /// The rectangle travels as four ints in the order low X, low Y, high X, high Y.
            /// Arguments bind by position, so corners passed in another order give a different
            /// rectangle with no error.
            /// </summary>
            void RunArrangeToRectangle(
            [In, MarshalAs(UnmanagedType.Interface)] Object argBoard,
            [In, MarshalAs(UnmanagedType.Interface)] GraphicalInterface.IPCBGraphicalViewInterface argPCBView_Graphical,
            int argLowX,
            int argLowY,
            int argHighX,
            int argHighY);

            /// <summary>
            /// The room is named by a BSTR here, whereas RunArrangeToRoomRule receives the room
            /// object itself.
            /// </summary>
            void RunArrangeToRoom(
            [In, MarshalAs(UnmanagedType.Interface)] Object argBoard,
            [In, MarshalAs(UnmanagedType.Interface)] GraphicalInterface.IPCBGraphicalViewInterface argPCBView_Graphical,
            [MarshalAs(UnmanagedType.BStr)] String argRoomName);

            /// <summary>
            /// The bool result is forced to one byte (I1) instead of the default COM VARIANT_BOOL.
            /// The native declaration must expect a one-byte boolean in the retval slot behind the
            /// HRESULT.
            /// </summary>
            [return: MarshalAs(UnmanagedType.I1)]
            bool RunArrangeToRoomRule(
            [In, MarshalAs(UnmanagedType.Interface)] Object argBoard,
            [In, MarshalAs(UnmanagedType.Interface)] GraphicalInterface.IPCBGraphicalViewInterface argPCBView_Graphical,
            [In, MarshalAs(UnmanagedType.Interface)] Object argRoom);

            void RunArrangeOutsideBoard(
            [In, MarshalAs(UnmanagedType.Interface)] Object argBoard,
            [In, MarshalAs(UnmanagedType.Interface)] GraphicalInterface.IPCBGraphicalViewInterface argPCBView_Graphical);

            /// <summary>
            /// Parameters come as a typed room-align interface rather than the generic parameter
            /// list that ArrangeRooms takes, so the two calls are not interchangeable.
            /// </summary>
            void RunRoomArrange(
            [In, MarshalAs(UnmanagedType.Interface)] Object argBoard,
            [In, MarshalAs(UnmanagedType.Interface)] GraphicalInterface.IPCBGraphicalViewInterface argPCBView_Graphical,
            [In, MarshalAs(UnmanagedType.Interface)] PCBInterfaces.IPCB_RoomAlignParameters argParams);

            /// <summary>
            /// Five arguments of different marshalling kinds must line up with the native
            /// signature: the untyped board, a one-byte flag, a by-value TObjectSet, a BSTR and a
            /// typed IProcPrimitive pointer.
            /// </summary>
            void RunUnGroup(
            [In, MarshalAs(UnmanagedType.Interface)] Object argBoard,
            [MarshalAs(UnmanagedType.I1)] bool argProcessSingle,
            TObjectSet argObjectKinds,
            [MarshalAs(UnmanagedType.BStr)] String argConfirmString,
            [In, MarshalAs(UnmanagedType.Interface)] IProcPrimitive argPreproc);

            /// <summary>
            /// [In] declares argOptions as input only, so the caller gets nothing back through it.
            /// </summary>
            void MakeMicrostrip(
            [In, MarshalAs(UnmanagedType.Interface)] Object argBoard,
            [In] TMicrostripeOptions argOptions);

            void RunSwapComponents(
            [In, MarshalAs(UnmanagedType.Interface)] Object argBoard,
            [In, MarshalAs(UnmanagedType.Interface)] GraphicalInterface.IPCBGraphicalViewInterface argPCBView_Graphical);

            /// <summary>
            /// Parameter names such as board versus argBoard do not affect COM binding; only
            /// position and type do.
            /// </summary>
            void TearDrops(
            [In, MarshalAs(UnmanagedType.Interface)] Object board,
            [In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

            void ShowTearDropsForNet(
            [In, MarshalAs(UnmanagedType.Interface)] Object argBoard,
            [In, MarshalAs(UnmanagedType.Interface)] Object argNet,
            [MarshalAs(UnmanagedType.I1)] bool argShow);

            /// <summary>
            /// The four removal methods that follow each take their target as an untyped Object.
            /// Passing the wrong kind of object is not caught by the marshaller and can only
            /// surface inside the implementation.
            /// </summary>
            void RemoveTearDropsFromPadVia(
            [In, MarshalAs(UnmanagedType.Interface)] Object argBoard,
            [In, MarshalAs(UnmanagedType.Interface)] Object argPadVia);

            void RemoveTearDropsFromComponent(
            [In, MarshalAs(UnmanagedType.Interface)] Object argBoard,
            [In, MarshalAs(UnmanagedType.Interface)] Object argComponent);

            void RemoveTearDropsFromConnectedTracks(
            [In, MarshalAs(UnmanagedType.Interface)] Object argBoard,
            [In, MarshalAs(UnmanagedType.Interface)] Object argPrimitive);

            void RemoveTearDropsFromTouch(
            [In, MarshalAs(UnmanagedType.Interface)] Object argBoard,
            [In, MarshalAs(UnmanagedType.Interface)] Object argPrimitive);

            void RemoveTearDropsOnSelected([In, MarshalAs(UnmanagedType.Interface)] Object argBoard);

            void RemoveDropsViolation([In, MarshalAs(UnmanagedType.Interface)] Object argBoard);

            void MoveAllRoomsToGrid([In, MarshalAs(UnmanagedType.Interface)] Object argBoard);
            void MoveAllCompsToGrid([In, MarshalAs(UnmanagedType.Interface)] Object argBoard);

            /// <summary>
            /// The file name crosses as a BSTR; a null managed string maps to a null BSTR.
            /// </summary>
            void PlaceFromFile([In, MarshalAs(UnmanagedType.Interface)] Object argBoard,
            [MarshalAs(UnmanagedType.BStr)] String argFileName);

            void ShoveComponents(
            [In, MarshalAs(UnmanagedType.Interface)] Object argBoard,
            [In, MarshalAs(UnmanagedType.Interface)] GraphicalInterface.IPCBGraphicalViewInterface argPCBView_Graphical);


            /// <summary>
            /// Arguments are interleaved by position: name position, comment position, then the
            /// name flag and the comment flag. Swapping pairs of the same type compiles and
            /// marshals without complaint.
            /// </summary>
            void AutopositionText(
            [In, MarshalAs(UnmanagedType.Interface)] Object argBoard,
            TTextAutoposition argNamePosition,
            TTextAutoposition argCommentPosition,
            [MarshalAs(UnmanagedType.I1)] bool argNameNoChange,
            [MarshalAs(UnmanagedType.I1)] bool argCommentNoChange);

            /// <summary>
            /// Each correction method takes the board and one int and returns an int. Axis and
            /// direction are separate slots, not an argument, so each variant is reached only
            /// through its own entry.
            /// </summary>
            int CompGridCorrectUpX([In, MarshalAs(UnmanagedType.Interface)] Object argBoard, int argX);
            int CompGridCorrectDownX([In, MarshalAs(UnmanagedType.Interface)] Object argBoard, int argX);
            int CompGridCorrectUpY([In, MarshalAs(UnmanagedType.Interface)] Object argBoard, int argY);
            int CompGridCorrectDownY([In, MarshalAs(UnmanagedType.Interface)] Object argBoard, int argY);

            /// <summary>
            /// This method and the other AutoPlace methods that take only the board and graphical
            /// view share an identical signature, so the operation is selected purely by slot.
            /// </summary>
            void AutoPlaceSpreadXComps(
            [In, MarshalAs(UnmanagedType.Interface)] Object argBoard,
            [In, MarshalAs(UnmanagedType.Interface)] GraphicalInterface.IPCBGraphicalViewInterface argPCBView_Graphical);

            void AutoPlaceSpreadYComps(
            [In, MarshalAs(UnmanagedType.Interface)] Object argBoard,
            [In, MarshalAs(UnmanagedType.Interface)] GraphicalInterface.IPCBGraphicalViewInterface argPCBView_Graphical);

            void AutoPlaceAlignLeft(
            [In, MarshalAs(UnmanagedType.Interface)] Object argBoard,
            [In, MarshalAs(UnmanagedType.Interface)] GraphicalInterface.IPCBGraphicalViewInterface argPCBView_Graphical);

            void AutoPlaceAlignRight(
            [In, MarshalAs(UnmanagedType.Interface)] Object argBoard,
            [In, MarshalAs(UnmanagedType.Interface)] GraphicalInterface.IPCBGraphicalViewInterface argPCBView_Graphical);

            void AutoPlaceAlignTop(
            [In, MarshalAs(UnmanagedType.Interface)] Object argBoard,
            [In, MarshalAs(UnmanagedType.Interface)] GraphicalInterface.IPCBGraphicalViewInterface argPCBView_Graphical);

            void AutoPlaceAlignBottom(
            [In, MarshalAs(UnmanagedType.Interface)] Object argBoard,
            [In, MarshalAs(UnmanagedType.Interface)] GraphicalInterface.IPCBGraphicalViewInterface argPCBView_Graphical);

            void AutoPlaceCentreHoriziontal(
            [In, MarshalAs(UnmanagedType.Interface)] Object argBoard,
            [In, MarshalAs(UnmanagedType.Interface)] GraphicalInterface.IPCBGraphicalViewInterface argPCBView_Graphical);

            void AutoPlaceCentreVertical(
            [In, MarshalAs(UnmanagedType.Interface)] Object argBoard,
            [In, MarshalAs(UnmanagedType.Interface)] GraphicalInterface.IPCBGraphicalViewInterface argPCBView_Graphical);

            void AutoPlaceExpandXComps(
            [In, MarshalAs(UnmanagedType.Interface)] Object argBoard,
            [In, MarshalAs(UnmanagedType.Interface)] GraphicalInterface.IPCBGraphicalViewInterface argPCBView_Graphical);

            void AutoPlaceExpandYComps(
            [In, MarshalAs(UnmanagedType.Interface)] Object argBoard,
            [In, MarshalAs(UnmanagedType.Interface)] GraphicalInterface.IPCBGraphicalViewInterface argPCBView_Graphical);

            void AutoPlaceContractXComps(
            [In, MarshalAs(UnmanagedType.Interface)] Object argBoard,
            [In, MarshalAs(UnmanagedType.Interface)] GraphicalInterface.IPCBGraphicalViewInterface argPCBView_Graphical);

            void AutoPlaceContractYComps(
            [In, MarshalAs(UnmanagedType.Interface)] Object argBoard,
            [In, MarshalAs(UnmanagedType.Interface)] GraphicalInterface.IPCBGraphicalViewInterface argPCBView_Graphical);

            void AutoPlaceRunDialog(
            [In, MarshalAs(UnmanagedType.Interface)] Object argBoard,
            [In, MarshalAs(UnmanagedType.Interface)] GraphicalInterface.IPCBGraphicalViewInterface argPCBView_Graphical);

            /// <summary>
            /// The region here arrives inside a parameter list, unlike RunArrangeToRectangle, which
            /// takes four explicit ints.
            /// </summary>
            void AutoPlaceToRectangle(
            [In, MarshalAs(UnmanagedType.Interface)] Object argBoard,
            [In, MarshalAs(UnmanagedType.Interface)] GraphicalInterface.IPCBGraphicalViewInterface argPCBView_Graphical,
            [In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

            void AutoPlaceToRoom(
            [In, MarshalAs(UnmanagedType.Interface)] Object argBoard,
            [In, MarshalAs(UnmanagedType.Interface)] GraphicalInterface.IPCBGraphicalViewInterface argPCBView_Graphical,
            [In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

            void AutoPlaceOutsideBoard(
            [In, MarshalAs(UnmanagedType.Interface)] Object argBoard,
            [In, MarshalAs(UnmanagedType.Interface)] GraphicalInterface.IPCBGraphicalViewInterface argPCBView_Graphical);

            void ArrangeRooms(
            [In, MarshalAs(UnmanagedType.Interface)] Object argBoard,
            [In, MarshalAs(UnmanagedType.Interface)] GraphicalInterface.IPCBGraphicalViewInterface argPCBView_Graphical,
            [In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

            void AutoPlaceAlignLeftSideBySide(
            [In, MarshalAs(UnmanagedType.Interface)] Object argBoard,
            [In, MarshalAs(UnmanagedType.Interface)] GraphicalInterface.IPCBGraphicalViewInterface argPCBView_Graphical);

            void AutoPlaceAlignRightSideBySide(
            [In, MarshalAs(UnmanagedType.Interface)] Object argBoard,
            [In, MarshalAs(UnmanagedType.Interface)] GraphicalInterface.IPCBGraphicalViewInterface argPCBView_Graphical);

            void AutoPlaceAlignTopSideBySide(
            [In, MarshalAs(UnmanagedType.Interface)] Object argBoard,
            [In, MarshalAs(UnmanagedType.Interface)] GraphicalInterface.IPCBGraphicalViewInterface argPCBView_Graphical);

            void AutoPlaceAlignBottomSideBySide(
            [In, MarshalAs(UnmanagedType.Interface)] Object argBoard,
            [In, MarshalAs(UnmanagedType.Interface)] GraphicalInterface.IPCBGraphicalViewInterface argPCBView_Graphical);

            void ReplaceSelectedPadsWithVias(
            [In, MarshalAs(UnmanagedType.Interface)] Object argBoard
            );

            void ReplaceSelectedViasWithPads(
            [In, MarshalAs(UnmanagedType.Interface)] Object argBoard
            );

            /// <summary>
            /// The only member with no board argument; it receives a BSTR file name and a one-byte
            /// boolean.
            /// </summary>
            void DisplayReportFile([MarshalAs(UnmanagedType.BStr)] String argFileName,
                [MarshalAs(UnmanagedType.I1)] Boolean argIsCSV);

            /// <summary>
            /// The options pointer follows the file name here, while ReportSpecs places its options
            /// before the file name; each report call needs its own argument order.
            /// </summary>
            void ReportNetlistStatus(
            [In, MarshalAs(UnmanagedType.Interface)] Object argBoard,
            [MarshalAs(UnmanagedType.BStr)] String argFileName,
            [In, MarshalAs(UnmanagedType.Interface)] RT_Report_intf.IReportOutputOptions argReportOutputOptions);

            /// <summary>
            /// The parameter list comes first and the board second, the reverse of every other
            /// board-taking method in this interface.
            /// </summary>
            void ReportSpecs(
            [In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters,
            [In, MarshalAs(UnmanagedType.Interface)] Object argBoard,
            [In, MarshalAs(UnmanagedType.Interface)] RT_Report_intf.IReportOutputOptions argBoardInfoReportOptions,
            [MarshalAs(UnmanagedType.BStr)] String argFileName);

            /// <summary>
            /// File name and format are both BSTRs in that order, so swapping them is a
            /// type-correct call the marshaller cannot reject.
            /// </summary>
            void ReportPickNPlace([In, MarshalAs(UnmanagedType.Interface)] Object argBoard,
            [MarshalAs(UnmanagedType.BStr)] String argFileName,
            [MarshalAs(UnmanagedType.BStr)] String argFormat);

            /// <summary>
            /// This method and CreateReportForLibrary share one signature, with the library passed
            /// as an untyped pointer after the file name, so the report kind is chosen only by
            /// slot.
            /// </summary>
            void CreateReportForComponent([In, MarshalAs(UnmanagedType.Interface)] Object argBoard,
            [MarshalAs(UnmanagedType.BStr)] String argFileName,
            [In, MarshalAs(UnmanagedType.Interface)] Object argComponentLibrary);

            void CreateReportForLibrary([In, MarshalAs(UnmanagedType.Interface)] Object argBoard,
            [MarshalAs(UnmanagedType.BStr)] String argFileName,
            [In, MarshalAs(UnmanagedType.Interface)] Object argComponentLibrary);
        }
    }
}
