/*
 * Reports that a hidden net is being added. The net is the violation's only related object, and
 * the message names it by its full net name, so cross-probing goes to that net.
 */
using DXP;
using RT_Workspace;
using static RT_ClientServerInterface.Consts;
using static RT_Workspace.Consts;

namespace Melnotro.WorkspaceManager.DataModel
{
    internal class Violation_AddingHiddenNet : Violation
    {
        public Violation_AddingHiddenNet(Connective aDocument, Net aNet) : base(aDocument, TErrorKind.eNetAddingHidden)
        {
            Net = aNet;
            AddRelatedObject(Net);
        }

        public Net Net { get; private set; }

        public override string GetState_ErrorDetails()
        {
            return "Adding hidden net " + Net.GetState_FullNetName();
        }
    }
}
