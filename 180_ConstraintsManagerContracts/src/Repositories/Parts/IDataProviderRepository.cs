/*
 * Links a constraint document to its source. It registers the source document, loads and saves
 * data directly or through a file path, and runs synchronization with the board. It also updates
 * and checks state ids, refreshes the document, and migrates it or imports from directives. Every
 * member carries [IgnoreTrackModification] except UpdateLastSyncStateId. LoadDataFromFile,
 * LoadData and SaveData set IsCustomLogic = true.
 */
using ConstraintsManager.Contracts.DataModels;
using ConstraintsManager.Contracts.DataModels.BoardInformation;
using ConstraintsManager.Contracts.DataModels.Rules.Primitives;
using ConstraintsManager.Contracts.Repositories.Attributes;

namespace ConstraintsManager.Contracts.Repositories.Parts;

public interface IDataProviderRepository
{
    [IgnoreTrackModification]
    void RegisterSourceDocument(IConstraintSourceDocument sourceDocument);
    
    /// <summary>
    /// The board provider, data source and source board are typed as object, so callers must cast
    /// them to the concrete type they expect.
    /// </summary>
    [IgnoreTrackModification]
    object GetBoardProvider();
    
    [IgnoreTrackModification(IsCustomLogic = true)]
    bool LoadDataFromFile(IConstraintDocument constraintDocument, string filePath);

    [IgnoreTrackModification(IsCustomLogic = true)]
    void LoadData(IConstraintDocument document);
    
    [IgnoreTrackModification]
    bool SetStack(string documentPath);
    
    [IgnoreTrackModification]
    bool SaveDataToFile(IConstraintDocument constraintDocument, string filePath);

    [IgnoreTrackModification(IsCustomLogic = true)]
    void SaveData(IConstraintDocument constraintDocument);

    [IgnoreTrackModification]
    string GetDocumentFileName(string sourceFileName);
    
    [IgnoreTrackModification]
    string GetDocumentName(string sourceFileName);

    /// <summary>
    /// Of the two state-id updaters, only UpdateLastSyncStateId lacks [IgnoreTrackModification];
    /// IsDocumentStateModified and IsLastSyncStateChanged are the matching bool queries.
    /// </summary>
    [IgnoreTrackModification]
    void UpdateDocumentStateId();
    
    void UpdateLastSyncStateId();
    
    [IgnoreTrackModification]
    object GetDataSource();

    [IgnoreTrackModification]
    void SetDataSource(object source);
    
    [IgnoreTrackModification]
    DateTime GetCreationTime();

    [IgnoreTrackModification]
    object GetSourceBoard();
    
    [IgnoreTrackModification]
    void RunViolationSynchronization();

    [IgnoreTrackModification]
    bool IsDocumentStateModified();

    [IgnoreTrackModification]
    bool IsLastSyncStateChanged();
    
    /// <summary>
    /// RunSynchronizationAsync and RunScopeSynchronizationAsync return a Task to await, whereas
    /// RunSynchronizationBeforeSave returns void.
    /// </summary>
    [IgnoreTrackModification]
    Task RunSynchronizationAsync(IConstraintDocument constraintDocument);

    [IgnoreTrackModification]
    Task RunScopeSynchronizationAsync(IConstraintDocument constraintDocument);

    [IgnoreTrackModification]
    void RunSynchronizationBeforeSave(IConstraintDocument constraintDocument);

    /// <summary>
    /// Returns a named tuple, so callers read DiffPairPositiveSuffix and DiffPairNegativeSuffix by
    /// name. Both are strings that can be passed as the suffix arguments of
    /// IDiffPairsRepository.FindNetPairsForDiffPair.
    /// </summary>
    [IgnoreTrackModification]
    (string DiffPairPositiveSuffix, string DiffPairNegativeSuffix) GetDifferentialPairSuffix();

    [IgnoreTrackModification]
    void RefreshDocument(IConstraintDocument document);
    
    [IgnoreTrackModification]
    bool HasModifications();

    [IgnoreTrackModification]
    bool IsActualValueSupported();

    [IgnoreTrackModification]
    void MigrateProject(IConstraintDocument document);

    /// <summary>
    /// anyModificationsMade is an out parameter, so it is assigned whenever the method returns
    /// normally. HasAnyDirectivesToImport can be checked beforehand.
    /// </summary>
    [IgnoreTrackModification]
    void ImportFromDirectives(IConstraintDocument document, bool showDialog, bool skipNotifications, out bool anyModificationsMade);

    [IgnoreTrackModification]
    bool HasAnyDirectivesToImport(IConstraintDocument document);

    [IgnoreTrackModification]
    bool IsRoutingNeckDownAvailable();
}
