using System.Runtime.InteropServices;

namespace RT_Comparison.Interfaces
{
    /// <summary>
    /// The ICMP_ConflictingChange interface represents a conflicting change between two objects
    /// compared through the ICMP_BoardCompareApi interface. The Mine and Theirs
    /// properties indicate the asserted and the new changes respectively.
    /// The Resolved property specifies which difference should be accepted.
    /// </summary>
    [ComVisible(true),
    Guid("A585ED54-E3EB-4ECF-832A-63A11186CFE5"),
    InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ICMP_ConflictingChange
    {
        /// <summary>
        /// Mine and Theirs are the two competing differences for the same object; Resolved is the
        /// one chosen to be accepted.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]ICMP_ObjectDifference GetMine();
        [return: MarshalAs(UnmanagedType.Interface)]ICMP_ObjectDifference GetTheirs();
        [return: MarshalAs(UnmanagedType.Interface)]ICMP_ObjectDifference GetResolved();

        /// <summary>
        /// Sets the accepted difference directly; the two methods below pick Mine or Theirs.
        /// </summary>
        void SetResolved([In, MarshalAs(UnmanagedType.Interface)]ICMP_ObjectDifference argChangeToAccept);
        void ResolveUsingMine();
        void ResolveUsingTheirs();
        /// <summary>
        /// The result crosses as a one-byte boolean.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]bool IsResolved();
    }
}
