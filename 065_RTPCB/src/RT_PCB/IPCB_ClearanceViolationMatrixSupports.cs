/*
 * Declares a COM contract for a pair of matrix items, each with a name and a TMatrixItemType, plus
 * a same-net flag. Every value has a getter and setter in fixed vtable order.
 */
using System;
using Basic;
using System.Runtime.InteropServices;
using System.Diagnostics.CodeAnalysis;

namespace RT_PCB
{
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("5DBE8C2F-3D86-4310-8858-C8765273BBB4")]

    public interface IPCB_ClearanceViolationMatrixSupports
    {
        string GetState_ItemName1();

        void SetState_ItemName1([In] string argValue);

        TMatrixItemType GetState_ItemType1();

        void SetState_ItemType1(TMatrixItemType argValue);

        string GetState_ItemName2();

        void SetState_ItemName2([In] string argValue);

        TMatrixItemType GetState_ItemType2();

        void SetState_ItemType2(TMatrixItemType argValue);

        /// <summary>
        /// The flag crosses as one byte rather than a two-byte VARIANT_BOOL.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_IsSameNet();

        void SetState_IsSameNet([MarshalAs(UnmanagedType.I1)] bool argValue);
    }
}
