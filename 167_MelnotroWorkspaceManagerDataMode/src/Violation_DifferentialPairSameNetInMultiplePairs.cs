/*
 * Reports a net used in more than one differential pair. The caller supplies the whole message
 * text and the location. With no related objects, the message shows the violation itself.
 */
using DXP;
using RT_Workspace;
using static RT_Workspace.Consts;

namespace Melnotro.WorkspaceManager.DataModel
{
    internal class Violation_DifferentialPairSameNetInMultiplePairs : Violation
    {
        public string ErrorMessage;

        public Violation_DifferentialPairSameNetInMultiplePairs(Connective aDocument, rt_basic.TLocation aLocation, string aMessage) : base(aDocument, TErrorKind.eSameDiffPairNetInMultiplePairs)
        {
            Location = aLocation;
            ErrorMessage = aMessage;
        }

        public override string GetState_ErrorDetails()
        {
            return ErrorMessage;
        }
    }
}
