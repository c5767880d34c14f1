using System.Runtime.InteropServices;

namespace RT_SupplyChain
{
    /// <summary>
    /// The manufacturer parts selected in a part search.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IManufacturerPartsCollection
    {
        int GetCount();
        [return: MarshalAs(UnmanagedType.Interface)]
        IManufacturerPart GetManufacturerPart(int argIndex);
    }
}
