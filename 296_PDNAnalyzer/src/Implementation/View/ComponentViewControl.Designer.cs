namespace PDNAnalyzer.Implementation.View
{
    partial class ComponentViewControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.valueLabel = new System.Windows.Forms.Label();
            this.startPinLabel = new System.Windows.Forms.Label();
            this.endPinLabel = new System.Windows.Forms.Label();
            this.panelResistorImage = new System.Windows.Forms.Panel();
            this.SuspendLayout();
            // 
            // valueLabel
            // 
            this.valueLabel.AutoSize = true;
            this.valueLabel.Location = new System.Drawing.Point(44, 0);
            this.valueLabel.Name = "valueLabel";
            this.valueLabel.Size = new System.Drawing.Size(33, 13);
            this.valueLabel.TabIndex = 0;
            this.valueLabel.Text = "value";
            this.valueLabel.MouseClick += new System.Windows.Forms.MouseEventHandler(this.Label_MouseClick);
            // 
            // startPinLabel
            // 
            this.startPinLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.startPinLabel.AutoSize = true;
            this.startPinLabel.Location = new System.Drawing.Point(3, 34);
            this.startPinLabel.Name = "startPinLabel";
            this.startPinLabel.Size = new System.Drawing.Size(35, 13);
            this.startPinLabel.TabIndex = 1;
            this.startPinLabel.Text = "label2";
            this.startPinLabel.MouseClick += new System.Windows.Forms.MouseEventHandler(this.Label_MouseClick);
            // 
            // endPinLabel
            // 
            this.endPinLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.endPinLabel.AutoSize = true;
            this.endPinLabel.Location = new System.Drawing.Point(79, 34);
            this.endPinLabel.Name = "endPinLabel";
            this.endPinLabel.Size = new System.Drawing.Size(42, 13);
            this.endPinLabel.TabIndex = 2;
            this.endPinLabel.Text = "stopPin";
            this.endPinLabel.MouseClick += new System.Windows.Forms.MouseEventHandler(this.Label_MouseClick);
            // 
            // panelResistorImage
            // 
            this.panelResistorImage.BackgroundImage = global::PDNAnalyzer.Properties.Resources.resistor;
            this.panelResistorImage.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.panelResistorImage.Enabled = false;
            this.panelResistorImage.Location = new System.Drawing.Point(4, 2);
            this.panelResistorImage.Name = "panelResistorImage";
            this.panelResistorImage.Size = new System.Drawing.Size(20, 32);
            this.panelResistorImage.TabIndex = 10;
            // 
            // ComponentViewControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Controls.Add(this.panelResistorImage);
            this.Controls.Add(this.endPinLabel);
            this.Controls.Add(this.startPinLabel);
            this.Controls.Add(this.valueLabel);
            this.Name = "ComponentViewControl";
            this.Size = new System.Drawing.Size(120, 47);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label valueLabel;
        private System.Windows.Forms.Label startPinLabel;
        private System.Windows.Forms.Label endPinLabel;
        private System.Windows.Forms.Panel panelResistorImage;
    }
}
