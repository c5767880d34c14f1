/*
 * Declares library-view notifications as COM slots that follow IViewNotifier's. Every one returns
 * void, so a notification hands nothing back to its sender.
 */
using Rt_Schematic;
using System.Runtime.InteropServices;

namespace SCHInterfaces
{
    /// <summary>
    /// Host interface ILibraryViewNotifier (implemented by the schematic data model's LibraryViewNotifier).
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ILibraryViewNotifier : IViewNotifier
    {
        void Notify_AddComponent(ISchComponent argSchComponent);
        void Notify_RemoveComponent(ISchComponent argSchComponent);
        void Notify_RemoveCurrentDisplayMode(ISchComponent argSchComponent);
        void Notify_ClearZoomingInfo();
        void Notify_ZoomComponent();
        void Notify_RemoveCurrentPart(ISchComponent argSchComponent);
        /// <summary>
        /// Both library references cross as strings in the default interop form for COM interfaces,
        /// a BSTR.
        /// </summary>
        void Notify_RenameComponent(string argOldLibReference, string argNewLibReference);
        void Notify_StoreZoomingInfo(TMyRect argZoomRect);
    }
}
