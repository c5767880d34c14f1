using System.Runtime.InteropServices;

namespace RT_Workspace
{
    /// <summary>
    /// The capabilities a document or project requires (configurator, toolchain, library ...), added as "Kind:Name" strings.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ICapabilityList
    {
        void AddFromString([MarshalAs(UnmanagedType.BStr)] string argValue);
    }
}
