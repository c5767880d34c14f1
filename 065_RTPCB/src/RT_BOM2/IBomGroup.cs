using System.Runtime.InteropServices;

namespace RT_BOM2
{
    /// <summary>
    /// A BOM component that groups other components.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IBomGroup : IBomComponent
    {
        [return: MarshalAs(UnmanagedType.Interface)]
        IBomComponentList GetComponents();
    }
}
