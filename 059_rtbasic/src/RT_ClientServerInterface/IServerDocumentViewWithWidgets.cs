using System;
using System.Runtime.InteropServices;
using rt_basic;

namespace RT_ClientServerInterface
{
    /// <summary>
    /// A document view that shows widgets (small views such as the view-only indicator) over its
    /// content. AddWidget returns the id that SetWidgetVisibility takes.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IServerDocumentViewWithWidgets : IServerDocumentView
    {
        int AddWidget([In, MarshalAs(UnmanagedType.Interface)] IServerDocumentView argWidgetView, [In] TRect argRect, [In] int argCornerRadius);
        void SetWidgetVisibility([In] int argWidgetId, [In, MarshalAs(UnmanagedType.I1)] bool argVisible);
    }
}
