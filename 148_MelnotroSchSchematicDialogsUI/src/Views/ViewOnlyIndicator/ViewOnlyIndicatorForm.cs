/*
 * Widget form that hosts a square-cornered ViewOnlyIndicator WPF control through an ElementHost
 * filling the form. It starts hidden, and GetLocationRect reports a fixed placement rectangle.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using DXP;
using rt_basic;

namespace Melnotro.Sch.SchematicDialogs.UI.Views.ViewOnlyIndicator;

public class ViewOnlyIndicatorForm : ServerWidgetForm
{
    private Label label1;
    /// <summary>
    /// Placement offset and size used only by GetLocationRect; they are independent of the designer
    /// ClientSize.
    /// </summary>
    private Basic.TPoint intendedLocation = new() { X = 8, Y = 3 };
    private System.Drawing.Size intendedSize = new(95, 28);

    private IContainer components = null;
    private System.Windows.Forms.Integration.ElementHost viewOnlyIndicatorHost;

    public ViewOnlyIndicatorForm(
        Action enableEditingCallback)
    {
        InitializeComponent();

        viewOnlyIndicatorHost = new System.Windows.Forms.Integration.ElementHost();
        viewOnlyIndicatorHost.Dock = DockStyle.Fill;
        viewOnlyIndicatorHost.Child = new Melnotro.Controls.Wpf.ViewOnlyIndicator(enableEditingCallback)
        {
            Visibility = System.Windows.Visibility.Visible,
            CornerRadius = new(0)
        };
        Controls.Add(viewOnlyIndicatorHost);
        // Moves the host above label1, which InitializeComponent added first and would otherwise
        // draw over it.
        viewOnlyIndicatorHost.BringToFront();

        Visible = false;
    }

    /// <summary>
    /// With location (8, 3) and size 95×28 the rectangle is Left 8, Top 3, Right 103, Bottom 31.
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
        this.label1 = new System.Windows.Forms.Label();
        this.SuspendLayout();
        // 
        // label1
        // 
        this.label1.Location = new System.Drawing.Point(12, 9);
        this.label1.Name = "label1";
        this.label1.Size = new System.Drawing.Size(100, 23);
        this.label1.TabIndex = 0;
        this.label1.Text = "label1";
        // 
        // ViewOnlyIndicatorForm
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.ClientSize = new System.Drawing.Size(200, 200);
        this.Controls.Add(this.label1);
        this.Name = "ViewOnlyIndicatorForm";
        this.Text = "ViewOnlyIndicatorForm";
        this.ResumeLayout(false);
    }

    #endregion
}
