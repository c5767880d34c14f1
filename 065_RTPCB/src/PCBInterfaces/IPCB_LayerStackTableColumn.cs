/*
 * Exposes a native layer stack table column to managed code through two IUnknown-based COM
 * interfaces: one for the column's caption, alignment, width, visibility, position and substack
 * binding, and one for a default substack index. Each interface has its own GUID and is obtained
 * separately. Calls bind to vtable slots in declaration order, so members must not be reordered,
 * inserted or removed.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Diagnostics.CodeAnalysis;
using RT_PCB;
using PCBInterfaces;

namespace PCBInterfaces
{
    // Interface for layer stack table columns
    [ComVisible(true)]
    [Guid("F8EF23B1-C377-4DA7-B29B-86793BD6ABBE")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPCB_LayerStackTableColumn : IPCB_SmartUnionCustomTableColumn, IPCB_AbstractObject
    {
        /// <summary>
        /// Redeclared here because a .NET interface deriving from another COM interface does not
        /// inherit the base's vtable slots, so the inherited members are repeated in the order the
        /// native side expects.
        /// </summary>
        IntPtr I_ObjectAddress();

        /// <summary>
        /// I1 marshals the result as a one-byte bool, not the two-byte VARIANT_BOOL that COM
        /// interface methods use by default.
        /// </summary>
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
        /// <summary>
        /// The caption comes back as a BSTR that the marshaler copies into a managed string and
        /// then frees.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_Caption();
        TTextAlignment GetState_CellAlignment();
        TTextAlignment GetState_HeaderAlignment();
        int GetState_Index();
        int GetState_MinWidth();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_Name();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_Visible();
        int GetState_Width();
        /// <summary>
        /// CanMoveDown and CanMoveUp above report whether these moves are allowed before calling
        /// them.
        /// </summary>
        void MoveDown();
        void MoveUp();
        void Reset();
        void SetState_Autosize([MarshalAs(UnmanagedType.I1)] bool argValue);
        void SetState_Caption([In, MarshalAs(UnmanagedType.BStr)] string argValue);
        void SetState_CellAlignment(TTextAlignment argValue);
        void SetState_HeaderAlignment(TTextAlignment argValue);
        void SetState_MinWidth(int argValue);
        void SetState_Visible([MarshalAs(UnmanagedType.I1)] bool argValue);
        void SetState_Width(int argValue);

        TLayerStackTableColumnType GetState_ColumnType();
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_LayerStackTable GetState_ParentTable();
        /// <summary>
        /// With no MarshalAs, the default COM marshaling for a string return applies, which is
        /// BSTR, the same as the explicitly marked getters.
        /// </summary>
        string GetState_SubstackName();

        int GetState_SubstackIndex();
        void SetState_SubstackIndex(int argValue);

    }

    // Default values interface
    [ComVisible(true)]
    [Guid("B4014121-738A-4606-8DF2-5AEF7DF00774")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPCB_LayerStackTableColumnDefaults
    {
        /// <summary>
        /// Only the substack index has a default exposed through this interface.
        /// </summary>
        int GetDefault_SubstackIndex();
    }
}
