/*
 * Reports that items are being added to a hidden net. The net is the only related object, so the
 * message cross-probes to it, and the text names it by its full net name.
 */
using DXP;
using RT_Workspace;
using static RT_Workspace.Consts;

namespace Melnotro.WorkspaceManager.DataModel
{
    internal class Violation_AddingItemsFromHiddenNetToNet : Violation
    {
        public Violation_AddingItemsFromHiddenNetToNet(Connective aDocument, Net aNet) : base(aDocument, TErrorKind.eAddingHiddenNetToNet)
        {
            Net = aNet;
            AddRelatedObject(Net);
        }

        public Net Net { get; private set; }

        public override string GetState_ErrorDetails()
        {
            return "Adding items to hidden net " + Net.GetState_FullNetName();
        }
    }
}
