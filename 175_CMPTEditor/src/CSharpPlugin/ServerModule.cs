/*
 * Hooks the editor into the host client as a plugin. PluginFactory creates the module, and the
 * module registers named commands with the host. For each file the host opens, it builds a
 * document, its edit form and a presenter, and it forwards host notifications to the current
 * presenter. Each registered command is a pair of thin adapters: they copy the host's
 * StringBuilder arguments into strings, call a fresh Commands instance, then copy results back.
 * The presenter field holds only the most recently created presenter, and document creation relies
 * on it being set before subscribing to server events.
 */
namespace CSharpPlugin
{
    using System;
    using System.IO;
    using System.Runtime.InteropServices;
    using System.Text;
    using CMPTEditor.Source_Code;
    using DXP;
    using DXP.EDMS;
    using CMPTEditor.Source_Code.Views;
    using Melnotro.Controls.Custom;
    using CMPTEditor.Source_Code.Entities;

    /// <summary>
    /// Uses no generated class interface, so COM callers reach this type only through
    /// IPluginFactory.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    public class PluginFactory : IPluginFactory
    {
        /// <summary>
        /// Each call returns a new module named CMPTEditor that is bound to the given client.
        /// </summary>
        public object InvokePluginFactory(IClient argClient)
        {
            return new PluginServerModule(argClient, "CMPTEditor");
        }
    }

    /// <summary>
    /// AutoDispatch exposes a late-bound dispatch interface for COM callers.
    /// </summary>
    [ClassInterface(ClassInterfaceType.AutoDispatch)]
    public class PluginServerModule : ServerModule
    {
        /// <summary>
        /// Overwritten by every CreateServerDocumentMainView call and null until the first document
        /// is created, so notifications arriving before that reach no presenter.
        /// </summary>
        private MainPresenter presenter;
        public PluginServerModule(IClient argClient, string argModuleName) : base(argClient, argModuleName)
        {
            // Styles are initialised from the current theme's HRID when a theme is returned, and
            // with defaults otherwise. This runs once per module, before any edit form is built
            // here.
            var uiTheme = IUIThemeManagerHelper.CurrentUITheme(argClient as IUIThemeManager);
            if (uiTheme != null)
            {
                Melnotro.Controls.Style.Init(uiTheme.GetHRID());
            }
            else
            {
                Melnotro.Controls.Style.Init();
            }
        }
        protected override void ReceiveNotificationImpl(INotification notification)
        {
            // Base handling runs first, even for null notifications or while the client is
            // quitting.
            base.ReceiveNotificationImpl(notification);

            if (notification == null)
                return;

            // Nothing is forwarded while the client is quitting, so the presenter is left alone
            // during shutdown.
            if (GlobalVars.Client.IsQuitting())
                return;

            // Only the latest presenter receives the notification; presenters of earlier documents
            // do not.
            presenter?.PropagateDxpNotification(notification);
        }
        protected override void InitializeCommands()
        {
            // Each name is bound to an execute handler and a state handler. The state handler
            // reports enabled, checked and visible flags plus a caption and an image file.
            base.CommandLauncher.RegisterCommand("ShowCMPTEditor",
                new DXP.CommandProc(this.Command_ShowCMPTEditor),
                new DXP.GetStateProc(this.GetState_ShowCMPTEditor));
            base.CommandLauncher.RegisterCommand("LinkDocumentToReleaseVault",
                new DXP.CommandProc(this.Command_LinkDocumentToReleaseVault),
                new DXP.GetStateProc(this.GetState_LinkDocumentToReleaseVault));
            base.CommandLauncher.RegisterCommand("ValidateDocument",
                new DXP.CommandProc(this.Command_ValidateDocument),
                new DXP.GetStateProc(this.GetState_ValidateDocument));

            // Copy, Cut, Redo, Undo and Paste are registered, but their state handlers in Commands
            // set enabled to false and their execute bodies are empty.
            base.CommandLauncher.RegisterCommand("Copy",
             new DXP.CommandProc(this.Command_Copy),
             new DXP.GetStateProc(this.GetState_Copy));

            base.CommandLauncher.RegisterCommand("Cut",
                new DXP.CommandProc(this.Command_Cut),
                new DXP.GetStateProc(this.GetState_Cut));

            base.CommandLauncher.RegisterCommand("Redo",
                new DXP.CommandProc(this.Command_Redo),
                new DXP.GetStateProc(this.GetState_Redo));

            base.CommandLauncher.RegisterCommand("Undo",
                new DXP.CommandProc(this.Command_Undo),
                new DXP.GetStateProc(this.GetState_Undo));

            base.CommandLauncher.RegisterCommand("Paste",
                new DXP.CommandProc(this.Command_Paste),
                new DXP.GetStateProc(this.GetState_Paste));

            // The Import and Export state handlers leave the flags exactly as the host passed
            // them.
            base.CommandLauncher.RegisterCommand("Import",
                new DXP.CommandProc(this.Command_Import),
                new DXP.GetStateProc(this.GetState_Import));

            base.CommandLauncher.RegisterCommand("Export",
                new DXP.CommandProc(this.Command_Export),
                new DXP.GetStateProc(this.GetState_Export));
        }

