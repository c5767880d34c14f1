/*
 * Shows a WPF RequirementsPanelView inside a WinForms panel form without control box, icon or
 * taskbar entry, through an ElementHost that fills the client area.
 */
using Melnotro.Controls;
using DXP;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.Integration;

namespace Melnotro.Requirements.UI.Views;

public class PanelHostForm : ServerPanelForm
{
	private IContainer? components = null;
	private ElementHost PanelHost;
	private RequirementsPanelView RequirementsPanelView;

	public PanelHostForm(RequirementsPanelView panelView)
	{
		// Must be set before InitializeComponent, which makes this view the ElementHost child;
		// otherwise the host would get null.
		RequirementsPanelView = panelView;
		InitializeComponent();
		Melnotro.Controls.Style.ApplySkin(this);
	}

	protected override void Dispose(bool disposing)
	{
		if (disposing && (components is not null))
		{
			components.Dispose();
		}
		base.Dispose(disposing);
	}

	private void InitializeComponent()
	{
		PanelHost = new ();
		SuspendLayout();
		// 
		// PanelHost
		// 
		PanelHost.AutoSize = true;
		PanelHost.Dock = DockStyle.Fill;
		PanelHost.Location = new Point(0, 0);
		PanelHost.Margin = new Padding(0);
		PanelHost.MinimumSize = new Size(240, 0);
		PanelHost.Name = "PanelHost";
		PanelHost.Size = new Size(300, 900);
		PanelHost.TabIndex = 0;
		PanelHost.Child = RequirementsPanelView;
		// 
		// PanelHostForm
		// 
		AutoScaleDimensions = new SizeF(144F, 144F);
		ClientSize = new Size(300, 900);
		ControlBox = false;
		Controls.Add(PanelHost);
		DoubleBuffered = true;
		Font = new Font("Segoe UI", 11F, FontStyle.Regular, GraphicsUnit.Point, 0);
		KeyPreview = true;
		MaximizeBox = false;
		MinimizeBox = false;
		MinimumSize = new Size(240, 0);
		Name = "PanelHostForm";
		ShowIcon = false;
		ShowInTaskbar = false;
		ResumeLayout(false);
		PerformLayout();
	}
}
