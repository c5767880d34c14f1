/*
 * Reports a differential pair that has no positive net. The pair is the related object and
 * supplies the location. The message gives the class ID and the negative net name, because that is
 * the net that is present.
 */
using DXP;
using RT_Workspace;
using static RT_Workspace.Consts;

namespace Melnotro.WorkspaceManager.DataModel
{
    internal class Violation_DifferentialPairMissingPositiveNet : Violation
    {
        public DifferentialPair DifferentialPair;
        public Violation_DifferentialPairMissingPositiveNet(Connective aDocument, DifferentialPair aDiffPair) : base(aDocument, TErrorKind.eMissingPositiveNetOnDiffPair)
        {
            DifferentialPair = aDiffPair;
            AddRelatedObject(DifferentialPair);
            Location = DifferentialPair.Location;
        }

        public override string GetState_ErrorDetails()
        {
            string lDetailString = $"Missing Positive Net for differential pair [{DifferentialPair.ClassId}], negative net [{DifferentialPair.Net2Name}]";
            return lDetailString;
        }
    }
}