        /// <summary>
        /// This is the execute-adapter pattern used by every Command_ method here. The
        /// StringBuilder is read into a string, Commands may change it by ref, and the builder is
        /// then cleared and refilled so the host sees any change. Commands holds no fields, so
        /// creating a new instance per call loses nothing.
        /// </summary>
        private void Command_Paste(IServerDocumentView argView, StringBuilder argParameters)
        {
            var temp = new Commands();
            string parameters = argParameters.ToString();
            temp.Command_Paste(argView, ref parameters);
            argParameters.Clear().Append(parameters);
        }

        /// <summary>
        /// This is the state-adapter pattern used by every GetState_ method. The three flags pass
        /// straight through by ref, and caption and image file are copied back to their builders.
        /// Any change Commands makes to the parameters string is not written back.
        /// </summary>
        private void GetState_Paste(IServerDocumentView argContext, StringBuilder argParameters, ref bool argEnabled, ref bool argChecked, ref bool argVisible, StringBuilder argCaption, StringBuilder argImageFile)
        {
            var temp = new Commands();
            string parameters = argParameters.ToString(), caption = argCaption.ToString(), imageFile = argImageFile.ToString();
            temp.GetState_Paste(argContext, ref parameters, ref argEnabled, ref argChecked, ref argVisible, ref caption, ref imageFile);
            argCaption.Clear().Append(caption); argImageFile.Clear().Append(imageFile);
        }

        private void GetState_Undo(IServerDocumentView argContext, StringBuilder argParameters, ref bool argEnabled, ref bool argChecked, ref bool argVisible, StringBuilder argCaption, StringBuilder argImageFile)
        {
            var temp = new Commands();
            string parameters = argParameters.ToString(), caption = argCaption.ToString(), imageFile = argImageFile.ToString();
            temp.GetState_Undo(argContext, ref parameters, ref argEnabled, ref argChecked, ref argVisible, ref caption, ref imageFile);
            argCaption.Clear().Append(caption); argImageFile.Clear().Append(imageFile);
        }

        private void Command_Undo(IServerDocumentView argView, StringBuilder argParameters)
        {
            var temp = new Commands();
            string parameters = argParameters.ToString();
            temp.Command_Undo(argView, ref parameters);
            argParameters.Clear().Append(parameters);
        }

        private void GetState_Redo(IServerDocumentView argContext, StringBuilder argParameters, ref bool argEnabled, ref bool argChecked, ref bool argVisible, StringBuilder argCaption, StringBuilder argImageFile)
        {
            var temp = new Commands();
            string parameters = argParameters.ToString(), caption = argCaption.ToString(), imageFile = argImageFile.ToString();
            temp.GetState_Redo(argContext, ref parameters, ref argEnabled, ref argChecked, ref argVisible, ref caption, ref imageFile);
            argCaption.Clear().Append(caption); argImageFile.Clear().Append(imageFile);
        }

        private void Command_Redo(IServerDocumentView argView, StringBuilder argParameters)
        {
            var temp = new Commands();
            string parameters = argParameters.ToString();
            temp.Command_Redo(argView, ref parameters);
            argParameters.Clear().Append(parameters);
        }

        private void GetState_Cut(IServerDocumentView argContext, StringBuilder argParameters, ref bool argEnabled, ref bool argChecked, ref bool argVisible, StringBuilder argCaption, StringBuilder argImageFile)
        {
            var temp = new Commands();
            string parameters = argParameters.ToString(), caption = argCaption.ToString(), imageFile = argImageFile.ToString();
            temp.GetState_Cut(argContext, ref parameters, ref argEnabled, ref argChecked, ref argVisible, ref caption, ref imageFile);
            argCaption.Clear().Append(caption); argImageFile.Clear().Append(imageFile);
        }

        private void Command_Cut(IServerDocumentView argView, StringBuilder argParameters)
        {
            var temp = new Commands();
            string parameters = argParameters.ToString();
            temp.Command_Cut(argView, ref parameters);
            argParameters.Clear().Append(parameters);
        }

