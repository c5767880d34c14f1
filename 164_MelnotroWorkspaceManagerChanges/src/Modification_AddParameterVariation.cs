/*
 * Adds a parameter variation member through the project-level member helper rather than the
 * document, reusing the base add-member setup.
 */
using RT_Workspace;
using Melnotro.WorkspaceManager.Core;

namespace Melnotro.WorkspaceManager.Changes
{
    class Modification_AddParameterVariation : Modification_AddMember
    {

        public Modification_AddParameterVariation(IDocument aTargetDocument, IDMObject aReferenceMember, IDMObject aReferenceParent, IDMObject aTargetParent) :
            base( aTargetDocument, aReferenceMember, aReferenceParent, aTargetParent)
        {

        }

        public override bool ECO_Action(TECO_Mode aMode)
        {
            return DMObjectHelper.ECO_AddMemberToObject(TargetDocument.DM_Project(), aMode, ReferenceMember, TargetParent, TargetParent);
        }
    }
}
