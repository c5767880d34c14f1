using System.Runtime.InteropServices;

namespace RT_CommonInterfaces
{
    /// <summary>
    /// A subcircuit from a reuse block of the vault: who published it and when (an OLE date).
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IVaultSubcircuitInfo : ISubcircuitInfo
    {
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetDescription();

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetCreatedByName();

        double GetLastModified();
        /// <summary>The reuse block's item (its model's vault, item and revision).</summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IFullItemGUID GetBlockFullItemGUID();
    }
}
