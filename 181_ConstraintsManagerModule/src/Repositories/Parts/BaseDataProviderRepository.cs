using System.IO;
using ConstraintsManager.Contracts.DataModels;
using ConstraintsManager.Contracts.Repositories.Parts;
using ConstraintsManager.Contracts.Services;
using ConstraintsManager.Module.PcbIntegrations;
using Infrastructure.Messaging.Interfaces;
using RT_ClientServerInterface;
using RT_PCB;

namespace ConstraintsManager.Module.Repositories.Parts;

/// <summary>
/// What every data provider shares: the source document it serves, the board the rules are
/// edited against (the host's board or another board document chosen for its stack), the board
/// state at the last load/save and at the last synchronization, and the synchronization and
/// violation runs. The services are handed in by the container after construction.
/// </summary>
internal abstract class BaseDataProviderRepository : IDataProviderRepository
{
    private IConstraintSourceDocument sourceDocument;
    private uint documentStateId;
    private uint lastSyncStateId;

    public IMessenger Messenger { get; set; }
    public IRuleImporterService RuleImporterService { get; set; }
    public IRuleExporterService RuleExporterService { get; set; }
    public IDataSynchronizer DataSynchronizer { get; set; }
    public IViolationService ViolationService { get; set; }
    public ISettingsRepository SettingsRepository { get; set; }
    public IBoardInformationRepository BoardInformationRepository { get; set; }

    /// <summary>
    /// The document last loaded through this provider.
    /// </summary>
    public IConstraintDocument ConstraintDocument { get; protected set; }

    protected PcbBoardProvider BoardProvider { get; } = new PcbBoardProvider();

    public void RegisterSourceDocument(IConstraintSourceDocument sourceDocument)
    {
        this.sourceDocument = sourceDocument;
    }

    public object GetBoardProvider() => BoardProvider;

    public object GetSourceBoard() => BoardProvider.GetBoard();

    public abstract bool LoadDataFromFile(IConstraintDocument constraintDocument, string filePath);

    public abstract void LoadData(IConstraintDocument document);

    /// <summary>
    /// Takes the layer stack from another board document (none: the host's board again).
    /// </summary>
    public bool SetStack(string documentPath)
    {
        if (!BoardProvider.SetOverrideBoard(documentPath))
        {
            return false;
        }
        BoardInformationRepository?.InvalidateAfterBoardChange();
        return true;
    }

    public virtual bool SaveDataToFile(IConstraintDocument constraintDocument, string filePath) =>
        (GetSourceBoard() as IPCB_BoardEx)?.SaveRulesToFile(filePath) == true;

    public abstract void SaveData(IConstraintDocument constraintDocument);

    public abstract string GetDocumentFileName(string sourceFileName);

    public abstract string GetDocumentName(string sourceFileName);

    public void UpdateDocumentStateId() => documentStateId = GetStateId();

    public void UpdateLastSyncStateId() => lastSyncStateId = GetStateId();

    public abstract object GetDataSource();

    public abstract void SetDataSource(string sourcePath);

    public abstract void SetDataSource(object source);

    public abstract DateTime GetCreationTime();

    public void RunViolationSynchronization() => ViolationService?.GetViolations(refresh: true);

    public bool IsDocumentStateModified() => GetStateId() != documentStateId;

    public bool IsLastSyncStateChanged() => GetStateId() != lastSyncStateId;

    public async Task RunSynchronizationAsync(IConstraintDocument constraintDocument)
    {
        await DataSynchronizer.SynchronizeAsync(constraintDocument, Messenger, GetDataSource());
        UpdateLastSyncStateId();
    }

    public Task RunScopeSynchronizationAsync(IConstraintDocument constraintDocument) =>
        DataSynchronizer.SynchronizeScopes(constraintDocument, GetDataSource());

    public void RunSynchronizationBeforeSave(IConstraintDocument constraintDocument) =>
        DataSynchronizer.RunSynchronizationBeforeSave(constraintDocument, GetDataSource());

    public abstract (string DiffPairPositiveSuffix, string DiffPairNegativeSuffix) GetDifferentialPairSuffix();

    /// <summary>
    /// Reads the document again from the source.
    /// </summary>
    public void RefreshDocument(IConstraintDocument document) => LoadData(document);

    /// <summary>
    /// The source document holds edits not saved yet.
    /// </summary>
    public bool HasModifications() => (sourceDocument as IServerDocument)?.GetModified() == true;

    public abstract bool IsActualValueSupported();

    public abstract void MigrateProject(IConstraintDocument document);

    public abstract void ImportFromDirectives(IConstraintDocument document, bool showDialog, bool skipNotifications, out bool anyModificationsMade);

    public abstract bool HasAnyDirectivesToImport(IConstraintDocument document);

    public bool IsRoutingNeckDownAvailable() => PcbHelper.IsRoutingNeckDownAvailable();

    /// <summary>
    /// The file name of the source without folder and extension: a document's name is made from it.
    /// </summary>
    protected string GetSourceFileName(string sourceFileName) => Path.GetFileNameWithoutExtension(sourceFileName);

    /// <summary>
    /// Shows the document in the board's unit system.
    /// </summary>
    protected void TrySetUnitSystem()
    {
        if (SettingsRepository != null && GetSourceBoard() != null)
        {
            SettingsRepository.ChangeUnitSystem(SettingsRepository.GetBoardUnits());
        }
    }

    private uint GetStateId() => (GetSourceBoard() as IPCB_BoardEx)?.GetState_StateId() ?? 0;
}
