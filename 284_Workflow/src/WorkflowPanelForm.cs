/*
 * WinForms panel form on DXP.ServerPanelForm that fills its client area with an ElementHost
 * showing the WPF task list and exposes that list's view model. InitializeComponent must run
 * first, as it creates the host.
 */
using System.Windows.Forms.Integration;
using Workflow.ViewModels;
using Workflow.Views;

namespace Workflow
{
    public class WorkflowPanelForm : DXP.ServerPanelForm
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Integration.ElementHost elementHost;

        public TasklistViewModel ViewModel { get; }

        public WorkflowPanelForm()
        {
            InitializeComponent();

            var tasklistControl = new TasklistControl();
            elementHost.Child = tasklistControl;
            // Callers get the same view model instance the task list UI binds to.
            ViewModel = tasklistControl.ViewModel;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Components are released only on an explicit Dispose, not from finalization.
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// </summary>
        private void InitializeComponent()
        {
            elementHost = new ElementHost();
            SuspendLayout();
            // 
            // elementHost
            // 
            elementHost.Dock = System.Windows.Forms.DockStyle.Fill;
            elementHost.Location = new System.Drawing.Point(0, 0);
            elementHost.Name = "elementHost";
            elementHost.Size = new System.Drawing.Size(300, 600);
            elementHost.TabIndex = 0;
            elementHost.Text = "elementHost";
            elementHost.Child = null;
            // 
            // WorkflowPanelForm
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(300, 600);
            Controls.Add(elementHost);
            KeyPreview = true;
            Name = "WorkflowPanelForm";
            Text = "WorkflowPanelForm";
            ResumeLayout(false);
        }
    }
}
