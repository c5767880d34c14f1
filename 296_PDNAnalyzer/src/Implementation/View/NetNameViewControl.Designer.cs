namespace PDNAnalyzer.Implementation.View
{
    partial class NetNameViewControl
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.netNameLabel = new System.Windows.Forms.Label();
            this.descLabel = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // netNameLabel
            // 
            this.netNameLabel.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.netNameLabel.AutoSize = true;
            this.netNameLabel.Location = new System.Drawing.Point(32, 21);
            this.netNameLabel.Name = "netNameLabel";
            this.netNameLabel.Size = new System.Drawing.Size(35, 13);
            this.netNameLabel.TabIndex = 0;
            this.netNameLabel.Text = "label1";
            this.netNameLabel.MouseClick += new System.Windows.Forms.MouseEventHandler(this.NetNameLabel_MouseClick);
            // 
            // descLabel
            // 
            this.descLabel.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.descLabel.AutoSize = true;
            this.descLabel.Location = new System.Drawing.Point(32, 43);
            this.descLabel.Name = "descLabel";
            this.descLabel.Size = new System.Drawing.Size(35, 13);
            this.descLabel.TabIndex = 2;
            this.descLabel.Text = "label1";
            this.descLabel.MouseClick += new System.Windows.Forms.MouseEventHandler(this.NetNameLabel_MouseClick);
            // 
            // NetNameViewControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.Controls.Add(this.descLabel);
            this.Controls.Add(this.netNameLabel);
            this.Cursor = System.Windows.Forms.Cursors.Hand;
            this.DoubleBuffered = true;
            this.Name = "NetNameViewControl";
            this.Size = new System.Drawing.Size(101, 57);
            this.Load += new System.EventHandler(this.NetNameViewControl_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label netNameLabel;
        private System.Windows.Forms.Label descLabel;
    }
}
