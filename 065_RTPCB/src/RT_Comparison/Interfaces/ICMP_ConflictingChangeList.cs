using System.Runtime.InteropServices;

namespace RT_Comparison.Interfaces
{
    /// <summary>
    /// The ICMP_ConflictingChangeList interface is an indexed collection of ICMP_ConflictingChange
    /// objects that are used to resolve conflicts identified by the ICMP_BoardCompareApi interface.
    /// This object is returned by the ICMP_BoardCompareApi:DetectConflicts interface.
    /// To resolve all the conflicts through code, use the the ICMP_BoardCompareApi:ResolveConflicts.
    /// </summary>
    [ComVisible(true),
    Guid("58FE08F6-6E3C-46FC-AC81-00F3B39C8054"),
    InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ICMP_ConflictingChangeList
    {
        /// <summary>
        /// Items are read by integer index together with GetCount.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]ICMP_ConflictingChange Get(int argIndex);
        int GetCount();

        /// <summary>
        /// Add and Delete change the indexes of later items, so index loops that delete while
        /// iterating can skip entries.
        /// </summary>
        void Add([In, MarshalAs(UnmanagedType.Interface)]ICMP_ConflictingChange argConflictingChange);
        void Delete(int argIndex);
        void ClearAll();
    }
}
