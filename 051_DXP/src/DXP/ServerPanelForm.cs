using System.Windows.Forms;

namespace DXP
{
    /// <summary>
    /// The window of a server panel: a plain form that a panel view (ServerPanelView) shows in the
    /// host's panel frame; plug-ins derive from it or put their control on it.
    /// </summary>
    public class ServerPanelForm : Form
    {
    }
}
