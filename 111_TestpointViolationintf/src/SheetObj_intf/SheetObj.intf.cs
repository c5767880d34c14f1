/*
 * Declares a COM interface for a board's sheet. It covers visibility and lock flags, integer
 * position and size, the owning board, a bounding rectangle, and copying settings to and from a
 * parameter list. Each value is exposed as a separate Get and Set method instead of a C# property,
 * so each one takes two vtable slots in declaration order. Inserting a new pair anywhere but the
 * end would move every member after it.
 */
using System;
using System.Runtime.InteropServices;
using Datalib0_intf;
using RT_ParameterList;
using BaseImplementation_intf;

namespace SheetObj_intf
{
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("544bad45-7433-584c-9c45-44455033803e")]
    public interface IPCBSheetImplementation : IBaseImplementation
    {
        IntPtr GetOrCreateNativeWrapper();
        void SetNativeWrapper(IntPtr argValue);
        [return: MarshalAs(UnmanagedType.Interface)]
        object GetOrCreateManagedWrapper();
        void SetManagedWrapper([In] [MarshalAs(UnmanagedType.Interface)] object argValue);
        new void DoDispose([MarshalAs(UnmanagedType.I1)] bool argDestroyNativeWrapper);
        void InitAfterCreation([In] [MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argBoard);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_ShowSheet();
        void SetState_ShowSheet([In] [MarshalAs(UnmanagedType.I1)] bool argValue);
        int GetProperty_SheetX();
        void SetProperty_SheetX([In] int argValue);
        int GetProperty_SheetY();
        void SetProperty_SheetY([In] int argValue);
        int GetProperty_SheetWidth();
        void SetProperty_SheetWidth([In] int argValue);
        int GetProperty_SheetHeight();
        void SetProperty_SheetHeight([In] int argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_LockSheet();
        void SetProperty_LockSheet([In] [MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.Interface)]
        IPrimitiveImplementation GetProperty_Board();
        void SetProperty_Board([In] [MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argValue);
        /// <summary>
        /// All four coordinates come back through ref parameters, so a C# caller must initialise
        /// its variables before making the call.
        /// </summary>
        void GetState_BoundingRectangle(ref int argLx, ref int argLy, ref int argHx, ref int argHy);
        void UpdateSheetPosition();
        /// <summary>
        /// Both the import and export methods take the parameter list as an interface pointer
        /// marked [In], so the reference itself is not marshaled back to the caller.
        /// </summary>
        void Import_FromParameters([In] [MarshalAs(UnmanagedType.Interface)] IParameterList argParameters);
        void Export_ToParameters([In] [MarshalAs(UnmanagedType.Interface)] IParameterList argParameters);
    }
}
