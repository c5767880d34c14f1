using System.Windows.Forms;

namespace Melnotro.WebAppIWebBrowser.Forms
{
    /// <summary>The header panel of a browser scene: a label showing the scene's caption (Header).</summary>
    public class BrowserSceneHeaderForm : SynchronizedBaseForm
    {
        private readonly Label headerLabel = new Label { Dock = DockStyle.Fill };

        public BrowserSceneHeaderForm()
        {
            Controls.Add(headerLabel);
        }

        public string Header
        {
            get => headerLabel.Text;
            set => headerLabel.Text = value;
        }
    }
}
