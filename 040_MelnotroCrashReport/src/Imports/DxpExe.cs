/*
 * Binds functions exported by the host process's main executable to managed delegates and exposes
 * each one through a static wrapper. The static constructor looks up every export by name with
 * Kernel32Dll.GetProcedureDelegate and stores the result in a readonly field. An export that is
 * absent leaves its field null, and so does an unavailable main module for all of them. Each
 * wrapper then falls back: void calls do nothing, queries return false, and out strings come back
 * empty with a zero address.
 */
using System;
using System.Diagnostics;
using System.Runtime.InteropServices;

namespace Melnotro.CrashReport.Imports
{
    internal static class DxpExe
    {
        /// <summary>
        /// Each delegate mirrors a native export's signature. String parameters cross as BSTRs,
        /// which the marshaller converts in both directions, including for out parameters.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        private delegate void ClientApiSetErrorInfoDelegate([MarshalAs(UnmanagedType.BStr)] string errorMsg,
            [MarshalAs(UnmanagedType.BStr)] string errorReport, IntPtr errorAddr);

        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        private delegate void ClientApiHandleExceptionDelegate([MarshalAs(UnmanagedType.BStr)] string message);

        /// <summary>
        /// The flag arrives through an out parameter rather than a return value, so the wrapper
        /// reads it after the call.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        private delegate void ClientApiIsErrorInfoSetDelegate(out bool result);

        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        private delegate void ClientApiGetLastErrorInfoDelegate([MarshalAs(UnmanagedType.BStr)] out string errorMessage,
            [MarshalAs(UnmanagedType.BStr)] out string errorStackTrace, out IntPtr errorAddress);

        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        private delegate void ClientApiIsExternalErrorSetDelegate(out bool result);

        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        private delegate void ClientApiGetExternalErrorInfoDelegate([MarshalAs(UnmanagedType.BStr)] out string errorStackTrace);

        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        private delegate bool ClientApiIsAdvancedCallstackAvailableDelegate();

        /// <summary>
        /// The exception-pointers address is passed through untouched. The out string this produces
        /// has the same shape as the input of ClientApiProcessPreparedExceptionCallstackDelegate
        /// below.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        private delegate bool ClientApiPrepareExceptionCallstackDelegate([In] IntPtr exceptionPointers, [MarshalAs(UnmanagedType.BStr)] out string preparedCallstack);

        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        private delegate bool ClientApiProcessPreparedExceptionCallstackDelegate([In, MarshalAs(UnmanagedType.BStr)] string preparedCallstack, [MarshalAs(UnmanagedType.BStr)] out string callstack);

        private delegate void ClientApiSetSoftErrorInfoDelegate([MarshalAs(UnmanagedType.BStr)] string errorMsg);

        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        private delegate bool ClientApiClearErrorInfoDelegate();

        /// <summary>
        /// Each field is null until the static constructor resolves its export, and it stays null
        /// if the lookup fails.
        /// </summary>
        private static readonly ClientApiSetErrorInfoDelegate? SetErrorInfoDelegate;

        private static readonly ClientApiHandleExceptionDelegate? HandleExceptionDelegate;

        private static readonly ClientApiIsErrorInfoSetDelegate? IsErrorInfoSet;

        private static readonly ClientApiGetLastErrorInfoDelegate? GetLastErrorInfo;

        private static readonly ClientApiIsExternalErrorSetDelegate? IsExternalErrorSet;

        private static readonly ClientApiGetExternalErrorInfoDelegate? GetExternalErrorInfo;

        private static readonly ClientApiIsAdvancedCallstackAvailableDelegate? IsAdvancedCallstackAvailable;

        private static readonly ClientApiPrepareExceptionCallstackDelegate? PrepareExceptionCallstack;

        private static readonly ClientApiProcessPreparedExceptionCallstackDelegate? ProcessPreparedExceptionCallstack;

        private static readonly ClientApiSetSoftErrorInfoDelegate? SetSoftErrorInfo;

        private static readonly ClientApiClearErrorInfoDelegate? ClearErrorInfo;

