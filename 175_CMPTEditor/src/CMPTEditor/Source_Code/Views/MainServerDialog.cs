using System.Windows.Forms;
using CMPTEditor.Ele_ments;

namespace CMPTEditor.Source_Code.Views
{
    /// <summary>
    /// The editor shown on its own (ShowCMPTEditor), with no server document: a window holding the
    /// editor's control.
    /// </summary>
    public class MainServerDialog : Form
    {
        public MainServerDialog()
        {
            Text = "Component Template Editor";
            Controls.Add(ViewControl);
        }

        public MainViewControl ViewControl { get; } = new MainViewControl { Dock = DockStyle.Fill };
    }
}
