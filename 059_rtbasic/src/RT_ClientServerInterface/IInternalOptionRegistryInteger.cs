using System.Runtime.InteropServices;

namespace RT_ClientServerInterface
{
    /// <summary>
    /// A whole-number option registered through IInternalOptions.RegisterInteger; its range is set
    /// on it after registration.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IInternalOptionRegistryInteger : IInternalOptionRegistry
    {
        [return: MarshalAs(UnmanagedType.Interface)]
        IInternalOptionRegistryInteger WithMaxValue([In] int argValue);
        [return: MarshalAs(UnmanagedType.Interface)]
        IInternalOptionRegistryInteger WithMinValue([In] int argValue);
        [return: MarshalAs(UnmanagedType.Interface)]
        IInternalOptionRegistryInteger WithRange([In] int argMinValue, [In] int argMaxValue);
    }
}
