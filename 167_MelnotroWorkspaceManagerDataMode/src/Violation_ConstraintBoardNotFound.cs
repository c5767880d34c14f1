/*
 * Reports a constraint line from which no board instance could be created. It stores the line text
 * and its location. With no related objects, the message points back to the violation itself.
 */
using DXP;
using RT_Workspace;
using static RT_Workspace.Consts;

namespace Melnotro.WorkspaceManager.DataModel
{
    internal class Violation_ConstraintBoardNotFound : Violation
    {
        public string Line;

        public Violation_ConstraintBoardNotFound(Connective aDocument, string aLine, rt_basic.TLocation aLocation) : base(aDocument, TErrorKind.eConstraintInstanceNotFound)
        {
            Line = aLine;
            Location = aLocation;
        }

        public override string GetState_ErrorDetails()
        {
            string lDetailString = "Unable to create board instance from constraint: " + Line;
            return lDetailString;
        }
    }
}
