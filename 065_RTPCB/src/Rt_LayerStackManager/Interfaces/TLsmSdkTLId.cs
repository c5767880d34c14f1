using System.Runtime.InteropServices;

namespace Rt_LayerStackManager.Interfaces
{
    /// <summary>
    /// A transmission line is named by the impedance profile, layer and stack it belongs to; each
    /// part is a braced GUID string.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct TLsmSdkTLId
    {
        [MarshalAs(UnmanagedType.BStr)]
        public string ProfileId;
        [MarshalAs(UnmanagedType.BStr)]
        public string LayerId;
        [MarshalAs(UnmanagedType.BStr)]
        public string StackId;
    }
}
