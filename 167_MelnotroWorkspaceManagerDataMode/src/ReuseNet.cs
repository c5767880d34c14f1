/*
 * Links a net to a reuse block, and ReuseBlock.FindReuseNet matches on its Net property by
 * reference. It sets its own object kind, adapter and CreateThis factory.
 */
using RT_Workspace;
using WS_Interfaces;

namespace Melnotro.WorkspaceManager.DataModel
{
    internal class ReuseNet : Connective
    {
        public Net Net { get; set; }

        public ReuseNet(Connective aDocument)
            : base(aDocument)
        {
            ObjectKind = TWorkspaceObjectId.eIdReuseNet;
        }

        protected override IAdapter DoCreateAdapter()
        {
            return new ReuseNetAdapter(this);
        }

        protected override AbstractObject CreateThis(Connective aDocument)
        {
            return new ReuseNet(aDocument);
        }
    }
}
