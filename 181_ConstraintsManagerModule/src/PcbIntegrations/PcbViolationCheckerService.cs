/*
 * Runs the board's violation report over every rule kind and returns the results, keyed by a uint,
 * as read from the board by GetViolationResults. GetViolations fetches the source board, runs the
 * report between PreProcess and PostProcess calls on the board's server window, and then reads the
 * results from the same board. The rule set is built once in the constructor and reused on every
 * call.
 */
using ConstraintsManager.Contracts.DataModels.Constraints;
using ConstraintsManager.Contracts.DataModels.Violations;
using ConstraintsManager.Contracts.Repositories.Parts;
using ConstraintsManager.Contracts.Services;
using ConstraintsManager.Module.Helpers;
using PCBInterfaces;
using RT_ClientServerInterface;
using RT_InterfaceListAdapter;
using RT_PCB;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ConstraintsManager.Module.PcbIntegrations;

internal partial class PcbViolationCheckerService : IViolationCheckerService
{
    #region Private Fields

    private readonly IDataProviderRepository dataProvider;
    private readonly IProcessControl processControl;
    private readonly TRuleSet allRules;

    #endregion Private

    #region Constructor

    public PcbViolationCheckerService(IDataProviderRepository dataProvider)
    {
        this.dataProvider = dataProvider;
        processControl = new DXP.ProcessControl();
        // Holds every TRuleKind value except eRule_All, so each concrete kind is listed once and
        // the catch-all kind is left out.
        allRules = new TRuleSet(Enum.GetValues(typeof(TRuleKind))
                                    .Cast<TRuleKind>()
                                    .Where(static item => item != TRuleKind.eRule_All)
                                    .ToArray());
    }

    #endregion Constructor

    #region Public Methods

    public IReadOnlyDictionary<uint, IReadOnlyList<IViolationResult>> GetViolations()
    {
        var board = dataProvider.GetSourceBoard() as IPCB_Board2;

        if (board is null)
        {
            // Returns null despite the non-nullable return type when the source board is missing
            // or is not an IPCB_Board2, so callers must check for null.
            return null!;
        }

        PrePostProcessDocumentFor(() =>
        {
            // Copied into a local because the report call takes the rule set by ref, and a
            // readonly field cannot be passed by ref outside the constructor.
            var ruleSetToCheck = allRules;
            board.RunViolationReportForRuleSet(ref ruleSetToCheck);
        });

        return GetViolationResults(board);
    }

    #endregion Public Methods

    #region Private Methods

    private void PrePostProcessDocumentFor(Action action)
    {
        // If the board is not an IPCB_Board4, the action is skipped entirely, so no report runs,
        // but GetViolations still goes on to read results.
        if (dataProvider.GetSourceBoard() is not IPCB_Board4 board4)
        {
            return;
        }

        processControl.PreProcess(board4.GetState_ServerWindow(), null!);
        
        try
        {
            action.Invoke();
        }
        finally
        {
            // PostProcess sits in finally so it is always paired with the PreProcess above, even
            // when the report throws.
            processControl.PostProcess(board4.GetState_ServerWindow(), null!);
        }
    }

    #endregion Private Methods
}
