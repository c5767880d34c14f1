using System.Runtime.InteropServices;

namespace Rt_Schematic
{
    /// <summary>
    /// Host interface IComponentInfo (implemented by the schematic data model's SchDataComponentInfo).
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IComponentInfo
    {
        string AliasName { get; }
        string ComponentName { get; }
        string Description { get; }
        int Offset { get; }
        int PartCount { get; }
        string GetState_Description();
        int GetState_Offset();
        int GetState_PartCount();
    }
}
