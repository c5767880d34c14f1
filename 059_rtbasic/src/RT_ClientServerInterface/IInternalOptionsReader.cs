/*
 * Declares read access to registered internal options over COM. GetOptions returns the option
 * names as an IStrings list, and each name can then be passed to the type, description, value,
 * default-value and stage readers. Values and defaults have one reader per type: doubles and ints
 * cross as plain numbers and strings as BSTRs.
 */
using System.Runtime.InteropServices;
using RT_CommonInterfaces;

namespace RT_ClientServerInterface
{
    /// <summary>
    /// Reads the registered internal options by name: their values and defaults, type names
    /// ("bool", "double", "int", "string"), descriptions and release stages, and whether beta and
    /// dev features are enabled.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IInternalOptionsReader
    {
        [return: MarshalAs(UnmanagedType.Interface)]
        IStrings GetOptions();
        /// <summary>
        /// The returned type name tells which typed Read and ReadDefault pair fits the option. The
        /// declaration itself does not stop a caller from using a mismatched reader.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetOptionType([In, MarshalAs(UnmanagedType.BStr)] string argValueName);
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetOptionDescription([In, MarshalAs(UnmanagedType.BStr)] string argValueName);
        [return: MarshalAs(UnmanagedType.I1)]
        bool ReadBoolean([In, MarshalAs(UnmanagedType.BStr)] string argValueName);
        double ReadDouble([In, MarshalAs(UnmanagedType.BStr)] string argValueName);
        int ReadInteger([In, MarshalAs(UnmanagedType.BStr)] string argValueName);
        [return: MarshalAs(UnmanagedType.BStr)]
        string ReadString([In, MarshalAs(UnmanagedType.BStr)] string argValueName);
        /// <summary>
        /// The default readers mirror the value readers one for one, so an option's current value
        /// can be compared to its default with a matching pair of calls.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool ReadDefaultBoolean([In, MarshalAs(UnmanagedType.BStr)] string argValueName);
        double ReadDefaultDouble([In, MarshalAs(UnmanagedType.BStr)] string argValueName);
        int ReadDefaultInteger([In, MarshalAs(UnmanagedType.BStr)] string argValueName);
        [return: MarshalAs(UnmanagedType.BStr)]
        string ReadDefaultString([In, MarshalAs(UnmanagedType.BStr)] string argValueName);
        /// <summary>
        /// The stage checks take an option name, while IsBetaFeaturesEnabled and
        /// IsDevFeaturesEnabled below take none.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool InDevelopment([In, MarshalAs(UnmanagedType.BStr)] string argValueName);
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsReleased([In, MarshalAs(UnmanagedType.BStr)] string argValueName);
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsOptionInBetaStage([In, MarshalAs(UnmanagedType.BStr)] string argValueName);
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsBetaFeaturesEnabled();
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsDevFeaturesEnabled();
    }
}
