/*
 * Declares two IUnknown-based COM interfaces shared with native code. The first takes a container
 * at initialisation and violations one at a time. The second exposes a report's rule set, options,
 * flags and counters through GetState_/SetState_ methods, and its per-rule-kind violation
 * containers through GetProp_/SetProp_. Each interface redeclares the five base wrapper methods
 * first and then lists its own members; native callers reach each member by vtable slot, so the
 * order is part of the binary contract. CheckForViolations takes a
 * ViolationReportDefs.IViolationGetter, whose AddViolation receives a raw nint, while
 * IViolationGetterImplementation.AddViolation takes a typed violation interface.
 */
using System;
using System.Runtime.InteropServices;
namespace ViolationReport_intf
{
    /// <summary>
    /// Its Guid differs from that of ViolationReportDefs.IViolationGetter, so QueryInterface treats
    /// the two getters as unrelated interfaces despite the shared AddViolation name.
    /// </summary>
    [ComVisible(true), Guid("852e560c-7ab8-512a-952a-a68ec3ca9341"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IViolationGetterImplementation : BaseImplementation_intf.IBaseImplementation
    {
        /// <summary>
        /// These are redeclared with new because inherited members are not laid out in a derived
        /// COM interface's vtable; they fill the first five slots after the three IUnknown slots.
        /// </summary>
        new nint GetOrCreateNativeWrapper();
        new void SetNativeWrapper(nint argValue);
        [return: MarshalAs(UnmanagedType.Interface)]
        new object GetOrCreateManagedWrapper();
        new void SetManagedWrapper([MarshalAs(UnmanagedType.Interface)] [In] object argValue);
        new void DoDispose([MarshalAs(UnmanagedType.I1)] bool argDestroyNativeWrapper);
        void InitAfterCreation([MarshalAs(UnmanagedType.Interface)] [In] AbstractContainer_intf.IContainerImplementation argContainer);
        /// <summary>
        /// Unlike IViolationGetter.AddViolation, which receives a raw nint, this takes the
        /// violation as a typed COM interface pointer.
        /// </summary>
        void AddViolation([MarshalAs(UnmanagedType.Interface)] [In] GenericViolation_intf.IViolationImplementation argViolation);
    }
    [ComVisible(true), Guid("f35cf556-3b6b-51db-8ec8-5e6469ecfaa8"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IViolationReportImplementation : BaseImplementation_intf.IBaseImplementation
    {
        new nint GetOrCreateNativeWrapper();
        new void SetNativeWrapper(nint argValue);
        [return: MarshalAs(UnmanagedType.Interface)]
        new object GetOrCreateManagedWrapper();
        new void SetManagedWrapper([MarshalAs(UnmanagedType.Interface)] [In] object argValue);
        new void DoDispose([MarshalAs(UnmanagedType.I1)] bool argDestroyNativeWrapper);
        /// <summary>
        /// Because the rule set is passed by ref, native code receives a pointer rather than a
        /// stack copy, and [In] limits marshaling to the inbound direction. The count is a 32-bit
        /// int and each flag is one byte.
        /// </summary>
        void InitAfterCreation([In] ref RT_PCB.TRuleSet argRuleSet, int argTotalViolationCount_Prev, [MarshalAs(UnmanagedType.I1)] bool argDoUpdateStatus, [MarshalAs(UnmanagedType.I1)] bool argCollectViolations, [MarshalAs(UnmanagedType.I1)] bool argShouldReleaseAdapter);
        /// <summary>
        /// Returns the rule set by value, while SetState_RuleSet and InitAfterCreation take it by
        /// reference; its layout must match the native struct either way.
        /// </summary>
        RT_PCB.TRuleSet GetState_RuleSet();
        ViolationReportDefs.TViolationReportOptionsSet GetState_Options();
        /// <summary>
        /// Each bool getter returns a single byte, so the native side must return a one-byte
        /// boolean, not a 4-byte BOOL or a VARIANT_BOOL.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_ReportViolatingPrimitives();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_ReportViolatedRule();
        int GetState_MaxViolationCount();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_MaxCountExceeded();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_PerformingBatchDRC();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_PerformingOnLineDRC();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_OneViolationPerPrimPerRuleKind();
        /// <summary>
        /// The setters form their own block of slots, so a getter and its setter are not neighbours
        /// in the vtable. SetState_RuleSet and SetState_TotalViolationCount sit further down, and
        /// the latter comes before its getter.
        /// </summary>
        void SetState_Options(ViolationReportDefs.TViolationReportOptionsSet argValue);
        void SetState_ReportViolatingPrimitives([MarshalAs(UnmanagedType.I1)] bool argValue);
        void SetState_ReportViolatedRule([MarshalAs(UnmanagedType.I1)] bool argValue);
        void SetState_MaxViolationCount(int argValue);
        void SetState_MaxCountExceeded([MarshalAs(UnmanagedType.I1)] bool argValue);
        void SetState_PerformingBatchDRC([MarshalAs(UnmanagedType.I1)] bool argValue);
        void SetState_PerformingOnLineDRC([MarshalAs(UnmanagedType.I1)] bool argValue);
        void SetState_OneViolationPerPrimPerRuleKind([MarshalAs(UnmanagedType.I1)] bool argValue);
        /// <summary>
        /// The no-argument Reset and the Reset that takes a primitive occupy consecutive slots in
        /// this order.
        /// </summary>
        void Reset();
        void Reset([MarshalAs(UnmanagedType.Interface)] [In] Datalib0_intf.IPrimitiveImplementation argBoard);
        void ResetViolationsForBoard([MarshalAs(UnmanagedType.Interface)] [In] Datalib0_intf.IPrimitiveImplementation argBoard);
        void DeleteAll();
        void SetState_RuleSet([In] ref RT_PCB.TRuleSet argRuleSet);
        /// <summary>
        /// The rule kind travels by value ahead of the two primitive interface pointers.
        /// </summary>
        void RemoveViolationForPrimitivePair(RT_PCB.TRuleKind argRuleKind, [MarshalAs(UnmanagedType.Interface)] [In] Datalib0_intf.IPrimitiveImplementation argP1, [MarshalAs(UnmanagedType.Interface)] [In] Datalib0_intf.IPrimitiveImplementation argP2);
        /// <summary>
        /// GetAllViolatingPrimitives and GetAllViolationPrimitives differ by one word but are
        /// separate slots. Neither returns a value, so any result can only come back through the
        /// container passed in.
        /// </summary>
        void GetAllViolatingPrimitives([MarshalAs(UnmanagedType.Interface)] [In] AbstractContainer_intf.IContainerImplementation argList);
        void GetAllViolationPrimitives([MarshalAs(UnmanagedType.Interface)] [In] AbstractContainer_intf.IContainerImplementation argList);
        void RemoveObjectFromReport([MarshalAs(UnmanagedType.Interface)] [In] Datalib0_intf.IPrimitiveImplementation argP);
        [return: MarshalAs(UnmanagedType.I1)]
        bool ViolationAlreadyReported([MarshalAs(UnmanagedType.Interface)] [In] GenericViolation_intf.IViolationImplementation argViolation);
        void AddViolation([MarshalAs(UnmanagedType.Interface)] [In] GenericViolation_intf.IViolationImplementation argViolation);
        void AddViolations([MarshalAs(UnmanagedType.Interface)] [In] AbstractContainer_intf.IContainerImplementation argViolations);
        void AssignWorkMode([MarshalAs(UnmanagedType.Interface)] [In] IViolationReportImplementation argViolationReport);
        /// <summary>
        /// There are three already-violated checks: a creepage variant with two primitives, then
        /// two RuleKindAlreadyViolated overloads. The overloads share a name only in C#; natively
        /// they are told apart by slot, with the single-primitive form first.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool RuleKindAlreadyViolated_For_Creepage([MarshalAs(UnmanagedType.Interface)] [In] Datalib0_intf.IPrimitiveImplementation argP1, [MarshalAs(UnmanagedType.Interface)] [In] Datalib0_intf.IPrimitiveImplementation argP2, RT_PCB.TRuleKind argRuleKind);
        [return: MarshalAs(UnmanagedType.I1)]
        bool RuleKindAlreadyViolated([MarshalAs(UnmanagedType.Interface)] [In] Datalib0_intf.IPrimitiveImplementation argP, RT_PCB.TRuleKind argRuleKind);
        [return: MarshalAs(UnmanagedType.I1)]
        bool RuleKindAlreadyViolated([MarshalAs(UnmanagedType.Interface)] [In] Datalib0_intf.IPrimitiveImplementation argP1, [MarshalAs(UnmanagedType.Interface)] [In] Datalib0_intf.IPrimitiveImplementation argP2, RT_PCB.TRuleKind argRuleKind);
        /// <summary>
        /// The options set is passed by value with no MarshalAs, so its declared layout must match
        /// the native parameter.
        /// </summary>
        void ReportViolationsForPrimitive([MarshalAs(UnmanagedType.Interface)] [In] Datalib0_intf.IPrimitiveImplementation argP, [MarshalAs(UnmanagedType.I1)] bool argResetReport, ViolationReportDefs.TReportOptionSet argOptions);
        void ReportViolationsForManualRouting([MarshalAs(UnmanagedType.Interface)] [In] Datalib0_intf.IPrimitiveImplementation argP, [MarshalAs(UnmanagedType.I1)] bool argResetReport);
        [return: MarshalAs(UnmanagedType.I1)]
        bool CollectViolationsFromRules([MarshalAs(UnmanagedType.Interface)] [In] Datalib0_intf.IPrimitiveImplementation argBoard);
        void PostProcess();
        void SetState_TotalViolationCount(int argValue);
        /// <summary>
        /// Violations are exposed per rule kind: the getter returns, and the setter takes, a
        /// container interface pointer selected by a RT_PCB.TRuleKind value.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        AbstractContainer_intf.IContainerImplementation GetProp_Violations(RT_PCB.TRuleKind argRuleKind);
        void SetProp_Violations(RT_PCB.TRuleKind argRuleKind, [MarshalAs(UnmanagedType.Interface)] [In] AbstractContainer_intf.IContainerImplementation argValue);
        int GetState_TotalViolationCount();
        [return: MarshalAs(UnmanagedType.Interface)]
        AbstractContainer_intf.IContainerImplementation GetProperty_PrimitivesToCheck();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_CollectViolations();
        void SetProperty_CollectViolations([MarshalAs(UnmanagedType.I1)] [In] bool argValue);
        [return: MarshalAs(UnmanagedType.Interface)]
        PrintedElectronics.Classes_intf.IPrintedElectronicsPrimitivesImplementation GetProperty_PrintedElectronicsTools();
        void SetProperty_PrintedElectronicsTools([MarshalAs(UnmanagedType.Interface)] [In] PrintedElectronics.Classes_intf.IPrintedElectronicsPrimitivesImplementation argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_ShouldReleaseAdapterOnDestroy();
        void SetProperty_ShouldReleaseAdapterOnDestroy([MarshalAs(UnmanagedType.I1)] [In] bool argValue);
        /// <summary>
        /// This second total-count getter sits apart from GetState_TotalViolationCount; both return
        /// a plain 32-bit int.
        /// </summary>
        int GetState_TotalViolationCount_All();
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsRuleValid([MarshalAs(UnmanagedType.Interface)] [In] Datalib0_intf.IPrimitiveImplementation argRule);
        /// <summary>
        /// Takes the rule and two primitives as interface pointers, a one-byte stop flag, and an
        /// IViolationGetter whose AddViolation receives a raw nint; the bool result comes back as
        /// one byte.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool CheckForViolations([MarshalAs(UnmanagedType.Interface)] [In] Datalib0_intf.IPrimitiveImplementation argRule, [MarshalAs(UnmanagedType.Interface)] [In] Datalib0_intf.IPrimitiveImplementation argPrim1, [MarshalAs(UnmanagedType.Interface)] [In] Datalib0_intf.IPrimitiveImplementation argPrim2, [MarshalAs(UnmanagedType.I1)] bool argStopOnFirst, [MarshalAs(UnmanagedType.Interface)] [In] ViolationReportDefs.IViolationGetter argddViolationCallback);
        /// <summary>
        /// TPrimPair travels by value as two pointer-sized fields: 16 bytes in a 64-bit process and
        /// 8 in a 32-bit one.
        /// </summary>
        void AddRemoveClearancePrims([In] ViolationReportDefs.TPrimPair argPrimPair);
        /// <summary>
        /// Both the subscribe and unsubscribe methods take the same board-typed primitive; any
        /// pairing between the two calls is up to the implementing class.
        /// </summary>
        void SubscribeToNotifications([MarshalAs(UnmanagedType.Interface)] [In] Datalib0_intf.IPrimitiveImplementation argBoard);
        void UnSubscribeFromNotifications([MarshalAs(UnmanagedType.Interface)] [In] Datalib0_intf.IPrimitiveImplementation argBoard);
    }
}
