/*
 * Hosts the comments feature inside the design client: it owns the Autofac container, exposes
 * services and cache operations, registers the PlaceComment and ShowCommentsPanel commands, and
 * creates the Comments panel view. Its main job is routing host notifications, which are filtered
 * by code, reduced to ProjectInfo and DocumentInfo descriptors through the extension helpers, and
 * forwarded either to the comment document service or to the per-project comment provider found by
 * managed project GUID. Several handlers also keep the internal comment service's CurrentProject
 * in step with the focused document, and skip free-documents projects or projects without a
 * managed GUID.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Melnotro.Comments.Contracts;
using Melnotro.Comments.Contracts.DataProvider;
using Melnotro.Comments.Contracts.Model;
using Melnotro.Comments.Contracts.Services;
using Melnotro.Comments.Helpers;
using Melnotro.Comments.ServerModule.Adapters;
using Melnotro.Comments.ServerModule.Services;
using Melnotro.Designer.InteractiveProperties.Contracts.ViewModels;
using Autofac;
using Rt_Comments.Interfaces;
using Rt_EDMS;
using RT_ClientServerInterface;
using RT_Workspace;

namespace Melnotro.Comments.ServerModule;

[System.Runtime.InteropServices.ComVisible(true), System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
public partial class CommentsServerModule : DXP.ServerModule, ICommentServerModule, ICacheManager, ICommentTypeResolver
{
    private readonly IContainer container;
    /// <summary>
    /// Supplies the internal comment service behind CommentServiceInternal; the value is created on
    /// first access and then reused.
    /// </summary>
    private readonly Lazy<ICommentServiceInternal> interactionServiceFactory;
    private readonly Lazy<IUserConnectionsProvider> connectionsProvider;
    private readonly IClient client;
    private readonly ICommentUIService commentUIService;

    /// <summary>
    /// Name under which GetCommentProvider looks up the InteractiveProperties module on the client.
    /// </summary>
    private const string IPPServerModuleName = "InteractiveProperties";

    public ICommentService GetCommentService()
    {
        return container.Resolve<ICommentService>();
    }

    private ICommentServiceInternal CommentServiceInternal => interactionServiceFactory.Value;
    
    private bool isIppConfigured;
    
    /// <summary>
    /// On the first call only, registers the comment polyline view model with the
    /// InteractiveProperties module when that module exists and implements
    /// IExternalViewModelsRegistry. The flag is set even when the module is missing, so
    /// registration is never retried; the internal comment service is then resolved from the
    /// container.
    /// </summary>
    private ICommentServiceInternal GetCommentProvider()
    {
        if (isIppConfigured == false)
        {
            var serverModuleByName = client.GetServerModuleByName(IPPServerModuleName);
            if (serverModuleByName is IExternalViewModelsRegistry regitry)
            {
                regitry.RegisterExternalViewModels(
                    new[] { new IppIntegration.CommentPolylineDrawingItemViewModel() });
            }

            isIppConfigured = true;
        }

        return container.Resolve<ICommentServiceInternal>();
    }

    /// <summary>
    /// Resolved from the container on every access rather than held in a field.
    /// </summary>
    private ICommentDocumentService CommentDocumentService => container.Resolve<ICommentDocumentService>();
    
    /// <summary>
    /// Returns null, so this module opens no documents of its own.
    /// </summary>
    protected override RT_ClientServerInterface.IServerDocument NewDocumentInstance(string kind, string fileName)
    {
        return null;
    }

    private IServerView serverView;

    /// <summary>
    /// Replaces any existing panel view: the old one is removed from both the client and this
    /// module before a new one is made, so at most one Comments view stays registered. If creation
    /// returns null, nothing is added.
    /// </summary>
    private void InitServerView()
    {
        if (serverView != null)
        {
            DXP.GlobalVars.Client.RemoveServerView(serverView);
            RemoveServerView(serverView);
        }

        serverView = CreateServerView("Comments");

        if (serverView == null)
        {
            return;
        }

        AddServerView(serverView);
        DXP.GlobalVars.Client.AddServerView(serverView);
    }

    /// <summary>
    /// Each call builds a fresh panel form from the UI service and wraps it in a view that uses the
    /// form's text as its caption.
    /// </summary>
    public override IServerView CreateServerView(string argName)
    {
        var form = commentUIService.CreateCommentPanel();
        var serverView = new CommentsServerView(form, argName, form.Text);
        
        return serverView;
    }

    protected override void InitializeCommands()
    {
        var launcher = (DXP.CommandLauncher)CommandLauncher;

        launcher.RegisterCommand("PlaceComment", Command_PlaceComment,
            GetState_PlaceComment);
        launcher.RegisterCommand(ShowCommentsPanelCommandName, ShowCommentsPanelCommand, ShowCommentsPanelCommandState);
    }

    /// <summary>
    /// Requests without "Source=Topbar" go straight to DoPlaceComment; topbar requests first ask
    /// CanPlaceComment about the owner document of the current view. When placement is refused or
    /// DoPlaceComment returns false, the Comments panel is shown instead. For example,
    /// "Source=Topbar" on a view where placement is not allowed only opens the panel.
    /// </summary>
    private void Command_PlaceComment(IServerDocumentView argContext, StringBuilder argParameters)
    {
        // A null parameter builder becomes an empty string, which takes the non-topbar path.
        var parameters = argParameters?.ToString() ?? string.Empty;

        if (!parameters.Contains("Source=Topbar") ||
            CommentDocumentService.CanPlaceComment(argContext?.GetOwnerDocument(), parameters))
        {
            if (CommentDocumentService.DoPlaceComment(parameters) == false)
            {
                DxpHelper.ShowCommentsPanelIfHidden();
            }
        }
        else
        {
            DxpHelper.ShowCommentsPanelIfHidden();
        }
    }

    /// <summary>
    /// Topbar requests are always enabled and visible, because Command_PlaceComment falls back to
    /// the panel for them. Otherwise the command is enabled and visible only when a comment can be
    /// placed on the current view's document; argChecked is left as received.
    /// </summary>
    private void GetState_PlaceComment(
        IServerDocumentView argContext,
        StringBuilder argParameters,
        ref bool argEnabled,
        ref bool argChecked,
        ref bool argVisible,
        StringBuilder argCaption,
        StringBuilder argImageFile)
    {
        var parameters = argParameters?.ToString() ?? string.Empty;

        if (parameters.Contains("Source=Topbar"))
        {
            argEnabled = true;
            argVisible = true;
            return;
        }

        var canPlaceComment = CommentDocumentService.CanPlaceComment(argContext?.GetOwnerDocument(), parameters);
        argEnabled = canPlaceComment;
        argVisible = canPlaceComment;     
    }

    private const string ShowCommentsPanelCommandName = "ShowCommentsPanel";

    private void ShowCommentsPanelCommand(IServerDocumentView document, StringBuilder parameters)
    {
        DxpHelper.ShowCommentsPanelIfHidden();
    }

    private void ShowCommentsPanelCommandState(IServerDocumentView document, StringBuilder parameters, ref bool enabled,
        ref bool @checked, ref bool visible, StringBuilder caption, StringBuilder imageFile)
    {
    }

    /// <summary>
    /// The CacheManager is resolved inside a short lifetime scope, so Autofac disposes it with the
    /// scope if it is disposable.
    /// </summary>
    public void ClearCache()
    {
        using (ILifetimeScope scope = container.BeginLifetimeScope())
        {
            scope.Resolve<CacheManager>().ClearCache();
        }
    }

    public long GetCacheSize()
    {
        using (ILifetimeScope scope = container.BeginLifetimeScope())
        {
            return scope.Resolve<CacheManager>().GetCacheSize();
        }
    }

    public TService Resolve<TService>()
    {
        return container.Resolve<TService>();
    }

    /// <summary>
    /// The base handler runs first, and each type check below is tested separately, so one
    /// notification object that implements several interfaces is handled by each matching branch.
    /// </summary>
    public override void ReceiveNotification(INotification notification)
    {
        base.ReceiveNotification(notification);

        if (notification is IDocumentNotification standardNotification)
        {
            HandleDocumentNotification(standardNotification);
        }

        if (notification is IDocumentRenamedNotification documentRenamedNotification)
        {
            HandleDocumentRenamedNotification(documentRenamedNotification);
        }

        if (notification is PCBNotifications.IPCBNotification pcbNotification)
        {
            CommentDocumentService.HandlePCBViewNotification(pcbNotification);
        }
    }

    /// <summary>
    /// Only renames inside the focused managed project are forwarded; the project file named in the
    /// notification is compared with the focused project's full path using SameText.
    /// </summary>
    private void HandleDocumentRenamedNotification(IDocumentRenamedNotification notification)
    {
        var document = EdpHelper.GetFocusedProject();
        if (document is null)
        {
            return;
        }
        
        if (document.IsFreeDocumentsProject() || String.IsNullOrEmpty(document.DM_ManagedProjectGUID()))
        {
            return;
        }

        if (document.DM_ProjectFullPath().SameText(notification.GetProjectFileName()))
        {
            CommentDocumentService.HandleDocumentNameChanged(notification.GetFileName(), notification.GetNewFileName());
        }
    }

    /// <summary>
    /// Ignored while the client is quitting. The UI context is set up before dispatch, so handlers
    /// running on the UI thread have a synchronization context; codes not listed below are ignored.
    /// </summary>
    private void HandleDocumentNotification(IDocumentNotification notification)
    {
        if (DXP.GlobalVars.Client.IsQuitting())
        {
            return;
        }
        
        SynchronizationContextHelper.EnsureUiCurrentContextHasBeenSetup();

        switch ((long)notification.GetCode())
        {
            case (long)STANDARD_DOCUMENT_NOTIFY_CODES.SDOC_NOTIFY_SAVED:
                HandleDocumentSaved(notification);
                return;
            case (long)STANDARD_DOCUMENT_NOTIFY_CODES.SDOC_NOTIFY_ACTIVATING:
                HandleDocumentActivating(notification);
                return;
            
            case (long)STANDARD_DOCUMENT_NOTIFY_CODES.SDOC_NOTIFY_CLOSING_PROJECT:
                HandleProjectClosing(notification);
                return;
            
            case (long)STANDARD_DOCUMENT_NOTIFY_CODES.SDOC_NOTIFY_CLOSED:
                HandleDocumentClosed(notification);
                return;
            
            case (long)STANDARD_DOCUMENT_NOTIFY_CODES.SDOC_NOTIFY_BEFORE_REMOVED_FROM_PROJECT:
                HandleDocumentBeforeRemovedFromProject(notification);
                return;

            case (long)STANDARD_DOCUMENT_NOTIFY_CODES.SDOC_NOTIFY_PROJECT_REMOVE_FILE:
                HandleProjectRemoveFile(notification);
                return;
            
            case (long)STANDARD_DOCUMENT_NOTIFY_CODES.SDOC_NOTIFY_ADDED_TO_PROJECT:
                DocumentAddedToProjectHandler(notification);
                return;
            
            case (long)STANDARD_DOCUMENT_NOTIFY_CODES.SDOC_NOTIFY_PROJECT_MAKE_ONLINE_FINISHED:
                HandleProjectMakeAvailableOnlineFinished(notification);
                return;
        }
    }

    /// <summary>
    /// For a document added to a managed project, the project becomes CurrentProject when it is the
    /// focused one. If a provider already exists for its GUID, it is told about the new document.
    /// Without a provider, and only for the focused project, the focused document is passed through
    /// HandleDocumentActivating.
    /// </summary>
    private void DocumentAddedToProjectHandler(IDocumentNotification documentAddedToProjectNotification)
    {
        IServerDocument documentAdded = documentAddedToProjectNotification.GetServerDocument();
        if (documentAdded is null)
        {
            return;
        }

        if (DxpHelper.GetDxpProject(documentAdded) is not IProject project || project.IsFreeDocumentsProject())
        {
            return;
        }

        var projectInfo = project.GetProjectInfo();
        if (string.IsNullOrEmpty(projectInfo.ManagedProjectGUID))
        {
            return;
        }

        // Compares the project object with the focused project by reference.
        var isFocusedProject = project == EdpHelper.GetFocusedProject();
        if (isFocusedProject)
        {
            CommentServiceInternal.CurrentProject = projectInfo;
        }

        var documentProvider = CommentServiceInternal.GetProvider(projectInfo.ManagedProjectGUID);
        if (documentProvider != null)
        {
            documentProvider.OnAddDocumentToProject(DocumentIdentityRules.GetIdentity(documentAdded));
            return;
        }

        if (isFocusedProject)
        {
            var focusedDocumentInfo = EdpHelper.GetFocusedDocument()?.GetDocumentInfo();
            if (focusedDocumentInfo != null)
            {
                CommentDocumentService.HandleDocumentActivating(focusedDocumentInfo);
            }
        }
    }

    /// <summary>
    /// Tells the project's provider, if one exists, which document is leaving, passing both its
    /// identity and its file name; free-documents and unmanaged projects are ignored.
    /// </summary>
    private void HandleDocumentBeforeRemovedFromProject(IDocumentNotification notification)
    {
        IServerDocument serverDocument = notification.GetServerDocument();
        if (serverDocument is null)
        {
            return;
        }

        var project = DxpHelper.GetDxpProject(serverDocument);
        if (project == null || DxpHelper.IsFreeDocumentsProject(project) ||
            String.IsNullOrEmpty(project.DM_ManagedProjectGUID()))
        {
            return;
        }

        var documentProvider = CommentServiceInternal.GetProvider(project.DM_ManagedProjectGUID());
        documentProvider?.OnRemoveDocumentFromProject(DocumentIdentityRules.GetIdentity(serverDocument), serverDocument.GetFileName());
    }

    /// <summary>
    /// Proceeds only when the notification's server document is the focused managed project's own
    /// file, meaning its file name matches the project's full path using SameText.
    /// </summary>
    private void HandleProjectRemoveFile(IDocumentNotification notification)
    {
        IServerDocument document = notification.GetServerDocument();
        if (document is null)
        {
            return;
        }

        IProject project = EdpHelper.GetFocusedProject();
        if (project is null || project.IsFreeDocumentsProject() || String.IsNullOrEmpty(project.DM_ManagedProjectGUID()))
        {
            return;
        }

        if (!project.DM_ProjectFullPath().SameText(document.GetFileName()))
        {
            return;
        }

        var documentProvider = CommentServiceInternal.GetProvider(project.DM_ManagedProjectGUID());
        if (documentProvider is null)
        {
            return;
        }

        // Path.GetFileName drops the directory, so C:\Designs\Board.PcbDoc becomes Board.PcbDoc,
        // and the provider receives only this name with a null identity.
        var removedDocumentFileName = Path.GetFileName(notification.GetFileName());
        documentProvider.OnRemoveDocumentFromProject(null, removedDocumentFileName);
    }

    private void HandleProjectClosing(IDocumentNotification notification)
    {
        IServerDocument document = notification.GetServerDocument();
        if (document is null)
        {
            return;
        }

        // The project is found from the closing document's file name, and its descriptor is handed
        // to the comment document service unless it is a free-documents project.
        IProject project = EdpHelper.GetProjectFromPath(document.GetFileName());
        if (project.IsFreeDocumentsProject())
        {
            return;
        }
        
        var projectInfo = project?.GetProjectInfo();
        CommentDocumentService.HandleProjectClosing(projectInfo);
    }

    private void HandleDocumentSaved(IDocumentNotification notification)
    {
        IServerDocument document = notification.GetServerDocument();
        if (document is null)
        {
            return;
        }

        var documentInfo = document.GetDocumentInfo();
        if (documentInfo != null)
        {
            CommentDocumentService.HandleDocumentSaved(documentInfo);
        }
    }

    /// <summary>
    /// CurrentProject is updated before the activation is forwarded; a document with no project, or
    /// one in a free-documents project, sets CurrentProject to null.
    /// </summary>
    private void HandleDocumentActivating(IDocumentNotification notification)
    {
        IServerDocument document = notification.GetServerDocument();
        if (document is null)
        {
            return;
        }

        IProject docProject = document.GetProject();
        if (docProject != null && docProject.IsFreeDocumentsProject())
        {
            docProject = null;
        }

        IProjectInfo projectInfo = docProject?.GetProjectInfo();
        CommentServiceInternal.CurrentProject = projectInfo;

        var documentInfo = document.GetDocumentInfo();
        if (documentInfo != null)
        {
            CommentDocumentService.HandleDocumentActivating(documentInfo);
        }
    }

    /// <summary>
    /// The active comment dialog is closed when no document is focused, when the focused document
    /// has no id, or when the closed document is the focused one. The document service is notified
    /// whenever a DocumentInfo could be built.
    /// </summary>
    private void HandleDocumentClosed(IDocumentNotification notification)
    {
        IServerDocument document = notification.GetServerDocument();
        if (document is null)
        {
            return;
        }

        var documentInfo = document.GetDocumentInfo();
        if (documentInfo != null)
        {
            var activeDocument = EdpHelper.GetFocusedDocument();
            if (activeDocument is null || activeDocument.DM_DocumentID() is null || DocumentIdentityRules.IsTheSameAs(activeDocument, documentInfo))
            {
                commentUIService.CloseActiveDialog();    
            }

            CommentDocumentService.HandleDocumentClosed(documentInfo);
        }
    }

    /// <summary>
    /// Once a project has been made available online, comments held by the provider for its offline
    /// GUID are passed on under the managed GUID, and that provider's project is closed in the
    /// document service. CurrentProject is refreshed and the service is told of the change only
    /// when the focused document belongs to this project.
    /// </summary>
    private void HandleProjectMakeAvailableOnlineFinished(IDocumentNotification notification)
    {
        IServerDocument document = notification.GetServerDocument();
        if (document is null)
        {
            return;
        }
        
        IProject project = EdpHelper.GetProjectFromPath(document.GetFileName());
        if (project is null || project.IsFreeDocumentsProject())
        {
            return;
        }
        
        // The offline GUID still keys the provider that held this project's comments before it
        // went online.
        string projectGUID = project.DM_OfflineProjectGUID();
        var offlineProject = CommentServiceInternal.GetProvider(projectGUID);
        if (offlineProject is IOfflineProjectCommentsProvider offlineProjectCommentsProvider)
        {
            var projectId = project.DM_ManagedProjectGUID();
            offlineProjectCommentsProvider.ProceedOfflineComments(StrictIDFactory.ToStrictID<EntityID>(projectId));
            
            CommentDocumentService.HandleProjectClosing(offlineProject.ProjectInfo);
        }
        
        var focusedDocumentProject = EdpHelper.GetFocusedDocument()?.DM_Project();
        if (focusedDocumentProject is null || !focusedDocumentProject.DM_ProjectFullPath().SameText(document.GetFileName()))
        {
            return;
        }

        // GetProjectInfo now finds a managed GUID, so it returns a PcbProject descriptor instead
        // of the offline one.
        CommentServiceInternal.CurrentProject = project.GetProjectInfo();
        CommentDocumentService.HandleProjectChangedAfterMakeOnline();
    }
}
