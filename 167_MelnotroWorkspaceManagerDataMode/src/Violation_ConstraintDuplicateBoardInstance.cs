/*
 * Reports a constraint line naming a board instance that already exists. It stores the line text
 * and location and has no related objects, so the message shows the violation itself.
 */
using DXP;
using RT_Workspace;
using static RT_Workspace.Consts;

namespace Melnotro.WorkspaceManager.DataModel
{
    internal class Violation_ConstraintDuplicateBoardInstance : Violation
    {
        public string Line;

        public Violation_ConstraintDuplicateBoardInstance(Connective aDocument, string aLine, rt_basic.TLocation aLocation) : base(aDocument, TErrorKind.eConstraintDuplicateInstance)
        {
            Line = aLine;
            Location = aLocation;
        }

        public override string GetState_ErrorDetails()
        {
            string lDetailString = "Board instance with the same name found: " + Line;
            return lDetailString;
        }
    }
}
