using System.Runtime.InteropServices;

namespace SCHInterfaces
{
    /// <summary>
    /// Host interface IDesignatorOwner: a schematic object that carries a designator (components,
    /// harness cables and labels, parametrized wires, schematic blocks) and can lock it.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDesignatorOwner
    {
        [return: MarshalAs(UnmanagedType.Interface)]
        IDesignator GetState_Designator();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_DesignatorLocked();
        void SetState_DesignatorLocked([MarshalAs(UnmanagedType.I1)] bool value);
        void ResetDesignator();
    }
}
