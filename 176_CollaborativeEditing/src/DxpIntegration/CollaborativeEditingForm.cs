/*
 * Windows Forms panel that hosts WPF content: an ElementHost that fills the form holds the element
 * given to the constructor, and the form takes its panel body color from the DXP theme manager and
 * a localized title.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms.Integration;
using DXP;

namespace CollaborativeEditing.DxpIntegration;

public sealed class CollaborativeEditingForm : ServerPanelForm
{
    private IContainer components;
    private global::System.Windows.Forms.Integration.ElementHost ContentHost;

    public CollaborativeEditingForm(System.Windows.UIElement wpfContent)
    {
        InitializeComponent();
        // Runs after InitializeComponent so the theme color replaces the fixed grey set there.
        InitPanel();
        ContentHost.Child = wpfContent;
        Text = Resources.Resources.CollaborativeEditing_Title;
    }

    public CollaborativeEditingForm()
    {
        InitializeComponent();
        InitPanel();
        Text = Resources.Resources.CollaborativeEditing_Title;
    }

    private void InitPanel()
    {
        DoubleBuffered = true;
        BackColor = DxpThemeManager.ColorPanelBody;
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && components is not null)
        {
            components.Dispose();
        }

        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        ContentHost = new System.Windows.Forms.Integration.ElementHost();
        SuspendLayout();
        // ContentHost
        ContentHost.Dock = System.Windows.Forms.DockStyle.Fill;
        ContentHost.Location = new Point(0, 0);
        ContentHost.Name = "ContentHost";
        ContentHost.Size = new Size(300, 800);
        ContentHost.TabIndex = 1;
        ContentHost.Text = "ContentHost";
        ContentHost.Child = null;
        // CompareAndMergeHostPanelForm
        AutoScaleDimensions = new SizeF(96F, 96F);
        AutoSize = true;
        BackColor = System.Drawing.Color.FromArgb(222, 222, 222);
        ClientSize = new Size(300, 800);
        Controls.Add(ContentHost);
        DoubleBuffered = true;
        KeyPreview = true;
        MinimumSize = new Size(150, 0);
        Name = "CompareAndMergeHostPanelForm";
        ResumeLayout(false);
    }
}
