/*
 * Hosts WPF content inside a themed panel form through one ElementHost that fills the client area.
 * The constructor builds the host, applies the theme background, then sets the WPF child and the
 * localized title. SetContentHost swaps the hosted element. SetContentHostDataContext casts the
 * current child to FrameworkElement, so it needs such a child in place first.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows;
using System.Windows.Forms.Integration;
using DXP;
using SIAnalyzer.Properties;
using SIAnalyzer.UI.View;
using SIAnalyzer.UI.ViewModels;
using FontStyle = System.Drawing.FontStyle;
using Point = System.Drawing.Point;
using Size = System.Drawing.Size;

namespace SIAnalyzer.PcbIntegration;
/// <summary>
/// The form with ElementHost variable which hosts the WPF UI for Power Integrity Package
/// </summary>
public class EpScanPanelForm : ServerPanelForm
{
  private IContainer components;
  private ElementHost ContentHost;

  /// <summary>
  /// Initial instantiation.
  /// </summary>
  public EpScanPanelForm(UIElement wpfContent) : base()
  {
    InitializeComponent();
    // Runs after InitializeComponent, so the theme colour replaces the fixed gray that the
    // designer code assigns.
    InitPanel();
    ContentHost.Child = wpfContent;
    Text = Resources.EpScanPanelForm_Title;
  }

  private void InitPanel()
  {
    DoubleBuffered = true;
    BackColor = DxpThemeManager.ColorPanelBody;
  }

  public void SetContentHost(UIElement wpfContent)
  {
    ContentHost.Child = wpfContent;
  }

  public void SetContentHostDataContext(object dataContext)
  {
    ((FrameworkElement)ContentHost.Child).DataContext = dataContext;
  }

  /// <summary>
  /// Clean up on dispose
  /// </summary>
  protected override void Dispose(bool disposing)
  {
    if (disposing && (components != null))
    {
      components.Dispose();
    }
    base.Dispose(disposing);
  }

  private void InitializeComponent()
  {
    ContentHost = new ElementHost();
    SuspendLayout();
    // 
    // ContentHost
    // 
    ContentHost.Dock = System.Windows.Forms.DockStyle.Fill;
    ContentHost.Location = new Point(0, 0);
    ContentHost.Name = "ContentHost";
    ContentHost.Size = new Size(800, 450);
    ContentHost.TabIndex = 0;
    ContentHost.Text = "ContentHost";
    ContentHost.Child = null;
    // 
    // EpScanPanelForm
    // 
    AutoScaleDimensions = new SizeF(96F, 96F);
    AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
    BackColor = Color.FromArgb(222, 222, 222);
    ClientSize = new Size(800, 450);
    Controls.Add(ContentHost);
    Font = new Font("Segoe UI", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
    KeyPreview = true;
    Name = "EpScanPanelForm";
    Text = "EpScanPanelForm";
    ResumeLayout(false);
  }
}
