using System.Runtime.InteropServices;

namespace RT_SchConstraintsManager
{
    /// <summary>
    /// A pin pair of the constraints data; its primitives are named by unique id.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ISchConstraintPinPair : ISchConstraintObject
    {
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsSource();
        void SetIsSource([MarshalAs(UnmanagedType.I1)] bool argIsSource);
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetPrimitiveUniqueId(int argIndex);
        int GetPrimitiveUniqueIdCount();
    }
}
