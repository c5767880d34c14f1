/*
 * Extends the table-column COM contract with a DoChecking flag. It does so by repeating every
 * earlier member in the same order and then adding a getter and setter at the end.
 */
using RT_PCB;

namespace PCBInterfaces
{
    using System;
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// .NET COM interop does not place base-interface members into a derived IUnknown interface's
    /// vtable. So the inherited members are redeclared with new, in the base order, to keep the
    /// slot layout the native object expects.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("A02BEA58-AF38-4854-A312-D9C8EEB15FBE")]
    public interface IPCB_SmartUnionCustomTableColumn2 : IPCB_SmartUnionCustomTableColumn, IPCB_AbstractObject
    {
        
        /// <summary>
        /// The new keyword hides the base declaration for C# callers. For COM, what matters is that
        /// this redeclaration sits in the first slot, the same as in
        /// IPCB_SmartUnionCustomTableColumn.
        /// </summary>
        new nint I_ObjectAddress();

        
        [return: MarshalAs(UnmanagedType.I1)]
        new bool CanHide();

        
        [return: MarshalAs(UnmanagedType.I1)]
        new bool CanMoveDown();

        
        [return: MarshalAs(UnmanagedType.I1)]
        new bool CanMoveUp();

        
        [return: MarshalAs(UnmanagedType.I1)]
        new bool CanShow();

        
        [return: MarshalAs(UnmanagedType.I1)]
        new bool GetState_Autosize();

        
        [return: MarshalAs(UnmanagedType.BStr)]
        new string GetState_Caption();

        
        new TTextAlignment GetState_CellAlignment();

        
        new TTextAlignment GetState_HeaderAlignment();

        
        new int GetState_Index();

        
        new int GetState_MinWidth();

        
        [return: MarshalAs(UnmanagedType.BStr)]
        new string GetState_Name();

        
        [return: MarshalAs(UnmanagedType.I1)]
        new bool GetState_Visible();

        
        new int GetState_Width();

        
        new void MoveDown();

        
        new void MoveUp();

        
        new void Reset();

        
        new void SetState_Autosize([In()] [MarshalAs(UnmanagedType.I1)] bool argValue);

        
        new void SetState_Caption([In()] [MarshalAs(UnmanagedType.BStr)] string argValue);

        
        new void SetState_CellAlignment(TTextAlignment argValue);

        
        new void SetState_HeaderAlignment(TTextAlignment argValue);

        
        new void SetState_MinWidth([In()] int argValue);

        
        new void SetState_Visible([In()] [MarshalAs(UnmanagedType.I1)] bool argValue);

        
        new void SetState_Width([In()] int argValue);

        
        /// <summary>
        /// DoChecking comes after all the inherited slots. New members must likewise go at the end,
        /// or the earlier slots shift.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_DoChecking();

        
        void SetState_DoChecking([In()] [MarshalAs(UnmanagedType.I1)] bool argValue);
    }
}
