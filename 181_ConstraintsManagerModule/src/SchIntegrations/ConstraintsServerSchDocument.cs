using Autofac;
using ConstraintsManager.Contracts.DataModels;
using ConstraintsManager.Contracts.Messages.Document;
using ConstraintsManager.Contracts.Messages.System;
using ConstraintsManager.Contracts.Services;
using ConstraintsManager.Module.DxpIntegrations;
using RT_ClientServerInterface;

namespace ConstraintsManager.Module.SchIntegrations;

/// <summary>
/// Server document for the constraints a schematic project holds (its flattened document's
/// constraints manager); its name is the project file name plus ".CstrSchDoc", and it is found
/// again by the project path (ServerDocumentFileName).
/// </summary>
internal class ConstraintsServerSchDocument : ConstraintsServerDocumentBase
{
    public ConstraintsServerSchDocument(IServerModule argServerModule, string argKind, string argFileName) : base(
        argServerModule, argKind, Path.GetFileName(argFileName) + ".CstrSchDoc")
    {
        SourceFileName = argFileName;
    }

    protected override RT_Workspace.IProject Project => DxpHelper.GetWorkspace()?.DM_GetProjectFromPath(SourceFileName);

    public override SourceType SourceType => SourceType.Sch;

    public override string ServerDocumentFileName => SourceFileName;

    protected override object GetDataSource()
    {
        return Repository?.DataProvider.GetDataSource();
    }

    protected override IConstraintDocument CreateConstraintDocument()
    {
        return Container.Resolve<IConstraintDocument>();
    }

    protected override ConstraintsDocumentEditorViewBase CreateView(Melnotro.ConstraintsManager.Module.DxpIntegration.ConstraintsDocumentEditorForm form)
    {
        return new ConstraintsDocumentEditorView(form, GetKind() + "View", this);
    }

    public override bool GetSupportsOwnSave()
    {
        return true;
    }

    protected override bool IsStorageFileReadOnly()
    {
        var f = new FileInfo(SourceFileName);

        return f.Exists && f.IsReadOnly;
    }

    /// <summary>
    /// Directives the schematic holds and the document has not taken yet mark it outdated; the
    /// editor's refresh then offers their import.
    /// </summary>
    public void UpdateDirectivesState()
    {
        if (Repository?.DataProvider.HasAnyDirectivesToImport(ConstraintDocument) == true)
        {
            NotifyOutdated();
        }
    }

    /// <summary>
    /// After the project is compiled its nets, classes and pairs may have changed: the scopes
    /// follow them (the rules stay as edited), then pending directives are looked for.
    /// </summary>
    public async void UpdateDocumentIfRequired()
    {
        if (Repository?.DataProvider.GetDataSource() == null || ConstraintDocument == null)
        {
            return;
        }

        Messenger.Send(new SuspendModificationMessage(this, true));
        try
        {
            await Repository.DataProvider.RunScopeSynchronizationAsync(ConstraintDocument);
        }
        finally
        {
            Messenger.Send(new SuspendModificationMessage(this, false));
        }

        Messenger.Send(new ScopesChangedMessage(this));
        UpdateDirectivesState();
    }

    /// <summary>
    /// Takes every pending directive without asking (the module's import command saves after it).
    /// </summary>
    public void ImportFromDirectives()
    {
        Repository?.DataProvider.ImportFromDirectives(ConstraintDocument, false, false, out _);
    }

    internal override IContainerServiceProvider[] GetServices()
    {
        return new List<IContainerServiceProvider>(base.GetServices())
        {
            new SchContainerServiceProvider()
        }.ToArray();
    }
}
