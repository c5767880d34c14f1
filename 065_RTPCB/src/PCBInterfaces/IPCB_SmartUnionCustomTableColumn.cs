/*
 * Declares the COM view of one column in a custom table. It exposes size, caption, alignment and
 * visibility state, reordering through MoveUp and MoveDown, Can* queries that return one-byte
 * booleans, and Reset. The column's position is exposed only through GetState_Index, which has no
 * setter here.
 */
using RT_PCB;

namespace PCBInterfaces
{
    using System;
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// The interface is IUnknown-based with a fixed Guid, so the vtable slots follow declaration
    /// order exactly. Reordering members breaks native callers.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("011464E3-AA8A-4C13-AC47-222EE1001FC8")]
    public interface IPCB_SmartUnionCustomTableColumn : IPCB_AbstractObject
    {
        
        /// <summary>
        /// This returns a pointer-sized integer, 8 bytes in a 64-bit process. It is declared here,
        /// so it takes the first slot of this interface's own vtable.
        /// </summary>
        nint I_ObjectAddress();

        
        [return: MarshalAs(UnmanagedType.I1)]
        bool CanHide();

        
        [return: MarshalAs(UnmanagedType.I1)]
        bool CanMoveDown();

        
        [return: MarshalAs(UnmanagedType.I1)]
        bool CanMoveUp();

        
        [return: MarshalAs(UnmanagedType.I1)]
        bool CanShow();

        
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_Autosize();

        
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_Caption();

        
        TTextAlignment GetState_CellAlignment();

        
        TTextAlignment GetState_HeaderAlignment();

        
        /// <summary>
        /// No SetState_Index exists, so within this interface the index changes only through MoveUp
        /// and MoveDown.
        /// </summary>
        int GetState_Index();

        
        /// <summary>
        /// Width and MinWidth are plain ints, and no relation between them is enforced by this
        /// signature.
        /// </summary>
        int GetState_MinWidth();

        
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_Name();

        
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_Visible();

        
        int GetState_Width();

        
        void MoveDown();

        
        void MoveUp();

        
        void Reset();

        
        void SetState_Autosize([In()] [MarshalAs(UnmanagedType.I1)] bool argValue);

        
        void SetState_Caption([In()] [MarshalAs(UnmanagedType.BStr)] string argValue);

        
        void SetState_CellAlignment(TTextAlignment argValue);

        
        void SetState_HeaderAlignment(TTextAlignment argValue);

        
        void SetState_MinWidth([In()] int argValue);

        
        void SetState_Visible([In()] [MarshalAs(UnmanagedType.I1)] bool argValue);

        
        void SetState_Width([In()] int argValue);
    }
}
