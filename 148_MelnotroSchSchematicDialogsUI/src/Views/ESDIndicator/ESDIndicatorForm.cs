/*
 * Borderless WinForms widget form that hosts the ESDIndicator WPF control through an ElementHost
 * filling the form. It starts hidden. GetLocationRect reports a fixed placement rectangle, and
 * ConnectedToVaultChanged forwards the refresh to the hosted control.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.Integration;
using Basic;
using DXP;
using rt_basic;
using RT_ClientServerInterface;

namespace Melnotro.Sch.SchematicDialogs.UI.Views.ESDIndicator;

public class ESDIndicatorForm : ServerWidgetForm
{
    private readonly ElementHost esdIndicatorHost;
    /// <summary>
    /// Placement offset and size used only to build the rectangle in GetLocationRect.
    /// </summary>
    private readonly TPoint intendedLocation = new() { X = 8, Y = 8 };
    private readonly Size intendedSize = new(187, 82);

    private IContainer components = null;

    public ESDIndicatorForm(
        Action enableEditingCallback,
        string vaultGuid,
        string projectGuid,
        string documentGuid)
    {
        InitializeComponent();

        esdIndicatorHost = new ElementHost();
        esdIndicatorHost.Dock = DockStyle.Fill;
        esdIndicatorHost.Child = new ESDIndicator(
            enableEditingCallback, vaultGuid, projectGuid, documentGuid) { Visibility = System.Windows.Visibility.Visible };
        Controls.Add(esdIndicatorHost);
        // Puts the host at the top of the form's z-order among its controls.
        esdIndicatorHost.BringToFront();

        Visible = false;
    }

    /// <summary>
    /// With location (8, 8) and size 187×82 the rectangle is Left 8, Top 8, Right 195, Bottom 90.
    /// </summary>
    public TRect GetLocationRect()
    {
        return new TRect
        {
            Left = intendedLocation.X,
            Top = intendedLocation.Y,
            Right = intendedLocation.X + intendedSize.Width,
            Bottom = intendedLocation.Y + intendedSize.Height
        };
    }

    /// <summary>
    /// Does nothing if the hosted child is not an ESDIndicator.
    /// </summary>
    public void ConnectedToVaultChanged()
    {
        (esdIndicatorHost.Child as ESDIndicator)?.ConnectedToVaultChanged();
    }

    /// <summary>
    /// Disposes the designer component container, if any, before the base form.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    #region Windows Form Designer generated code

    private void InitializeComponent()
    {
        SuspendLayout();
        // 
        // ESDIndicatorForm
        // 
        AutoScaleDimensions = new SizeF(96F, 96F);
        AutoScaleMode = AutoScaleMode.Dpi;
        ClientSize = new Size(800, 450);
        FormBorderStyle = FormBorderStyle.None;
        Name = "ESDIndicatorForm";
        Text = "ESDIndicatorForm";
        ResumeLayout(false);
    }

    #endregion
}
