using System.Windows.Forms;
using System.Windows.Forms.Integration;
using DXP;

namespace PDNAnalyzer.DxpIntegration
{
    /// <summary>The PDN analysis document's editor form: its WPF view is hosted in <see cref="WpfHost"/>.</summary>
    public class PDNADocumentEditorForm : ServerEditorForm
    {
        public PDNADocumentEditorForm()
        {
            WpfHost = new ElementHost { Dock = DockStyle.Fill };
            Controls.Add(WpfHost);
        }

        public ElementHost WpfHost { get; }
    }
}
