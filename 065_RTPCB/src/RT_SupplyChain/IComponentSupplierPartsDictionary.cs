using System.Runtime.InteropServices;

namespace RT_SupplyChain
{
    /// <summary>
    /// The supplier links of a batch of managed components, by component. No file of the tree calls a member on it.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IComponentSupplierPartsDictionary
    {
    }
}
