/*
 * Declares the host's internal-option store over COM. It checks and reads named options, reads
 * feature switches with a caller-given default, registers a boolean option, defines typed features
 * and removes them by name. Each DefineFeature method takes the owning server name, the feature
 * name, its TStateOfFeature, separate public and beta default values, a description and a related
 * option name, and returns a one-byte bool.
 */
using System;
using System.Runtime.InteropServices;

namespace RT_ClientServerInterface
{
    /// <summary>
    /// Internal options and feature switches of the host, got through DxpImports.ClientApiGetInternalOptions.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IInternalOptions
    {
        [return: MarshalAs(UnmanagedType.I1)]
        bool OptionExists([In, MarshalAs(UnmanagedType.BStr)] string argOptionName);
        /// <summary>
        /// ReadBoolean and ReadInteger take only a name and no default. OptionExists is the
        /// separate call for learning whether the name is known.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool ReadBoolean([In, MarshalAs(UnmanagedType.BStr)] string argOptionName);
        int ReadInteger([In, MarshalAs(UnmanagedType.BStr)] string argOptionName);
        /// <summary>
        /// Unlike ReadBoolean, the caller supplies argDefault here, passed as a one-byte bool.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool ReadFeatureBoolean([In, MarshalAs(UnmanagedType.BStr)] string argFeatureName, [In, MarshalAs(UnmanagedType.I1)] bool argDefault);
        /// <summary>
        /// Registers a boolean option with its default and description in one call, and returns an
        /// IInternalOptionRegistryBoolean pointer for it.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IInternalOptionRegistryBoolean RegisterBoolean([In, MarshalAs(UnmanagedType.BStr)] string argOptionName, [In, MarshalAs(UnmanagedType.I1)] bool argDefault, [In, MarshalAs(UnmanagedType.BStr)] string argDescription);
        [return: MarshalAs(UnmanagedType.I1)]
        bool DefineFeatureBoolean([In, MarshalAs(UnmanagedType.BStr)] string argServerName, [In, MarshalAs(UnmanagedType.BStr)] string argName, [In] TStateOfFeature argState, [In, MarshalAs(UnmanagedType.I1)] bool argPublicDefaultValue, [In, MarshalAs(UnmanagedType.I1)] bool argBetaDefaultValue, [In, MarshalAs(UnmanagedType.BStr)] string argDescription, [In, MarshalAs(UnmanagedType.BStr)] string argRelatedOption);
        [return: MarshalAs(UnmanagedType.I1)]
        bool DefineFeatureDouble([In, MarshalAs(UnmanagedType.BStr)] string argServerName, [In, MarshalAs(UnmanagedType.BStr)] string argName, [In] TStateOfFeature argState, [In] double argPublicDefaultValue, [In] double argBetaDefaultValue, [In, MarshalAs(UnmanagedType.BStr)] string argDescription, [In, MarshalAs(UnmanagedType.BStr)] string argRelatedOption);
        /// <summary>
        /// Only the integer variant carries argMinValue and argMaxValue, as plain ints after the
        /// description fields; the double and string variants take no range.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool DefineFeatureInteger([In, MarshalAs(UnmanagedType.BStr)] string argServerName, [In, MarshalAs(UnmanagedType.BStr)] string argName, [In] TStateOfFeature argState, [In] int argPublicDefaultValue, [In] int argBetaDefaultValue, [In, MarshalAs(UnmanagedType.BStr)] string argDescription, [In, MarshalAs(UnmanagedType.BStr)] string argRelatedOption, [In] int argMinValue, [In] int argMaxValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool DefineFeatureString([In, MarshalAs(UnmanagedType.BStr)] string argServerName, [In, MarshalAs(UnmanagedType.BStr)] string argName, [In] TStateOfFeature argState, [In, MarshalAs(UnmanagedType.BStr)] string argPublicDefaultValue, [In, MarshalAs(UnmanagedType.BStr)] string argBetaDefaultValue, [In, MarshalAs(UnmanagedType.BStr)] string argDescription, [In, MarshalAs(UnmanagedType.BStr)] string argRelatedOption);
        /// <summary>
        /// Takes only the feature name, while the Define calls also take a server name.
        /// </summary>
        void RemoveFeature([In, MarshalAs(UnmanagedType.BStr)] string argName);
    }
}
