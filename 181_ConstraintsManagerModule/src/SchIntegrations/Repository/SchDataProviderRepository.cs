using ConstraintsManager.Contracts.DataModels;
using ConstraintsManager.Contracts.DirectivesImporter;
using ConstraintsManager.Contracts.Messages.Document;
using ConstraintsManager.Contracts.Services;
using ConstraintsManager.Module.Repositories.Parts;
using RT_SchConstraintsManager;
using RT_Workspace;

namespace ConstraintsManager.Module.SchIntegrations.Repository;

/// <summary>
/// The data of a schematic project's constraint document: the constraints manager of the
/// project's flattened document. It has no board of its own: board data (layers, stack) come from
/// the board document chosen for its layer stack (SetStack).
/// </summary>
internal class SchDataProviderRepository : BaseDataProviderRepository
{
    private DateTime? creationTime;
    private IProject project;
    private ISchConstraintsManager dataSource;

    /// <summary>
    /// Shows the directives an import would take (SchDialogsProvider).
    /// </summary>
    public IDialogsProvider DialogsProvider { get; set; }

    public IProject Project => project;

    public override string GetDocumentFileName(string sourceFileName) =>
        $"{GetSourceFileName(sourceFileName)}.CstrSchDoc";

    public override string GetDocumentName(string sourceFileName) =>
        $"{GetSourceFileName(sourceFileName)} [Constraints]";

    /// <summary>
    /// A schematic project keeps its constraints in the project, not in a rules file.
    /// </summary>
    public override bool LoadDataFromFile(IConstraintDocument constraintDocument, string filePath) => false;

    public override void LoadData(IConstraintDocument document)
    {
        if (dataSource == null)
        {
            return;
        }

        ConstraintDocument = document;

        RuleImporterService.ImportFrom(document, dataSource);

        UpdateDocumentStateId();
    }

    /// <summary>
    /// Actual values are measured on a routed board, which a schematic has not.
    /// </summary>
    public override bool IsActualValueSupported() => false;

    public override DateTime GetCreationTime()
    {
        var projectPath = project?.DM_ProjectFullPath();

        if (string.IsNullOrEmpty(projectPath))
        {
            return DateTime.Now;
        }

        if (!creationTime.HasValue)
        {
            creationTime = File.Exists(projectPath) ? File.GetCreationTime(projectPath) : DateTime.Now;
        }

        return creationTime.Value;
    }

    public override void SaveData(IConstraintDocument constraintDocument)
    {
        if (dataSource == null)
        {
            return;
        }

        try
        {
            RuleExporterService.ExportFrom(constraintDocument, dataSource);
            UpdateDocumentStateId();
            Messenger.Send(new DataSynchronizedMessage(this));
        }
        finally
        {
            Messenger.Send(new DocumentDataChangedMessage(this, anyModificationsMade: false));
        }
    }

    public override object GetDataSource() => dataSource;

    public override void SetDataSource(string sourcePath)
    {
        SetDataSource(DxpHelper.GetWorkspace()?.DM_GetProjectFromPath(sourcePath) ?? project);
    }

    /// <summary>
    /// A project (or a project document) gives its flattened document's constraints manager; a
    /// constraints manager is taken as it is.
    /// </summary>
    public override void SetDataSource(object source)
    {
        BoardInformationRepository?.InvalidateAfterBoardChange();

        if (source is IDocument document && source is not IProject)
        {
            source = document.DM_Project();
        }

        if (source is IProject sourceProject)
        {
            project = sourceProject;
            dataSource = sourceProject.DM_DocumentFlattened()?.DM_GetSchConstraintsManager();
        }
        else
        {
            dataSource = source as ISchConstraintsManager;
        }

        TrySetUnitSystem();
    }

    public override (string DiffPairPositiveSuffix, string DiffPairNegativeSuffix) GetDifferentialPairSuffix() =>
        ("_P", "_N");

    public override void MigrateProject(IConstraintDocument document)
    {
        RuleImporterService.MigrateClearanceRulesToClearanceMatrix(document);
    }

    /// <summary>
    /// Collects what the schematic's directives would add, update or remove, lets the user see it
    /// when asked (nothing is taken when the dialog is cancelled), then applies it.
    /// </summary>
    public override void ImportFromDirectives(IConstraintDocument document, bool showDialog, bool skipNotifications, out bool anyModificationsMade)
    {
        anyModificationsMade = false;
        if (dataSource == null || RuleImporterService is not IDirectivesImporterManager importer
            || !importer.InitializeDirectivesImport(document))
        {
            return;
        }

        importer.BeforeImportDirectives(document);
        try
        {
            var actions = importer.CollectDirectivesImportActions(document, dataSource);
            if (actions == null)
            {
                return;
            }

            if (showDialog && actions.Count > 0 && DialogsProvider is SchDialogsProvider dialogs
                && !dialogs.ShowDirectivesImportDialog(actions))
            {
                return;
            }

            importer.ApplyDirectivesImportActionsToConstraintManager(document, dataSource, actions, out anyModificationsMade);
        }
        finally
        {
            importer.AfterImportDirectives(document);
        }

        if (anyModificationsMade && !skipNotifications)
        {
            Messenger.Send(new DocumentDataChangedMessage(this, true));
        }
    }

    /// <summary>
    /// The host tells whether the scopes still match the schematic's directives.
    /// </summary>
    public override bool HasAnyDirectivesToImport(IConstraintDocument document) =>
        dataSource != null && !dataSource.AreScopesSynchronizedWithSchematicDirectives();
}
