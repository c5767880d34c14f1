using System.Runtime.InteropServices;
using Rt_Schematic;

namespace SCHInterfaces
{
    /// <summary>
    /// The engine side of a parameter set (a directive of parameters placed on a net or blanket): its
    /// name, style and orientation, whether it marks a differential pair, and whether it has been
    /// imported to the constraint manager.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IParameterSet : IParametrizedGroup, IGraphicalObject, IBasicContainer
    {
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_Name();
        void SetState_Name([MarshalAs(UnmanagedType.BStr)] string value);
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_DisplayString();
        TParameterSetStyle GetState_Style();
        void SetState_Style(TParameterSetStyle style);
        TRotationBy90 GetState_Orientation();
        void SetState_Orientation(TRotationBy90 value);
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsDifferentialPair();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_IsImportedToConstraintManager();
        void SetState_IsImportedToConstraintManager([MarshalAs(UnmanagedType.I1)] bool value);
    }
}
