/*
 * Hosts WPF content in a server panel and links the panel's display to a view model. SetViewModel
 * must be called before the panel is shown or made visible, because both event handlers use the
 * view model without a null check. On becoming visible with a different PCB open, the model is
 * reset.
 */
using System;
using System.Windows;
using System.Windows.Forms;
using DevExpress.Xpf.Core;
using DXP;
using HyperLynxConnector.Helpers;

namespace HyperLynxConnector
{
    public class ConnectorPanelForm : ServerPanelForm
    {
        private System.Windows.Forms.Integration.ElementHost _host;
        private HyperLynxConnectorViewModel _viewmodel;

        public ConnectorPanelForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Replaces whatever the ElementHost showed, since the form starts with no child.
        /// </summary>
        public void SetHostContent(UIElement content)
        {
            _host.Child = content;
        }

        private void InitializeComponent()
        {
            _host = new System.Windows.Forms.Integration.ElementHost();
            SuspendLayout();

            // _host
            _host.Dock = DockStyle.Fill;
            _host.Location = new System.Drawing.Point(0, 0);
            _host.Name = "host";
            _host.Size = new System.Drawing.Size(300, 300);
            _host.TabIndex = 0;

            // Child
            _host.Child = null;

            // ConnectorPanelForm
            AutoScaleDimensions = new System.Drawing.SizeF(120F, 120F);
            BackColor = System.Drawing.Color.FromArgb(82, 82, 82);
            ClientSize = new System.Drawing.Size(300, 300);
            Controls.Add(_host);
            KeyPreview = true;
            Name = "HyperLynx Connector";
            Text = "HyperLynx Connector";

            ResumeLayout(false);

            // Event Handlers
            VisibleChanged += OnVisibleChanged;
            Shown += ShownPanel;
        }

        private void OnVisibleChanged(object sender, EventArgs e)
        {
            // Only acts when a panel is becoming visible; events from other senders and from
            // hiding are ignored.
            if (!(sender is ServerPanelForm ClientsPanelForm) || !ClientsPanelForm.Visible)
                return;

            var pcb = PCB.IPCB_ServerInterfaceHelper.GetCurrentPCBBoard(DXPHelper.PcbServer);
            if (pcb != null)
            {
                var curPcb = pcb.GetState_FileName();
                // An empty CurrentPCB means no board is recorded yet, so nothing is reset.
                if (!string.IsNullOrEmpty(_viewmodel.CurrentPCB) && _viewmodel.CurrentPCB != curPcb)
                {
                    _viewmodel.ResetModel();
                    return;
                }
            }
        }

        public void SetViewModel(HyperLynxConnectorViewModel viewmodel)
        {
            _viewmodel = viewmodel;
        }

        public void ShownPanel (object sender, EventArgs e)
        {
            // WinForms raises Shown only on the form's first display, so this runs once.
            _viewmodel.TrialMessage();
        }
    }

    public class ConnectorPanelView : ServerPanelView
    {
        private ServerPanelForm form;
        public const string PanelName = @"HyperLynx Connector";
        public const string PanelCaption = @"HyperLynx Connector";

        public ConnectorPanelView(ServerPanelForm argFrm, string argViewName, string argCaption) : base(argFrm, argViewName, argCaption)
        {
            form = argFrm;

        }
    }
}
