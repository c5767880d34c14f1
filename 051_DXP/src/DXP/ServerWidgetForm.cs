using System.Windows.Forms;

namespace DXP
{
    /// <summary>
    /// The window of a widget that a server document shows over its views (the schematic's view-only
    /// and ESD badges): a plain form that a widget view (ServerDocumentWidgetView) hands the host;
    /// plug-ins put their control on it.
    /// </summary>
    public class ServerWidgetForm : Form
    {
    }
}
