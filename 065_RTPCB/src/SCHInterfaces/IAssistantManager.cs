using System.Runtime.InteropServices;

namespace SCHInterfaces
{
    /// <summary>
    /// Host interface IAssistantManager (implemented by the schematic data model's AssistantManager).
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IAssistantManager
    {
        void Dispose();
        void Notify(IAssistantNotification notification);
    }
}
