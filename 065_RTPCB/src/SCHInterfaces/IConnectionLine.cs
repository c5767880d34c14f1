using System.Runtime.InteropServices;

namespace SCHInterfaces
{
    /// <summary>
    /// Host interface IConnectionLine (implemented by the schematic data model's SchConnectionLine).
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IConnectionLine : ISchLine
    {
        bool GetState_IsInferred();
        string GetState_DisplayString();
        void SetState_IsInferred(bool value);
        void SetState_DisplayString(string? value);
        void SetState_ConnectionType_Start(Rt_Schematic.TConnectionNodeType connectionType);
        void SetState_ConnectionType_End(Rt_Schematic.TConnectionNodeType connectionType);
        // The kinds of its ends, as the schematic painter (146) reads them; the data model's line gives them.
        Rt_Schematic.TConnectionNodeType GetState_ConnectionType_Start();
        Rt_Schematic.TConnectionNodeType GetState_ConnectionType_End();
    }
}
