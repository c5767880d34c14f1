/*
 * Host server module for the "VariantManager" document kind. It registers an open command and a
 * save command, creates variant documents, and reacts to host document notifications. Opening
 * reuses an open document whose file name matches the name derived from the project; otherwise the
 * base class creates one, which lands in NewDocumentInstance. That method builds a per-document
 * Autofac container, initialises the document and adds it as a virtual document of its project.
 * Notifications keep these documents in step with project activation, renaming, closing and
 * updates, while saving is delegated to the document's own ICommandProxyManager.
 */
namespace Melnotro.VariantManager
{
    using Contracts.Messages;
    using Contracts.Services;
    using Autofac;
    using RT_ClientServerInterface;
    using RT_Workspace;
    using System;
    using System.Text;
    using DXP;
    using Melnotro.Controls.Wpf;
    using Melnotro.VariantManager.DxpIntegration;
    using Melnotro.VariantManager.Contracts.Integration;
    using Melnotro.VariantManager.IppIntegration;
    using Melnotro.VariantManager.Repositories;
    using Melnotro.VariantManager.Services;
    using Contracts.DataModel.Primitives.Navigating;
    using DataModel;
    using UI.Infrastructure.ViewModels;
    using UI.Properties;
    using System.Runtime.InteropServices;
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    internal class VariantManagerServerModule : ServerModule
    {
        /// <summary>
        /// Passed to the base constructor, checked in NewDocumentInstance, and compared when a
        /// closing document is classified.
        /// </summary>
        private const string DocumentKind = "VariantManager";
        private const string ProjectDocumentKind = "PCBPROJECT";

        /// <summary>
        /// Matched against IDocumentNotification.GetCode() in ReceiveNotification to choose a
        /// handler; other codes are ignored.
        /// </summary>
        private const int DocumentActivatingCode = 3;
        private const int DocumentNameChangingCode = 4;
        private const int DocumentClosingCode = 8;
        private const int DocumentUpdatedCode = 9;

        /// <summary>
        /// A failure while setting up the logger is logged and passed to the host's HandleException
        /// instead of propagating, so the module is still constructed.
        /// </summary>
        public VariantManagerServerModule(IClient client) : base(DocumentKind)
        {
            try
            {
                Client = client;
                Logger.Initialize();
            }
            catch (Exception exception)
            {
                Logger.Error(exception.Message);
                GlobalVars.Client.HandleException(exception.ToString());
            }
        }

        public IClient Client { get; }

        protected override void InitializeCommands()
        {
            var commandLauncher = (CommandLauncher)CommandLauncher;
            // The command names here are what the host invokes; "SaveVariantsToProject" is also
            // the name looked up in the document's command proxy.
            commandLauncher.RegisterCommand("OpenVariantManagerDocument", OpenManagerDocumentCommand, OpenManagerDocumentCommandState);
            commandLauncher.RegisterCommand("SaveVariantsToProject", SaveDocumentCommand, SaveDocumentCommandState);
        }

        private void SaveDocumentCommand(IServerDocumentView? argcontext, StringBuilder argparameters)
        {
            // Does nothing when the view is not a variant editor view or its document has no
            // container.
            GetCommandProxy(argcontext)?.ExecuteCommand("SaveVariantsToProject", null);
        }

        private void SaveDocumentCommandState(IServerDocumentView? argcontext, StringBuilder argparameters, ref bool enabled, ref bool @checked, ref bool visible, StringBuilder caption, StringBuilder imagefile)
        {
            // Enabled only when the view's owner document exists and has unsaved changes; the
            // other output flags are left unchanged.
            var doc = argcontext?.GetOwnerDocument();
            if (doc is { } && doc.GetModified())
            {
                enabled = true;
                return;
            }

            enabled = false;
        }

        private void OpenManagerDocumentCommandState(IServerDocumentView? argcontext, StringBuilder argparameters,
            ref bool enabled, ref bool @checked, ref bool visible, StringBuilder caption, StringBuilder imagefile)
        {
            var workspace = Client?.GetDXPWorkspace() as IWorkspace;
            var project = workspace?.DM_FocusedProject();
            enabled = true;
            // Disabled when there is no focused project or when the focused project is the
            // workspace's free-documents project.
            if (project == null || workspace?.DM_FreeDocumentsProject() == project)
            {
                enabled = false;
            }
        }

        private void OpenManagerDocumentCommand(IServerDocumentView? argcontext, StringBuilder argparameters)
        {
            var workspace = Client?.GetDXPWorkspace() as IWorkspace;

            var parameterList = new ParameterList(argparameters.ToString());
            var projectParameter = parameterList.GetParameter("Project");
            // "Project" is required; without it the command returns silently, with no error
            // dialog.
            if (projectParameter == null) { return; }

            // The project comes from the parameter's path, not the focused project, so the command
            // can target a project that is not focused.
            var project = workspace?.DM_GetProjectFromPath(projectParameter.Value);
            if (project == null || workspace?.DM_FreeDocumentsProject() == project)
            {
                MessageBox.ShowError(Resources.System_FreeProjectErrorMessage,
                    Resources.System_ErrorDialogTitle);
                return;
            }

            // Find or create the appropriate document:
            // First, look for an existing VariantManagerServerDocument associated with the same PCB project.
            // If found, reuse that document instead of creating a new one.
            // This ensures that only one VariantManagerServerDocument instance exists per PCB project.

            var fileName = VariantManagerServerDocument.GetVariantDocumentName(project.DM_ProjectFileName());
            // The project path becomes the file name of a new document; both the reused and the
            // new document are shown explicitly at the end.
            var document = GetDocumentByFileName(fileName) ?? 
                           CreateDocumentShowOrHide(DocumentKind, projectParameter.Value, false);

            // if manager document was already opened then createDocumentShowOrHide does not initialize the document
            // so we are doing it here once again with the navigation parameters
            var navigationParameters = new NavigationParameters();
            // "Designator" is optional; when it is absent, empty navigation parameters are still
            // queued on the document.
            var designatorParameter = parameterList.FindParameter("Designator");
            if (designatorParameter != null)
                navigationParameters.Designator = designatorParameter.Value;

            if (document is VariantManagerServerDocument serverDocument)
                serverDocument.AddNavigationSettings(navigationParameters);

            Client.ShowDocument(document);
        }

        /// <summary>
        /// A linear, case-insensitive file-name match over this module's
        /// VariantManagerServerDocuments; the first match wins and other document types are
        /// skipped.
        /// </summary>
        public IServerDocument? GetDocumentByFileName(string pcbFileName)
        {
            for (var i = 0; i < DocumentCount; i++)
            {
                if (GetDocuments(i) is VariantManagerServerDocument document &&
                    string.Equals(document.GetFileName(), pcbFileName, StringComparison.OrdinalIgnoreCase)
                    )
                {
                    return document;
                }
            }

            return null;
        }

        private ICommandProxyManager? GetCommandProxy(IServerDocumentView? documentView)
        {
            // Returns null when the view is not a VariantManagerDocumentEditorView, its owner is
            // not a VariantManagerServerDocument, or no container has been set yet.
            var documentContext = (documentView as VariantManagerDocumentEditorView)?.OwnerDocument as VariantManagerServerDocument;
            var container = documentContext?.Container;
            if (container == null)
            {
                return null;
            }

            return container.Resolve<ICommandProxyManager>();
        }

        protected override IServerDocument NewDocumentInstance(string argKind, string argFileName)
        {
            VariantManagerServerDocument document;
            // Only DocumentKind is accepted; any other kind throws, with the kind appended to the
            // resource message.
            if (argKind == DocumentKind)
            {
                document = new VariantManagerServerDocument(this, argKind, argFileName);
            }
            else
            {
                throw new InvalidOperationException(Resources.System_UnknownDocumentKindException + " " + argKind);
            }

            // The container is built from the document's own service providers and attached before
            // Initialize runs; the document is added as a virtual document of its project only
            // after initialisation. DM_RemoveVirtualDocument in the closing paths undoes this
            // step.
            var container = ContainerBuilderService.Build(document.GetServices());
            document.InitContainer(container);
            document.Initialize();
            document.Project.DM_AddVirtualDocument(document.GetFileName());
            return document;
        }

        public override void ReceiveNotification(INotification notification)
        {
            // Base handling always runs first; after that, only document notifications that carry
            // a server document are handled.
            base.ReceiveNotification(notification);

            if (notification is not IDocumentNotification documentNotification)
            {
                return;
            }

            var code = documentNotification.GetCode();
            var document = documentNotification.GetServerDocument();
            if (document == null)
            {
                return;
            }

            switch (code)
            {
                case DocumentActivatingCode:
                    OnDocumentActivating(document);
                    return;

                case DocumentNameChangingCode:
                    OnDocumentNameChanging(document);
                    return;

                case DocumentClosingCode:
                    // When a variant document closes, it reports analytics and removes itself from
                    // the project that owns its path; if that project cannot be found, nothing is
                    // removed.
                    if (string.Equals(document.GetKind(), DocumentKind, StringComparison.InvariantCultureIgnoreCase))
                    {
                        (document as VariantManagerServerDocument)?.ReportAnalytic();
                        DxpHelper.GetProjectByDocumentFilePath(document.GetFileName())?.DM_RemoveVirtualDocument(document.GetFileName());
                        return;
                    }

                    // When a PCB project closes, its variant documents are closed too.
                    if (string.Equals(document.GetKind(), ProjectDocumentKind, StringComparison.InvariantCultureIgnoreCase))
                    {
                        OnProjectClosing(document);
                    }
                    return;

                case DocumentUpdatedCode:
                    // The updated document's path is looked up as a project file, so documents
                    // that are not projects give null and are ignored. Only the first variant
                    // document found for that project is checked.
                    var project = DxpHelper.GetProjectByFilePath(document.GetFileName());
                    if (project == null)
                    {
                        return;
                    }

                    VariantManagerServerDocument? variantDocument = null;
                    for (var i = 0; i < DocumentCount; i++)
                    {
                        if (GetDocuments(i) is VariantManagerServerDocument candidate && candidate.Project == project)
                        {
                            variantDocument = candidate;
                            break;
                        }
                    }

                    variantDocument?.CheckVariantsChanges();
                    return;
            }
        }

        private void OnProjectClosing(IServerDocument document)
        {
            // Falls back to the focused project when the closing project cannot be resolved from
            // its path.
            var project = DxpHelper.GetProjectByFilePath(document.GetFileName()) ?? DxpHelper.GetCurrentProject();
            for (var i = 0; i < DocumentCount; i++)
            {
                if (GetDocuments(i) is VariantManagerServerDocument variantDocument && variantDocument.Project == project)
                {
                    try
                    {
                        // The modified flag is cleared before closing, so the document is closed
                        // as unmodified.
                        if (variantDocument.GetModified())
                        {
                            variantDocument.SetModified(false);
                        }

                        project.DM_RemoveVirtualDocument(variantDocument.GetFileName());
                        Client.CloseDocument(variantDocument);
                    }
                    catch (Exception exception)
                    {
                        // The error is logged and then rethrown, so the caller still sees it and
                        // the remaining documents are not processed.
                        Logger.Error(exception);
                        throw;
                    }
                }
            }
        }

        /// <summary>
        /// Reacts only to project renames. Each variant document of that project derives its new
        /// file name from the project path, then copies the derived file and display names onto the
        /// server document.
        /// </summary>
        private void OnDocumentNameChanging(IServerDocument document)
        {
            if (!string.Equals(document.GetKind(), ProjectDocumentKind, StringComparison.OrdinalIgnoreCase))
            {
                return;
            }

            var project = DxpHelper.GetProjectByFilePath(document.GetFileName()) ?? DxpHelper.GetCurrentProject();
            for (var i = 0; i < DocumentCount; i++)
            {
                if (GetDocuments(i) is VariantManagerServerDocument variantDocument && variantDocument.Project == project)
                {
                    variantDocument.Document.SetDocumentFileName(document.GetFileName());
                    variantDocument.SetFileName(variantDocument.Document.DocumentFileName);
                    variantDocument.SetDisplayName(variantDocument.Document.DocumentName);
                }
            }
        }

        /// <summary>
        /// The first activation marks the document, updates its state and shows the properties
        /// panel without forcing focus, then returns before the synchronisation and navigation
        /// checks. Later activations either report outdated data or resynchronise variation kinds,
        /// and then send PendingNavigationMessage if a navigation request is waiting.
        /// </summary>
        private void OnDocumentActivating(IServerDocument document)
        {
            if (document is not VariantManagerServerDocument variantDocument)
            {
                return;
            }

            if (!variantDocument.ActivatedAtLeastOnce)
            {
                variantDocument.ActivatedAtLeastOnce = true;
                variantDocument.UpdateState();
                DxpHelper.DisplayPropertiesPanel(false);
                return;
            }

            if (variantDocument.IsSynchronizationNeeded())
            {
                variantDocument.OutdatedDataNotify();
            }
            else
            {
                variantDocument.SynchronizeVariationKinds();
            }

            if (variantDocument.NavigationService?.IsWaitingForNavigation() ?? false)
            {
                variantDocument.Messenger?.Send(new PendingNavigationMessage(this));
            }
        }

        public override void DestroyDocumentImpl(IServerDocument argDocument)
        {
            // The variant document is disposed before the base class destroys it.
            if (argDocument is VariantManagerServerDocument variantDocument)
            {
                variantDocument.Dispose();
            }

            (argDocument as IDisposable)?.Dispose();
            base.DestroyDocumentImpl(argDocument);
        }
    }
}
