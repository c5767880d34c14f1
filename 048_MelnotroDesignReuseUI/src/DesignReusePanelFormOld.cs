/*
 * Hosts a WPF panel inside a WinForms server panel form. InitializeComponent builds one table
 * layout cell that fills the form. Initialize then skins the form and places the panel's
 * ElementHost in that cell. Initialized becomes true only after a non-null panel is hosted, so
 * later calls do nothing. When the form gets focus, it passes focus on to the hosted WPF child so
 * keyboard input reaches the panel.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.Integration;
using Melnotro.Controls;
using Melnotro.DesignReuse.UI.Interfaces;

namespace Melnotro.DesignReuse.UI
{
    public class DesignReusePanelFormOld : DXP.ServerPanelForm
    {
        private System.ComponentModel.IContainer components;
        private TableLayoutPanel verticalTableLayoutPanel;
        public bool Initialized { get; private set; }
        private ElementHost ElementHost { get; set; }
        public DesignReusePanelFormOld()
        {
            InitializeComponent();
        }

        public void Initialize(IWinFormsHosted wpfPanel)
        {
            // A null panel leaves Initialized false, so a later call with a real panel can still
            // host it.
            if (!Initialized && wpfPanel != null)
            {
                Style.ApplySkin(this);

                ElementHost = wpfPanel.HostControl;
                verticalTableLayoutPanel.Controls.Add(ElementHost, 0, 0);
                ElementHost.Location = new Point(3, 0);
                ElementHost.MinimumSize = new Size(190, 0);
                ElementHost.Size = new Size(294, 754);
                ElementHost.TabIndex = 1;
                Initialized = true;
            }
        }

        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            // ElementHost is null until Initialize succeeds, and Child may be unset, so focus is
            // forwarded only once a WPF element is actually hosted.
            if (ElementHost?.Child != null)
            {
                // Set focusable to true
                ElementHost.Child.Focusable = true;
                // Set the focus
                ElementHost.Child.Focus();
            }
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
            this.verticalTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.SuspendLayout();
            // 
            // verticalTableLayoutPanel
            // 
            this.verticalTableLayoutPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(222)))), ((int)(((byte)(222)))), ((int)(((byte)(222)))));
            this.verticalTableLayoutPanel.ColumnCount = 1;
            this.verticalTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.verticalTableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.verticalTableLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this.verticalTableLayoutPanel.Name = "verticalTableLayoutPanel";
            this.verticalTableLayoutPanel.RowCount = 1;
            this.verticalTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.verticalTableLayoutPanel.Size = new System.Drawing.Size(300, 800);
            this.verticalTableLayoutPanel.TabIndex = 0;
            // 
            // DesignReusePanelForm
            // 
            this.AutoSize = true;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(222)))), ((int)(((byte)(222)))), ((int)(((byte)(222)))));
            this.ClientSize = new System.Drawing.Size(300, 800);
            this.Controls.Add(this.verticalTableLayoutPanel);
            this.DoubleBuffered = true;
            this.MinimumSize = new System.Drawing.Size(150, 0);
            this.Name = "DesignReusePanelForm";
            this.ResumeLayout(false);

        }
    }
}
