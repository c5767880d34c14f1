/*
 * Reports a constraint line from which no board connector map could be built. It keeps the line
 * text and its location. Having no related objects, the message shows the violation itself rather
 * than cross-probing.
 */
using DXP;
using RT_Workspace;
using static RT_Workspace.Consts;

namespace Melnotro.WorkspaceManager.DataModel
{
    internal class Violation_ConstraintConnectorCreationFailed : Violation
    {
        public string Line { get; set; }

        public Violation_ConstraintConnectorCreationFailed(Connective aDocument, string aLine, rt_basic.TLocation aLocation) : base(aDocument, TErrorKind.eConstraintConnectorCreationFailed)
        {
            Line = aLine;
            Location = aLocation;
        }

        public override string GetState_ErrorDetails()
        {
            string lDetailString = "Unable to create board connector map from constraint: " + Line;
            return lDetailString;
        }
    }
}
