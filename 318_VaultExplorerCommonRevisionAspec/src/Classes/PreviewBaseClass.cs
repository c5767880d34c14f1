/*
 * Base for preview panels that host an external form. The constructor builds a parent control
 * holding a black content control, and places in it a "Click to display" label. Clicking that
 * label starts the named server and replays the last UpdateView. Subclasses supply the external
 * form and the preview name. InitialiseExternalFormComponent wraps the form in an
 * ExternalFormComponent once and hides the label. Dispose detaches the form and disposes both
 * controls.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DXP;
using SCH;
using VaultExplorer.Common.Interfaces;

namespace VaultExplorer.Common.RevisionAspects.Classes
{
    public abstract class PreviewBaseClass : IPreview, IDisposable
    {
        protected string ServerName { get; private set; }
        protected IModelEditorSelectionManager SelectionManager { get; private set; }

        /// <summary>
        /// Caption, that is shown, when server is not started
        /// </summary>
        protected abstract string PreviewName { get; }

        protected Label LabelNostStarted { get; private set; }

        protected UserControl ParentUserControl { get; private set; }
        protected UserControl ContentControl { get; private set; }

        protected ExternalFormComponent CurrentExternalComponent { get; set; }
        protected abstract IExternalForm CurrentExternalForm { get; }
        /// <summary>
        /// Null when the form does not implement IComponentPainterView.
        /// </summary>
        protected IComponentPainterView ComponentPainterView => CurrentExternalForm as IComponentPainterView;

        protected string ModelPath { get; set; }
        protected string ComponentName { get; set; }

        public bool DrawBorder { get; set; }

        /// <summary>
        /// A new GUID string per instance, fixed for its lifetime.
        /// </summary>
        public string Id { get; }

        protected PreviewBaseClass(string serverName, IModelEditorSelectionManager selectionManager = null)
        {
            ServerName = serverName;
            SelectionManager = selectionManager;

            Id = Guid.NewGuid().ToString();

            ParentUserControl = new UserControl();
            ContentControl = new UserControl();

            // InitializeControls reads the abstract PreviewName, so a subclass override runs
            // before the subclass constructor body and cannot rely on fields that body sets.
            InitializeControls();
            DrawBorder = true;
        }

        public virtual void Dispose()
        {
            SelectionManager = null;

            // The form is detached from the panel and its parent window cleared before the
            // controls that hold it are disposed.
            CurrentExternalComponent?.SetExternalForm(null);
            CurrentExternalForm?.SetParentWindow(null);

            // The checks skip controls already disposed or being disposed, so Dispose can run
            // after a control was disposed elsewhere.
            if (ContentControl != null && !ContentControl.IsDisposed && !ContentControl.Disposing)
            {
                ContentControl.Dispose();
            }

            if (ParentUserControl != null && !ParentUserControl.IsDisposed && !ParentUserControl.Disposing)
            {
                ParentUserControl.Dispose();
            }
        }

        public UserControl GetControl()
        {
            return ParentUserControl;
        }

        public virtual void UpdateView(string modelPath, string componentName = "")
        {
            ModelPath = modelPath;
            ComponentName = componentName;
        }

        public virtual void SetParameters(string args)
        {
            Managers.Logger.Debug($" {nameof(SetParameters)} is not implemented in base class. args: {args}");
        }

        public abstract void ClearView();

        /// <summary>
        /// Starts the server by name, then redraws the last model if UpdateView has been called; a
        /// blank ModelPath only starts the server.
        /// </summary>
        protected void LabelServerNotStartedClick(Object sender, EventArgs e)
        {
            if (!string.IsNullOrWhiteSpace(ServerName))
            {
                DXP.GlobalVars.Client.StartServer(ServerName);
            }

            if (!string.IsNullOrWhiteSpace(ModelPath))
            {
                // Virtual dispatch, so the subclass's UpdateView runs again, including its server
                // and form checks.
                this.UpdateView(ModelPath, ComponentName);
            }
        }

        protected virtual bool InitialiseExternalFormComponent()
        {
            if (CurrentExternalComponent == null)
            {
                // Without a form the not-started label stays as it is and the caller is told to
                // stop.
                if (CurrentExternalForm == null) { return false; }

                CurrentExternalComponent = new ExternalFormComponent(ContentControl);
                CurrentExternalComponent.SetExternalForm(CurrentExternalForm);
            }

            // Runs on every successful call, not only the one that creates the component.
            LabelNostStarted.Visible = false;

            return true;
        }

        protected void InitLabel(Label label)
        {
            label.ForeColor = Color.White;
            label.BackColor = Color.Black;
            label.Font = new Font("Segoe UI", 8f);
            label.AutoSize = false;
            label.TextAlign = ContentAlignment.MiddleCenter;
            label.Dock = DockStyle.Fill;
        }

        private void InitializeControls()
        {
            // Builds the controls only while the label does not exist yet.
            if (LabelNostStarted == null)
            {
                ParentUserControl.SuspendLayout();

                ContentControl.Dock = DockStyle.Fill;
                ParentUserControl.Controls.Add(ContentControl);

                LabelNostStarted = new Label();
                ContentControl.Controls.Add(LabelNostStarted);

                ContentControl.BackColor = Color.Black;

                InitLabel(LabelNostStarted);
                LabelNostStarted.Text = "Click to display " + PreviewName;
                LabelNostStarted.Click += new EventHandler(LabelServerNotStartedClick);

                ParentUserControl.ResumeLayout();
            }
        }
    }
}
