/*
 * Declares the COM vtable interface to the data of one project variant, set up from a workspace
 * project variant through InitAfterCreation. Queries are keyed by a component's unique ID or a
 * parameter name passed as a BStr, and each returns a one-byte bool.
 */
using System.Runtime.InteropServices;

namespace ProjectVariants_intf
{
    /// <summary>
    /// The host's data of a project variant.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IVariantDataImplementation : BaseImplementation_intf.IBaseImplementation
    {
        void InitAfterCreation([MarshalAs(UnmanagedType.Interface)] RT_Workspace.IProjectVariant argProjectVariant);
        /// <summary>
        /// GetComment and GetProjectParameter write their text through a ref BStr, which is
        /// marshalled both ways. The bool result and the string come back together.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)] bool GetComment([MarshalAs(UnmanagedType.BStr)] string argUniqueCompID, [MarshalAs(UnmanagedType.BStr)] ref string argResultString);
        [return: MarshalAs(UnmanagedType.I1)] bool SetComment([MarshalAs(UnmanagedType.BStr)] string argUniqueCompID, [MarshalAs(UnmanagedType.BStr)] string argValue);
        [return: MarshalAs(UnmanagedType.I1)] bool NotFitted([MarshalAs(UnmanagedType.BStr)] string argUniqueCompID);
        [return: MarshalAs(UnmanagedType.I1)] bool HasVariation([MarshalAs(UnmanagedType.BStr)] string argUniqueCompID);
        [return: MarshalAs(UnmanagedType.I1)] bool GetProjectParameter([MarshalAs(UnmanagedType.BStr)] string argParamName, [MarshalAs(UnmanagedType.BStr)] ref string argResultString);
        [return: MarshalAs(UnmanagedType.I1)] bool HasParameterVariation([MarshalAs(UnmanagedType.BStr)] string argParamName);
        [return: MarshalAs(UnmanagedType.I1)] bool GetProperty_FAllowVariationPastMaskDirect();
    }
}
