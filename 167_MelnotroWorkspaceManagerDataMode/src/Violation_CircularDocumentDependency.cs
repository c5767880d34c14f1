/*
 * Reports a circular dependency between two documents. The first document owns the violation, and
 * both are related objects in argument order. The text quotes their short descriptors.
 */
using DXP;
using RT_Workspace;
using static RT_Workspace.Consts;

namespace Melnotro.WorkspaceManager.DataModel
{
    internal class Violation_CircularDocumentDependency : Violation
    {
        public Connective Document1;

        public Connective Document2;
        public Violation_CircularDocumentDependency(Connective aDocument1, Connective aDocument2) : base(aDocument1, TErrorKind.eCircularDocumentDependency)
        {
            Document1 = aDocument1;
            Document2 = aDocument2;
            AddRelatedObject(aDocument1);
            AddRelatedObject(aDocument2);
        }

        public override string GetState_ErrorDetails()
        {
            string lDetailString = "Circular dependency between document \"" + Document1.GetState_ShortDescriptorString() + "\" and document \"" + Document2.GetState_ShortDescriptorString() + "\"";
            return lDetailString;
        }
    }
}
