using Rt_Schematic;
using System.Runtime.InteropServices;

namespace SCHInterfaces
{
    /// <summary>
    /// Host interface ISchHarnessLayoutDrawing (implemented by the schematic data model's SchHarnessLayoutDrawing).
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ISchHarnessLayoutDrawing : ISchHarnessDocument
    {
        IHarnessBundleContent GetBundleContent(ISchHarnessBundle bundle);
        Rt_Schematic.ISch_HarnessBundleContent GetBundleContent(Rt_Schematic.ISch_HarnessBundle bundle);
    }
}
