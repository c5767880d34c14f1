/*
 * Defines byte-sized option enums with First/Last constants that bound their ranges, a struct
 * holding two pointers, and a single-method COM interface. CheckForViolations on the violation
 * report takes that interface as a parameter.
 */
using System;
using System.Runtime.InteropServices;
namespace ViolationReportDefs
{
    public enum TReportOption : byte
    {
        optDisableSameNetClearanceRuleFilter = 0,
        optStopOnFirst = 1,
        optSkipPostProcess = 2,
        optSkipOnlineCreepage = 3,
        /// <summary>
        /// This member gets the implicit value 4, one past optSkipOnlineCreepage.
        /// TReportOptionConsts.Last names it, so a loop from First to Last covers five values, 0
        /// through 4.
        /// </summary>
        eReportOption_NoDisplay,
    }
    public static class TReportOptionConsts
    {
        public const TReportOption First = TReportOption.optDisableSameNetClearanceRuleFilter;
        public const TReportOption Last = TReportOption.eReportOption_NoDisplay;
    }
    public enum TViolationReportOptions : byte
    {
        eViolatingPrimitives = 0,
        eViolatedRule = 1
    }
    public static class TViolationReportOptionsConsts
    {
        public const TViolationReportOptions First = TViolationReportOptions.eViolatingPrimitives;
        public const TViolationReportOptions Last = TViolationReportOptions.eViolatedRule;
    }
    /// <summary>
    /// Uses the default sequential layout: two nint fields back to back, 16 bytes in a 64-bit
    /// process and 8 in a 32-bit one.
    /// </summary>
    public struct TPrimPair
    {
        public nint Prim1;
        public nint Prim2;
    }
    [ComVisible(true), Guid("7EB53EAA-FD07-4F9E-A0C6-52A20880C272"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IViolationGetter
    {
        /// <summary>
        /// The violation arrives as a raw pointer-sized value, not as a typed interface.
        /// </summary>
        void AddViolation(nint argViolation);
    }
}
