/*
 * Holds a connection flag fixed at construction; the class does not derive from EventArgs.
 */
namespace Melnotro.Comments.Contracts.Events
{
    public class ConnectionChangedArgs
    {
        public ConnectionChangedArgs(bool isConnected)
        {
            IsConnected = isConnected;
        }

        public bool IsConnected { get; }
    }
}
