/*
 * Declares a COM-visible rule contract, reached only through IUnknown, that exposes a rule's kind,
 * two scope expressions, enabled flag, net scope, priority, check layer and aggregate flag as
 * getter/setter pairs. Check tests a pair of primitives and returns its outcome as a safe
 * container.
 */
using System;
using System.Runtime.InteropServices;
using PCBDataModel.Interfaces.DataModel;
using PCBDataModel.Interfaces.Primitive;
using PCBDataModel.Interfaces.SafeContainer;
using RT_PCB;
using Basic;

namespace PCBRuleSystem.Interfaces.Rule
{
    /// <summary>
    /// As an InterfaceIsIUnknown interface, the declaration order of its members fixes the vtable
    /// slots that native callers use. Members must therefore not be reordered or inserted mid-list.
    /// The Guid is the identity clients query for.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("F0889BE3-D5DB-4A3F-8351-140C99B4C74F")]
    public interface IPCBDM_Rule
    {
        TRuleKind GetProperty_RuleKind();
        void SetProperty_RuleKind(TRuleKind argValue);

        /// <summary>
        /// Both scope expressions cross as BSTR in each direction, so native code sees
        /// COM-allocated strings.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetProperty_Scope1Expression();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetProperty_Scope2Expression();
        void SetProperty_Scope1Expression([In, MarshalAs(UnmanagedType.BStr)] string argValue);
        void SetProperty_Scope2Expression([In, MarshalAs(UnmanagedType.BStr)] string argValue);

        /// <summary>
        /// I1 marshals the bool as a single byte rather than the default four-byte Win32 BOOL, so
        /// native implementations must use a one-byte type.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_Enabled();
        void SetProperty_Enabled([In, MarshalAs(UnmanagedType.I1)] bool argValue);

        int GetProperty_NetScope();
        void SetProperty_NetScope(int argValue);

        int GetProperty_Priority();
        void SetProperty_Priority([In] int argValue);

        TV7_Layer GetProperty_CheckLayer();
        void SetProperty_CheckLayer(TV7_Layer argCheckLayer);

        /// <summary>
        /// Both primitives and the returned container cross as COM interface pointers.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCBDM_SafeContainer Check([In, MarshalAs(UnmanagedType.Interface)] IPCBDM_Primitive argPrim1, [In, MarshalAs(UnmanagedType.Interface)] IPCBDM_Primitive argPrim2);

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_IsAggregateRule();
        void SetProperty_IsAggregateRule([In, MarshalAs(UnmanagedType.I1)] bool argValue);
    }
}
