/*
 * Shows a WPF MainPanelView inside a WinForms server panel form. The constructor builds the
 * dark-themed layout, places the view in an ElementHost that fills the form, then applies the
 * skin.
 */
using System.Drawing;
using System.Windows.Forms;
using Melnotro.DesignReuse.UI.Views;
using Melnotro.Controls;

namespace Melnotro.DesignReuse.UI;

public class MainPanelHostForm : DXP.ServerPanelForm
{
    public MainPanelHostForm(MainPanelView view)
    {
        InitializeComponent();

        // This must come after InitializeComponent, which creates wpfHostControl and sets its
        // Child to null, so an earlier assignment would hit a null field or be cleared.
        wpfHostControl.Child = view;
        Melnotro.Controls.Style.ApplySkin(this);
    }
    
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
        this.wpfHostControl = new System.Windows.Forms.Integration.ElementHost();
        this.SuspendLayout();

        // ============================================================
        // wpfHostControl
        // ============================================================
        this.wpfHostControl.BackColor = Color.FromArgb(35, 35, 35);
        this.wpfHostControl.Dock = DockStyle.Fill;
        this.wpfHostControl.Font = new Font("Segoe UI", 11F, FontStyle.Regular, GraphicsUnit.Point, 0);
        this.wpfHostControl.ForeColor = Color.White;
        this.wpfHostControl.Location = new Point(0, 0);
        this.wpfHostControl.Margin = new Padding(0);
        this.wpfHostControl.Name = "wpfHostControl";
        this.wpfHostControl.Size = new Size(300, 800);
        this.wpfHostControl.TabIndex = 0;
        this.wpfHostControl.Child = null;

        // ============================================================
        // Form
        // ============================================================
        this.AutoScaleDimensions = new SizeF(144F, 144F); 
        this.AutoSize = true;
        this.BackColor = Color.FromArgb(35, 35, 35);
        this.ClientSize = new Size(300, 800);
        this.Controls.Add(this.wpfHostControl);
        this.DoubleBuffered = true;
        this.Font = new Font("Segoe UI", 11F, FontStyle.Regular, GraphicsUnit.Point, 0);
        this.ForeColor = Color.White;
        this.KeyPreview = true;
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.MinimumSize = new Size(150, 0);
        this.Name = "MainPanelHostForm";
        this.ShowIcon = false;
        this.ShowInTaskbar = false;
        this.StartPosition = FormStartPosition.CenterParent;
        
        this.ResumeLayout(false);
    }
    
    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.Integration.ElementHost wpfHostControl;
}
