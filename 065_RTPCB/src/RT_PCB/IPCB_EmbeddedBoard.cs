/*
 * Declares the COM contract for an embedded board primitive, which points at a board document by
 * path. It arranges that board in rows and columns with counts, spacing and margins, and places it
 * with a location, rotation, mirror and origin mode. Four flags choose which parts of the child
 * board are carried across. Setters are grouped before getters, so each setter and its getter sit
 * far apart in slot order. The child board is reached through GetState_ChildBoard or
 * EmbeddedPCBBoard, and the path through GetState_DocumentPath, GetState_RelativeDocumentPath or
 * the DocumentPath property.
 */
using System;
using System.Runtime.InteropServices;

namespace RT_PCB
{
    /// <summary>
    /// The host's embedded board (a board placed in a panel): the path of the board document it shows.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPCB_EmbeddedBoard : IPCB_Primitive
    {
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_DocumentPath();

        void SetState_ColCount(int argValue);

        void SetState_ColMargin(int argValue);

        void SetState_ColSpacing(int argValue);

        void SetState_DocumentPath(string argValue);

        /// <summary>
        /// Mirror and the four transmit flags cross as one-byte booleans, both when set and when
        /// read back.
        /// </summary>
        void SetState_Mirror([MarshalAs(UnmanagedType.I1)] bool argValue);

        void SetState_OriginMode(TEmbeddedBoardOriginMode argValue);

        void SetState_Rotation(double argValue);

        void SetState_RowCount(int argValue);

        void SetState_RowMargin(int argValue);

        void SetState_RowSpacing(int argValue);

        void SetState_TransmitBoardShape([MarshalAs(UnmanagedType.I1)] bool argValue);

        void SetState_TransmitDimensions([MarshalAs(UnmanagedType.I1)] bool argValue);

        void SetState_TransmitDrillTable([MarshalAs(UnmanagedType.I1)] bool argValue);

        void SetState_TransmitLayerStackTable([MarshalAs(UnmanagedType.I1)] bool argValue);

        void SetState_XLocation(int argValue);

        void SetState_YLocation(int argValue);

        string GetState_RelativeDocumentPath();

        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_Board GetState_ChildBoard();

        int GetState_ColCount();

        int GetState_ColMargin();

        int GetState_ColSpacing();

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_Mirror();

        TEmbeddedBoardOriginMode GetState_OriginMode();

        int GetState_RowCount();

        int GetState_RowMargin();

        int GetState_RowSpacing();

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_TransmitBoardShape();

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_TransmitDimensions();

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_TransmitDrillTable();

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_TransmitLayerStackTable();

        // The board document the embedded board shows, and that document's path.
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_Board EmbeddedPCBBoard();
        /// <summary>
        /// A property on a COM interface takes a slot for its getter at its place in the
        /// declaration, here between EmbeddedPCBBoard and AreLayerStacksCompatible.
        /// </summary>
        string DocumentPath { [return: MarshalAs(UnmanagedType.BStr)] get; }

        // Whether the embedded board's layer stack fits the panel's.
        [return: MarshalAs(UnmanagedType.I1)]
        bool AreLayerStacksCompatible();
    }
}
