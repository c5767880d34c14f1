using System.Runtime.InteropServices;

namespace ProjectVariants_intf
{
    /// <summary>
    /// The host's data of a project variant.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IVariantDataImplementation
    {
    }
}
