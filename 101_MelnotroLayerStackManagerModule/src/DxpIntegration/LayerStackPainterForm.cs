/*
 * Windows Forms shell for the layer stack painter: one ElementHost filling the form, initially
 * empty.
 */
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.Integration;
using DXP;

namespace Melnotro.LayerStackManager.Module.DxpIntegration;

public class LayerStackPainterForm : BaseForm
{
    public ElementHost WpfHost;

    public LayerStackPainterForm()
    {
        InitializeComponent();
    }

    private void InitializeComponent()
    {
        this.WpfHost = new System.Windows.Forms.Integration.ElementHost();
        this.SuspendLayout();
        // 
        // wpfHost
        // 
        this.WpfHost.Dock = System.Windows.Forms.DockStyle.Fill;
        this.WpfHost.Location = new System.Drawing.Point(0, 0);
        this.WpfHost.Name = "wpfHost";
        this.WpfHost.Size = new System.Drawing.Size(300, 300);
        this.WpfHost.TabIndex = 0;
        this.WpfHost.Text = "wpfHost";
        this.WpfHost.Child = null;
        // 
        // Form1
        // 
        this.BackColor = System.Drawing.Color.LightGray;
        this.ClientSize = new System.Drawing.Size(552, 416);
        this.Controls.Add(this.WpfHost);
        this.KeyPreview = true;
        this.Name = "LayerStackServerDocumentEditorForm";
        this.ResumeLayout(false);
    }
}
