/*
 * Binds a constraints document to a PCB board. The board is read from the repository's data
 * provider, and the host client and workspace are used to find the open PCB document and its
 * project. Modification changes, saves and disposal are reported to that parent PCB document
 * through NotifyModifiedChange. Synchronization pulls data from the board in stages, and
 * SuspendModificationMessage is turned on around the xNet diff pair unpack and pack steps and off
 * around the asynchronous run between them. The PCB server must exist when an instance is
 * constructed.
 */
using Autofac;
using ConstraintsManager.Contracts.DataModels;
using ConstraintsManager.Contracts.Messages.Document;
using ConstraintsManager.Contracts.Messages.System;
using ConstraintsManager.Contracts.Services;
using ConstraintsManager.Module.DxpIntegrations;
using DXP;
using PCB;
using PCBInterfaces;
using Rt_ConstraintsManager.Interfaces;
using RT_ClientServerInterface;
using RT_PCB;
using RT_Workspace;

namespace ConstraintsManager.Module.PcbIntegrations;

internal class ConstraintsServerPcbDocument : ConstraintsServerDocumentBase, IConstraintsManagerServerDocumentHelper
{
    /// <summary>
    /// The document name is the bare source file name with ".CstrPcbDoc" appended, so a source path
    /// ending in Board.PcbDoc gives Board.PcbDoc.CstrPcbDoc, while the full path is kept in
    /// SourceFileName.
    /// </summary>
    public ConstraintsServerPcbDocument(IServerModule argServerModule, string argKind, string argFileName) : base(
        argServerModule, argKind, Path.GetFileName(argFileName) + ".CstrPcbDoc")
    {
        SourceFileName = argFileName;

        // Construction fails with an exception when there is no PCB server, and SourceFileName is
        // already set by then.
        if (PCB.GlobalVars.PCBServer == null)
            throw new Exception("PCB server is not available");
    }

    /// <summary>
    /// Null when there is no repository or when the source board is not an IPCB_Board4.
    /// </summary>
    public IPCB_Board4 PcbBoard => Repository?.DataProvider.GetSourceBoard() as IPCB_Board4;

    protected override RT_Workspace.IProject Project => PcbDocumentParentProject();

    public override SourceType SourceType => SourceType.Pcb;

    protected override object GetDataSource()
    {
        return PcbBoard;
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

    /// <summary>
    /// Ignored while SuspendNotificationCounter is non-zero. Otherwise only a real change reaches
    /// the base, and the parent PCB document is notified only when the flag turns on, not when it
    /// is cleared.
    /// </summary>
    public override void SetModified(bool value)
    {
        if (SuspendNotificationCounter != 0)
            return;

        if (GetModified() != value)
        {
            base.SetModified(value);

            if (value)
                NotifyModifiedChange(GetParentPcbDocument());
        }
    }

    protected override bool IsStorageFileReadOnly()
    {
        var f = new FileInfo(SourceFileName);

        // A file that does not exist counts as writable.
        return f.Exists && f.IsReadOnly;
    }

    protected override void DoFileSaved()
    {
        NotifyModifiedChange(GetParentPcbDocument());

        base.DoFileSaved();
    }

    public override void Dispose()
    {
        // The parent document is looked up and notified before base.Dispose runs.
        var pcbDoc = GetParentPcbDocument();

        NotifyModifiedChange(pcbDoc);

        base.Dispose();
    }

    public override string? ServerDocumentFileName => PcbBoard?.GetState_FileName();

    /// <summary>
    /// True only when the document state is modified and the last sync state has also changed;
    /// either one alone gives false.
    /// </summary>
    public bool IsSynchronizationWithPcbNeeded()
    {
        return Repository.DataProvider.IsDocumentStateModified() &&
               Repository.DataProvider.IsLastSyncStateChanged();
    }

    /// <summary>
    /// Does nothing unless the last sync state changed. Being async void, it cannot be awaited, so
    /// control returns to the caller at the await and the pack step runs later.
    /// </summary>
    public async void SynchronizeDataFromPcb()
    {
        if (Repository.DataProvider.IsLastSyncStateChanged())
        {
            Messenger.Send(new SuspendModificationMessage(this, true));

            Repository.DiffPairs.UnpackXNetDiffPairs(ConstraintDocument, Repository);

            Messenger.Send(new SuspendModificationMessage(this, false));
            // Suspension is lifted for the asynchronous run and set again before packing.
            await Repository.DataProvider.RunSynchronizationAsync(ConstraintDocument);
            Messenger.Send(new SuspendModificationMessage(this, true));

            // ScopesChangedMessage is sent only when packing reports a change.
            if (Repository.DiffPairs.PackXNetDiffPairs(ConstraintDocument, Repository))
                Messenger.Send(new ScopesChangedMessage(this));

            Messenger.Send(new SuspendModificationMessage(this, false));
        }
    }

    public RT_PCB.IPCB_Board GetBoard()
    {
        return PcbBoard;
    }

    /// <summary>
    /// Null when the board is not available; otherwise it returns the client's document open at the
    /// board's file path.
    /// </summary>
    public IServerDocument GetParentPcbDocument()
    {
        return PcbHelper.IsBoardAvailable(PcbBoard)
            ? DXP.GlobalVars.Client.GetDocumentByPath(PcbBoard.GetState_FileName())
            : null;
    }

    public void SynchronizeViolationDataFromPcb()
    {
        Repository.DataProvider.RunViolationSynchronization();
    }

    /// <summary>
    /// Keeps every base provider and appends the PCB provider last.
    /// </summary>
    internal override IContainerServiceProvider[] GetServices()
    {
        return new List<IContainerServiceProvider>(base.GetServices())
        {
            new PcbContainerServiceProvider()
        }.ToArray();
    }

    private RT_Workspace.IProject PcbDocumentParentProject()
    {
        if (PcbBoard == null)
            return null;

        // When the board is non-null but not available, the stored source path is used for the
        // workspace lookup. A missing client, workspace or document yields null.
        var serverWorkspace = DXP.GlobalVars.Client?.GetDXPWorkspace() as IWorkspace;
        var document = serverWorkspace?
            .DM_GetDocumentFromPath(PcbHelper.IsBoardAvailable(PcbBoard) ? PcbBoard.GetState_FileName() : SourceFileName);

        return document?.DM_Project();
    }
}
