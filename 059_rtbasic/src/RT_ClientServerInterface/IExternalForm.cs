using System;
using System.Runtime.InteropServices;

namespace RT_ClientServerInterface
{
    /// <summary>
    /// A form the host embeds in one of its windows. The slot order is the one that
    /// RT_PcbPrint.IPcbPrint_PropertiesForm redeclares ahead of its own members.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IExternalForm
    {
        void SetParentWindow([MarshalAs(UnmanagedType.Interface)] IExternalFormHolder argParentWindow);
        void ParentWindowCreated();
        void ParentWindowDestroyed();
        void GetBounds(ref int argLeft, ref int argTop, ref int argWidth, ref int argHeight);
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetCaption();
        nint GetHandle();
        void Hide();
        void SetBounds(int argLeft, int argTop, int argWidth, int argHeight);
        void SetFocus();
        void Show();
        void FocusFirstTabStop();
    }
}
