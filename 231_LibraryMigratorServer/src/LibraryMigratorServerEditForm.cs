/*
 * WinForms editor form that hosts one WPF UserControl in an ElementHost filling the whole client
 * area. SetView sets that child and copies its background colour to the form.
 */
using System;
using System.Drawing;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Melnotro.Controls.Wpf;
using LibraryMigrator.Server.Utils;
using DXP;

namespace LibraryMigrator.Server
{
    public class LibraryMigratorServerEditForm : ServerEditorForm
    {
        private System.Windows.Forms.Integration.ElementHost wpfHolder;

        //-------------------------------------------------------------------------------
        #region Initialization

        public LibraryMigratorServerEditForm()
        {
            InitializeComponent();
            Melnotro.Controls.Wpf.WinFormsExtenstions.DetachDevExpressMessageFilter();
        }

        public void SetView(UserControl control)
        {
            wpfHolder.Child = control ?? throw new ArgumentNullException(nameof(control));
            // The background is cast to SolidColorBrush, so a control with another brush type, or
            // with no background, throws here.
            BackColor = UIUtils.ConvertColor(((SolidColorBrush)control.Background).Color);
        }

        protected override void Dispose(bool disposing)
        {
            // The child is detached before base disposal, leaving the hosted control unparented.
            wpfHolder.Child = null;
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.wpfHolder = new System.Windows.Forms.Integration.ElementHost();
            this.SuspendLayout();
            // 
            // wpfHolder
            // 
            this.wpfHolder.Dock = System.Windows.Forms.DockStyle.Fill;
            this.wpfHolder.Location = new System.Drawing.Point(0, 0);
            this.wpfHolder.Name = "wpfHolder";
            this.wpfHolder.Size = new System.Drawing.Size(300, 300);
            this.wpfHolder.TabIndex = 0;
            this.wpfHolder.Text = "Holder";
            this.wpfHolder.Child = null;
            // 
            // LibraryMigratorServerEditForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.ClientSize = new System.Drawing.Size(300, 300);
            this.Controls.Add(this.wpfHolder);
            this.KeyPreview = true;
            this.Name = "LibraryMigratorServerEditForm";
            this.ResumeLayout(false);
        }
        #endregion
    }
}
