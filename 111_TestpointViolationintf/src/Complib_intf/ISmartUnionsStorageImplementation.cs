/*
 * Declares an IUnknown-based COM contract extending the base implementation contract with wrapper
 * accessors, disposal, board transfers, parameter-list export and import, and copying between
 * instances.
 */
using System;
using System.Runtime.InteropServices;

namespace Complib_intf
{
    /// <summary>
    /// Because callers bind through the vtable, member order fixes slot positions; reordering or
    /// inserting members breaks native callers.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("f542bf5e-2569-5bee-b154-ecc4839e968b")]
    public interface ISmartUnionsStorageImplementation : BaseImplementation_intf.IBaseImplementation
    {
        /// <summary>
        /// The wrapper comes back as a pointer-sized integer, so its width follows the process
        /// bitness.
        /// </summary>
        nint GetOrCreateNativeWrapper();
        void SetNativeWrapper(nint argValue);
        [return: MarshalAs(UnmanagedType.Interface)] object GetOrCreateManagedWrapper();
        void SetManagedWrapper([In, MarshalAs(UnmanagedType.Interface)] object argValue);
        /// <summary>
        /// The flag is marshaled as one byte rather than a four-byte Win32 BOOL.
        /// </summary>
        void DoDispose([MarshalAs(UnmanagedType.I1)] bool argDestroyNativeWrapper);
        void InitAfterCreation();
        void TransferSmartUnionsBackFromBoard([In, MarshalAs(UnmanagedType.Interface)] Boardobj_intf.IBoardImplementation argBoard);
        void TransferSmartUnionsOntoBoard([In, MarshalAs(UnmanagedType.Interface)] Boardobj_intf.IBoardImplementation argBoard);
        void CreateSmartUnions([In, MarshalAs(UnmanagedType.Interface)] Boardobj_intf.IBoardImplementation argBoard);
        void CancelBoardRegistration([In, MarshalAs(UnmanagedType.Interface)] Boardobj_intf.IBoardImplementation argBoard);
        void Export_ToParameters([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
        void Import_FromParameters([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
        void CopyTo([In, MarshalAs(UnmanagedType.Interface)] ISmartUnionsStorageImplementation argP);
    }
}
