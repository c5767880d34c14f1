using System.Collections.Generic;
using Melnotro.Pcb.DataModel.Wrappers;
using RT_PCB;
using RT_ParameterList;

namespace Melnotro.Pcb.Tools.Teardrops;

public static partial class TeardropBuilder
{
    /// <summary>
    /// The builder over the board's teardrop options, the kinds of object they enable, the
    /// removal of teardrops that break the clearance rules and the run's report.
    /// </summary>
    public partial class TTeardropBuilder
    {
        /// <summary>
        /// A builder with the board's teardrop options; the parameters (may be null) are read by
        /// Execute before it asks the user.
        /// </summary>
        public TTeardropBuilder(Board board, IParameterList aParameters) : this(board)
        {
            fParameters = aParameters;
            fOptions = board.TeardropOptions;
            filletList[0] = new List<Primitive>();
            filletList[1] = new List<Primitive>();
            fTJunctionNodes = new TeardropTJunctionNodeList.TTeardropTJunctionNodeList();
        }

        /// <summary>
        /// The object kinds the options enable: vias, pads, and tracks and arcs for track or
        /// T-junction teardrops.
        /// </summary>
        private TObjectSet GetFilter()
        {
            var kinds = new List<TObjectId>();
            if (fOptions.GetState_ObjectEnabled(TTeardropObject.eTeardropObject_Via))
                kinds.Add(TObjectId.eViaObject);
            if (fOptions.GetState_ObjectEnabled(TTeardropObject.eTeardropObject_Pad))
                kinds.Add(TObjectId.ePadObject);
            if (fOptions.GetState_ObjectEnabled(TTeardropObject.eTeardropObject_Track) || fOptions.GetState_ObjectEnabled(TTeardropObject.eTeardropObject_TJunction))
            {
                kinds.Add(TObjectId.eTrackObject);
                kinds.Add(TObjectId.eArcObject);
            }
            return new TObjectSet(kinds.ToArray());
        }

        /// <summary>
        /// Removes every teardrop region of the board that violates a clearance rule.
        /// </summary>
        public void RemoveDropsViolation()
        {
            fViolationReport = new ViolationReport(new TRuleSet(TRuleKind.eClearanceRule), 0, false, true, false) { MaxViolationCount = 1 };
            fBoard.ProcessAllRegions(p =>
            {
                if (!p.TearDrop())
                    return;
                fViolationReport.Reset();
                fViolationReport.ReportViolationsForPrimitive(p, true, new ViolationReportDefs.TReportOptionSet(ViolationReportDefs.TReportOption.eReportOption_NoDisplay));
                if (fViolationReport.TotalViolationCount > 0)
                {
                    filletList[0].Add(p);
                    miscCount++;
                }
            });
            FlushFilletList();
        }

        /// <summary>
        /// Tells the user how many pads and vias the add pass visited and how many teardrops
        /// broke the rules and were removed.
        /// </summary>
        private void Report()
        {
            if (SilentMode)
                return;
            DXP.Utils.ShowInfo($"Teardrops: {reportPadVisited} pads ({reportPadFailed} failed) and {reportViaVisited} vias ({reportViaFailed} failed) processed, {miscCount} teardrops removed for rule violations.", "Teardrops");
        }
    }
}
