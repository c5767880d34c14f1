using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using PDNAnalyzer.Properties;

namespace PDNAnalyzer.UserControls
{
    /// <summary>
    /// Fixed 150x30 control that stretches the watermark image over its area. It is double buffered
    /// so the image does not flicker on resize.
    /// </summary>
    public class SELVENOLogoControl : UserControl
    {
        private System.ComponentModel.IContainer components = null;
        public SELVENOLogoControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// InitializeComponent subscribes this handler, so the method cannot be removed without
        /// also removing that subscription.
        /// </summary>
        private void SELVENOLogoControl_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // components stays null unless the designer adds components.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // SELVENOLogoControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = global::PDNAnalyzer.Properties.Resources.Powered_by_SELVENO_watermark;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.DoubleBuffered = true;
            this.Name = "SELVENOLogoControl";
            this.Size = new System.Drawing.Size(150, 30);
            this.Load += new System.EventHandler(this.SELVENOLogoControl_Load);
            this.ResumeLayout(false);

        }

        #endregion

    }
}
