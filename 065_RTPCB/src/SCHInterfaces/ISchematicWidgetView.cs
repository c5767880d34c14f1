using System.Runtime.InteropServices;
using rt_basic;
using RT_ClientServerInterface;

namespace SCHInterfaces
{
    /// <summary>
    /// A small view drawn over a schematic document (the view-only indicator, the ESD
    /// indicator): where it sits and how round its corners are.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ISchematicWidgetView : IServerDocumentView
    {
        TRect GetWidgetLocationRect();
        int GetWidgetCornerRadius();
    }
}
