/*
 * Reports a differential pair that has no negative net. The pair is the related object and gives
 * the location. The text shows the class ID and the positive net name, which is the only net the
 * pair has.
 */
using DXP;
using RT_Workspace;
using static RT_Workspace.Consts;

namespace Melnotro.WorkspaceManager.DataModel
{
    internal class Violation_DifferentialPairMissingNegativeNet : Violation
    {
        public DifferentialPair DifferentialPair;
        public Violation_DifferentialPairMissingNegativeNet(Connective aDocument, DifferentialPair aDiffPair) : base(aDocument, TErrorKind.eMissingNegativeNetOnDiffPair)
        {
            DifferentialPair = aDiffPair;
            AddRelatedObject(DifferentialPair);
            Location = DifferentialPair.Location;
        }

        public override string GetState_ErrorDetails()
        {
            string lDetailString = $"Missing Negative Net for differential pair [{DifferentialPair.ClassId}], positive net [{DifferentialPair.Net1Name}]";
            return lDetailString;
        }
    }
}
