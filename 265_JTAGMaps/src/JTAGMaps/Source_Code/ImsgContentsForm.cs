using System.Windows.Forms;
using CSharpPlugin;
using DXP;

namespace JTAGMaps.Source_Code
{
    /// <summary>
    /// The JTAG Maps panel: it clears the net colours of the focused project's schematic sheets,
    /// showing its progress sheet by sheet.
    /// </summary>
    public class ImsgContentsForm : ServerPanelForm
    {
        private readonly JTAGMapsServerModule module;
        private readonly ProgressBar progress = new ProgressBar { Dock = DockStyle.Top, Step = 1 };
        private readonly Label status = new Label { Dock = DockStyle.Top };

        public ImsgContentsForm(JTAGMapsServerModule module)
        {
            this.module = module;
            Text = "JTAG Maps";
            var clear = new Button { Text = "Clear colors", Dock = DockStyle.Top };
            clear.Click += (sender, e) => module.ClearUnderlineColorSchNets(progress, status);
            Controls.Add(status);
            Controls.Add(progress);
            Controls.Add(clear);
        }
    }
}