        /// <summary>
        /// Runs once, before the first access to any member of this class, so every wrapper sees
        /// fully resolved fields.
        /// </summary>
        static DxpExe()
        {
            // The main module is the process executable, so lookups search the host program's
            // exports, not this assembly's.
            var processModule = Process.GetCurrentProcess().MainModule;
            if (processModule == null)
            {
                // Returning here leaves every delegate null, which puts every wrapper on its
                // fallback path.
                return;
            }

            // A loaded module's base address is also its module handle, which GetProcAddress
            // accepts directly.
            var dxpExeModuleHandle = processModule.BaseAddress;
            SetErrorInfoDelegate = Kernel32Dll.GetProcedureDelegate<ClientApiSetErrorInfoDelegate>(dxpExeModuleHandle, "ClientAPI_SetErrorInfo");
            HandleExceptionDelegate = Kernel32Dll.GetProcedureDelegate<ClientApiHandleExceptionDelegate>(dxpExeModuleHandle, "ClientAPI_HandleException");
            IsErrorInfoSet = Kernel32Dll.GetProcedureDelegate<ClientApiIsErrorInfoSetDelegate>(dxpExeModuleHandle, "ClientAPI_IsErrorInfoSet");
            GetLastErrorInfo = Kernel32Dll.GetProcedureDelegate<ClientApiGetLastErrorInfoDelegate>(dxpExeModuleHandle, "ClientAPI_GetLastErrorInfo");
            IsExternalErrorSet = Kernel32Dll.GetProcedureDelegate<ClientApiIsExternalErrorSetDelegate>(dxpExeModuleHandle, "ClientAPI_IsExternalErrorSet");
            GetExternalErrorInfo = Kernel32Dll.GetProcedureDelegate<ClientApiGetExternalErrorInfoDelegate>(dxpExeModuleHandle, "ClientAPI_GetExternalErrorInfo");
            IsAdvancedCallstackAvailable = Kernel32Dll.GetProcedureDelegate<ClientApiIsAdvancedCallstackAvailableDelegate>(dxpExeModuleHandle, "ClientAPI_IsAdvancedCallstackAvailable");
            PrepareExceptionCallstack = Kernel32Dll.GetProcedureDelegate<ClientApiPrepareExceptionCallstackDelegate>(dxpExeModuleHandle, "ClientAPI_PrepareExceptionCallstack");
            ProcessPreparedExceptionCallstack = Kernel32Dll.GetProcedureDelegate<ClientApiProcessPreparedExceptionCallstackDelegate>(dxpExeModuleHandle, "ClientAPI_ProcessPreparedExceptionCallstack");
            SetSoftErrorInfo = Kernel32Dll.GetProcedureDelegate<ClientApiSetSoftErrorInfoDelegate>(dxpExeModuleHandle, "ClientAPI_SetSoftErrorInfo");
            ClearErrorInfo = Kernel32Dll.GetProcedureDelegate<ClientApiClearErrorInfoDelegate>(dxpExeModuleHandle, "ClientAPI_ClearErrorInfo");
        }

        /// <summary>
        /// This does nothing when the export was not found, and the caller gets no signal that
        /// nothing was recorded.
        /// </summary>
        public static void ClientApiSetErrorInfo(string errorMsg, string errorReport, IntPtr errorAddr)
        {
            SetErrorInfoDelegate?.Invoke(errorMsg, errorReport, errorAddr);
        }

        public static void ClientApiHandleException(string message)
        {
            HandleExceptionDelegate?.Invoke(message);
        }

        /// <summary>
        /// It returns false both when the export is missing and when the host reports no error.
        /// Callers cannot tell these two cases apart.
        /// </summary>
        public static bool ClientApiIsErrorInfoSet()
        {
            if (IsErrorInfoSet == null)
            {
                return false;
            }
            IsErrorInfoSet(out var result);
            return result;
        }

        /// <summary>
        /// All three out values are assigned on every path. Without the export they are empty
        /// strings and IntPtr.Zero, never null.
        /// </summary>
        public static void ClientApiGetLastErrorInfo(out string errorMessage, out string errorStackTrace, out IntPtr errorAddress)
        {
            if (GetLastErrorInfo == null)
            { 
                errorMessage = string.Empty;
                errorStackTrace = string.Empty;
                errorAddress = IntPtr.Zero;
                return;
            }
            GetLastErrorInfo(out errorMessage, out errorStackTrace, out errorAddress);
        }

        /// <summary>
        /// As with ClientApiIsErrorInfoSet, a missing export and a negative answer both yield
        /// false.
        /// </summary>
        public static bool ClientApiIsExternalErrorSet()
        {
            if (IsExternalErrorSet == null)
            {
                return false;
            }
            IsExternalErrorSet(out var result);
            return result;
        }

        /// <summary>
        /// A missing export yields an empty string rather than null, so callers can use the result
        /// without a null check.
        /// </summary>
        public static void ClientApiGetExternalErrorInfo(out string errorStackTrace)
        {
            if (GetExternalErrorInfo == null)
            {
                errorStackTrace = string.Empty;
                return;
            }
            GetExternalErrorInfo(out errorStackTrace);
        }

        /// <summary>
        /// A missing export is reported as no advanced callstack support.
        /// </summary>
        public static bool ClientApiIsAdvancedCallstackAvailable()
        {
            if (IsAdvancedCallstackAvailable == null)
            {
                return false;
            }
            return IsAdvancedCallstackAvailable();
        }

        /// <summary>
        /// It returns false with an empty string when the export is missing, the same shape as a
        /// native failure.
        /// </summary>
        public static bool ClientApiPrepareExceptionCallstack(IntPtr exceptionPointers, out string preparedCallstack)
        {
            if (PrepareExceptionCallstack == null)
            {
                preparedCallstack = string.Empty;
                return false;
            }
            return PrepareExceptionCallstack(exceptionPointers, out preparedCallstack);
        }

        /// <summary>
        /// The input is normally the string produced by ClientApiPrepareExceptionCallstack; it has
        /// the same fallback of false and an empty string.
        /// </summary>
        public static bool ClientApiProcessPreparedExceptionCallstack(string preparedCallstack, out string callstack)
        {
            if (ProcessPreparedExceptionCallstack == null)
            {
                callstack = string.Empty;
                return false;
            }
            return ProcessPreparedExceptionCallstack(preparedCallstack, out callstack);
        }

        /// <summary>
        /// This does nothing when the export is absent.
        /// </summary>
        public static void ClientApiSetSoftErrorInfo(string errorMsg)
        {
            SetSoftErrorInfo?.Invoke(errorMsg);
        }

        /// <summary>
        /// The native boolean result is discarded, so callers cannot see whether clearing
        /// succeeded.
        /// </summary>
        public static void ClientApiClearErrorInfo()
        {
            ClearErrorInfo?.Invoke();
        }
    }
}
