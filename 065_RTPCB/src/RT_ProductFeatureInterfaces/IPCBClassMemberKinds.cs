using System;
using System.Runtime.InteropServices;
namespace RT_ProductFeatureInterfaces
{
    /// <summary>
    /// Class Member Kinds.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("8AE4B77A-A724-40F8-9B95-5AA59DAB18BB")]
    public interface IPCBClassMemberKinds
    {
        /// <summary>
        /// Returns <code>True</code> if Design Channel available
        /// </summary>
        /// <returns></returns>
        [return: MarshalAs(UnmanagedType.I1)]
        Boolean DesignChannel();

        /// <summary>
        /// Returns <code>True</code> if Object Class available
        /// </summary>
        /// <returns></returns>
        [return: MarshalAs(UnmanagedType.I1)]
        Boolean ObjectClass();

        /// <summary>
        /// Returns <code>True</code> if Signal Class available
        /// </summary>
        /// <returns></returns>
        [return: MarshalAs(UnmanagedType.I1)]
        Boolean Signal();

        /// <summary>
        /// Returns <code>True</code> if FromTo Class available
        /// </summary>
        /// <returns></returns>
        [return: MarshalAs(UnmanagedType.I1)]
        Boolean FromTo();
    }
}