        private void GetState_Copy(IServerDocumentView argContext, StringBuilder argParameters, ref bool argEnabled, ref bool argChecked, ref bool argVisible, StringBuilder argCaption, StringBuilder argImageFile)
        {
            var temp = new Commands();
            string parameters = argParameters.ToString(), caption = argCaption.ToString(), imageFile = argImageFile.ToString();
            temp.GetState_Copy(argContext, ref parameters, ref argEnabled, ref argChecked, ref argVisible, ref caption, ref imageFile);
            argCaption.Clear().Append(caption); argImageFile.Clear().Append(imageFile);
        }

        private void Command_Copy(IServerDocumentView argView, StringBuilder argParameters)
        {
            var temp = new Commands();
            string parameters = argParameters.ToString();
            temp.Command_Copy(argView, ref parameters);
            argParameters.Clear().Append(parameters);
        }

        /// <summary>
        /// Commands reads the Ext entry from the parameters and passes it to the owning document's
        /// Import.
        /// </summary>
        private void Command_Import(IServerDocumentView argView, StringBuilder argParameters)
        {
            var temp = new Commands();
            string parameters = argParameters.ToString();
            temp.Command_Import(argView, ref parameters);
            argParameters.Clear().Append(parameters);
        }

        private void GetState_Import(IServerDocumentView argContext, StringBuilder argParameters, ref bool argEnabled, ref bool argChecked, ref bool argVisible, StringBuilder argCaption, StringBuilder argImageFile)
        {
            var temp = new Commands();
            string parameters = argParameters.ToString(), caption = argCaption.ToString(), imageFile = argImageFile.ToString();
            temp.GetState_Import(argContext, ref parameters, ref argEnabled, ref argChecked, ref argVisible, ref caption, ref imageFile);
            argCaption.Clear().Append(caption); argImageFile.Clear().Append(imageFile);
        }

        /// <summary>
        /// Export ignores the parameter content; only the owning document is used.
        /// </summary>
        private void Command_Export(IServerDocumentView argView, StringBuilder argParameters)
        {
            var temp = new Commands();
            string parameters = argParameters.ToString();
            temp.Command_Export(argView, ref parameters);
            argParameters.Clear().Append(parameters);
        }

        private void GetState_Export(IServerDocumentView argContext, StringBuilder argParameters, ref bool argEnabled, ref bool argChecked, ref bool argVisible, StringBuilder argCaption, StringBuilder argImageFile)
        {
            var temp = new Commands();
            string parameters = argParameters.ToString(), caption = argCaption.ToString(), imageFile = argImageFile.ToString();
            temp.GetState_Export(argContext, ref parameters, ref argEnabled, ref argChecked, ref argVisible, ref caption, ref imageFile);
            argCaption.Clear().Append(caption); argImageFile.Clear().Append(imageFile);
        }

        /// <summary>
        /// Both host creation entry points go through CreateServerDocument, so the open path and
        /// the new-instance path behave alike.
        /// </summary>
        protected override IServerDocument CreateDocumentImpl(string argKind, string argFileName)
        {
            return CreateServerDocument(argKind, argFileName);
        }

        protected override IServerDocument NewDocumentInstance(string kind, string fileName)
        {
            return CreateServerDocument(kind, fileName);
        }

        /// <summary>
        /// Existing files are opened as they are. For a path that does not exist, an empty or
        /// whitespace name is first replaced by a generated path, and the presenter's SaveToFile is
        /// called before subscribing. For example, fileName "" gives a generated path, a form,
        /// SaveToFile, then subscription; an existing file gives a form and subscription only.
        /// </summary>
        private IServerDocument CreateServerDocument(string kind, string fileName)
        {
            CMPTServerDocument serverDocument = null;

            if (File.Exists(fileName))
            {
                serverDocument = CreateServerDocumentMainView(this, kind, fileName);
                // The presenter was assigned inside CreateServerDocumentMainView just above.
                // Moving this call earlier would leave it null, or pointing at another document's
                // presenter.
                presenter.SubscribeToServerEvents();
            }
            else
            {
                if (string.IsNullOrWhiteSpace(fileName))
                {
                    // Only empty or whitespace names are replaced; a non-empty path that does not
                    // exist is kept as given.
                    fileName = MainPresenter.GenerateNewDocumentPath();
                }
                serverDocument = CreateServerDocumentMainView(this, kind, fileName);
                // This runs only on the new-file branch, after the view exists and before server
                // events are subscribed.
                presenter.SaveToFile("");
                presenter.SubscribeToServerEvents();
            }
            // The returned document is the one the presenter field now refers to.
            return serverDocument;
        }

