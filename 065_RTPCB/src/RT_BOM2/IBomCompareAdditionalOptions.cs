/*
 * Declares the options that the Ex system-BOM compare takes. Mode, variant and part-choice flags
 * are get/set pairs, and the output options and ignored parameters are reached as sub-objects.
 */
using System.Runtime.InteropServices;
using RT_CommonInterfaces;

namespace RT_BOM2
{
    /// <summary>
    /// The host side of the options a BOM comparison runs with.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IBomCompareAdditionalOptions
    {
        TBomCompareMode GetMode();
        void SetMode(TBomCompareMode value);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetCompareWithAllTargetVariants();
        void SetCompareWithAllTargetVariants([MarshalAs(UnmanagedType.I1)] bool value);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetMoveSourcePartChoicesIntoAlternates();
        void SetMoveSourcePartChoicesIntoAlternates([MarshalAs(UnmanagedType.I1)] bool value);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetMoveTargetPartChoicesIntoAlternates();
        void SetMoveTargetPartChoicesIntoAlternates([MarshalAs(UnmanagedType.I1)] bool value);
        /// <summary>
        /// No setter for output options; changes go through the returned IBomCompareOutputOptions,
        /// which has its own setters.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IBomCompareOutputOptions GetOutputOptions();
        /// <summary>
        /// Returned as an IStrings from RT_CommonInterfaces. No setter is declared, so this getter
        /// is the only way to reach the list.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IStrings GetIgnoreParameters();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetIncludeSupplierData();
        void SetIncludeSupplierData([MarshalAs(UnmanagedType.I1)] bool value);
    }
}
