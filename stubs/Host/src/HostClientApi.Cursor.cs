// Stands in for the native host program's client API (RT_ClientServerInterface.IClientAPI_Interface):
// the busy cursor a long command shows. There is no pointer to show it on: begun and ended, nothing shows.
using RT_ClientServerInterface;

namespace Host
{
    public partial class HostClientApi
    {
        void IClientAPI_Interface.BeginCursor(int argCursor)
        {
        }

        void IClientAPI_Interface.EndCursor()
        {
        }
    }
}
