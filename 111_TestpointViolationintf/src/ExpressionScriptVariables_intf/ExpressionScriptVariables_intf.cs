/*
 * Declares two COM-visible interfaces for an expression engine and the evaluator objects it
 * creates, both reachable across the managed/native boundary. The engine's methods take a board as
 * a primitive interface, accept user constants and script functions, check an expression's syntax,
 * run a query into a caller-supplied container, test one primitive, and expose indexed counters
 * for user functions. CreateEvaluator links the two interfaces, and the evaluator adds only
 * Evaluate beyond the shared wrapper and disposal members. All strings cross as BSTRs, flags as
 * one-byte booleans, indices and counts as 32-bit integers and times as 64-bit integers.
 */
#pragma warning disable
#nullable disable
using static RT_BAS.Pascal;
using static RT_BAS.PascalTypes;
using static RT_BAS.ScannerTypes;
using static RT_BAS.Utils;
using static RT_Generic.Generic;
using EventSender_intf;
using ExpressionScriptVariables_intf;
using System;
using System.Runtime.InteropServices;

namespace ExpressionScriptVariables_intf
{
    /// <summary>
    /// ComVisible with InterfaceIsIUnknown exposes a vtable-only interface identified by the Guid.
    /// The methods below take slots in the order written, so reordering, inserting or removing a
    /// member, or changing the Guid, changes what a native caller binds to.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(true)]
    [System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    [System.Runtime.InteropServices.Guid("6dcb1b35-e8db-5cc8-851b-577b2734b250")]
    public interface IPCBExpressionEngineImplementation : BaseImplementation_intf.IBaseImplementation
    {
        /// <summary>
        /// These get/set pairs carry the link to the native counterpart as a raw IntPtr, which
        /// interop passes through unmarshaled, and the managed counterpart as a COM interface
        /// pointer.
        /// </summary>
        System.IntPtr GetOrCreateNativeWrapper();
        void SetNativeWrapper(System.IntPtr argValue);
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        object GetOrCreateManagedWrapper();
        void SetManagedWrapper([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argValue);
        /// <summary>
        /// The flag is marshaled as a one-byte boolean (I1) rather than the four-byte default, so
        /// the matching native signature must take a single byte.
        /// </summary>
        void DoDispose([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argDestroyNativeWrapper);
        void InitAfterCreation();
        /// <summary>
        /// This overload of the parameterless InitAfterCreation gets its own vtable slot
        /// immediately after it. The board is passed as an interface pointer and the flag as a
        /// one-byte boolean.
        /// </summary>
        void InitAfterCreation([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argUseExpressionEngineX);
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetProperty_Board();
        void SetProperty_Board([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
        /// <summary>
        /// The OnError value is exchanged as a raw IntPtr, so interop applies no marshaling or
        /// reference counting to it either way.
        /// </summary>
        System.IntPtr GetProperty_OnError();
        void SetProperty_OnError([System.Runtime.InteropServices.In] System.IntPtr argValue);
        void AddUserConst([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP);
        void RemoveUserConst([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP);
        void SetPrimitiveToCheck([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP);
        void SetOnTopSolderMaskRecursionTrap([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
        /// <summary>
        /// The expression arrives as a string-list container. The three ref parameters are in/out,
        /// so the callee can write back a line, a character position and a BSTR message alongside
        /// the one-byte boolean result.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool CheckSyntax([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] StringListContainer_intf.IStringListContainerImplementation argExpression, ref int argErrLine, ref int argErrChar, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] ref string argErrMessage);
        void AddScriptFunction([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string argName, [System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string argScript);
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool CallFunction([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string argName);
        /// <summary>
        /// argQueryResult is an [In] interface pointer, so the caller owns the container and any
        /// results must be written into that object, not returned through the parameter.
        /// argWholeLibrary is a one-byte boolean.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool RunQuery([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string argQuery, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argWholeLibrary, [System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argQueryResult);
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool PrimitiveMatches([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);
        /// <summary>
        /// Returns the evaluator interface declared below, built from a BSTR name and a BSTR
        /// source.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        ExpressionScriptVariables_intf.IPCBExpressionEvaluatorImplementation CreateEvaluator([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string argName, [System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string argSource);
        /// <summary>
        /// GetUserFuncListCount gives the number of entries that the four getters below index with
        /// the 32-bit argI. These declarations set no index base or bounds check.
        /// </summary>
        void ResetUserFuncListCallsAndTime();
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)]
        int GetUserFuncListCount();
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)]
        int GetUserFuncNCalls([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] int argI);
        /// <summary>
        /// Total time is returned as a 64-bit integer (I8), while call counts are 32-bit.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I8)]
        long GetUserFuncTotalTime([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] int argI);
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetUserFuncName([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] int argI);
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetUserFuncDescription([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] int argI);
        void DRCBegin();
        void DRCEnd();
    }

    /// <summary>
    /// This interface has its own Guid and the same IUnknown vtable rules, so member order here is
    /// also binary layout.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(true)]
    [System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    [System.Runtime.InteropServices.Guid("43c4acef-033b-5872-a8a9-9add81b76986")]
    public interface IPCBExpressionEvaluatorImplementation : BaseImplementation_intf.IBaseImplementation
    {
        System.IntPtr GetOrCreateNativeWrapper();
        void SetNativeWrapper(System.IntPtr argValue);
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        object GetOrCreateManagedWrapper();
        void SetManagedWrapper([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argValue);
        void DoDispose([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argDestroyNativeWrapper);
        /// <summary>
        /// The result crosses as a one-byte boolean. Evaluate takes no arguments, so anything it
        /// evaluates must already be held by the evaluator object.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool Evaluate();
    }
}
