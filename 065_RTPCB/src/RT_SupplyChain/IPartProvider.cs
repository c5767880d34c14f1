using System.Runtime.InteropServices;

namespace RT_SupplyChain
{
    /// <summary>
    /// A part provider of the supply chain manager. No file of the tree calls a member on it.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPartProvider
    {
    }
}
