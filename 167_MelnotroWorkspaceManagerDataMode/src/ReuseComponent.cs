/*
 * Links a full component to a reuse block and records the snippet's unique ID for it. It sets the
 * reuse-component object kind, supplies its adapter, and CreateThis builds a fresh instance on the
 * given document.
 */
using RT_Workspace;
using WS_Interfaces;

namespace Melnotro.WorkspaceManager.DataModel
{
    internal class ReuseComponent : Connective
    {
        /// <summary>
        /// ReuseBlock.FindReuseComponent matches on this property by reference.
        /// </summary>
        public FullComponent Component { get; set; }

        public string SnippetComponentUniqueID { get; set; }

        public ReuseComponent(Connective aDocument)
            : base(aDocument)
        {
            ObjectKind = TWorkspaceObjectId.eIdReuseComponent;
        }

        protected override IAdapter DoCreateAdapter()
        {
            return new ReuseComponentAdapter(this);
        }

        protected override AbstractObject CreateThis(Connective aDocument)
        {
            return new ReuseComponent(aDocument);
        }
    }
}
