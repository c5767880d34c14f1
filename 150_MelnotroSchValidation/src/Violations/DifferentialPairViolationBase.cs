/*
 * Base for differential pair violations. It picks the diff-pair object of one of the pair's two
 * signals and uses it as both the document source and the single affected object. The pair's name
 * is the OrderByValue value.
 */
using System.Collections.Generic;
using Melnotro.Edp.Interfaces.WorkspaceManager;
using Melnotro.Sch.Compilation.Model;
using Melnotro.Sch.Core.Design;
using Melnotro.Sch.Interfaces.Design;
using Melnotro.Sch.Layer2Base.Validation;
using Melnotro.Sch.SignalCreator.Model;
using Melnotro.Sch.Validation;
using RT_Workspace;

namespace Melnotro.Sch.Validation.Violations
{
    public abstract class DifferentialPairViolationBase : SchViolation
    {
        protected readonly DifferentialPairInfo DifferentialPair;

        protected DifferentialPairViolationBase(RT_Workspace.TErrorKind errorKind, DifferentialPairInfo differentialPair)
            : base(errorKind)
        {
            DifferentialPair = differentialPair;
        }

        public override string DocumentPath()
        {
            return GetSignalDiffPairToUse().GetSchematicFilePath();
        }

        public override IEnumerable<ICoreObject> AffectedObjects
        {
            get
            {
                yield return GetSignalDiffPairToUse();
            }
        }

        /// <summary>
        /// Uses the positive signal's object when that signal exists and either it is typed
        /// positive, or the negative signal is missing or not typed negative; otherwise it uses the
        /// negative signal's object. Example: if both are present and both are typed
        /// eNTNegativeNet, the condition fails and the negative side is used.
        /// </summary>
        private CoreObject GetSignalDiffPairToUse()
        {
            if (DifferentialPair.PositiveSignal != null)
            {
                var netType = DifferentialPair.PositiveSignal.Type;
                if (netType == TDiffPairNetType.eNTPositiveNet || DifferentialPair.NegativeSignal == null ||
                    DifferentialPair.NegativeSignal.Type != TDiffPairNetType.eNTNegativeNet)
                {
                    return DifferentialPair.PositiveSignal.DiffPair.Value;
                }
            }

            return DifferentialPair.NegativeSignal.DiffPair.Value;
        }

        protected override string OrderByValue => DifferentialPair.Name;
    }
}
