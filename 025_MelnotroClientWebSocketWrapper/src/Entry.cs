/*
 * Exposes a COM-visible object whose one method returns a new client WebSocket factory.
 */
using System.Runtime.InteropServices;

namespace Melnotro.ClientWebSocketWrapper
{
    [ClassInterface(ClassInterfaceType.None)]
    [ComVisible(true)]
    public class Entry
    {
        public object GetFactory()
        {
            return new ClientWebSocketFactory();
        }
    }
}
