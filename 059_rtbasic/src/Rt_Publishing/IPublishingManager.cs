using System.Runtime.InteropServices;

namespace Rt_Publishing
{
    /// <summary>
    /// The design data's publishing destinations (where documents are published to), by index.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPublishingManager
    {
        int GetDestinationCount();

        [return: MarshalAs(UnmanagedType.Interface)]
        IPublishingDestination GetDestination(int argIndex);
    }
}
