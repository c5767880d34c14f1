/*
 * Hosts a borderless DevExpress TextEdit, docked to fill a BaseRoundedEdit. It forwards Text and
 * ReadOnly to the editor, reports the editor's background color, and asks for 2 pixels of padding
 * on each side.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Melnotro.Controls.Skins;
using DevExpress.LookAndFeel;
using DevExpress.Skins;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace Melnotro.Controls.Custom;

public class RoundedTextBox : BaseRoundedEdit
{
    private IContainer components;
    private TextEdit mainControl;

    public RoundedTextBox()
    {
        InitializeComponent();
    }
    
    /// <summary>
    /// Returns the read-only appearance color while ReadOnly is set and the normal back color
    /// otherwise.
    /// </summary>
    protected override Color GetControlColor()
    {
        if (!mainControl.ReadOnly)
        {
            return mainControl.Properties.Appearance.BackColor;
        }
        else
        {
            return mainControl.Properties.AppearanceReadOnly.BackColor;
        }
    }

    /// <summary>
    /// A fixed 2 pixels, the same value as the top and bottom padding.
    /// </summary>
    protected override int GetLeftRightPadding()
    {
        return 2;
    }

    protected override int GetTopBottomPadding()
    {
        return 2;
    }

    public string Text
    {
        get { return mainControl.Text; }
        set { mainControl.Text= value; }
    }

    public override bool ReadOnly
    {
        get => mainControl.ReadOnly;
        set => mainControl.ReadOnly = value;
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// AutoHeight is off, so the docked editor takes the host's height rather than a height derived
    /// from its font.
    /// </summary>
    private void InitializeComponent()
    {
        mainControl = new TextEdit();
        ((ISupportInitialize)mainControl.Properties).BeginInit();
        SuspendLayout();
        // 
        // mainControl
        // 
        mainControl.Dock = DockStyle.Fill;
        mainControl.Location = new Point(1, 1);
        mainControl.Margin = new Padding(0);
        mainControl.Name = "mainControl";
        mainControl.Properties.AutoHeight = false;
        mainControl.Properties.BorderStyle = BorderStyles.NoBorder;
        mainControl.Properties.LookAndFeel.UseDefaultLookAndFeel = false;
        mainControl.Size = new Size(485, 37);
        mainControl.TabIndex = 0;
        // 
        // RoundedTextBox
        // 
        AutoScaleDimensions = new SizeF(6F, 13F);
        AutoScaleMode = AutoScaleMode.Font;
        Controls.Add(mainControl);
        Name = "RoundedTextBox";
        Size = new Size(485, 37);
        ((ISupportInitialize)mainControl.Properties).EndInit();
        ResumeLayout(false);
    }
}
