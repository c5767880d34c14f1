/*
 * Hosts a DevExpress MemoEdit without scroll bars, docked to fill a BaseRoundedEdit. It forwards
 * ReadOnly to the editor and reports the editor's background color.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace Melnotro.Controls.Custom;

public class RoundedMemo : BaseRoundedEdit
{
    private IContainer components;
    private MemoEdit mainControl;

    public RoundedMemo()
    {
        InitializeComponent();
    }

    /// <summary>
    /// Returns the editor's read-only appearance color while ReadOnly is set and its normal back
    /// color otherwise, so the reported color follows the current mode.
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

    private void InitializeComponent()
    {
        mainControl = new MemoEdit();
        ((ISupportInitialize)mainControl.Properties).BeginInit();
        SuspendLayout();
        // 
        // mainControl
        // 
        mainControl.Dock = DockStyle.Fill;
        mainControl.Location = new Point(1, 1);
        mainControl.Name = "mainControl";
        mainControl.Properties.ScrollBars = ScrollBars.None;
        mainControl.Size = new Size(485, 37);
        mainControl.TabIndex = 0;
        // 
        // RoundedMemo
        // 
        AutoScaleDimensions = new SizeF(6F, 13F);
        AutoScaleMode = AutoScaleMode.Font;
        Controls.Add(mainControl);
        Name = "RoundedMemo";
        ((ISupportInitialize)mainControl.Properties).EndInit();
        ResumeLayout(false);
    }
}
