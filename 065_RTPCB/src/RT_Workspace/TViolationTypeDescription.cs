using System.Runtime.InteropServices;
using RT_ClientServerInterface;

namespace RT_Workspace
{
    /// <summary>
    /// What the product features report about one ERC violation kind: whether it is supported, its
    /// localized description, its group and the report level it has by default.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct TViolationTypeDescription
    {
        [MarshalAs(UnmanagedType.I1)]
        public bool Supported;
        [MarshalAs(UnmanagedType.BStr)]
        public string Description;
        public TErrorGroup Group;
        public TErrorLevel DefaultLevel;
    }
}
