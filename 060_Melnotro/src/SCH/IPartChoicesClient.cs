using System.Runtime.InteropServices;

namespace SCH
{
    /// <summary>
    /// The part choices client as the host calls it: through dispatch, by the DispIds its implementation carries (part choices of several components, their upsert, session and service address).
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IPartChoicesClient
    {
    }
}
