/*
 * Reports two nets with the same name. Both are related objects, but the text names only the first
 * net. CompareViolations never treats two violations of this kind as equal.
 */
using DXP;
using RT_Workspace;
using static RT_Workspace.Consts;

namespace Melnotro.WorkspaceManager.DataModel
{
    internal class Violation_DuplicateNets : Violation
    {
        public Net Net1;

        public Net Net2;

        public Violation_DuplicateNets(Connective aDocument, Net aNet1, Net aNet2) : base(aDocument, TErrorKind.eDuplicateNets)
        {
            Net1 = aNet1;
            Net2 = aNet2;
            AddRelatedObject(Net1);
            AddRelatedObject(Net2);
        }

        public override string GetState_ErrorDetails()
        {
            string detail_string = "Duplicate Net Names " + Net1.GetState_TreeDescriptorString();
            return detail_string;
        }
    }
}
