using System.Runtime.InteropServices;

namespace RT_SchConstraintsManager
{
    /// <summary>
    /// A member of a schematic net group: the packed scope it stands for, as its unique id.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ISchNetGroupMember
    {
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetUniqueId();
    }
}
