using System.Windows.Forms;

namespace DXP
{
    /// <summary>
    /// The window of a server document's editor view: a plain form that an editor view
    /// (ServerDocumentEditorView) shows in the host's document frame; plug-ins put their control
    /// on it.
    /// </summary>
    public class ServerEditorForm : Form
    {
    }
}
