/*
 * Hosts the variant manager document in the host's server document framework and owns its
 * dependency container. InitContainer must run before Initialize, which resolves the repository,
 * messenger and services, creates and names the data document, adds an editor view, broadcasts
 * creation and subscribes to messages; Dispose undoes that. Saving goes through a command proxy
 * unless the file is temporary or no proxy is available. A numeric fingerprint of the project's
 * modified schematic documents tells whether synchronization is needed.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Melnotro.VariantManager.Contracts.DataModel;
using Melnotro.VariantManager.Contracts.DataModel.IO;
using Melnotro.VariantManager.Contracts.DataModel.Primitives.Navigating;
using Melnotro.VariantManager.Contracts.Integration;
using Melnotro.VariantManager.Contracts.Repositories;
using Melnotro.VariantManager.Contracts.Services;
using Melnotro.VariantManager.Extensions;
using Melnotro.VariantManager.Services;
using Melnotro.VariantManager.UI.Messages;
using Autofac;
using Infrastructure.Messaging.Interfaces;
using RT_ClientServerInterface;
using RT_Workspace;
using DXP;
using Melnotro.VariantManager.Contracts.DataModel.Objects;


namespace Melnotro.VariantManager.DxpIntegration;

internal class VariantManagerServerDocument : ServerDocument, IDisposable, IUndoRedoSupport, IVariantManagerEntitySource
{ 
    /// <summary>
    /// File name given at construction; Initialize uses it to find the project and falls back to
    /// the current project.
    /// </summary>
    private readonly string sourceFileName;
    private IVariantManagerRepository? repository;
    /// <summary>
    /// Fingerprint recorded by UpdateState and compared by IsSynchronizationNeeded.
    /// </summary>
    private int currentState;

    public VariantManagerServerDocument(
        IServerModule argServerModule, string argKind, string argFileName)
        : base(argServerModule, argKind, GetVariantDocumentName(argFileName))
    {
        sourceFileName = argFileName;
    }

    internal static string GetVariantDocumentName(string projectName)
    {
        // For example, "Board.prj" gives "Board.vm", the same name the data document derives in
        // its Initialize.
        return Path.GetFileNameWithoutExtension(projectName) + ".vm";
    }

    internal IProject? Project { get; private set; }

    internal IContainer? Container { get; private set; }
    
    internal IMessenger? Messenger { get; private set; }

    internal IIntegrationService? IntegrationService { get; private set; }

    internal IVariantManagerDocument? Document { get; private set; }

    internal INavigationService? NavigationService { get; private set; }

    internal string? ProjectFileName => Project?.DM_ProjectFileName();

    internal bool ActivatedAtLeastOnce { get; set; }

    internal VariantManagerDocumentEditorView? DocumentEditorView { get; private set; }

    public void Dispose()
    {
        // Views are always taken from index 0 until none remain, so the loop never indexes past
        // the shrinking list.
        while (GetCount() > 0)
        {
            var view = GetView(0);
            RemoveView(view);
        }

        Document?.UnloadData();
        IntegrationService?.UnloadData();
        DocumentEditorView?.UnloadData();

        Messenger?.Unregister<DocumentModifiedMessage>(this);
        Messenger?.Unregister<ViewStateIsSynchronizedMessage>(this);

        // The container goes last because the document and services unloaded above were resolved
        // from it.
        Container?.Dispose();
    }

    public string GetCommandName_Undo()
    {
        return "VariantManager:Undo";
    }

    public string GetCommandName_Redo()
    {
        return "VariantManager:Redo";
    }

    public IContainerServiceProvider[] GetServices()
    {
        IContainerServiceProvider[] _ = { new ContainerServiceProvider() };
        return _;
    }

    public void InitContainer(IContainer container)
    {
        Container = container;
    }

    public void Initialize()
    {
        // InitContainer has to be called first; without a container nothing can be resolved.
        if (Container == null)
            throw new Exception("Container is null");

        Project = DxpHelper.GetProjectByFilePath(sourceFileName) ?? DxpHelper.GetCurrentProject();
        repository = Container.Resolve<IVariantManagerRepository>();

        // The document must exist before SetFileName below, whose override passes the name on to
        // it through a non-null assertion.
        Document = CreateVariantManagerDocument();
        
        Messenger = Container.Resolve<IMessenger>();
        IntegrationService = Container.Resolve<IIntegrationService>();
        NavigationService = Container.Resolve<INavigationService>();

        repository?.Initialize(Project, this);

        // The override also hands the name back to the document, and since it equals
        // DocumentFileName the document's names stay unchanged.
        SetFileName(Document.DocumentFileName);
        SetDisplayName(Document.DocumentName);

        var ownerform = new VariantManagerDocumentEditorForm();

        DocumentEditorView = new VariantManagerDocumentEditorView(ownerform, this.GetKind() + "View", this);
        this.AddView(DocumentEditorView);

        GlobalVars.Client.BroadcastNotification(new DocumentNotification(
            NotificationKind.AfterServerDocumentCreated, this, null));

        
        // Subscriptions come last, once every member the handlers touch is set.
        Messenger?.Register<DocumentModifiedMessage>(this, OnDocumentModified);
        Messenger?.Register<ViewStateIsSynchronizedMessage>(this, OnDocumentsSynchronized);
    }

    private void OnDocumentsSynchronized(ViewStateIsSynchronizedMessage message)
    {
        UpdateState();
    }

    private void OnDocumentModified(DocumentModifiedMessage message)
    {
        SetModified(message.Modified);
    }

    private IVariantManagerDocument? CreateVariantManagerDocument()
    {
        var document = Container!.Resolve<IVariantManagerDocument>();
        document?.Initialize(ProjectFileName);
        return document;
    }

    public void UpdateState()
    {
        currentState = GetCurrentState();
        ActivatedAtLeastOnce = true;
    }

    public bool IsSynchronizationNeeded()
    {
        return currentState != GetCurrentState();
    }

    private int GetCurrentState()
    {
        // Without a project the state is the fixed value int.MaxValue, so IsSynchronizationNeeded
        // stays false once UpdateState has recorded it.
        if (Project == null)
            return int.MaxValue;

        var documents = DxpHelper.GetSchematicDocuments(Project)?.ToList() ?? [];
        // The fingerprint starts at the document count and folds in each modified document's date
        // hash: two documents, one modified with date hash 5, give 2*23+5 = 51.
        var identity = documents?.Count ?? 0;

        foreach (var document in documents ?? [])
        {
            var serverDocument = document.DM_ServerDocument();
            if (serverDocument != null && serverDocument.GetModified())
                identity = identity * 23 + (int)serverDocument.GetDocumentModifiedDate().GetHashCode();
        }

        return identity;
    }

    public void OutdatedDataNotify()
    {
        
        Messenger?.Send(new ViewStateIsOutdatedMessage(this));
    }

    public IVariantManagerEntity[] GetSelectedEntities()
    {
        return IntegrationService?.GetSelectedEntities() ?? Array.Empty<IVariantManagerEntity>();
    }

    public override bool GetSupportsOwnSave()
    {
        return true;
    }

    /// <summary>
    /// A data document file name ending in ".$$$" marks the document as temporary, which makes
    /// DoFileSave bypass the command proxy.
    /// </summary>
    private bool IsTemporary => Document!.DocumentFileName.EndsWith(".$$$");

    public override void SetModified(bool value)
    {
        // Only a real change reaches the base class and triggers the project-modified broadcast,
        // so repeated calls with the same value stay quiet.
        if (GetModified() != value)
        {
            base.SetModified(value);
            NotifyModifiedChange();
        }
    }

    private void NotifyModifiedChange()
    {
        if (Project != null)
            GlobalVars.Client.BroadcastNotification(
                new DocumentNotification(NotificationKind.AfterProjectModified, Project.DM_ProjectFullPath()));
    }

    public override string SetFileName(string argFileName)
    {
        base.SetFileName(argFileName);
        Document!.SetDocumentFileName(argFileName);
        return argFileName;
    }

    private bool SaveDocumentWithoutUi(string argKind)
    {
        try
        {
            repository?.SaveToProject(Document!);

            // The modified flag is cleared only after the repository call returns; an exception is
            // logged and reported as false, leaving the flag set.
            SetModified(false);

            return true;
        }
        catch (Exception e)
        {
            Logger.Error(e.Message);
            return false;
        }
    }

    private bool SaveDocumentUseCommandProxy(string argKind, ICommandProxyManager commandProxy)
    {
        // ToUpper makes the kind case-insensitive: "binary" saves into the project, and any other
        // kind saves to this document's file name.
        if (argKind.ToUpper() == "BINARY")
        {
            commandProxy?.ExecuteCommand("SaveVariantsToProject", null);
        }
        else
        {
            commandProxy?.ExecuteCommand("SaveVariantsToFile", GetFileName());
        }

        SetModified(false);
        return true;
    }

    public override bool DoFileSave(string argKind)
    {
        ICommandProxyManager? commandProxy = null;

        // False comes back when there is no document or no proxy resolves; a resolved but null
        // proxy, or a temporary file, takes the direct repository route.
        if (Document != null && Container?.TryResolve(out commandProxy) == true)
        {
            return commandProxy == null || IsTemporary
                ? SaveDocumentWithoutUi(argKind)
                : SaveDocumentUseCommandProxy(argKind, commandProxy);
        }

        return false;
    }

    public void AddNavigationSettings(NavigationParameters parameters)
    {
        NavigationService?.PushNavigateToComponentState(parameters);
    }

    public void ReportAnalytic()
    {
        repository?.ReportAnalytic(Document!);
    }

    public void SynchronizeVariationKinds()
    {
        Messenger?.Send(new IsVariationKindSyncRequiredMessage(this));
    }
    public void CheckVariantsChanges()
    {
        // When the repository reports changed variant states, views receive the same
        // outdated-state message that OutdatedDataNotify sends.
        if (repository!.IsVariantsStatesChanged(this.Document))
        {
            Messenger?.Send(new ViewStateIsOutdatedMessage(this));
        }
    }
}
