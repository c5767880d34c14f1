using System;
using System.Runtime.InteropServices;
using Basic;
using RT_Workspace;
using rt_basic;

namespace Rt_Schematic
{
    /// <summary>
    /// COM contract for an object that owns an indexed list of associated harness components. It
    /// derives from no other interface, so its vtable holds just these members in declaration
    /// order, and that order must be kept. The Set and Add members return a one-byte boolean
    /// success flag instead of raising an error, so callers must check the result. Index arguments
    /// are plain 32-bit integers with no range check visible here.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("37DE27CB-4B59-457E-B860-B081EC90020F")]
    public interface ISch_HarnessAssociatedPartsOwner
    {
        /// <summary>
        /// Gets the number of the associated parts.
        /// </summary>
        System.Int32 GetAssociatedPartsCount();

        /// <summary>
        /// Gets the associated part by its index.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        ISch_HarnessComponent GetAssociatedPart(System.Int32 argIndex);

        /// <summary>
        /// Gets the very first associated part.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        ISch_HarnessComponent GetFirstAssociatedPart();

        /// <summary>
        /// Replaces the associated part with the new one.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool SetAssociatedPart(System.Int32 argIndex, [In, MarshalAs(UnmanagedType.Interface)] ISch_HarnessComponent argPart);

        /// <summary>
        /// Sets the very first associated part.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool SetFirstAssociatedPart([In, MarshalAs(UnmanagedType.Interface)] ISch_HarnessComponent argPart);

        /// <summary>
        /// Adds the new associated part.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool AddAssociatedPart([In, MarshalAs(UnmanagedType.Interface)] ISch_HarnessComponent argPart);

        /// <summary>
        /// Removes one of the associated parts.
        /// </summary>
        void RemoveAssociatedPart(System.Int32 argIndex);

        /// <summary>
        /// Removes all the associated parts.
        /// </summary>
        void RemoveAllAssociatedParts();
    }
}
