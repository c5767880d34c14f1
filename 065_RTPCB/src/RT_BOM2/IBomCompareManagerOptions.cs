/*
 * Extends the BOM manager setters with compare settings: flag pairs for system, added and removed
 * parameters and for supplier data, plus three name lists. Each list is read with a count and an
 * indexed getter, and grows one name at a time through an Add call. No remove or clear is
 * declared.
 */
using System.Runtime.InteropServices;

namespace RT_BOM2
{
    /// <summary>
    /// The options of a BOM compare manager: the BOM options and the parameters compared.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IBomCompareManagerOptions : IBomManagerOptions
    {
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetIncludeSystemParameters();
        void SetIncludeSystemParameters([MarshalAs(UnmanagedType.I1)] bool value);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetShowAddedParameters();
        void SetShowAddedParameters([MarshalAs(UnmanagedType.I1)] bool value);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetShowRemovedParameters();
        void SetShowRemovedParameters([MarshalAs(UnmanagedType.I1)] bool value);
        /// <summary>
        /// Compared parameters: read them with this count and GetParameterForComparison(index), and
        /// add them with AddParameterForComparison.
        /// </summary>
        int GetParameterForComparisonCount();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetParameterForComparison(int index);
        void AddParameterForComparison([MarshalAs(UnmanagedType.BStr)] string parameterName);
        /// <summary>
        /// Ignored parameters follow the same count, get and add pattern, with arg-prefixed
        /// argument names.
        /// </summary>
        int GetComparisonIgnoreParametersCount();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetComparisonIgnoreParameters(int argIndex);
        void AddComparisonIgnoreParameters([MarshalAs(UnmanagedType.BStr)] string argParameterName);
        /// <summary>
        /// Allowed parameters follow the same pattern again.
        /// </summary>
        int GetAllowedParameterCount();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetAllowedParameter(int index);
        void AddAllowedParameter([MarshalAs(UnmanagedType.BStr)] string parameterName);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetIncludeSupplierData();
        void SetIncludeSupplierData([MarshalAs(UnmanagedType.I1)] bool value);
    }
}
