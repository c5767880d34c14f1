using System.ComponentModel;
using System.Windows.Forms;
using System.Windows.Forms.Integration;

namespace Melnotro.Vcs.Git.UI;

partial class WpfOptionsForm
{
    /// <summary> 
    /// Required designer variable.
    /// </summary>
    private IContainer components = null;

    /// <summary> 
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    #region Windows Form Designer generated code

    /// <summary> 
    /// Required method for Designer support - do not modify 
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
            this.theHost = new ElementHost();
            this.SuspendLayout();
            // 
            // theHost
            // 
            this.theHost.Dock = DockStyle.Fill;
            this.theHost.Location = new System.Drawing.Point(0, 0);
            this.theHost.Name = "theHost";
            this.theHost.Size = new System.Drawing.Size(300, 300);
            this.theHost.TabIndex = 0;
            this.theHost.Child = null;
            // 
            // WpfServerPanelForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(300, 300);
            this.Controls.Add(this.theHost);
            this.KeyPreview = true;
            this.Name = "WpfServerPanelForm";
            this.Text = "ExternalServerPanelForm";
            this.ResumeLayout(false);

    }

    #endregion

    private ElementHost theHost;
}
