using System.Runtime.InteropServices;

namespace Rt_Schematic
{
    /// <summary>
    /// An object that carries a harness type (ports, sheet entries, harness entries): the type's
    /// name, and whether the object is a harness object.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IHarnessTypeHolder
    {
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_HarnessType();
        void SetState_HarnessType([MarshalAs(UnmanagedType.BStr)] string argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_IsHarnessObject();
    }
}
