using System.Runtime.InteropServices;

namespace RT_SupplyChain
{
    /// <summary>
    /// A manufacturer part found by a part search: its id, manufacturer, part number, description, image, datasheet links and parameters.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IManufacturerPart
    {
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetID();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetManufacturerName();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetManufacturerPartNumber();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetDescription();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetImageURL();
        int GetDatasheetUrlsCount();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetDatasheetUrlAt(int argIndex);
        int GetParametersCount();
        [return: MarshalAs(UnmanagedType.Interface)]
        Rt_MelnotroLibrary.IItemParameter GetParameterAt(int argIndex);
        /// <summary>The provider the part was found by, or null.</summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IPartProviderInfo GetProviderInfo();
    }
}
