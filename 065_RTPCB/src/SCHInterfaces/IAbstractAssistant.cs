/*
 * Declares one COM method through which an IAssistantNotification is passed in as an interface
 * pointer.
 */
using System.Runtime.InteropServices;


namespace SCHInterfaces;

[ComVisible(true)]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[Guid("F8FCF042-C493-43F3-81A1-F0A2EC71CB13")]
public interface IAbstractAssistant
{
    void HandleNotification(
        [In][MarshalAs(UnmanagedType.Interface)]
        IAssistantNotification argNotification
    );
}
