using System.Runtime.InteropServices;

namespace Rt_Schematic
{
    /// <summary>
    /// Host interface IComponentFullInfo (implemented by the schematic data model's SchDataComponentFullInfo).
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IComponentFullInfo : IComponentInfo
    {
        string Parameters { get; }
        string ParametersVisibility { get; }
    }
}
