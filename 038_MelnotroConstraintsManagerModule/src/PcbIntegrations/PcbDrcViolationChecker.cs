/*
 * Runs the PCB design rule check over almost every rule kind and returns the violations grouped
 * under uint keys. GetViolations wraps the check in the host's pre- and post-process calls on the
 * board's server window and then reads the results. TryReadViolations only reads the results the
 * board already holds. The process control object is created on first use and reused on later
 * calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.ConstraintsManager.Abstractions;
using Melnotro.ConstraintsManager.Module.PcbIntegrations.Helpers;
using Melnotro.ConstraintsManager.Violation;
using RT_PCB;

namespace Melnotro.ConstraintsManager.Module.PcbIntegrations
{
    public partial class PcbDrcViolationChecker : IDrcViolationChecker
    {
        private readonly IConstraintDocument document;
        private RT_ClientServerInterface.IProcessControl processControl;

        public PcbDrcViolationChecker(IConstraintDocument document)
        {
            this.document = document;
        }

        /// <summary>
        /// Every TRuleKind value except eRule_HoleRepair.
        /// </summary>
        private readonly TRuleSet allRules =
            new TRuleSet(((TRuleKind[])Enum.GetValues(typeof(TRuleKind)))
                .Cast<TRuleKind>()
                .Where(item => item != TRuleKind.eRule_HoleRepair)
                .ToArray());

        public IReadOnlyDictionary<uint, IReadOnlyList<IViolationResult>> GetViolations()
        {
            if (!(document.DataProvider.DataSource is PCBInterfaces.IPCB_Board2 board))
            {
                return null;
            }

            PrePostProcessDocumentFor(() =>
            {
                // Copied to a local because a readonly field cannot be passed by ref outside a
                // constructor.
                var rules = allRules;
                board.RunViolationReportForRuleSet(ref rules);
            });

            return GetViolationResults(board);
        }

        public IReadOnlyDictionary<uint, IReadOnlyList<IViolationResult>> TryReadViolations()
        {
            var board = document.DataProvider.DataSource as PCBInterfaces.IPCB_Board4;
            return GetViolationResults(board);
        }

        private void PrePostProcessDocumentFor(Action action)
        {
            // When the data source is not an IPCB_Board4 the action is skipped entirely, so
            // GetViolations then reads results without running a fresh check.
            if (!(document.DataProvider.DataSource is PCBInterfaces.IPCB_Board4 board))
            {
                return;
            }

            if (processControl == null)
            {
                processControl = new DXP.ProcessControl();
            }

            processControl.PreProcess(board.GetState_ServerWindow() as RT_ClientServerInterface.IServerDocumentView, null);
            try
            {
                action.Invoke();
            }
            finally
            {
                // Runs in finally, so post-processing happens even when the rule check throws.
                processControl.PostProcess(board.GetState_ServerWindow() as RT_ClientServerInterface.IServerDocumentView, null);
            }
        }
    }
}
