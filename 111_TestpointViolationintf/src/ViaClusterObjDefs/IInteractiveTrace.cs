/*
 * Declares a COM-visible trace contract giving its net, required width and via size, a test via,
 * via templates between two layers, readable and settable routing and via-target layers, and
 * corners read by index through GetCrns and GetCrn.
 */
using System.Runtime.InteropServices;
using RT_PCB;

namespace ViaClusterObjDefs;

[ComVisible(true)]
[Guid("EB19907E-4B8D-4634-AFA4-025BF84C285A")]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
public interface IInteractiveTrace
{
    int GetRequiredViaSize();
    int GetRequiredWidth();
    [return: MarshalAs(UnmanagedType.Interface)]
    IPCB_Net GetNet();
    [return: MarshalAs(UnmanagedType.Interface)]
    IPCB_Via GetTemplateViaBetweenLayers([In] TV7_LayerWrapper argLowLayer, [In] TV7_LayerWrapper argHighLayer);
    [return: MarshalAs(UnmanagedType.Interface)]
    IPCB_Via GetTestVia();
    TV7_LayerWrapper GetRoutingLayer();
    void SetRoutingLayer([In] TV7_LayerWrapper argValue);
    TV7_LayerWrapper GetViaTargetLayer();
    void SetViaTargetLayer([In] TV7_LayerWrapper argValue);
    int GetCrns();

    /// <summary>
    /// Pairs with GetCrns, which gives the count of corners to index over.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    ITraceCorner GetCrn(int argIdx);
}
