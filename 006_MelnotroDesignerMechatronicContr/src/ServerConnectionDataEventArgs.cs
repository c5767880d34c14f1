using System;


namespace Melnotro.Designer.Mechatronic.Contracts
{
    /// <summary>
    /// This class serves as a container for connection data for communication between a remote client and a broadcaster.
    /// </summary>
    public class ServerConnectionDataEventArgs : EventArgs
    {
        /// <summary>
        /// Initializes a new instance of the ServerConnectionDataEventArgs class.
        /// </summary>
        /// <param name="serverConnectionData"></param>
        public ServerConnectionDataEventArgs(ServerConnectionData serverConnectionData)
        {
            // A null argument leaves Data null. Otherwise the receiver gets a shallow clone, so
            // changing its scalar fields does not affect the sender's instance.
            if (serverConnectionData != null)
            {
                // Only the top-level object is copied; Workspaces stays shared with the sender's
                // instance.
                Data = (ServerConnectionData)serverConnectionData.Clone();
            }
        }

        /// <summary>
        /// Carried server connection data between the remote client and the broadcaster.
        /// </summary>
        public ServerConnectionData Data { get; private set; }

        /// <summary>
        /// Indicates that the remote host scheduled a switch to custom server.
        /// </summary>
        public bool SwitchToCustomServerScheduled { get; set; }
    }
}