        /// <summary>
        /// Builds the document, its edit form and a presenter, and wires them in a fixed order. The
        /// form is scaled and attached, the presenter is given the view and the document,
        /// Initialize runs, and then AddViews.
        /// </summary>
        private CMPTServerDocument CreateServerDocumentMainView(
           IServerModule serverModule,
           string kind,
           string filename)
        {
            var serverDocument = new CMPTServerDocument(serverModule, kind, filename);

            var dialog = new MainServerEditFormcs();
            // The scale factor is converted to float because SizeF takes float values; the same
            // factor is applied to both axes.
            var dpiScale = Convert.ToSingle(Melnotro.Controls.Custom.DpiUtils.GetMultiplyScaleIndex(dialog));
            dialog.Scale(new System.Drawing.SizeF(dpiScale, dpiScale));
            // The form is attached to the document before the presenter is created, so the
            // document already holds its form when Initialize runs.
            serverDocument.ServerEditorForm = dialog;

            // Replaces the module-wide presenter, so notifications go to this document's presenter
            // from now on.
            presenter = new MainPresenter();
            presenter.View = dialog.ViewControl;
            presenter.ServerDocument = serverDocument;
            presenter.Initialize();
            // Views are added only after the presenter has been initialised against this document.
            serverDocument.AddViews();
            return serverDocument;
        }

        /// <summary>
        /// The state handlers for ShowCMPTEditor, LinkDocumentToReleaseVault and ValidateDocument
        /// in Commands are empty, so the incoming flag values are kept.
        /// </summary>
        private void GetState_ShowCMPTEditor(IServerDocumentView argContext, StringBuilder argParameters, ref bool argEnabled, ref bool argChecked, ref bool argVisible, StringBuilder argCaption, StringBuilder argImageFile)
        {
            var temp = new Commands();
            string parameters = argParameters.ToString(), caption = argCaption.ToString(), imageFile = argImageFile.ToString();
            temp.GetState_ShowCMPTEditor(argContext, ref parameters, ref argEnabled, ref argChecked, ref argVisible, ref caption, ref imageFile);
            argCaption.Clear().Append(caption); argImageFile.Clear().Append(imageFile);
        }

        /// <summary>
        /// Opens a standalone editor window that is not tied to any document; the view and
        /// parameters are ignored by Commands.
        /// </summary>
        private void Command_ShowCMPTEditor(IServerDocumentView argView, StringBuilder argParameters)
        {
            var temp = new Commands();
            string parameters = argParameters.ToString();
            temp.Command_ShowCMPTEditor(argView, ref parameters);
            argParameters.Clear().Append(parameters);
        }

        private void GetState_LinkDocumentToReleaseVault(IServerDocumentView argContext, StringBuilder argParameters, ref bool argEnabled, ref bool argChecked, ref bool argVisible, StringBuilder argCaption, StringBuilder argImageFile)
        {
            var temp = new Commands();
            string parameters = argParameters.ToString(), caption = argCaption.ToString(), imageFile = argImageFile.ToString();
            temp.GetState_LinkDocumentToReleaseVault(argContext, ref parameters, ref argEnabled, ref argChecked, ref argVisible, ref caption, ref imageFile);
            argCaption.Clear().Append(caption); argImageFile.Clear().Append(imageFile);
        }

        /// <summary>
        /// The parameters must contain VaultGUID, ItemGUID and RevisionGUID as key=value pairs
        /// separated by '|'; Commands does the parsing.
        /// </summary>
        private void Command_LinkDocumentToReleaseVault(IServerDocumentView argView, StringBuilder argParameters)
        {
            var temp = new Commands();
            string parameters = argParameters.ToString();
            temp.Command_LinkDocumentToReleaseVault(argView, ref parameters);
            argParameters.Clear().Append(parameters);
        }

        private void GetState_ValidateDocument(IServerDocumentView argContext, StringBuilder argParameters, ref bool argEnabled, ref bool argChecked, ref bool argVisible, StringBuilder argCaption, StringBuilder argImageFile)
        {
            var temp = new Commands();
            string parameters = argParameters.ToString(), caption = argCaption.ToString(), imageFile = argImageFile.ToString();
            temp.GetState_ValidateDocument(argContext, ref parameters, ref argEnabled, ref argChecked, ref argVisible, ref caption, ref imageFile);
            argCaption.Clear().Append(caption); argImageFile.Clear().Append(imageFile);
        }

        /// <summary>
        /// Commands writes the outcome into the parameters under Result, and the copy-back below is
        /// how the caller reads it.
        /// </summary>
        private void Command_ValidateDocument(IServerDocumentView argView, StringBuilder argParameters)
        {
            var temp = new Commands();
            string parameters = argParameters.ToString();
            temp.Command_ValidateDocument(argView, ref parameters);
            argParameters.Clear().Append(parameters);
        }
    }
}
