/*
 * Builds a docked, borderless SearchBoxControl with a Verdana font, a dark text color, a "Search"
 * prompt shown for empty text and one glyph button. It wires the box's ButtonClick and KeyDown to
 * SearchEdit's handlers. The host scales by DPI and cannot shrink below 55x20.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraEditors.Repository;
using Melnotro.Controls.Properties;


namespace Melnotro.Controls.Custom
{
    partial class SearchEdit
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
            // components is not assigned in InitializeComponent, so searchBox is released by
            // base.Dispose as a child control.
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
            SerializableAppearanceObject serializableAppearanceObject1 = new SerializableAppearanceObject();
            KeyShortcut ks = new KeyShortcut();
            this.searchBox = new Melnotro.Controls.Custom.SearchBoxControl();
            ((System.ComponentModel.ISupportInitialize)(this.searchBox.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // searchBox
            // 
            this.searchBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.searchBox.EditValue = "";
            this.searchBox.Location = new System.Drawing.Point(1, 1);
            this.searchBox.Margin = new Padding(0);
            this.searchBox.Name = "searchBox";
            this.searchBox.Properties.Appearance.Font = new System.Drawing.Font("Verdana", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.searchBox.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(32, 31, 53);
            this.searchBox.Properties.Appearance.Options.UseFont = true;
            this.searchBox.Properties.Appearance.Options.UseForeColor = true;
            this.searchBox.Properties.AutoHeight = false;
            this.searchBox.Properties.BorderStyle = BorderStyles.NoBorder;
            this.searchBox.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(ButtonPredefines.Glyph, "", 14, false, true, false, DevExpress.XtraEditors.ImageLocation.MiddleCenter, Melnotro.Controls.Properties.Resources.AdvancedSearchImage,ks, serializableAppearanceObject1, "", null, null, true)});
            this.searchBox.Properties.LookAndFeel.UseDefaultLookAndFeel = false;
            this.searchBox.Properties.NullValuePrompt = "Search";
            this.searchBox.Properties.NullValuePromptShowForEmptyValue = true;
            this.searchBox.Properties.ButtonClick += ButtonEditGenericSearchQuickAccess_Properties_ButtonClick;
            this.searchBox.Size = new System.Drawing.Size(229, 28);
            this.searchBox.TabIndex = 0;
            this.searchBox.KeyDown += ButtonEditGenericSearchQuickAccess_KeyDown;
            // 
            // SearchEdit
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(120F, 120F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.Controls.Add(this.searchBox);
            this.Font = new System.Drawing.Font("Verdana", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.MinimumSize = new System.Drawing.Size(55, 20);
            this.Margin = new Padding(0);
            this.Name = "SearchEdit";
            this.Size = new System.Drawing.Size(231, 30);
            ((System.ComponentModel.ISupportInitialize)(this.searchBox.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private SearchBoxControl searchBox;
    }
}
