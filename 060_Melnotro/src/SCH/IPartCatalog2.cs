using System.Runtime.InteropServices;

namespace SCH
{
    /// <summary>
    /// The part catalog service as the host calls it: through dispatch, by the DispIds its implementation carries (part choices, part sources, permissions, dynamic data, session and service address).
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IPartCatalog2
    {
    }
}
