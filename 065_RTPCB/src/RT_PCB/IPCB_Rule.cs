/*
 * Declares the COM view of a design rule. It covers the rule's two scope expressions, its kind,
 * net scope and layer kind, its name and comment, and its flags. It also offers operations that
 * test primitives against the rule and report violations, with both one-primitive and
 * two-primitive forms of scope checking alongside IsUnary. Descriptor and summary strings give
 * text forms of the rule and of a single violation for display.
 */
using System;
using System.Runtime.InteropServices;
using Basic;

namespace RT_PCB
{
    /// <summary>
    /// Member order follows IPCB_PolygonConnectStyleRule (IPCB_PolygonConnectStyleRule.cs), which lists the slots of this interface in turn;
    /// the native side binds by slot, so keep the order and add new members only at the end.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPCB_Rule : IPCB_Primitive
    {
        /// <summary>
        /// Strings here are returned through default COM string marshalling, and each call hands
        /// the caller a new managed string.
        /// </summary>
        string GetState_Scope1Expression();

        string GetState_Scope2Expression();

        TRuleKind GetState_RuleKind();

        TNetScope GetState_NetScope();

        TRuleLayerKind GetState_LayerKind();

        string GetState_Comment();

        string GetState_Name();

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_DRCEnabled();

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_DefinedByLogicalDocument();

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_IsAdvanced();

        /// <summary>
        /// [In] makes the expression an input-only argument, and the same applies to the second
        /// scope setter.
        /// </summary>
        void SetState_Scope1Expression([In] string argValue);

        void SetState_Scope2Expression([In] string argValue);

        void SetState_RuleKind(TRuleKind argValue);

        void SetState_NetScope(TNetScope argValue);

        void SetState_LayerKind(TRuleLayerKind argValue);

        void SetState_Comment(string argValue);

        void SetState_Name(string argValue);

        void SetState_DRCEnabled([MarshalAs(UnmanagedType.I1)] bool argValue);

        void SetState_DefinedByLogicalDocument([MarshalAs(UnmanagedType.I1)] bool argValue);

        void SetState_IsAdvanced([MarshalAs(UnmanagedType.I1)] bool argValue);

        /// <summary>
        /// The result is a 16-bit unsigned value, so it ranges from 0 to 65535.
        /// </summary>
        ushort Priority();

        [return: MarshalAs(UnmanagedType.I1)]
        bool ScopeKindIsValid(TScopeKind argScopeKind);

        /// <summary>
        /// Scope1Includes and Scope2Includes take one primitive each and test it against the first
        /// and second scope respectively, returning a one-byte flag.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool Scope1Includes([MarshalAs(UnmanagedType.Interface)] IPCB_Primitive argP);

        [return: MarshalAs(UnmanagedType.I1)]
        bool Scope2Includes([MarshalAs(UnmanagedType.Interface)] IPCB_Primitive argP);

        /// <summary>
        /// This check takes two primitives, as CheckBinaryScope does below, while CheckUnaryScope
        /// takes one.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool NetScopeMatches([MarshalAs(UnmanagedType.Interface)] IPCB_Primitive argP1, [MarshalAs(UnmanagedType.Interface)] IPCB_Primitive argP2);

        [return: MarshalAs(UnmanagedType.I1)]
        bool CheckBinaryScope([MarshalAs(UnmanagedType.Interface)] IPCB_Primitive argP1, [MarshalAs(UnmanagedType.Interface)] IPCB_Primitive argP2);

        [return: MarshalAs(UnmanagedType.I1)]
        bool CheckUnaryScope([MarshalAs(UnmanagedType.Interface)] IPCB_Primitive argP);

        int GetState_CollisionExpansion();

        string GetState_DataSummaryString();

        string GetState_ShortDescriptorString();

        string GetState_ScopeDescriptorString();

        string GetState_ViolationDescriptorString([MarshalAs(UnmanagedType.Interface)] IPCB_Violation argV);

        /// <summary>
        /// The first ActualCheck overload returns one violation interface for a pair of primitives.
        /// Each overload has its own slot in the order declared, so the two must not swap places.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_Violation ActualCheck([MarshalAs(UnmanagedType.Interface)] IPCB_Primitive argP1, [MarshalAs(UnmanagedType.Interface)] IPCB_Primitive argP2);

        /// <summary>
        /// The second overload takes a list for violations and returns a one-byte flag instead of a
        /// single violation object.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool ActualCheck([MarshalAs(UnmanagedType.Interface)] IPCB_Primitive argP1, [MarshalAs(UnmanagedType.Interface)] IPCB_Primitive argP2, [MarshalAs(UnmanagedType.Interface)] rt_basic.IInterfaceList argViolations);

        [return: MarshalAs(UnmanagedType.I1)]
        bool IsUnary();

        /// <summary>
        /// The StringBuilder is marshalled as a writable wide-character buffer sized by its
        /// capacity. The caller must reserve enough capacity before the call to hold whatever the
        /// native side writes.
        /// </summary>
        void Export_ToParameters_IPCB_Rule([MarshalAs(UnmanagedType.LPWStr)] System.Text.StringBuilder argParams);

        string GetWhatsThisHelpString();

        [return: MarshalAs(UnmanagedType.I1)]
        bool IsValid();
    }
}
