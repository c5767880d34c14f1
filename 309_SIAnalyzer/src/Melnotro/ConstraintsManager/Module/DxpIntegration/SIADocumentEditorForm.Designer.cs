namespace Melnotro.ConstraintsManager.Module.DxpIntegration
{
    using System.Drawing;
    using System.Windows.Forms;

    public partial class SIADocumentEditorForm
    {
        #region Windows Form Designer generated code

        // <summary>
        // Required method for Designer support - do not modify
        // the contents of this method with the code editor.
        // </summary>
        private void InitializeComponent()
        {
            this.WpfHost = new System.Windows.Forms.Integration.ElementHost();
            this.SuspendLayout();

            // wpfHost
            this.WpfHost.Dock = DockStyle.Fill;
            this.WpfHost.Location = new Point(0, 0);
            this.WpfHost.Name = "wpfHost";
            this.WpfHost.Size = new Size(300, 300);
            this.WpfHost.TabIndex = 0;
            this.WpfHost.Text = "wpfHost";
            this.WpfHost.Child = null;

            // CstrPainterForm
            this.BackColor = Color.LightGray;
            this.ClientSize = new Size(552, 416);
            this.Controls.Add(this.WpfHost);
            this.KeyPreview = true;
            this.Name = "CstrPainterForm";
            this.ResumeLayout(false);
        }
        #endregion
    }
}
