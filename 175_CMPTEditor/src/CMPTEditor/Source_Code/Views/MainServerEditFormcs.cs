using System.Windows.Forms;
using CMPTEditor.Ele_ments;
using DXP;

namespace CMPTEditor.Source_Code.Views
{
    /// <summary>
    /// The editor form of a component template document's view: the host shows it in its document
    /// frame; it holds the editor's control.
    /// </summary>
    public class MainServerEditFormcs : ServerEditorForm
    {
        public MainServerEditFormcs()
        {
            Controls.Add(ViewControl);
        }

        public MainViewControl ViewControl { get; } = new MainViewControl { Dock = DockStyle.Fill };
    }
}
