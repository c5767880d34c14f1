/*
 * Declares one IUnknown COM interface per view notification kind, each deriving from
 * IViewNotification and declaring GetCode as its first own member. Only two kinds add a payload:
 * the parameterless kind returns its server document and the primitive kind returns a PCB
 * primitive, each as an interface pointer. Every other kind exposes nothing but its code, so a
 * receiver that needs more about, say, a layer or selection change gets it from no member here.
 */
using System.Runtime.InteropServices;
using RT_ClientServerInterface;

namespace PCBViewNotificationsInterface
{
    /// <summary>
    /// The notifications a board view receives, one interface per kind (Consts holds their codes).
    /// The tree reads GetCode on all of them, the server document of the parameterless one and the
    /// primitive of the primitive one; it reads nothing else on them.
    /// </summary>
    [ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IViewNotification_NoParameter : IViewNotification
    {
        /// <summary>
        /// GetCode is declared again in each interface because COM interop does not place a base
        /// interface's members in a derived interface's vtable; declaring it here puts it in the
        /// first slot after IUnknown's three, where the native object answers it.
        /// </summary>
        int GetCode();
        /// <summary>
        /// The document comes back as a COM interface pointer; it is the only member here besides
        /// the code.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IServerDocument GetServerDocument();
    }

    [ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IViewNotification_Primitive : IViewNotification
    {
        /// <summary>
        /// Slot order matters here too: GetCode first, then the primitive getter; swapping them
        /// would make each call reach the other method.
        /// </summary>
        int GetCode();
        [return: MarshalAs(UnmanagedType.Interface)]
        RT_PCB.IPCB_Primitive GetState_IPCBPrimitive();
    }

    /// <summary>
    /// The arc, circle, line, octagon, rect and rotated-rect kinds expose no coordinates through
    /// these interfaces; each offers just its code.
    /// </summary>
    [ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IViewNotification_Arc : IViewNotification
    {
        int GetCode();
    }

    [ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IViewNotification_BoardFlipped : IViewNotification
    {
        int GetCode();
    }

    /// <summary>
    /// The window center and extents kinds likewise carry no point or size values here, only the
    /// code.
    /// </summary>
    [ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IViewNotification_ChangeWindowCenter : IViewNotification
    {
        int GetCode();
    }

    [ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IViewNotification_ChangeWindowExtents : IViewNotification
    {
        int GetCode();
    }

    [ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IViewNotification_Circle : IViewNotification
    {
        int GetCode();
    }

    [ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IViewNotification_Color : IViewNotification
    {
        int GetCode();
    }

    [ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IViewNotification_DisplayMode : IViewNotification
    {
        int GetCode();
    }

    [ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IViewNotification_FilterContrastAdjustment : IViewNotification
    {
        int GetCode();
    }

    [ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IViewNotification_Layer : IViewNotification
    {
        int GetCode();
    }

    [ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IViewNotification_Line : IViewNotification
    {
        int GetCode();
    }

    [ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IViewNotification_NetAdjusted : IViewNotification
    {
        int GetCode();
    }

    [ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IViewNotification_Octagon : IViewNotification
    {
        int GetCode();
    }

    /// <summary>
    /// Pin pairs changed and pin pairs created are separate interfaces, neither exposing the pin
    /// pairs.
    /// </summary>
    [ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IViewNotification_PinPairsChanged : IViewNotification
    {
        int GetCode();
    }

    [ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IViewNotification_PinPairsCreated : IViewNotification
    {
        int GetCode();
    }

    [ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IViewNotification_Rect : IViewNotification
    {
        int GetCode();
    }

    [ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IViewNotification_RotatedRect : IViewNotification
    {
        int GetCode();
    }

    [ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IViewNotification_ScreenDisplay : IViewNotification
    {
        int GetCode();
    }

    /// <summary>
    /// Selection and selection-filter changes are separate kinds; neither exposes the selection
    /// itself through its interface.
    /// </summary>
    [ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IViewNotification_SelectionChanged : IViewNotification
    {
        int GetCode();
    }

    [ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IViewNotification_SelectionFilterChanged : IViewNotification
    {
        int GetCode();
    }

    /// <summary>
    /// Union primitive update and union update are distinct interfaces, both reduced to GetCode
    /// here.
    /// </summary>
    [ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IViewNotification_UnionPrimitiveUpdate : IViewNotification
    {
        int GetCode();
    }

    [ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IViewNotification_UnionUpdate : IViewNotification
    {
        int GetCode();
    }

    [ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IViewNotification_UpdateLogicalCursorPosition : IViewNotification
    {
        int GetCode();
    }

    [ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IViewNotification_ViewStateChanged : IViewNotification
    {
        int GetCode();
    }
}
