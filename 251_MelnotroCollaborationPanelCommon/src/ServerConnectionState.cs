/*
 * Two-value connection status carried by ServerConnectionArgs.
 */
namespace Melnotro.CollaborationPanel.Common
{
    public enum ServerConnectionState
    {
        Connected,
        Disconnected
    }
}
