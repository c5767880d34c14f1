/*
 * Connects a constraint document to a PCB board. Rules are imported from, exported to, and
 * imported from directives on the board held in dataSource, and they can also be loaded from a
 * rule file. Most operations first check that BoardProvider's board is available, and if it is not
 * they do nothing, return false, or return the current time. SetDataSource sets both dataSource
 * and BoardProvider's base board, so the two stay the same object. Saving and directive imports
 * report through Messenger.
 */
using ConstraintsManager.Contracts.DataModels;
using ConstraintsManager.Contracts.Messages.Document;
using ConstraintsManager.Contracts.Messages.System;
using ConstraintsManager.Contracts.Repositories.Parts;
using ConstraintsManager.Module.Common.Helpers;
using ConstraintsManager.Module.Common.Security;
using ConstraintsManager.Module.Services;
using ConstraintsManager.UI.UserControls;
using RT_PCB;
using System;
using System.IO;
using Base;
using PCB;

namespace ConstraintsManager.Module.PcbIntegrations.Repository;

internal class PcbDataProviderRepository : Module.Repositories.Parts.BaseDataProviderRepository
{
    #region Fields

    /// <summary>
    /// Computed on the first call that finds an available board and then reused; nothing in this
    /// class clears it.
    /// </summary>
    private DateTime? creationTime;
    private RT_PCB.IPCB_Board? dataSource;

    #endregion Fields

    #region Public Methods

    /// <summary>
    /// If GetSourceFileName returns "Board", the result is "Board.CstrPcbDoc".
    /// </summary>
    public override string GetDocumentFileName(string sourceFileName) =>
        $"{GetSourceFileName(sourceFileName)}.CstrPcbDoc";

    public override bool LoadDataFromFile(IConstraintDocument constraintDocument, string filePath)
    {
        var pcbBoard = BoardProvider.GetBoard(skipVerification: true);
        
        if (!PcbHelper.IsBoardAvailable(pcbBoard))
        {
            return false;
        }

        try
        {
            // Returns false when the file yields no rules. Only IOException is caught, so any
            // other exception from the cast or the load reaches the caller.
            if (((IPCB_BoardEx)pcbBoard).LoadRulesFromFile(filePath).GetValues().Length == 0)
            {
                return false;
            }
        }
        catch (IOException ex)
        {
            return false; // non file has been loaded
        }

        return true;
    }

    public override void LoadData(IConstraintDocument document)
    {
        if (!PcbHelper.IsBoardAvailable(BoardProvider.GetBoard(skipVerification: true)))
        {
            return;
        }

        ConstraintDocument = document;

        // Reads from dataSource, while the availability check above uses BoardProvider's board.
        // SetDataSource keeps the two in step.
        RuleImporterService.ImportFrom(document, dataSource);

        UpdateDocumentStateId();
    }

    public override bool IsActualValueSupported() => true;

    public override DateTime GetCreationTime()
    {
        var pcbBoard = BoardProvider.GetBoard(skipVerification: true);

        if (!PcbHelper.IsBoardAvailable(pcbBoard))
        {
            // Returns Now without caching it, so a later call with an available board may cache a
            // different time.
            return DateTime.Now;
        }
        
        if (!creationTime.HasValue)
        {
            // Uses Now for a board whose file does not exist, and that value is then cached.
            creationTime = File.Exists(pcbBoard.GetState_FileName()) ?
                File.GetCreationTime(pcbBoard.GetState_FileName()) : DateTime.Now;
        }

        return creationTime.Value;
    }

    public override void SaveData(IConstraintDocument constraintDocument)
    {
        if (!PcbHelper.IsBoardAvailable(BoardProvider.GetBoard(skipVerification: true)))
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
            // Always sent, even when the export throws. DataSynchronizedMessage is sent only after
            // a successful export.
            Messenger.Send(new DocumentDataChangedMessage(this, anyModificationsMade: false));
        }
    }

    public override string GetDocumentName(string sourceFileName) =>
        $"{GetSourceFileName(sourceFileName)} [Constraints]";

    #endregion Public Methods
    public override object GetDataSource()
    {
        return this.dataSource;
    }
    public override void SetDataSource(string sourcePath)
    {
        // If sourcePath finds no board, the board at the current dataSource's file path is looked
        // up instead.
        var board = PCB.GlobalVars.PCBServer.GetPCBBoardByPath(sourcePath) ??
                    PCB.GlobalVars.PCBServer.GetPCBBoardByPath(dataSource.GetState_FileName());

        SetDataSource(board);
    }
    public override void SetDataSource(object source)
    {
        // Board information is invalidated before the new board is installed, so no cached data
        // from the old board survives the switch.
        BoardInformationRepository.InvalidateAfterBoardChange();

        // Any source that is not a board gets a new factory board. A PCB-kind document then swaps
        // in the board found by its file name, while any other document keeps the factory board.
        var board = source as IPCB_Board ?? Base.PcbDotNetHelpers.Factory.CreateBoard();
        if (source is RT_Workspace.IDocument doc)
        {
            if (string.Equals(doc.DM_DocumentKind(), "PCB", StringComparison.OrdinalIgnoreCase))
            {
                board = PCB.GlobalVars.PCBServer.GetPCBBoardByPath(doc.DM_FileName());
                this.dataSource = board;
            }
            else
            {
                this.dataSource = board;
            }
        }
        else
        {
            this.dataSource = board;
        }
        BoardProvider.SetBaseBoard(board);
        TrySetUnitSystem();
    }
    /// <summary>
    /// The suffixes are fixed, for example a pair named CLK would use CLK_P and CLK_N.
    /// </summary>
    public override (string DiffPairPositiveSuffix, string DiffPairNegativeSuffix) GetDifferentialPairSuffix() =>
       ("_P", "_N");


    public override void MigrateProject(IConstraintDocument document)
    {
        RuleImporterService.MigrateClearanceRulesToClearanceMatrix(document);
    }

    public override void ImportFromDirectives(IConstraintDocument document, bool showDialog, bool skipNotifications, out bool anyModificationsMade)
    {
        RuleImporterService.ImportFromDirectives(document, dataSource, out anyModificationsMade);

        if (anyModificationsMade)
        {
            // A change message is sent only when the import reports modifications.
            Messenger.Send(new DocumentDataChangedMessage(this, true));
        }
    }

    /// <summary>
    /// Always false, whatever the document.
    /// </summary>
    public override bool HasAnyDirectivesToImport(IConstraintDocument document) => false;
}
