using System.Runtime.InteropServices;

namespace Rt_EDMS
{
    /// <summary>
    /// A file of a vault's item revision.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IULB_File : IEDM_Object
    {
    }
}
