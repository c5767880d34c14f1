/*
 * Declares the auto-zoom notification. GetCode takes its first slot and four placeholders follow,
 * so any member added later lands at a fixed vtable position.
 */
using SDFInterfaces;
using RT_ClientServerInterface;
using System.Runtime.InteropServices;

namespace SchViewNotifications
{
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("3F439C30-8AF2-43E7-8EAA-4B9D72C50693")]
    public interface IViewNotification_AutoZoom : IViewNotification
    {
        int GetCode();
        void DoNotUse_GetState_Component_0();
        void DoNotUse_GetState_OldLibReference_1();
        void DoNotUse_GetState_NewLibReference_2();
        void DoNotUse_GetState_ZoomRect_3();
    }
}
