/*
 * Declares the P/Invoke entry points into two native libraries: a manufacturer lookup that takes
 * an ID bit string and returns a native list pointer with a matching free call, and a larger set
 * of QuickScan functions that work through an opaque handle created by QSCreateHandle and taken as
 * the first argument by every other QuickScan import. Every string argument except the one to
 * GetManufacturerList travels as a raw IntPtr, so callers build the unmanaged text themselves, and
 * results come back as Int32 codes, one-byte bools or pointers written into ref IntPtr parameters.
 */
using System;
using System.Runtime.InteropServices;

namespace JTAGMaps.Source_Code
{
    /// <summary>
    /// Each import loads its DLL by name on first call, not at startup, so a missing DLL or export
    /// surfaces then as DllNotFoundException or EntryPointNotFoundException; the shared attributes
    /// fix cdecl calling, where the caller clears the stack, and exact export names with no
    /// A-suffix search.
    /// </summary>
    class NativeMethods
    {
        /// <summary>
        /// The runtime copies IdBitString into a null-terminated ANSI buffer for the call and frees
        /// it on return; with ThrowOnUnmappableChar and best-fit mapping off, a character with no
        /// ANSI equivalent throws instead of becoming a look-alike or '?'. The returned pointer is
        /// not freed by the marshaler.
        /// </summary>
        [DllImport("idinfo_64.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi, ExactSpelling = true, ThrowOnUnmappableChar = true, BestFitMapping = false)]
        internal static extern IntPtr GetManufacturerList(
            [In]
            [MarshalAs(UnmanagedType.LPStr)] String IdBitString);

        /// <summary>
        /// Takes the pointer by value, so the native side cannot clear the caller's copy; the
        /// caller's variable keeps its old address after the call.
        /// </summary>
        [DllImport("idinfo_64.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi, ExactSpelling = true, ThrowOnUnmappableChar = true, BestFitMapping = false)]
        internal static extern void FreeManufacturerList(IntPtr ManufacturerList);

        /// <summary>
        /// The handle comes back as a plain IntPtr rather than a SafeHandle, so the garbage
        /// collector never releases it and callers keep it and pass it along themselves.
        /// </summary>
        [DllImport("QuickScan_64.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi, ExactSpelling = true, ThrowOnUnmappableChar = true, BestFitMapping = false)]
        internal static extern IntPtr QSCreateHandle();

        /// <summary>
        /// Passing the handle by value leaves the caller's IntPtr unchanged, so a later call with
        /// that variable still passes the same address.
        /// </summary>
        [DllImport("QuickScan_64.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi, ExactSpelling = true, ThrowOnUnmappableChar = true, BestFitMapping = false)]
        internal static extern void QSDeleteHandle(IntPtr a_pHandle);

        /// <summary>
        /// All four paths arrive as pre-built unmanaged strings; the ANSI and unmappable-character
        /// settings apply only to runtime-marshaled strings, so they neither convert nor check
        /// these.
        /// </summary>
        [DllImport("QuickScan_64.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi, ExactSpelling = true, ThrowOnUnmappableChar = true, BestFitMapping = false)]
        internal static extern int QSLoadProject(
            IntPtr a_pHandle,
            IntPtr a_strProjectFileName,
            IntPtr a_strLibraryBsdlPath,
            IntPtr a_strLibraryModelPath);

        /// <summary>
        /// Returns a plain Int32 with no bool marshaling, so its value reaches the caller
        /// unchanged.
        /// </summary>
        [DllImport("QuickScan_64.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi, ExactSpelling = true, ThrowOnUnmappableChar = true, BestFitMapping = false)]
        internal static extern int QSSaveProject(IntPtr a_pHandle);

        /// <summary>
        /// Like QSLoadProject, this returns Int32 and takes every name and path as an
        /// already-marshaled pointer, five arguments counting the handle.
        /// </summary>
        [DllImport("QuickScan_64.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi, ExactSpelling = true, ThrowOnUnmappableChar = true, BestFitMapping = false)]
        internal static extern int QSCreateProject(
            IntPtr a_pHandle,
            IntPtr a_strProjectName,
            IntPtr a_strDestinationPath,
            IntPtr a_strLibraryBsdlPath,
            IntPtr a_strLibraryModelPath);

        /// <summary>
        /// I1 reads the result as a single byte; default bool marshaling reads a four-byte BOOL,
        /// where stray upper bytes beside a native one-byte return could turn false into true.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport("QuickScan_64.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi, ExactSpelling = true, ThrowOnUnmappableChar = true, BestFitMapping = false)]
        internal static extern bool QSFreeProject(IntPtr a_pHandle);

        /// <summary>
        /// Same one-byte bool return as above; both file and board names are caller-built pointers
        /// that this call's marshaler does not free.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport("QuickScan_64.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi, ExactSpelling = true, ThrowOnUnmappableChar = true, BestFitMapping = false)]
        internal static extern bool QSAddNetList(
            IntPtr a_pHandle,
            IntPtr a_strJtnFile,
            IntPtr a_strBoardName);

        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport("QuickScan_64.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi, ExactSpelling = true, ThrowOnUnmappableChar = true, BestFitMapping = false)]
        internal static extern bool QSCreateNetList(
            IntPtr a_pHandle,
            IntPtr a_strDesignName,
            IntPtr a_strBoardName);

        /// <summary>
        /// These removal and selection calls take the name as a pointer and report only through a
        /// one-byte bool.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport("QuickScan_64.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi, ExactSpelling = true, ThrowOnUnmappableChar = true, BestFitMapping = false)]
        internal static extern bool QSRemoveNetList(IntPtr a_pHandle, IntPtr a_strJtnFile);

        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport("QuickScan_64.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi, ExactSpelling = true, ThrowOnUnmappableChar = true, BestFitMapping = false)]
        internal static extern bool QSRemoveBoard(IntPtr a_pHandle, IntPtr a_strBoardName);

        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport("QuickScan_64.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi, ExactSpelling = true, ThrowOnUnmappableChar = true, BestFitMapping = false)]
        internal static extern bool QSSetCurrentBoard(IntPtr a_pHandle, IntPtr a_strBoardName);

        /// <summary>
        /// The ref IntPtr makes the marshaler pass the address of the caller's variable, so the
        /// native side can write a list pointer there; C# requires that variable to be definitely
        /// assigned before the call.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport("QuickScan_64.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi, ExactSpelling = true, ThrowOnUnmappableChar = true, BestFitMapping = false)]
        internal static extern bool QSGetBoardList(IntPtr a_pHandle, ref IntPtr a_apBoardList);

        /// <summary>
        /// Same ref IntPtr pattern, returning a string pointer the marshaler does not convert, so
        /// the caller reads the text from unmanaged memory.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport("QuickScan_64.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi, ExactSpelling = true, ThrowOnUnmappableChar = true, BestFitMapping = false)]
        internal static extern bool QSGetFirstRelevantBoardName(IntPtr a_pHandle, ref IntPtr a_strBoardName);

        /// <summary>
        /// Four pointer arguments in fixed order: handle, device type, model file, package;
        /// swapping two IntPtrs compiles but sends the wrong strings.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport("QuickScan_64.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi, ExactSpelling = true, ThrowOnUnmappableChar = true, BestFitMapping = false)]
        internal static extern bool QSSetDeviceTypeModelFile(
            IntPtr a_pHandle,
            IntPtr a_strDeviceType,
            IntPtr a_strModelFile,
            IntPtr a_strPackage);

        /// <summary>
        /// Int32 maps to a 32-bit C int passed by value, so the type code is copied in and nothing
        /// comes back through it.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport("QuickScan_64.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi, ExactSpelling = true, ThrowOnUnmappableChar = true, BestFitMapping = false)]
        internal static extern bool QSSetDeviceTypeModel(IntPtr a_pHandle, IntPtr a_strDeviceType, Int32 a_iType);


        /// <summary>
        /// The connection list is passed by reference, so the native side receives the address of a
        /// JTQuickScanConnection whose field layout must match the native struct; a mismatch
        /// misreads fields rather than failing to compile.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport("QuickScan_64.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi, ExactSpelling = true, ThrowOnUnmappableChar = true, BestFitMapping = false)]
        internal static extern bool QSSetDeviceTypeModelConnectionList(
            IntPtr a_pHandle,
            IntPtr a_strDeviceType,
            Int32 a_iType,
            ref JTQuickScanConnection a_pConnectionList);

        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport("QuickScan_64.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi, ExactSpelling = true, ThrowOnUnmappableChar = true, BestFitMapping = false)]
        internal static extern bool QSAppendDeviceTypeModelConnection(
            IntPtr a_pHandle,
            IntPtr a_strDeviceType,
            IntPtr a_strPin1Nr,
            IntPtr a_strPin2Nr);

        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport("QuickScan_64.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi, ExactSpelling = true, ThrowOnUnmappableChar = true, BestFitMapping = false)]
        internal static extern bool QSClearDeviceTypeModel(IntPtr a_pHandle, IntPtr a_strDeviceType);

        /// <summary>
        /// One Int32 result plus six ref outputs; each ref parameter lets the native side write a
        /// value back into the caller's variable, and the Int32 file type comes back the same way.
        /// </summary>
        [DllImport("QuickScan_64.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi, ExactSpelling = true, ThrowOnUnmappableChar = true, BestFitMapping = false)]
        internal static extern Int32 QSGetDeviceModelInfo(
            IntPtr a_pHandle,
            IntPtr a_strDevice,
            ref Int32 a_iFileType,
            ref IntPtr a_strDeviceType,
            ref IntPtr a_strModelName,
            ref IntPtr a_strModelFile,
            ref IntPtr a_strPackage,
            ref IntPtr a_apConnectionList);

        /// <summary>
        /// Four ref IntPtr outputs, two of them list pointers; this class also declares
        /// QSDestroyPackageList and QSDestroyAliasList, which take such lists by ref.
        /// </summary>
        [DllImport("QuickScan_64.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi, ExactSpelling = true, ThrowOnUnmappableChar = true, BestFitMapping = false)]
        internal static extern Int32 QSGetModelFileInfo(
            IntPtr a_pHandle,
            IntPtr a_strModelFile,
            ref IntPtr a_strModelName,
            ref IntPtr a_strDefaultPackage,
            ref IntPtr a_apPackageList,
            ref IntPtr a_apAliasList);

        /// <summary>
        /// The type codes here and in QSSetNetProperty are plain ints passed by value; nothing in
        /// these declarations limits their range.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport("QuickScan_64.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi, ExactSpelling = true, ThrowOnUnmappableChar = true, BestFitMapping = false)]
        internal static extern bool QSAddNet(IntPtr a_pHandle, IntPtr a_strNet, int a_iType);

        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport("QuickScan_64.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi, ExactSpelling = true, ThrowOnUnmappableChar = true, BestFitMapping = false)]
        internal static extern bool QSSetNetProperty(IntPtr a_pHandle, IntPtr a_strNet, int a_iType);

        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport("QuickScan_64.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi, ExactSpelling = true, ThrowOnUnmappableChar = true, BestFitMapping = false)]
        internal static extern bool QSClearNetProperty(IntPtr a_pHandle, IntPtr a_strNet);

        /// <summary>
        /// Unlike the setters, this returns Int32 directly and has no output parameters.
        /// </summary>
        [DllImport("QuickScan_64.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi, ExactSpelling = true, ThrowOnUnmappableChar = true, BestFitMapping = false)]
        internal static extern Int32 QSGetNetInfo(IntPtr a_pHandle, IntPtr a_strNet);

        /// <summary>
        /// Six arguments in the order handle, net, device, pin id, pin number, type; every
        /// identifier is a separate unmanaged string pointer.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport("QuickScan_64.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi, ExactSpelling = true, ThrowOnUnmappableChar = true, BestFitMapping = false)]
        internal static extern bool QSAddPin(
            IntPtr a_pHandle,
            IntPtr a_strNet,
            IntPtr a_strDevice,
            IntPtr a_strPinId,
            IntPtr a_strPinNr,
            int a_iType);

        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport("QuickScan_64.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi, ExactSpelling = true, ThrowOnUnmappableChar = true, BestFitMapping = false)]
        internal static extern bool QSAddDevice(
            IntPtr a_pHandle,
            IntPtr a_strDevice,
            IntPtr a_strDeviceType);

        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport("QuickScan_64.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi, ExactSpelling = true, ThrowOnUnmappableChar = true, BestFitMapping = false)]
        internal static extern bool QSSetDeviceProperty(IntPtr a_pHandle, IntPtr a_strDevice, int a_iType);

        /// <summary>
        /// Takes a JTQuickScanConstraint by reference, so its layout must match the native struct
        /// exactly, as with the connection-list imports.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport("QuickScan_64.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi, ExactSpelling = true, ThrowOnUnmappableChar = true, BestFitMapping = false)]
        internal static extern bool QSSetDeviceConstraint(
            IntPtr a_pHandle,
            IntPtr a_strDevice,
            ref JTQuickScanConstraint a_pConstraint);

        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport("QuickScan_64.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi, ExactSpelling = true, ThrowOnUnmappableChar = true, BestFitMapping = false)]
        internal static extern bool QSSetDeviceConnectionList(
            IntPtr a_pHandle,
            IntPtr a_strDevice,
            ref JTQuickScanConnection a_pConnectionList);

        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport("QuickScan_64.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi, ExactSpelling = true, ThrowOnUnmappableChar = true, BestFitMapping = false)]
        internal static extern bool QSAppendDeviceConnection(
            IntPtr a_pHandle,
            IntPtr a_strDevice,
            IntPtr a_strPin1Nr,
            IntPtr a_strPin2Nr);

        /// <summary>
        /// The extest and bypass setters both take only the handle and a device name and return a
        /// one-byte bool.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport("QuickScan_64.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi, ExactSpelling = true, ThrowOnUnmappableChar = true, BestFitMapping = false)]
        internal static extern bool QSSetBScanDeviceInExtest(
            IntPtr a_pHandle,
            IntPtr a_strDevice);

        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport("QuickScan_64.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi, ExactSpelling = true, ThrowOnUnmappableChar = true, BestFitMapping = false)]
        internal static extern bool QSSetBScanDeviceInBypass(
            IntPtr a_pHandle,
            IntPtr a_strDevice);

        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport("QuickScan_64.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi, ExactSpelling = true, ThrowOnUnmappableChar = true, BestFitMapping = false)]
        internal static extern bool QSClearDeviceProperty(IntPtr a_pHandle, IntPtr a_strDevice);

        /// <summary>
        /// Two ref IntPtr outputs for list pointers besides the Int32 result;
        /// QSDestroyConstraintList also takes a list by ref.
        /// </summary>
        [DllImport("QuickScan_64.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi, ExactSpelling = true, ThrowOnUnmappableChar = true, BestFitMapping = false)]
        internal static extern Int32 QSGetDeviceInfo(
            IntPtr a_pHandle,
            IntPtr a_strDevice,
            ref IntPtr a_apConstraintList,
            ref IntPtr a_apConstraintPosibleList);

        /// <summary>
        /// Writes two separate list pointers through its ref parameters in one call, so both caller
        /// variables may change.
        /// </summary>
        [DllImport("QuickScan_64.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi, ExactSpelling = true, ThrowOnUnmappableChar = true, BestFitMapping = false)]
        internal static extern Int32 QSCreateImsgRecordList(IntPtr a_pHandle, ref IntPtr a_apRecordList, ref IntPtr a_apChainList);

        /// <summary>
        /// The file name is a caller-built pointer whose buffer must stay valid for the duration of
        /// the call.
        /// </summary>
        [DllImport("QuickScan_64.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi, ExactSpelling = true, ThrowOnUnmappableChar = true, BestFitMapping = false)]
        internal static extern Int32 QSWriteImsgFile(IntPtr a_pHandle, IntPtr a_strFileName);

        /// <summary>
        /// The identifier is taken by ref, unlike the string inputs elsewhere, so the native side
        /// can overwrite the caller's pointer variable.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport("QuickScan_64.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi, ExactSpelling = true, ThrowOnUnmappableChar = true, BestFitMapping = false)]
        internal static extern bool QSDestroyIdentifier(IntPtr a_pHandle, ref IntPtr a_strDevice);

        /// <summary>
        /// Every QSDestroy list import takes the list by ref in the same way, letting the native
        /// side change the caller's pointer.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport("QuickScan_64.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi, ExactSpelling = true, ThrowOnUnmappableChar = true, BestFitMapping = false)]
        internal static extern bool QSDestroyRecordList(IntPtr a_pHandle, ref IntPtr a_apList);

        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport("QuickScan_64.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi, ExactSpelling = true, ThrowOnUnmappableChar = true, BestFitMapping = false)]
        internal static extern bool QSDestroyAliasList(IntPtr a_pHandle, ref IntPtr a_apList);

        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport("QuickScan_64.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi, ExactSpelling = true, ThrowOnUnmappableChar = true, BestFitMapping = false)]
        internal static extern bool QSDestroyPackageList(IntPtr a_pHandle, ref IntPtr a_apList);

        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport("QuickScan_64.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi, ExactSpelling = true, ThrowOnUnmappableChar = true, BestFitMapping = false)]
        internal static extern bool QSDestroyConstraintList(IntPtr a_pHandle, ref IntPtr a_apList);

        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport("QuickScan_64.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi, ExactSpelling = true, ThrowOnUnmappableChar = true, BestFitMapping = false)]
        internal static extern bool QSDestroyBoardList(IntPtr a_pHandle, ref IntPtr a_apList);

        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport("QuickScan_64.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi, ExactSpelling = true, ThrowOnUnmappableChar = true, BestFitMapping = false)]
        internal static extern bool QSDestroyConnectionList(IntPtr a_pHandle, ref IntPtr a_apList);

        /// <summary>
        /// Returns an IntPtr and also takes the list by ref, so after the call the caller's list
        /// variable may hold a different address; the subpart and condition are caller-built
        /// strings.
        /// </summary>
        [DllImport("QuickScan_64.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi, ExactSpelling = true, ThrowOnUnmappableChar = true, BestFitMapping = false)]
        internal static extern IntPtr QSAppendConstraint(
            IntPtr a_pHandle,
            ref IntPtr a_apList,
            Int32 a_iConstraintType,
            IntPtr a_strSubPart,
            IntPtr a_strCondition);

        /// <summary>
        /// Same shape as QSAppendConstraint, but with two pin-number strings in place of a
        /// constraint type and its strings.
        /// </summary>
        [DllImport("QuickScan_64.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi, ExactSpelling = true, ThrowOnUnmappableChar = true, BestFitMapping = false)]
        internal static extern IntPtr QSAppendConnection(
            IntPtr a_pHandle,
            ref IntPtr a_apList,
            IntPtr a_strPin1Nr,
            IntPtr a_strPin2Nr);

        /// <summary>
        /// Returns an Int32 straight from native code; these declarations map it to no enum, so
        /// callers interpret the raw number.
        /// </summary>
        [DllImport("QuickScan_64.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi, ExactSpelling = true, ThrowOnUnmappableChar = true, BestFitMapping = false)]
        internal static extern Int32 QSGetPinTypeSuggestion(IntPtr a_pHandle, IntPtr a_strPinId);

        [DllImport("QuickScan_64.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi, ExactSpelling = true, ThrowOnUnmappableChar = true, BestFitMapping = false)]
        internal static extern Int32 QSGetNetTypeSuggestion(IntPtr a_pHandle, IntPtr a_strNetId);

        /// <summary>
        /// Like the other list destroyers, it takes the list pointer by ref and returns a one-byte
        /// bool.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        [DllImport("QuickScan_64.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi, ExactSpelling = true, ThrowOnUnmappableChar = true, BestFitMapping = false)]
        internal static extern bool QSDestroyChainList(IntPtr a_pHandle, ref IntPtr a_apList);

    }
}
