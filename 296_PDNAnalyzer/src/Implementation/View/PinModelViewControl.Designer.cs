namespace PDNAnalyzer.Implementation.View
{
    partial class PinModelViewControl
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
            this.powerPinLabel = new System.Windows.Forms.Label();
            this.groundPinLabel = new System.Windows.Forms.Label();
            this.valuesLabel = new System.Windows.Forms.Label();
            this.deleteButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // powerPinLabel
            // 
            this.powerPinLabel.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.powerPinLabel.Location = new System.Drawing.Point(22, 17);
            this.powerPinLabel.Name = "powerPinLabel";
            this.powerPinLabel.Size = new System.Drawing.Size(112, 47);
            this.powerPinLabel.TabIndex = 0;
            this.powerPinLabel.Text = "<RefDes.Pin>";
            this.powerPinLabel.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.powerPinLabel.MouseClick += new System.Windows.Forms.MouseEventHandler(this.Label_MouseClick);
            // 
            // groundPinLabel
            // 
            this.groundPinLabel.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.groundPinLabel.Location = new System.Drawing.Point(25, 264);
            this.groundPinLabel.Name = "groundPinLabel";
            this.groundPinLabel.Size = new System.Drawing.Size(109, 57);
            this.groundPinLabel.TabIndex = 1;
            this.groundPinLabel.Text = "<RefDes.Pin>";
            this.groundPinLabel.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.groundPinLabel.MouseClick += new System.Windows.Forms.MouseEventHandler(this.Label_MouseClick);
            // 
            // valuesLabel
            // 
            this.valuesLabel.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.valuesLabel.AutoSize = true;
            this.valuesLabel.Location = new System.Drawing.Point(50, 158);
            this.valuesLabel.Name = "valuesLabel";
            this.valuesLabel.Size = new System.Drawing.Size(51, 13);
            this.valuesLabel.TabIndex = 2;
            this.valuesLabel.Text = "<Values>";
            this.valuesLabel.MouseClick += new System.Windows.Forms.MouseEventHandler(this.Label_MouseClick);
            // 
            // deleteButton
            // 
            this.deleteButton.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.deleteButton.BackgroundImage = global::PDNAnalyzer.Properties.Resources.delete_grey;
            this.deleteButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.deleteButton.Location = new System.Drawing.Point(74, 323);
            this.deleteButton.Name = "deleteButton";
            this.deleteButton.Size = new System.Drawing.Size(27, 27);
            this.deleteButton.TabIndex = 3;
            this.deleteButton.UseVisualStyleBackColor = true;
            this.deleteButton.Click += new System.EventHandler(this.DeleteButton_Click);
            // 
            // PinModelViewControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.deleteButton);
            this.Controls.Add(this.valuesLabel);
            this.Controls.Add(this.groundPinLabel);
            this.Controls.Add(this.powerPinLabel);
            this.Cursor = System.Windows.Forms.Cursors.Hand;
            this.Name = "PinModelViewControl";
            this.Size = new System.Drawing.Size(202, 342);
            this.Load += new System.EventHandler(this.PinModelViewControl_Load);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.PinModelViewControl_Paint);
            this.MouseLeave += new System.EventHandler(this.PinModelViewControl_MouseLeave);
            this.MouseHover += new System.EventHandler(this.PinModelViewControl_MouseHover);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label powerPinLabel;
        private System.Windows.Forms.Label groundPinLabel;
        private System.Windows.Forms.Label valuesLabel;
        private System.Windows.Forms.Button deleteButton;
    }
}
