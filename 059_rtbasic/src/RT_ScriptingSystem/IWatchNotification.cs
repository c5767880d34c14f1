/*
 * Declares the COM-facing scripting contracts: a watch notification that extends the client-server
 * notification with a code, an expression and an ID; byte-sized enums for debugger state,
 * startup-procedure kind and user function type, each with First/Last bounds; and a delegate whose
 * result is marshaled as a COM interface.
 */
using System.Runtime.InteropServices;

namespace RT_ScriptingSystem
{
    /// <summary>
    /// Callers bind only through the vtable of this IUnknown interface, so the order in which these
    /// getters are declared is part of the binary contract.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(true)]
    [System.Runtime.InteropServices.GuidAttribute("1604F30D-68FD-4757-A299-C47FF44AB71E")]
    [System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    public interface IWatchNotification : RT_ClientServerInterface.INotification
    {
        int GetCode();
        /// <summary>
        /// The expression comes back as a BSTR, which the receiving side then owns and must free.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(UnmanagedType.BStr)]
        string GetExpression();
        int GetID();
    }

    public enum TDebuggerState : byte
    {
        dsDisabled = 0,
        dsReady = 1,
        dsRunning = 2,
        dsPaused = 3
    }
    public static class TDebuggerStateConsts
    {
        public const TDebuggerState First = TDebuggerState.dsDisabled;
        public const TDebuggerState Last = TDebuggerState.dsPaused;
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
    public delegate object TScriptItemFunc();

    public enum TStartupProcKind : byte
    {
        spkForm = 0,
        spkProcedure = 1,
        spkModule = 2
    }
    public static class TStartupProcKindConsts
    {
        public const TStartupProcKind First = TStartupProcKind.spkForm;
        public const TStartupProcKind Last = TStartupProcKind.spkModule;
    }

    public enum TUserFuncType : byte
    {
        ePStrRBool = 0,
        ePStr2RBool = 1,
        ePDoubleRDouble = 2,
        ePDouble2RBool = 3,
        ePDouble4RBool = 4,
        ePIntRBool = 5,
        eRDouble = 6,
        eRStr = 7,
        eRBool = 8
    }
    public static class TUserFuncTypeConsts
    {
        public const TUserFuncType First = TUserFuncType.ePStrRBool;
        public const TUserFuncType Last = TUserFuncType.eRBool;
    }
}
