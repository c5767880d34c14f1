using System.Windows;

namespace Melnotro.PCB.CollaborateMerge.Module.DxpIntegration
{
    partial class CollaborateCompareMergeHostPanelForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.Integration.ElementHost ContentHost;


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
            ContentHost = new System.Windows.Forms.Integration.ElementHost();
            SuspendLayout();
            // 
            // ContentHost
            // 
            ContentHost.Dock = System.Windows.Forms.DockStyle.Fill;
            ContentHost.Location = new System.Drawing.Point(0, 0);
            ContentHost.Name = "ContentHost";
            ContentHost.Size = new System.Drawing.Size(300, 800);
            ContentHost.TabIndex = 1;
            ContentHost.Text = "ContentHost";
            ContentHost.Child = null;
            // 
            // AltimadeHostPanelForm
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            AutoSize = true;
            BackColor = System.Drawing.Color.FromArgb((222), (222), (222));
            ClientSize = new System.Drawing.Size(300, 800);
            Controls.Add(ContentHost);
            DoubleBuffered = true;
            KeyPreview = true;
            MinimumSize = new System.Drawing.Size(150, 0);
            Name = "AltimadeHostPanelForm";
            ResumeLayout(false);
        }

        #endregion
    }
}
